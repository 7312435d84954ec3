/*
 * Builds an HTML catalogue of flight-simulator scenario files from a Windows Forms dialog. At
 * startup it restores a per-user profile from an XML file under local application data, and throws
 * it away when the stored version differs from the running one. It also probes config files and
 * registry keys to enable one radio button per installed simulator. On "Write report" it collects
 * scenario folders from the chosen simulator or a custom folder, and walks them recursively for
 * .flt and .fxml files. It sorts the resulting Scenario objects and writes one table row per
 * scenario, with optional fields and copied header images, then opens the page. Check box handlers
 * write straight into the shared profile, and closing the form saves it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Net;

namespace MissionReport
{
    public class MainDialog : Form
    {
        /// <summary>
        /// Holds a value such as "1.17 b03", built in the constructor. It is compared with the
        /// profile's versionStr to decide whether the saved config is kept, and is stored back into
        /// the profile on close.
        /// </summary>
        public string version;
        /// <summary>
        /// Refilled on every report run: it is cleared, filled by ScanDirsRecursive, sorted, then
        /// written row by row.
        /// </summary>
        private List<Scenario> scenarios = new List<Scenario>();

        /// <summary>
        /// Counts the rows actually written, for the "Missions total" line at the end of the
        /// report.
        /// </summary>
        private int missionCounter = 0;

        /// <summary>
        /// Created or loaded in the constructor before any check box is set, because every check
        /// box handler writes into it.
        /// </summary>
        private Profile profile;
        private String configFile;

        /// <summary>
        /// Each simulator field stays null unless ActivateSims finds both its config file and its
        /// install folder. Its radio button is enabled only in that case, so buttonProcess_Click
        /// only dereferences a field whose radio could be checked.
        /// </summary>
        private Simulator fsxBoxed;
        private Simulator fsxSE;
        private Simulator p3d;
        private Simulator p3dv2;
        private Simulator p3dv3;
        private Simulator p3dv4;
        private Simulator fsw;
        /// <summary>
        /// Running id given to each scenario during a scan. It is reset per run, so ids are unique
        /// within one report and name the copied header images.
        /// </summary>
        private int scenids = 0;

        public MainDialog()
        {
            // Initializing and preparing the config
            version = Assembly.GetEntryAssembly().GetName().Version.Major + "." + make2Digits(Assembly.GetEntryAssembly().GetName().Version.Minor) + " b" + make2Digits(Assembly.GetEntryAssembly().GetName().Version.Build);
            // Controls exist only after this call, so everything below that touches them depends
            // on it. Version 1.17.3, for example, gives Major 1, make2Digits(17) = "17" and
            // make2Digits(3) = "03", hence "1.17 b03". The title set next replaces the one the
            // designer assigned.
            InitializeComponent();
            this.Text = "MissionReport " + version + " (Freeware) (c) 2017 MELBETRA-SI";

            // The folder is created up front so that WriteXML on close has a place to write the
            // config file.
            String appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +
                        Path.DirectorySeparatorChar + "MELBETRA_SI" + Path.DirectorySeparatorChar + "MissionReport";
            if (! Directory.Exists(appData))
            {
                Directory.CreateDirectory(appData);
            }
            configFile = appData + Path.DirectorySeparatorChar + "MissionReport_config.xml";
            // ReadXML only returns null for a missing file, which this check already excludes. A
            // file that fails to deserialize throws out of the constructor, since nothing here
            // catches it.
            if (File.Exists(configFile))
            {
                Profile rp = ReadXML(configFile);
                // A config saved by any other version, or one without a version, is deleted and
                // replaced by a fresh Profile.Instance(). Paths and options then fall back to
                // whatever that instance holds.
                if (rp.versionStr == null || ! rp.versionStr.Equals(version))
                {
                    // Throwing away the interim config file and preparing new one
                    File.Delete(configFile);
                    profile = Profile.Instance();
                } else
                {
                    profile = rp;
                }
            } else
            {
                profile = Profile.Instance();
            }

            // Activate simulators accordingly to total config
            ActivateSims();

            // Prepare the report file name
            DateTime now = DateTime.Now;
            // ActivateSims may already have set a name through rbSpecificSim_CheckedChanged; this
            // sets it again. The stamp is yyyyMMdd_HHmmss, built with makeTwoDigits, so a month of
            // 7 becomes "07".
            String filename = now.Year
                + makeTwoDigits(now.Month)
                + makeTwoDigits(now.Day)
                + "_" + makeTwoDigits(now.Hour)
                + makeTwoDigits(now.Minute)
                + makeTwoDigits(now.Second);
            textBoxFileName.Text = "MissionReport_" + filename;

            // Set the process button disabled
            buttonProcess.Enabled = false;

            // Fill out path fields, can also be empty
            textBoxSource.Text = profile.SourcePath;
            // Setting the text boxes fires textBox_TextChanged, which re-enables the process
            // button when source, target and file name are all non-empty. This happens even though
            // it was disabled just before.
            textBoxTarget.Text = profile.TargetPath;

            // Check the appropriate checkboxes related to FSX version and options
            rbSimulator.Checked = true;
            // Checking rbSimulator just before fires rbSimulator_CheckedChanged, which enables
            // processing if ActivateSims checked a simulator radio. Each check box assignment here
            // also fires its handler, which writes the same value back into profile.
            cbDescript.Checked = profile.WriteDescription;
            cbMissAircraft.Checked = profile.WriteAircraft;
            cbMversion.Checked = profile.WriteMissionVersion;
            cbSimVersion.Checked = profile.WriteSimulatorVersion;
            cbPath.Checked = profile.WritePath;
            cbHeaderImg.Checked = profile.WriteImage;
            cbDivider.Checked = profile.WriteDivider;
            cbCatBold.Checked = profile.WriteCatBold;
            cbTitleBold.Checked = profile.WriteTitleBold;

            // Listening to the dialog closing event
            this.FormClosing += new FormClosingEventHandler(formClosingEvent);
        }

        /// <summary>
        /// Pads to two digits and keeps at most the last three characters. For example, 5 gives
        /// "05", 42 gives "42", 123 gives "123" and 1234 gives "234". Only the version string uses
        /// it.
        /// </summary>
        public static String make2Digits(int val)
        {
            String res = "" + val;
            if (val < 10) res = "0" + res;
            if (val >= 100) res = res.Substring(res.Length - 3);
            return res;
        }

        /// <summary>
        /// The check box flags are already in profile through their handlers, so only the two paths
        /// and the version are copied here. Storing the current version is what lets the next start
        /// keep this config instead of deleting it.
        /// </summary>
        private void formClosingEvent(object sender, FormClosingEventArgs e)
        {
            // responsible to save the current configuration of paths to the user settings file
            profile.SourcePath = textBoxSource.Text;
            profile.TargetPath = textBoxTarget.Text;
            profile.versionStr = version;
            WriteXML(configFile);
        }

        /// <summary>
        /// Picking a source folder switches the mode to custom through rbCustom. The dialog starts
        /// at the current text when there is one, and cancelling leaves the text unchanged.
        /// </summary>
        private void buttonExplorerOne_Click(object sender, EventArgs e)
        {
            rbCustom.Checked = true;
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (textBoxSource.Text != null && textBoxSource.Text.Length > 0)
            {
                fbd.SelectedPath = textBoxSource.Text;
            }
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                textBoxSource.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Same picker flow for the output folder, without touching the source mode radios.
        /// </summary>
        private void buttonExplorerTwo_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (textBoxTarget.Text != null && textBoxTarget.Text.Length > 0)
            {
                fbd.SelectedPath = textBoxTarget.Text;
            }
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                textBoxTarget.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Gathers start paths, then creates the .html file and a sibling "_Files" folder, and
        /// writes the static header. It scans all start paths into scenarios, sorts them and writes
        /// one row each. Finally it closes the table and opens the result.
        /// </summary>
        private void buttonProcess_Click(object sender, EventArgs e)
        {

            // Without a target nothing is created. An empty source in custom mode is not checked
            // here.
            if (textBoxTarget.Text == null || textBoxTarget.Text.Length == 0) return;

            List<AssetPath> startPaths = new List<AssetPath>();
            // The simulator radios sit in their own panel, so at most one of them is checked and
            // only one GetScenariosPaths call adds paths. With none checked, startPaths stays
            // empty and the report holds only headers and a total of 0.
            if (rbCustom.Checked)
            {
                startPaths.Add(new AssetPath(textBoxSource.Text));
            } else
            {
                // SIMULATOR
                if (rbFsx.Checked)
                {
                    fsxBoxed.GetScenariosPaths(startPaths);
                }
                if (rbFsxSe.Checked)
                {
                    fsxSE.GetScenariosPaths(startPaths);
                }
                if (rbFSW.Checked)
                {
                    fsw.GetScenariosPaths(startPaths);
                }
                if (rbP3DV1.Checked)
                {
                    p3d.GetScenariosPaths(startPaths);
                }
                if (rbP3DV2.Checked)
                {
                    p3dv2.GetScenariosPaths(startPaths);
                }
                if (rbP3DV3.Checked)
                {
                    p3dv3.GetScenariosPaths(startPaths);
                }
                if (rbP3DV4.Checked)
                {
                    p3dv4.GetScenariosPaths(startPaths);
                }
            }

            // The file name
            buttonProcess.Enabled = false;
            // The target "T" with file name "N" gives "T\N.html", plus an image folder "T\N_Files"
            // that is created, or reused if it already exists. The writer overwrites an existing
            // report of the same name.
            String reportHtmlName = textBoxTarget.Text + Path.DirectorySeparatorChar +
                textBoxFileName.Text + ".html";

            // The folder to hold the images
            DirectoryInfo reportDir = Directory.CreateDirectory(textBoxTarget.Text +
                        Path.DirectorySeparatorChar + textBoxFileName.Text + "_Files");
            // The writer for the HTML text
            StreamWriter sw_htmlReport = new StreamWriter(reportHtmlName, false, Encoding.UTF8);

            // The header with all the static stuff
            DateTime now = DateTime.Now;
            // The timestamp written into the CREATED meta tag has the form yyyyMMdd;HHmm.
            string crea = now.Year
                + makeTwoDigits(now.Month)
                + makeTwoDigits(now.Day)
                + ";"
                + makeTwoDigits(now.Hour)
                + makeTwoDigits(now.Minute);

            // Only htmlHeader contains the ##CREA## placeholder; the Replace on the table header
            // lines leaves them unchanged.
            foreach (string line in htmlHeader)
            {
                sw_htmlReport.WriteLine(line.Replace("##CREA##", crea));
            }
            foreach (string line in tableHeaderHorizontal)
            {
                sw_htmlReport.WriteLine(line.Replace("##CREA##", crea));
            }
            
            // Progress bar init
            progressBar1.Value = 0;
            // The progress bar moves only from 0 to 100; there are no steps in between.
            missionCounter = 0;


            // Iterate over the directories scanning for scenarios
            scenarios.Clear();
            // Resetting the counter means ids, and therefore image names, restart at 0 for each
            // run.
            scenids = 0;
            foreach (AssetPath path2Scan in startPaths)
            {
                // Every start path is scanned with a null category; categories come from the
                // scenario objects themselves.
                DirectoryInfo di = new DirectoryInfo(path2Scan.folder);
                ScanDirsRecursive(di, reportDir, sw_htmlReport, null);
            }
            // The order is whatever comparison Scenario defines. The divider logic below only
            // looks at neighbouring rows.
            scenarios.Sort();

            // Write to HTML
            String formerCategory = null;
            foreach (Scenario s in scenarios)
            {
                // The first scenario just records its category. Afterwards a divider row is
                // written only when a category differs from the previous row's, so categories A,
                // A, B get one divider, before B.
                if (formerCategory == null) formerCategory = s.Category;
                else if (! s.Category.Equals(formerCategory))
                {
                    formerCategory = s.Category;
                    if (profile.WriteDivider)
                    {
                        sw_htmlReport.WriteLine("<TR VALIGN=MIDDLE><TD /><TD /><TD /></TR>");
                    }
                }
                // Pub into HTML
                sw_htmlReport.WriteLine("<TR VALIGN=MIDDLE>");
                sw_htmlReport.WriteLine("<TD WIDTH=10% ALIGN=CENTER>");
                // Category and title are HTML-encoded, so characters such as < or & show as text.
                if (profile.WriteCatBold)
                {
                    sw_htmlReport.WriteLine("<B>" + WebUtility.HtmlEncode(s.Category) + "</B>");
                }
                else {
                    sw_htmlReport.WriteLine(WebUtility.HtmlEncode(s.Category));
                }
                sw_htmlReport.WriteLine("</TD>");
                sw_htmlReport.WriteLine("<TD WIDTH=25% ALIGN=CENTER>");
                if (profile.WriteTitleBold)
                {
                    sw_htmlReport.WriteLine("<B>" + WebUtility.HtmlEncode(s.Title) + "</B>");
                }
                else
                {
                    sw_htmlReport.WriteLine(WebUtility.HtmlEncode(s.Title));
                }
                // Each image is copied as head_img_<id> plus its original extension, overwriting
                // any earlier copy. The IMG source is relative to the report, so the .html file
                // and the "_Files" folder must stay side by side.
                if (s.HeaderImage != null && profile.WriteImage)
                {
                    // Copy the header image to the target path
                    FileInfo fiImageOld = new FileInfo(s.HeaderImage);
                    String imageName = "head_img_" + s.id + fiImageOld.Extension;
                    System.IO.File.Copy(s.HeaderImage, Path.Combine(reportDir.FullName, imageName), true);
                    // Link it to the header image
                    sw_htmlReport.WriteLine("<BR><BR>");
                    sw_htmlReport.WriteLine("<IMG SRC=\"" + reportDir.Name + Path.DirectorySeparatorChar + imageName + "\" WIDTH=128 BORDER=1 >");
                }
                
                sw_htmlReport.WriteLine("</TD>");
                sw_htmlReport.WriteLine("<TD WIDTH=65% ALIGN=LEFT>");
                if (profile.WriteDescription)
                {
                    // The description goes through RenderHtml rather than HtmlEncode, so markup in
                    // it, including the <br> produced there, reaches the page as markup. A null
                    // description becomes an empty string.
                    sw_htmlReport.WriteLine(RenderHtml(s.Description ?? ""));
                    sw_htmlReport.WriteLine("<BR><BR>");
                }
                if (profile.WriteAircraft)
                {
                    sw_htmlReport.WriteLine("<B>Aircraft:</B> " + WebUtility.HtmlEncode(s.Aircraft));
                    sw_htmlReport.WriteLine("<BR><BR>");
                }
                if (profile.WriteMissionVersion)
                {
                    sw_htmlReport.WriteLine("<B>Version:</B> " + WebUtility.HtmlEncode(s.ScenarioVersion));
                    sw_htmlReport.WriteLine("<BR><BR>");
                }
                if (profile.WriteSimulatorVersion)
                {
                    sw_htmlReport.WriteLine("<B>Simulator version:</B> " + WebUtility.HtmlEncode(s.AppVersion));
                    sw_htmlReport.WriteLine("<BR><BR>");
                }
                if (profile.WritePath)
                {
                    sw_htmlReport.WriteLine("<B>Path:</B> " + WebUtility.HtmlEncode(s.ScenPath));
                    sw_htmlReport.WriteLine("<BR><BR>");
                }
                sw_htmlReport.WriteLine("</TD></TR>");
                missionCounter += 1;
            }

            // Close everything
            sw_htmlReport.WriteLine("<TR><TD>");
            // Closes the table and document opened by the static header arrays. The writer must be
            // closed before the file is opened below.
            sw_htmlReport.WriteLine("<div><B>Missions total: " + missionCounter + "</div></TD><TD></TD><TD></TD></TR>");
            sw_htmlReport.WriteLine("</TABLE>");
            sw_htmlReport.WriteLine("</BODY>");
            sw_htmlReport.WriteLine("</HTML>");
            sw_htmlReport.Close();

            // Display result
            progressBar1.Value = 100;
            // Process.Start hands the .html path to the shell, which opens it with the program
            // associated with that file type.
            buttonProcess.Enabled = true;
            System.Diagnostics.Process.Start(reportHtmlName);
        }

        /// <summary>
        /// Walks the tree depth first. A folder's .flt files are added, then its .fxml files, then
        /// everything under its subfolders. The category, writer and target folder are handed down
        /// unchanged to every level.
        /// </summary>
        private void ScanDirsRecursive(DirectoryInfo startPath, DirectoryInfo targetDir, StreamWriter htmlReportWriter, String category)
        {
            // Directory scan recursive along the tree
            // To read an fxml scenario, we add an instance of class SavedSimXml
            // To read an fsx/p3d text scenario, we add an instance of class SavedSimText
            foreach (var f in startPath.GetFiles("*.flt"))
            {
                // We add every scenario file to a own instance of SavedSimText
                // This keeps all scenarios totally independent from each other
                scenarios.Add(new SavedSimText(scenids++, f.FullName, category));
            }
            // Each file becomes its own scenario object with the next id, so the same file reached
            // twice would appear twice.
            foreach (var f in startPath.GetFiles("*.fxml"))
            {
                scenarios.Add(new SavedSimXml(scenids++, f.FullName, category));
            }
            // Recursion goes through Directory.GetDirectories on the full path and creates a new
            // DirectoryInfo for each child.
            foreach (var d in Directory.GetDirectories(startPath.FullName))
            {
                this.ScanDirsRecursive(new DirectoryInfo(d), targetDir, htmlReportWriter, category);
            }
        }

        /// <summary>
        /// Close raises FormClosing, so the profile is saved on this path as well.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Shared by the source, target and file name boxes. It only ever enables the process
        /// button and never disables it when a box is emptied.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            if (textBoxSource.Text.Length > 0 && textBoxTarget.Text.Length > 0 &&
                textBoxFileName.Text.Length > 0)
            {
                buttonProcess.Enabled = true;
            }
        }

        /// <summary>
        /// Pads values below 10 with a zero, so 3 gives "03" and 12 gives "12". Unlike make2Digits
        /// it never shortens.
        /// </summary>
        private string makeTwoDigits(int i)
        {
            if (i < 10)
                return "0" + i;
            else
                return "" + i;
        }

        /// <summary>
        /// Encodes the text as UTF-8, then walks the bytes one at a time. Bytes matching the listed
        /// values are dropped or turned into a single or double quote, and every other byte is
        /// decoded on its own and appended. Plain ASCII text therefore comes through unchanged.
        /// </summary>
        private string RenderHtml(string input)
        {
            string res = "";
            byte[] pb = Encoding.UTF8.GetBytes(input);

            // Strings are concatenated byte by byte, so the cost grows with the square of the
            // description length.
            foreach (byte b in pb)
            {
                // drop the 194 symbol
                if (b == 194) { continue;  }
                else if (b == 146)
                {
                    res += "'";
                }
                else if (b == 147)
                {
                    res += "\"";
                }
                else if (b == 148)
                {
                    res += "\"";
                }
                else
                {
                    // A one-byte array is decoded separately for each byte, so only bytes that
                    // form a character by themselves come out as that character.
                    byte[] cb = new byte[1];
                    cb[0] = b;
                    res += Encoding.UTF8.GetString(cb);
                }
            }
            // The C# literal "\\n" is a backslash followed by n, two characters. Only that escaped
            // sequence becomes <br>; real newline characters are left as they are.
            res = res.Replace("\\n", "<br>");
            return res;
        }

        /// <summary>
        /// Serializes the current profile field, not a parameter, and replaces the file's previous
        /// contents.
        /// </summary>
        public void WriteXML(String fileName)
        {
            // Writes the current profile to the config file
            XmlSerializer xs = new XmlSerializer(typeof(Profile));
            StreamWriter sw = new StreamWriter(fileName);

            xs.Serialize(sw, profile);
            sw.Close();
        }

        /// <summary>
        /// Returns null only when the file is missing. Deserialization errors propagate to the
        /// caller.
        /// </summary>
        public Profile ReadXML(String fileName)
        {
            // Reads the stored profile from the config file
            if (!File.Exists(fileName))
            {
                return null;
            }
            XmlSerializer xs = new XmlSerializer(typeof(Profile));
            StreamReader sr = new StreamReader(fileName);

            Profile rp = (Profile)xs.Deserialize(sr);
            sr.Close();

            return rp;
        }

        // Returns the encoding of a file, detected by its BOM
        public static Encoding GetEncoding(string filename)
        {
            // A missing file yields the system default encoding, the same as a file without a
            // recognised BOM.
            if (!File.Exists(filename))
            {
                return Encoding.Default;
            }
            // The buffer starts zeroed and the Read count is ignored, so for files shorter than
            // four bytes the unread positions stay 0. A two-byte file FF FE still matches
            // UTF-16LE.
            var bom = new byte[4];
            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            // Analyze the BOM
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
            // The checks run in order and the first match wins. The UTF-8 mark EF BB BF, for
            // example, returns UTF8 before any two-byte test is tried.
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode; //UTF-16LE
            if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode; //UTF-16BE
            // UTF32Encoding(true, true) means big-endian with a byte order mark, matching the 00
            // 00 FE FF prefix.
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return new UTF32Encoding(true, true); //UTF-32BE
            return Encoding.Default;
        }

        /// <summary>
        /// Each probe needs the simulator's config file under roaming application data and an
        /// install folder read from the registry. When both exist it creates the Simulator and
        /// enables and checks its radio. The radios share one panel, so the last simulator found in
        /// this order stays checked. FSX boxed is probed last, and a second registry lookup there
        /// can still claim the shared folder for fsxSE.
        /// </summary>
        private void ActivateSims()
        {
            string userData = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            var dt = userData + Path.DirectorySeparatorChar + "Dovetail Games" + Path.DirectorySeparatorChar + "FSW";
            var filename = dt + Path.DirectorySeparatorChar + "fsw.cfg";
            // For fsw the config file is only a gate. The install folder is the registry
            // InstallPath value with the three folder names below appended.
            if (File.Exists(filename))
            {
                // Detect FSW standard install path -> Steam location under registry
                RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);

                // FSW 32Bit Steam
                rk = rk.OpenSubKey(@"SOFTWARE\Valve\Steam");
                // Stays null when the key or the value is missing, which skips fsw without an
                // error.
                object steamInstallPath = null;
                if (rk != null)
                {
                    steamInstallPath = rk.GetValue("InstallPath", null);

                }
                if (steamInstallPath != null)
                {
                    String installPath = steamInstallPath.ToString();
                    // Path.Combine inserts separators as needed, so an install path "X" becomes
                    // "X\steamapps\common\FSW".
                    installPath = Path.Combine(installPath, "steamapps");
                    installPath = Path.Combine(installPath, "common");
                    installPath = Path.Combine(installPath, "FSW");
                    if (Directory.Exists(installPath))
                    {
                        fsw = new Simulator(SIMULATOR.FSW, installPath, filename);
                        rbFSW.Enabled = true;
                        rbFSW.Checked = true;
                    }
                } 
            }

            // P3D v4
            string pathLokheed = Path.Combine(userData, "Lockheed Martin");
            filename = Path.Combine(Path.Combine(pathLokheed, "Prepar3D v4"), "Prepar3D.cfg");
            if (File.Exists(filename))
            {
                // This is the only probe that reads the 64-bit registry view; the others open the
                // 32-bit view.
                RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64);
                rk = rk.OpenSubKey(@"SOFTWARE\Lockheed Martin\Prepar3D v4");
                object installPath = null;
                if (rk != null)
                {
                    installPath = rk.GetValue("SetupPath", null);

                }
                // A registry value that names a folder that no longer exists is treated like a
                // missing install.
                if (installPath != null && Directory.Exists(installPath.ToString()))
                {
                    p3dv4 = new Simulator(SIMULATOR.P3DV4, installPath.ToString(), filename);
                    rbP3DV4.Enabled = true;
                    rbP3DV4.Checked = true;
                }
            }

            // P3D V3 32Bit installation
            filename = Path.Combine(Path.Combine(pathLokheed, "Prepar3D v3"), "Prepar3D.cfg");
            // Same pattern as the p3dv4 probe, but using the 32-bit registry view and the v3 key.
            if (File.Exists(filename))
            {
                RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(@"SOFTWARE\Lockheed Martin\Prepar3D v3");
                object installPath = null;
                if (rk != null)
                {
                    installPath = rk.GetValue("SetupPath", null);

                }
                if (installPath != null && Directory.Exists(installPath.ToString())) {
                    p3dv3 = new Simulator(SIMULATOR.P3DV3, installPath.ToString(), filename);
                    rbP3DV3.Enabled = true;
                    rbP3DV3.Checked = true;
                }
            }

            // P3D V2 32Bit standard installation
            filename = Path.Combine(Path.Combine(pathLokheed, "Prepar3D v2"), "Prepar3D.cfg");
            // Same pattern for the v2 key and config folder.
            if (File.Exists(filename))
            {
                RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(@"SOFTWARE\Lockheed Martin\Prepar3D v2");
                object installPath = null;
                if (rk != null)
                {
                    installPath = rk.GetValue("SetupPath", null);

                }
                if (installPath != null && Directory.Exists(installPath.ToString()))
                {
                    p3dv2 = new Simulator(SIMULATOR.P3DV2, installPath.ToString(), filename);
                    rbP3DV2.Enabled = true;
                    rbP3DV2.Checked = true;
                }
            }

            // P3D V1 32Bit standard installation
            filename = Path.Combine(Path.Combine(pathLokheed, "Prepar3D"), "Prepar3D.cfg");
            // Same pattern for the key and config folder without a version suffix, stored in p3d.
            if (File.Exists(filename))
            {
                RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(@"SOFTWARE\Lockheed Martin\Prepar3D");
                object installPath = null;
                if (rk != null)
                {
                    installPath = rk.GetValue("SetupPath", null);

                }
                if (installPath != null && Directory.Exists(installPath.ToString())) {
                    p3d = new Simulator(SIMULATOR.P3DV1, installPath.ToString(), filename);
                    rbP3DV1.Enabled = true;
                    rbP3DV1.Checked = true;
                } 
            }

            // Both remaining probes read config files from this folder under roaming application
            // data.
            string path = Path.Combine(userData, "Microsoft");

            // FSX SE
            filename = Path.Combine(Path.Combine(path, "FSX-SE"), "FSX_SE.cfg");
            if (File.Exists(filename))
            {
                RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(
                Microsoft.Win32.RegistryHive.LocalMachine,
                RegistryView.Registry32);
                // The value name here is install_path, while the other probes read SetupPath.
                rk = rk.OpenSubKey(@"SOFTWARE\DovetailGames\FSX");
                object installPath = null;
                if (rk != null)
                {
                    installPath = rk.GetValue("install_path", null);

                }
                if (installPath != null && Directory.Exists(installPath.ToString()))
                {
                    fsxSE = new Simulator(SIMULATOR.FSX_SE, installPath.ToString(), filename);
                    rbFsxSe.Enabled = true;
                    rbFsxSe.Checked = true;
                }
            }

            // FSX boxed - also checks for an FSX SE install sharing the same directory
            filename = Path.Combine(Path.Combine(path, "FSX"), "FSX.cfg");
            // Runs after the fsxSE probe, so fsxSE may already be set when the shared check below
            // runs.
            if (File.Exists(filename))
            {
                RegistryKey rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft Games\Flight Simulator\10.0");
                object installPath = null;
                if (rk != null)
                {
                    // If SetupPath is absent, install_path under the same key is tried next.
                    installPath = rk.GetValue("SetupPath", null);
                    if (installPath == null)
                    {
                        installPath = rk.GetValue("install_path", null);
                    }
                }
                if (installPath != null && Directory.Exists(installPath.ToString()))
                {
                    fsxBoxed = new Simulator(SIMULATOR.FSX, installPath.ToString(), filename);
                    rbFsx.Enabled = true;
                    rbFsx.Checked = true;
                }
                // Looks up the fsxSE registry key again, so fsxSE can be detected through the
                // FSX.cfg gate even when its own config file was missing.
                rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(@"SOFTWARE\DovetailGames\FSX");
                installPath = null;
                if (rk != null)
                {
                    installPath = rk.GetValue("install_path", null);

                }
                if (installPath != null && Directory.Exists(installPath.ToString()))
                {
                    // An FSX SE found above keeps its own FSX_SE.cfg.
                    fsxSE = fsxSE ?? new Simulator(SIMULATOR.FSX_SE, installPath.ToString(), filename);
                    rbFsxSe.Enabled = true;
                    rbFsxSe.Checked = true;
                    
                    // String.Equals is exact and case-sensitive, so "C:\Sim" and "C:\Sim\" count
                    // as different folders and both simulators are kept. When the folders match,
                    // rbFsx is unchecked after rbFsxSe was checked, leaving fsxSE selected.
                    if (fsxBoxed != null && fsxBoxed.SimDirectory.Equals(fsxSE.SimDirectory))
                    {
                        fsxBoxed = null;
                        rbFsx.Enabled = false;
                        rbFsx.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fires both when rbSimulator gains and loses its check, but acts only on gaining it. It
        /// refreshes the file name and enables processing only when some simulator radio is
        /// checked.
        /// </summary>
        private void rbSimulator_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSimulator.Checked)
            {
                // at least one simulator must be selected
                if (rbFsx.Checked || rbFsxSe.Checked || rbP3DV1.Checked || rbP3DV2.Checked || rbP3DV3.Checked || rbP3DV4.Checked || rbFSW.Checked)
                {
                    // Prepare the report file name
                    DateTime now = DateTime.Now;
                    String filename = now.Year
                        + makeTwoDigits(now.Month)
                        + makeTwoDigits(now.Day)
                        + "_" + makeTwoDigits(now.Hour)
                        + makeTwoDigits(now.Minute)
                        + makeTwoDigits(now.Second);
                    textBoxFileName.Text = "MissionReport_" + filename;

                    buttonProcess.Enabled = true;
                }
                else
                {
                    buttonProcess.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Enables processing when custom mode is chosen and a target exists. The source box is not
        /// checked here.
        /// </summary>
        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCustom.Checked)
            {
                if (textBoxTarget.Text != null && textBoxTarget.Text.Length > 0)
                {
                    buttonProcess.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Wired to every simulator radio. It fires for the one losing its check and the one
        /// gaining it, so the name is refreshed twice per switch, with the same or a later second.
        /// </summary>
        private void rbSpecificSim_CheckedChanged(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            String filename = now.Year
                + makeTwoDigits(now.Month)
                + makeTwoDigits(now.Day)
                + "_" + makeTwoDigits(now.Hour)
                + makeTwoDigits(now.Minute)
                + makeTwoDigits(now.Second);
            textBoxFileName.Text = "MissionReport_" + filename;

        }

        /// <summary>
        /// These handlers keep profile in step with the check boxes at all times, so
        /// buttonProcess_Click and the save on close read the current choices.
        /// </summary>
        private void cbDescript_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteDescription = cbDescript.Checked;
        }

        private void cbMissAircraft_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteAircraft = cbMissAircraft.Checked;
        }

        private void cbMversion_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteMissionVersion= cbMversion.Checked;
        }

        private void cbSimVersion_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteSimulatorVersion = cbSimVersion.Checked;
        }

        private void cbPath_CheckedChanged(object sender, EventArgs e)
        {
            profile.WritePath = cbPath.Checked;
        }

        private void cbHeaderImg_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteImage = cbHeaderImg.Checked;
        }

        private void cbDivider_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteDivider = cbDivider.Checked;
        }

        private void cbCatBold_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteCatBold = cbCatBold.Checked;
        }

        private void cbTitleBold_CheckedChanged(object sender, EventArgs e)
        {
            profile.WriteTitleBold = cbTitleBold.Checked;
        }

        #region Designer created code

        /// <summary>
        /// Container for designer components; Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.Button buttonExplorerOne;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxTarget;
        private System.Windows.Forms.Button buttonExplorerTwo;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbP3DV4;
        private System.Windows.Forms.RadioButton rbP3DV3;
        private System.Windows.Forms.RadioButton rbP3DV2;
        private System.Windows.Forms.RadioButton rbFsxSe;
        private System.Windows.Forms.RadioButton rbFsx;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.RadioButton rbSimulator;
        private System.Windows.Forms.RadioButton rbFSW;
        private System.Windows.Forms.RadioButton rbP3DV1;
        private System.Windows.Forms.Button buttonProcess;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbPath;
        private System.Windows.Forms.CheckBox cbSimVersion;
        private System.Windows.Forms.CheckBox cbMversion;
        private System.Windows.Forms.CheckBox cbMissAircraft;
        private System.Windows.Forms.CheckBox cbDescript;
        private System.Windows.Forms.CheckBox cbHeaderImg;
        private System.Windows.Forms.CheckBox cbDivider;
        private System.Windows.Forms.CheckBox cbTitleBold;
        private System.Windows.Forms.CheckBox cbCatBold;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not from a finalizer, before
            // the base Form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler used above. The
        /// simulator radios start disabled and become usable only through ActivateSims. rbSimulator
        /// and rbCustom sit in the group box, while the simulator radios sit in panel1, so the two
        /// sets are exclusive only within themselves.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.buttonExplorerOne = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxTarget = new System.Windows.Forms.TextBox();
            this.buttonExplorerTwo = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbP3DV1 = new System.Windows.Forms.RadioButton();
            this.rbFSW = new System.Windows.Forms.RadioButton();
            this.rbP3DV4 = new System.Windows.Forms.RadioButton();
            this.rbP3DV3 = new System.Windows.Forms.RadioButton();
            this.rbP3DV2 = new System.Windows.Forms.RadioButton();
            this.rbFsxSe = new System.Windows.Forms.RadioButton();
            this.rbFsx = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbSimulator = new System.Windows.Forms.RadioButton();
            this.buttonProcess = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbHeaderImg = new System.Windows.Forms.CheckBox();
            this.cbPath = new System.Windows.Forms.CheckBox();
            this.cbSimVersion = new System.Windows.Forms.CheckBox();
            this.cbMversion = new System.Windows.Forms.CheckBox();
            this.cbMissAircraft = new System.Windows.Forms.CheckBox();
            this.cbDescript = new System.Windows.Forms.CheckBox();
            this.cbDivider = new System.Windows.Forms.CheckBox();
            this.cbCatBold = new System.Windows.Forms.CheckBox();
            this.cbTitleBold = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxSource
            // 
            this.textBoxSource.Location = new System.Drawing.Point(156, 140);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new System.Drawing.Size(272, 20);
            this.textBoxSource.TabIndex = 1;
            this.textBoxSource.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // buttonExplorerOne
            // 
            this.buttonExplorerOne.Location = new System.Drawing.Point(42, 135);
            this.buttonExplorerOne.Name = "buttonExplorerOne";
            this.buttonExplorerOne.Size = new System.Drawing.Size(108, 28);
            this.buttonExplorerOne.TabIndex = 0;
            this.buttonExplorerOne.Text = "Open Explorer";
            this.buttonExplorerOne.UseVisualStyleBackColor = true;
            this.buttonExplorerOne.Click += new System.EventHandler(this.buttonExplorerOne_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxTarget);
            this.groupBox2.Controls.Add(this.buttonExplorerTwo);
            this.groupBox2.Location = new System.Drawing.Point(18, 195);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(439, 70);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Set output folder";
            // 
            // textBoxTarget
            // 
            this.textBoxTarget.Location = new System.Drawing.Point(133, 32);
            this.textBoxTarget.Name = "textBoxTarget";
            this.textBoxTarget.Size = new System.Drawing.Size(295, 20);
            this.textBoxTarget.TabIndex = 2;
            this.textBoxTarget.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // buttonExplorerTwo
            // 
            this.buttonExplorerTwo.Location = new System.Drawing.Point(15, 27);
            this.buttonExplorerTwo.Name = "buttonExplorerTwo";
            this.buttonExplorerTwo.Size = new System.Drawing.Size(108, 28);
            this.buttonExplorerTwo.TabIndex = 1;
            this.buttonExplorerTwo.Text = "Open Explorer";
            this.buttonExplorerTwo.UseVisualStyleBackColor = true;
            this.buttonExplorerTwo.Click += new System.EventHandler(this.buttonExplorerTwo_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(18, 547);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(439, 29);
            this.progressBar1.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(141, 582);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(188, 25);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(134, 29);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(294, 20);
            this.textBoxFileName.TabIndex = 9;
            this.textBoxFileName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Set filename for report: ";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.textBoxFileName);
            this.groupBox3.Location = new System.Drawing.Point(18, 271);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(437, 70);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Report name";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.panel1);
            this.groupBox5.Controls.Add(this.textBoxSource);
            this.groupBox5.Controls.Add(this.rbCustom);
            this.groupBox5.Controls.Add(this.buttonExplorerOne);
            this.groupBox5.Controls.Add(this.rbSimulator);
            this.groupBox5.Location = new System.Drawing.Point(18, 14);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(439, 172);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Source";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "or";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbP3DV1);
            this.panel1.Controls.Add(this.rbFSW);
            this.panel1.Controls.Add(this.rbP3DV4);
            this.panel1.Controls.Add(this.rbP3DV3);
            this.panel1.Controls.Add(this.rbP3DV2);
            this.panel1.Controls.Add(this.rbFsxSe);
            this.panel1.Controls.Add(this.rbFsx);
            this.panel1.Location = new System.Drawing.Point(40, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(387, 53);
            this.panel1.TabIndex = 2;
            // 
            // rbP3DV1
            // 
            this.rbP3DV1.AutoSize = true;
            this.rbP3DV1.Enabled = false;
            this.rbP3DV1.Location = new System.Drawing.Point(130, 3);
            this.rbP3DV1.Name = "rbP3DV1";
            this.rbP3DV1.Size = new System.Drawing.Size(62, 17);
            this.rbP3DV1.TabIndex = 6;
            this.rbP3DV1.TabStop = true;
            this.rbP3DV1.Text = "P3D V1";
            this.rbP3DV1.UseVisualStyleBackColor = true;
            this.rbP3DV1.CheckedChanged += new System.EventHandler(this.rbSpecificSim_CheckedChanged);
            // 
            // rbFSW
            // 
            this.rbFSW.AutoSize = true;
            this.rbFSW.Enabled = false;
            this.rbFSW.Location = new System.Drawing.Point(321, 3);
            this.rbFSW.Name = "rbFSW";
            this.rbFSW.Size = new System.Drawing.Size(49, 17);
            this.rbFSW.TabIndex = 5;
            this.rbFSW.TabStop = true;
            this.rbFSW.Text = "FSW";
            this.rbFSW.UseVisualStyleBackColor = true;
            this.rbFSW.CheckedChanged += new System.EventHandler(this.rbSpecificSim_CheckedChanged);
            // 
            // rbP3DV4
            // 
            this.rbP3DV4.AutoSize = true;
            this.rbP3DV4.Enabled = false;
            this.rbP3DV4.Location = new System.Drawing.Point(231, 26);
            this.rbP3DV4.Name = "rbP3DV4";
            this.rbP3DV4.Size = new System.Drawing.Size(62, 17);
            this.rbP3DV4.TabIndex = 4;
            this.rbP3DV4.TabStop = true;
            this.rbP3DV4.Text = "P3D V4";
            this.rbP3DV4.UseVisualStyleBackColor = true;
            this.rbP3DV4.CheckedChanged += new System.EventHandler(this.rbSpecificSim_CheckedChanged);
            // 
            // rbP3DV3
            // 
            this.rbP3DV3.AutoSize = true;
            this.rbP3DV3.Enabled = false;
            this.rbP3DV3.Location = new System.Drawing.Point(231, 3);
            this.rbP3DV3.Name = "rbP3DV3";
            this.rbP3DV3.Size = new System.Drawing.Size(62, 17);
            this.rbP3DV3.TabIndex = 3;
            this.rbP3DV3.TabStop = true;
            this.rbP3DV3.Text = "P3D V3";
            this.rbP3DV3.UseVisualStyleBackColor = true;
            this.rbP3DV3.CheckedChanged += new System.EventHandler(this.rbSpecificSim_CheckedChanged);
            // 
            // rbP3DV2
            // 
            this.rbP3DV2.AutoSize = true;
            this.rbP3DV2.Enabled = false;
            this.rbP3DV2.Location = new System.Drawing.Point(130, 26);
            this.rbP3DV2.Name = "rbP3DV2";
            this.rbP3DV2.Size = new System.Drawing.Size(62, 17);
            this.rbP3DV2.TabIndex = 2;
            this.rbP3DV2.TabStop = true;
            this.rbP3DV2.Text = "P3D V2";
            this.rbP3DV2.UseVisualStyleBackColor = true;
            this.rbP3DV2.CheckedChanged += new System.EventHandler(this.rbSpecificSim_CheckedChanged);
            // 
            // rbFsxSe
            // 
            this.rbFsxSe.AutoSize = true;
            this.rbFsxSe.Enabled = false;
            this.rbFsxSe.Location = new System.Drawing.Point(6, 26);
            this.rbFsxSe.Name = "rbFsxSe";
            this.rbFsxSe.Size = new System.Drawing.Size(62, 17);
            this.rbFsxSe.TabIndex = 1;
            this.rbFsxSe.TabStop = true;
            this.rbFsxSe.Text = "FSX SE";
            this.rbFsxSe.UseVisualStyleBackColor = true;
            this.rbFsxSe.CheckedChanged += new System.EventHandler(this.rbSpecificSim_CheckedChanged);
            // 
            // rbFsx
            // 
            this.rbFsx.AutoSize = true;
            this.rbFsx.Enabled = false;
            this.rbFsx.Location = new System.Drawing.Point(6, 3);
            this.rbFsx.Name = "rbFsx";
            this.rbFsx.Size = new System.Drawing.Size(77, 17);
            this.rbFsx.TabIndex = 0;
            this.rbFsx.TabStop = true;
            this.rbFsx.Text = "FSX boxed";
            this.rbFsx.UseVisualStyleBackColor = true;
            this.rbFsx.CheckedChanged += new System.EventHandler(this.rbSpecificSim_CheckedChanged);
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(26, 112);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(218, 17);
            this.rbCustom.TabIndex = 1;
            this.rbCustom.Text = "Choose directory with missions/scenarios";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
            // 
            // rbSimulator
            // 
            this.rbSimulator.AutoSize = true;
            this.rbSimulator.Location = new System.Drawing.Point(26, 19);
            this.rbSimulator.Name = "rbSimulator";
            this.rbSimulator.Size = new System.Drawing.Size(99, 17);
            this.rbSimulator.TabIndex = 0;
            this.rbSimulator.Text = "Select simulator";
            this.rbSimulator.UseVisualStyleBackColor = true;
            this.rbSimulator.CheckedChanged += new System.EventHandler(this.rbSimulator_CheckedChanged);
            // 
            // buttonProcess
            // 
            this.buttonProcess.Location = new System.Drawing.Point(272, 101);
            this.buttonProcess.Name = "buttonProcess";
            this.buttonProcess.Size = new System.Drawing.Size(138, 67);
            this.buttonProcess.TabIndex = 3;
            this.buttonProcess.Text = "Write report";
            this.buttonProcess.UseVisualStyleBackColor = true;
            this.buttonProcess.Click += new System.EventHandler(this.buttonProcess_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbTitleBold);
            this.groupBox1.Controls.Add(this.cbCatBold);
            this.groupBox1.Controls.Add(this.cbDivider);
            this.groupBox1.Controls.Add(this.cbHeaderImg);
            this.groupBox1.Controls.Add(this.cbPath);
            this.groupBox1.Controls.Add(this.cbSimVersion);
            this.groupBox1.Controls.Add(this.cbMversion);
            this.groupBox1.Controls.Add(this.cbMissAircraft);
            this.groupBox1.Controls.Add(this.cbDescript);
            this.groupBox1.Controls.Add(this.buttonProcess);
            this.groupBox1.Location = new System.Drawing.Point(18, 354);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 187);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select report items";
            // 
            // cbHeaderImg
            // 
            this.cbHeaderImg.AutoSize = true;
            this.cbHeaderImg.Location = new System.Drawing.Point(15, 147);
            this.cbHeaderImg.Name = "cbHeaderImg";
            this.cbHeaderImg.Size = new System.Drawing.Size(92, 17);
            this.cbHeaderImg.TabIndex = 9;
            this.cbHeaderImg.Text = "Header image";
            this.cbHeaderImg.UseVisualStyleBackColor = true;
            this.cbHeaderImg.CheckedChanged += new System.EventHandler(this.cbHeaderImg_CheckedChanged);
            // 
            // cbPath
            // 
            this.cbPath.AutoSize = true;
            this.cbPath.Location = new System.Drawing.Point(15, 124);
            this.cbPath.Name = "cbPath";
            this.cbPath.Size = new System.Drawing.Size(113, 17);
            this.cbPath.TabIndex = 8;
            this.cbPath.Text = "Path to mission file";
            this.cbPath.UseVisualStyleBackColor = true;
            this.cbPath.CheckedChanged += new System.EventHandler(this.cbPath_CheckedChanged);
            // 
            // cbSimVersion
            // 
            this.cbSimVersion.AutoSize = true;
            this.cbSimVersion.Location = new System.Drawing.Point(15, 101);
            this.cbSimVersion.Name = "cbSimVersion";
            this.cbSimVersion.Size = new System.Drawing.Size(106, 17);
            this.cbSimVersion.TabIndex = 7;
            this.cbSimVersion.Text = "Simulator version";
            this.cbSimVersion.UseVisualStyleBackColor = true;
            this.cbSimVersion.CheckedChanged += new System.EventHandler(this.cbSimVersion_CheckedChanged);
            // 
            // cbMversion
            // 
            this.cbMversion.AutoSize = true;
            this.cbMversion.Location = new System.Drawing.Point(15, 78);
            this.cbMversion.Name = "cbMversion";
            this.cbMversion.Size = new System.Drawing.Size(98, 17);
            this.cbMversion.TabIndex = 6;
            this.cbMversion.Text = "Mission version";
            this.cbMversion.UseVisualStyleBackColor = true;
            this.cbMversion.CheckedChanged += new System.EventHandler(this.cbMversion_CheckedChanged);
            // 
            // cbMissAircraft
            // 
            this.cbMissAircraft.AutoSize = true;
            this.cbMissAircraft.Location = new System.Drawing.Point(15, 55);
            this.cbMissAircraft.Name = "cbMissAircraft";
            this.cbMissAircraft.Size = new System.Drawing.Size(59, 17);
            this.cbMissAircraft.TabIndex = 5;
            this.cbMissAircraft.Text = "Aircraft";
            this.cbMissAircraft.UseVisualStyleBackColor = true;
            this.cbMissAircraft.CheckedChanged += new System.EventHandler(this.cbMissAircraft_CheckedChanged);
            // 
            // cbDescript
            // 
            this.cbDescript.AutoSize = true;
            this.cbDescript.Location = new System.Drawing.Point(15, 32);
            this.cbDescript.Name = "cbDescript";
            this.cbDescript.Size = new System.Drawing.Size(115, 17);
            this.cbDescript.TabIndex = 4;
            this.cbDescript.Text = "Mission description";
            this.cbDescript.UseVisualStyleBackColor = true;
            this.cbDescript.CheckedChanged += new System.EventHandler(this.cbDescript_CheckedChanged);
            // 
            // cbDivider
            // 
            this.cbDivider.AutoSize = true;
            this.cbDivider.Location = new System.Drawing.Point(156, 32);
            this.cbDivider.Name = "cbDivider";
            this.cbDivider.Size = new System.Drawing.Size(155, 17);
            this.cbDivider.TabIndex = 10;
            this.cbDivider.Text = "Divider between categories";
            this.cbDivider.UseVisualStyleBackColor = true;
            this.cbDivider.CheckedChanged += new System.EventHandler(this.cbDivider_CheckedChanged);
            // 
            // cbCatBold
            // 
            this.cbCatBold.AutoSize = true;
            this.cbCatBold.Location = new System.Drawing.Point(156, 55);
            this.cbCatBold.Name = "cbCatBold";
            this.cbCatBold.Size = new System.Drawing.Size(91, 17);
            this.cbCatBold.TabIndex = 11;
            this.cbCatBold.Text = "Category bold";
            this.cbCatBold.UseVisualStyleBackColor = true;
            this.cbCatBold.CheckedChanged += new System.EventHandler(this.cbCatBold_CheckedChanged);
            // 
            // cbTitleBold
            // 
            this.cbTitleBold.AutoSize = true;
            this.cbTitleBold.Location = new System.Drawing.Point(156, 78);
            this.cbTitleBold.Name = "cbTitleBold";
            this.cbTitleBold.Size = new System.Drawing.Size(69, 17);
            this.cbTitleBold.TabIndex = 12;
            this.cbTitleBold.Text = "Title bold";
            this.cbTitleBold.UseVisualStyleBackColor = true;
            this.cbTitleBold.CheckedChanged += new System.EventHandler(this.cbTitleBold_CheckedChanged);
            // 
            // MainDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 619);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.progressBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainDialog";
            this.Text = "MissionReport 1.17 (Freeware) (c) 2017 MELBETRA-SI";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Written line by line at the start of each report, with ##CREA## replaced by the creation
        /// stamp.
        /// </summary>
        static string[] htmlHeader = {
 "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">",
 "<HTML>",
 "<HEAD>",
 "<META HTTP-EQUIV=\"CONTENT-TYPE\" CONTENT=\"text/html; charset=windows-1252\">",
 "<TITLE></TITLE>",
 "<META NAME=\"GENERATOR\" CONTENT=\"Mission Report\">",
 "<META NAME=\"AUTHOR\" CONTENT=\"MELBETRA-SI\">",
 "<META NAME=\"CREATED\" CONTENT=\"##CREA##\">",
 "<STYLE TYPE=\"text/css\">",
 "</STYLE>",
 "</HEAD>",
 "<BODY LANG=\"en-EN\" DIR=\"LTR\">",
 };

        /// <summary>
        /// Opens the report table and its header row. The table stays open for the scenario rows,
        /// whose cells use the same 10/25/65 percent widths, and is closed after the total row.
        /// </summary>
        static string[] tableHeaderHorizontal = {
 "<TABLE WIDTH=100% BORDER=1 BORDERCOLOR=\"#000000\" CELLPADDING=4 CELLSPACING=0>",
 "\t<TR VALIGN=TOP>",
 "\t\t<TD WIDTH=10%>",
 "\t\t\t<P><B>Category</B></P>",
 "\t\t</TD>",
 "\t\t<TD WIDTH=25%>",
 "\t\t\t<P><B>Title</B></P>",
 "\t\t</TD>",
 "\t\t<TD WIDTH=65%>",
 "\t\t\t<P><B>Description</B></P>",
 "\t\t</TD>",
 "\t</TR>",
 };


        #endregion
    }
}
