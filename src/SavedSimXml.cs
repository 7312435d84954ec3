/*
 * Builds a Scenario from a saved flight in XML form. The constructor loads the file into an
 * XmlDocument. It then walks every Section under /SimBase.Document/Flight.Sections and copies
 * chosen Property values into the Scenario fields before calling LoadHeaderImage. The file is
 * opened with FileShare.ReadWrite so it can be read while another process has it open for writing.
 * A pass that fails waits 250 ms before the next.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace MissionReport
{

    public class SavedSimXml : Scenario
    {
        private XmlDocument fltdoc;

        public SavedSimXml(int id, string filename, string category)
            : base(id)
        {
            this.fileName = filename;
            int count = 0;

            // Five passes are made in all; a pass that succeeds does not end the loop, so each
            // pass opens and parses the file again.
            while (count < 5)
            {
                ++count;

                try
                {
                    using (FileStream fs = new FileStream(filename,
                                                          FileMode.Open,
                                                          FileAccess.Read,
                                                          FileShare.ReadWrite))
                    {
                        // UTF-8 is assumed unless a byte order mark says otherwise.
                        using (StreamReader reader = new StreamReader(fs, Encoding.UTF8, true))
                        {
                            // Category defaults to the name of the folder above the file's folder,
                            // and ScenPath is the file's own folder.
                            Category = category == null ? new FileInfo(filename).Directory.Parent.Name : category;
                            ScenPath = new FileInfo(filename).Directory.FullName;

                            // Each pass parses into a fresh XmlDocument.
                            fltdoc = new XmlDocument();
                            fltdoc.Load(reader);
                        }
                    }
                }
                catch
                {
                    // A file that no pass could open keeps its own error.
                    if (count == 5 && fltdoc == null) throw;
                    System.Threading.Thread.Sleep(250);
                }
            }

            // Section and property names are matched exactly, case included. GetAttribute gives an
            // empty string for a missing attribute, so a Property without Value sets its field to
            // empty.
            foreach (XmlElement node in fltdoc.SelectNodes("/SimBase.Document/Flight.Sections/Section"))
            {
                if (node.GetAttribute("Name").Equals("Sim.0"))
                {
                    // When a property name repeats within a section, the last one wins.
                    foreach (XmlElement property in node.SelectNodes("Property"))
                    {
                        if (property.GetAttribute("Name").Equals("Sim"))
                        {
                            Aircraft = property.GetAttribute("Value");
                        }
                    }
                }
                if (node.GetAttribute("Name").Equals("Main"))
                {
                    foreach (XmlElement property in node.SelectNodes("Property"))
                    {
                        if (property.GetAttribute("Name").Equals("Title"))
                        {
                            // Values from Main are trimmed, while the Sim, Path and File values
                            // are stored as read.
                            Title = property.GetAttribute("Value").Trim();
                        }
                        if (property.GetAttribute("Name").Equals("Description"))
                        {
                            Description = property.GetAttribute("Value").Trim();
                        }
                        if (property.GetAttribute("Name").Equals("AppVersion"))
                        {
                            AppVersion = property.GetAttribute("Value").Trim();
                        }
                        if (property.GetAttribute("Name").Equals("ScenarioVersion"))
                        {
                            // The key here is ScenarioVersion, whereas the text form stores
                            // FlightVersion in the same field.
                            ScenarioVersion = property.GetAttribute("Value").Trim();
                        }
                    }
                }
                if (node.GetAttribute("Name").Equals("ResourcePath"))
                {
                    foreach (XmlElement property in node.SelectNodes("Property"))
                    {
                        if (property.GetAttribute("Name").Equals("Path"))
                        {
                            Resources = property.GetAttribute("Value");
                        }
                    }
                }
                if (node.GetAttribute("Name").Equals("ObjectFile"))
                {
                    foreach (XmlElement property in node.SelectNodes("Property"))
                    {
                        if (property.GetAttribute("Name").Equals("File"))
                        {
                            Objectfile = property.GetAttribute("Value");
                        }
                    }
                }
            }
            LoadHeaderImage();
        }

    }
}
