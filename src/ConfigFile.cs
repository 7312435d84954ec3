/*
 * Reads a bracketed config file into a list of CfgSection objects and looks them up by header.
 * ReadData works like AddOnConfig.ReadData. A header starts a section, CfgSection.AddLine takes
 * lines until it refuses one, and that refused header starts the next section.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MissionReport
{
    public class ConfigFile
    {
        public string fileName;

        private List<CfgSection> sections = new List<CfgSection>();

        public ConfigFile(string fileName)
        {
            this.fileName = fileName;
        }

        public void ReadData()
        {
            // Read with StreamReader's default UTF-8, switching only if a byte order mark says
            // otherwise.
            using (StreamReader f = new StreamReader(fileName))
            {
                string line = f.ReadLine();
                while (line != null)
                {
                    bool readNextLine = true;

                    // Lines before the first header are skipped.
                    if (line != null && line.Trim().StartsWith("["))
                    {
                        CfgSection section = new CfgSection(line);

                        while ((line = f.ReadLine()) != null)
                        {
                            if (section.AddLine(line) == false)
                            {
                                // sections is never cleared, so each ReadData call appends every
                                // section again.
                                sections.Add(section);
                                // Keeps the refused header so the next pass of the outer loop can
                                // start a section from it.
                                readNextLine = false;
                                break;
                            }
                        }
                        if (line == null)
                        {
                            sections.Add(section);
                        }
                    }

                    if (readNextLine)
                    {
                        line = f.ReadLine();
                    }
                }
            }
        }

        /// <summary>
        /// Compares against the whole untrimmed header line, brackets included, ignoring case. For
        /// example, [Main] finds a section written as [MAIN] but not one written with a trailing
        /// space. Among duplicate headers the first one wins, and no match returns null.
        /// </summary>
        public CfgSection GetSection(string title)
        {
            foreach (CfgSection section in sections)
            {
                if (section.title.ToLower().Equals(title.ToLower()))
                {
                    return section;
                }
            }
            return null;
        }
    }
}
