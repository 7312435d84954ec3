/*
 * Keeps one bracketed section of a config file as its raw lines, so it can be written back
 * unchanged apart from blank lines.
 */
using System.Collections.Generic;
using System.IO;

namespace MissionReport
{
    public class CfgSection
    {
        public string title;
        /// <summary>
        /// The header line is the first entry, so WriteData reproduces it ahead of the body.
        /// </summary>
        public List<string> body = new List<string>();

        public CfgSection(string line)
        {
            // A null line leaves title null and body empty.
            if (line != null)
            {
                title = line;
                body.Add(line);
            }
        }

        /// <summary>
        /// An uncommented line starting with '[' after any indent ends the section, as ConfigFile
        /// starts one.
        /// </summary>
        public bool AddLine(string line)
        {
            if (line == null || (line.Trim().StartsWith("//") == false && line.Trim().StartsWith("[") == true))
            {
                return false;
            }

            // Blank lines are dropped, while comment lines are kept.
            if (line.Trim().Length > 0)
            {
                body.Add(line);
            }
            return true;
        }

        public void WriteData(StreamWriter writer)
        {
            foreach (string line in body)
            {
                writer.WriteLine(line);
            }
            // One blank line follows each section, in place of any blank lines that were dropped.
            writer.WriteLine();
        }
    }
}
