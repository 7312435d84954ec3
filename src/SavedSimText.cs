/*
 * Builds a Scenario from a saved flight in bracketed text form. The constructor sets fileName,
 * Category and ScenPath, then makes one pass over the file. It picks values from the Sim.0, Main,
 * ResourcePath and ObjectFile sections and finally calls LoadHeaderImage, which needs fileName
 * already set. Each section loop stops at the first line holding '[', and that line is kept so it
 * can be tested as the next header without another read.
 */
using System.IO;
using System.Text;

namespace MissionReport
{
    public class SavedSimText : Scenario
    {
        public SavedSimText(int id, string filename, string category)
            : base(id)
        {
            this.fileName = filename;
            
            // Encoding.Default is used unless the file starts with a byte order mark.
            using (StreamReader reader = new StreamReader(filename, Encoding.Default, true))
            {
                // Without a category, the name of the folder above the file's folder is used; e.g.
                // a file at Missions\Tutorials\Flight1\f.FLT gives Tutorials.
                Category = category==null? new FileInfo(filename).Directory.Parent.Name: category;
                ScenPath = new FileInfo(filename).Directory.FullName;

                string line = null;
                // A header that ended a section is held in line and tested again on the next pass.
                bool headerHeld = false;
                // When headerHeld is set, the previous line is tested again instead of reading a
                // new one.
                while ((line = headerHeld ? line : reader.ReadLine()) != null)
                {
                    headerHeld = false;
                    // Lines whose trimmed text starts with // or ; are skipped whole; on any other
                    // line, the text from the first // onward is cut.
                    if (line.Trim().StartsWith("//") == false && line.Trim().StartsWith(";") == false)
                    {
                        if (line.Contains("//"))
                        {
                            line = line.Substring(0, line.IndexOf("//"));
                        }
                        // Header tests are case-insensitive substring matches anywhere in the
                        // line, so both [Sim.0] and [SIM.01] match here.
                        if(line.ToLower().Contains("[sim.0".ToLower()))
                        {
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (line.Trim().StartsWith("//") == false && line.Trim().StartsWith(";") == false)
                                {
                                    if (line.Contains("//"))
                                    {
                                        line = line.Substring(0, line.IndexOf("//"));
                                    }
                                    // Any '[' ends the section, even one inside a value such as
                                    // Title=A [B].
                                    if(line.Contains("["))
                                    {
                                        headerHeld = true;
                                        break;
                                    }
                                    // A line containing sim= anywhere, in any case, sets Aircraft,
                                    // and a later such line overrides it.
                                    if (line.ToLower().Contains("sim=".ToLower()))
                                    {
                                        Aircraft = GetSplitValue(line);
                                    }
                                }
                            }
                        }
                        // The header that ended the previous section is tested against the sections
                        // below it in this chain, and against all of them on the next pass.
                        if (line != null && line.ToLower().Contains("[Main".ToLower()))
                        {
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (line.Trim().StartsWith("//") == false && line.Trim().StartsWith(";") == false)
                                {
                                    if (line.Contains("//"))
                                    {
                                        line = line.Substring(0, line.IndexOf("//"));
                                    }
                                    if (line.Contains("["))
                                    {
                                        headerHeld = true;
                                        break;
                                    }
                                    // Keys are matched as substrings of the whole line, so one
                                    // line can set several fields; e.g. Description=Title page
                                    // sets both Title and Description to Title page.
                                    if (line.ToLower().Contains("Title".ToLower()))
                                    {
                                        Title = GetSplitValue(line);
                                    }
                                    if (line.ToLower().Contains("Description".ToLower()))
                                    {
                                        Description = GetSplitValue(line);
                                    }
                                    if (line.ToLower().Contains("AppVersion".ToLower()))
                                    {
                                        AppVersion = GetSplitValue(line);
                                    }
                                    // The FlightVersion key is stored as ScenarioVersion.
                                    if (line.ToLower().Contains("FlightVersion".ToLower()))
                                    {
                                        ScenarioVersion = GetSplitValue(line);
                                    }
                                }
                            }
                        }
                        if (line != null && line.ToLower().Contains("[ResourcePath".ToLower()))
                        {
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (line.Trim().StartsWith("//") == false && line.Trim().StartsWith(";") == false)
                                {
                                    if (line.Contains("//"))
                                    {
                                        line = line.Substring(0, line.IndexOf("//"));
                                    }
                                    if (line.Contains("["))
                                    {
                                        headerHeld = true;
                                        break;
                                    }
                                    // Any line in this section that contains path, in any case,
                                    // sets Resources, and the last such line wins.
                                    if (line.ToLower().Contains("Path".ToLower()))
                                    {
                                        Resources = GetSplitValue(line);
                                    }
                                }
                            }
                        }
                        if (line != null && line.ToLower().Contains("[ObjectFile".ToLower()))
                        {
                            while ((line = reader.ReadLine()) != null)
                            {
                                if (line.Trim().StartsWith("//") == false && line.Trim().StartsWith(";") == false)
                                {
                                    if (line.Contains("//"))
                                    {
                                        line = line.Substring(0, line.IndexOf("//"));
                                    }
                                    if (line.Contains("["))
                                    {
                                        headerHeld = true;
                                        break;
                                    }
                                    // Any line in this section that contains file, in any case,
                                    // sets Objectfile.
                                    if (line.ToLower().Contains("File".ToLower()))
                                    {
                                        Objectfile = GetSplitValue(line);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs after the reader is closed, once every field it does not depend on has been
            // filled.
            LoadHeaderImage();
        }
        /// <summary>
        /// Returns the trimmed text between the first and second '='; e.g. Title = My Flight gives
        /// My Flight. A line with no '=' gives an empty string, and any text after a second '=' is
        /// left out.
        /// </summary>
        private string GetSplitValue(string line)
        {
            string[] parts = line.Split('=');
            if (parts.Length > 1)
            {
                return parts[1].Trim();
            }
            return "";
        }
    }
}
