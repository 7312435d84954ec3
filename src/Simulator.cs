/*
 * Gathers the folders in which a simulator keeps scenarios. GetScenariosPaths chooses config files
 * by simulator type. For the Prepar3D types these are a per-user add-ons.cfg under ApplicationData
 * plus an all-users add-ons.cfg and scenarios.cfg under CommonApplicationData. For the FS types it
 * is the missions folder under the install directory. The result lists the local folders first,
 * then active entries from scenarios.cfg, the per-user file and the all-users file, in that order.
 * GetEncoding picks the encoding each config is read with from its byte order mark.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;

namespace MissionReport
{
    public class Simulator
    {
        /// <summary>
        /// Set only by the constructor, so an instance takes the same branch of GetScenariosPaths
        /// on every call.
        /// </summary>
        private SIMULATOR type;

        public string SimDirectory;
        /// <summary>
        /// Stored by the constructor; GetScenariosPaths does not read it.
        /// </summary>
        public ConfigFile simConfigFile;
        public AddOnConfig objectsConfigFile;
        public AddOnConfig discoveredAddons;
        public AddOnConfig installedAddons;
        /// <summary>
        /// Filled by AddLocalSimObjectsPath and copied into the result by GetScenariosPaths.
        /// </summary>
        List<AssetPath> localPaths = new List<AssetPath>();

        public Simulator(SIMULATOR type, string installPath, string configFile)
        {
            this.SimDirectory = installPath;
            this.simConfigFile = new ConfigFile(configFile);
            this.type = type;
        }

        /// <summary>
        /// retList is appended to, never cleared, and duplicates are kept. For the FS types, this
        /// method assigns none of the three AddOnConfig fields, and AddPathsFromAddonCfg passes
        /// over any that are null.
        /// </summary>
        public void GetScenariosPaths(List<AssetPath> retList)
        {
            // Cleared first so that folders from an earlier call are not appended twice.
            localPaths.Clear();

            if (type == SIMULATOR.P3DV1)
            {
                string filename = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lockheed Martin"), "Prepar3D v1"), "add-ons.cfg");
                // A fresh AddOnConfig on each call matters because ReadData appends to its
                // packages list.
                discoveredAddons = new AddOnConfig(filename, GetEncoding(filename));

                string commonData = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lockheed Martin"), "Prepar3D v1");
                filename = Path.Combine(commonData, "add-ons.cfg");
                installedAddons = new AddOnConfig(filename, GetEncoding(filename));
          
                filename = Path.Combine(commonData, "scenarios.cfg");
                objectsConfigFile = new AddOnConfig(filename, GetEncoding(filename));
            }
            if (type == SIMULATOR.P3DV2)
            {
                string filename = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lockheed Martin"), "Prepar3D v2"), "add-ons.cfg");
                discoveredAddons = new AddOnConfig(filename, GetEncoding(filename));

                string commonData = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lockheed Martin"), "Prepar3D v2");
                filename = Path.Combine(commonData, "add-ons.cfg");
                installedAddons = new AddOnConfig(filename, GetEncoding(filename));

                filename = Path.Combine(commonData, "scenarios.cfg");
                objectsConfigFile = new AddOnConfig(filename, GetEncoding(filename));
            }
            if (type == SIMULATOR.P3DV3)
            {
                string filename = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lockheed Martin"), "Prepar3D v3"), "add-ons.cfg");
                discoveredAddons = new AddOnConfig(filename, GetEncoding(filename));

                string commonData = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lockheed Martin"), "Prepar3D v3");
                filename = Path.Combine(commonData, "add-ons.cfg");
                installedAddons = new AddOnConfig(filename, GetEncoding(filename));

                filename = Path.Combine(commonData, "scenarios.cfg");
                objectsConfigFile = new AddOnConfig(filename, GetEncoding(filename));
            }
            if (type == SIMULATOR.P3DV4)
            {
                string filename = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lockheed Martin"), "Prepar3D v4"), "add-ons.cfg");
                discoveredAddons = new AddOnConfig(filename, GetEncoding(filename));

                string commonData = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lockheed Martin"), "Prepar3D v4");
                filename = Path.Combine(commonData, "add-ons.cfg");
                installedAddons = new AddOnConfig(filename, GetEncoding(filename));

                filename = Path.Combine(commonData, "scenarios.cfg");
                objectsConfigFile = new AddOnConfig(filename, GetEncoding(filename));
            }
            if (type == SIMULATOR.FSW || type == SIMULATOR.FSX || type == SIMULATOR.FSX_SE)
            {
                AddLocalSimObjectsPath("missions");
            }
            // Local folders come before any folder taken from a config file.
            retList.AddRange(localPaths);

            AddPathsFromAddonCfg(objectsConfigFile, retList);
            AddPathsFromAddonCfg(discoveredAddons, retList);
            AddPathsFromAddonCfg(installedAddons, retList);
        }


        /// <summary>
        /// A null subdir becomes an empty path, which resolves to SimDirectory itself. A relative
        /// path is joined to SimDirectory, e.g. missions gives SimDirectory\missions, and a rooted
        /// path is used as is. Only folders that exist are added.
        /// </summary>
        public void AddLocalSimObjectsPath(string subdir)
        {
            string path = subdir == null ? "" : subdir;
            if (Path.IsPathRooted(path) == false)
            {
                path = Path.Combine(SimDirectory, path);
            }
            if (Directory.Exists(path) == true)
            {
                localPaths.Add(new AssetPath(path));
            }
        }


        private void AddPathsFromAddonCfg(AddOnConfig addcfg, List<AssetPath> retList)
        {
            // A null config, or one whose file is missing, contributes nothing.
            if (addcfg != null && addcfg.filename != null && File.Exists(addcfg.filename) == true)
            {
                addcfg.ReadData();

                foreach (AddonPackage package in addcfg.packages)
                {
                    // Inactive packages are passed over.
                    if (package.Active == true)
                    {
                        string path = null;

                        // The header text decides the kind. A header containing entry, in any
                        // case, gives a folder taken directly from Path, relative to SimDirectory
                        // when not rooted, and its existence is not checked. A header containing
                        // both words is handled both ways.
                        if (package.type.ToLower().Contains("Entry".ToLower()))
                        {
                            path = package.Path;
                            if (Path.IsPathRooted(path) == false)
                            {
                                path = Path.Combine(SimDirectory, path);
                            }
                            retList.Add(new AssetPath(path));
                        }

                        // A header containing package points to a folder holding add-on.xml;
                        // without that file the package adds nothing.
                        if (package.type.ToLower().Contains("Package".ToLower()))
                        {
                            string xmlpath = Path.Combine(package.Path, "add-on.xml");
                            if (File.Exists(xmlpath) == true)
                            {
                                XmlSerializer xmlS = new XmlSerializer(typeof(AddOnXml));
                                using (StreamReader reader = new StreamReader(xmlpath))
                                {
                                    AddOnXml addOnXml = (AddOnXml)xmlS.Deserialize(reader);

                                    foreach (AddonComponent component in addOnXml.components)
                                    {
                                        // Only components whose Category is scenarios, in any
                                        // case, are used. Their relative paths are joined to the
                                        // package folder and marked as coming from add-on.xml.
                                        if (component.Category.ToLower().Equals("scenarios"))
                                        {
                                            path = component.Path;
                                            if (Path.IsPathRooted(path) == false)
                                            {
                                                path = Path.Combine(package.Path, path);
                                            }
                                            retList.Add(new AssetPath(path, true));
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Returns Encoding.Default for a missing file or one without a recognised byte order mark.
        /// AddOnConfig reads with BOM detection on, so for a file with a mark the result only
        /// serves as a fallback.
        /// </summary>
        public Encoding GetEncoding(string filename)
        {
            if (File.Exists(filename) == false)
            {
                return Encoding.Default;
            }

            byte[] Unicode = new byte[] { 0xFF, 0xFE, 0x41 };
            byte[] UnicodeBIG = new byte[] { 0xFE, 0xFF, 0x00 };
            byte[] UTF7 = new byte[] { 0x2B, 0x2F, 0x76 };
            byte[] UTF8 = new byte[] { 0xEF, 0xBB, 0xBF };

            byte[] bytes = new byte[4];
            using (FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                // Up to four bytes are read, and a shorter file leaves the rest zero, so an empty
                // file ends with Encoding.Default.
                file.Read(bytes, 0, 4);
            }

            // Tests run in this order, so a file starting FF FE is reported as little-endian
            // UTF-16 whatever follows. Only the first two bytes of the Unicode and UnicodeBIG
            // arrays are compared. The last test matches the big-endian UTF-32 mark, with all four
            // bytes checked.
            if (bytes[0] == UTF7[0] && bytes[1] == UTF7[1] && bytes[2] == UTF7[2])
                return Encoding.UTF7;
            else if (bytes[0] == UTF8[0] && bytes[1] == UTF8[1] && bytes[2] == UTF8[2])
                return Encoding.UTF8;
            else if (bytes[0] == Unicode[0] && bytes[1] == Unicode[1])
                return Encoding.Unicode;
            else if (bytes[0] == UnicodeBIG[0] && bytes[1] == UnicodeBIG[1])
                return Encoding.BigEndianUnicode;
            else if (bytes[0] == 0x00 && bytes[1] == 0x00 && bytes[2] == 0xFE && bytes[3] == 0xFF)
                return new UTF32Encoding(true, true);
            else
                return Encoding.Default;
        }

    }
}
