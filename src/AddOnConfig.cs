/*
 * Reads an add-ons style config file into AddonPackage objects, one for each bracketed header.
 * ReadData walks the lines once. A header starts a package, and AddonPackage.AddLine takes the
 * lines that follow until it refuses one. The refused line is kept so the outer loop treats it as
 * the next header. Each finished package is named after the last folder of its Path. The
 * constructor only stores the file name and encoding, and nothing is read until ReadData is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace MissionReport
{
    public class AddOnConfig
    {
        public string filename;
        public List<AddonPackage> packages;
        public List<DiscoveryPath> discoveryPaths;
        public Encoding fileEncoding;

        public AddOnConfig(string filename, Encoding fileEncoding)
        {
            this.filename = filename;
            this.fileEncoding = fileEncoding;

            packages = new List<AddonPackage>();
            discoveryPaths = new List<DiscoveryPath>();
        }

        public void ReadData()
        {
            // With byte order mark detection on, a BOM at the start of the file takes precedence
            // over fileEncoding.
            using (StreamReader f = new StreamReader(filename, fileEncoding, true))
            {
                string line = f.ReadLine();
                while (line != null)
                {
                    bool readNextLine = true;

                    // A refused line always begins with '[', so only lines before the first header
                    // get here without starting a package, and they are skipped.
                    if (line != null && line.Trim().StartsWith("["))
                    {
                        AddonPackage package = new AddonPackage(line.Trim());

                        while ((line = f.ReadLine()) != null)
                        {
                            if (package.AddLine(line) == false)
                            {
                                // Path must have been set by a Path line in the section, because
                                // DirectoryInfo throws on a null path; e.g. Path=C:\Addons\Scenery
                                // gives the name Scenery.
                                DirectoryInfo dir = new DirectoryInfo(package.Path);
                                package.name = dir.Name;
                                // packages is never cleared, so calling ReadData a second time
                                // adds every package again.
                                packages.Add(package);
                                // The refused line is the next header, so it must not be
                                // overwritten by another read.
                                readNextLine = false;
                                break;
                            }
                        }

                        // End of file also closes the last package, which AddLine never got to
                        // refuse.
                        if (line == null)
                        {
                            DirectoryInfo dir = new DirectoryInfo(package.Path);
                            package.name = dir.Name;
                            packages.Add(package);
                        }
                    }

                    if (readNextLine)
                    {
                        line = f.ReadLine();
                    }
                }
            }
        }
    }
}
