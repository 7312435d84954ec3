/*
 * These tests drive MainDialog through its controls, found by name, and start each dialog with
 * TestSupport.Start so every test gets fresh data folders and a reset Profile. MakeMissions builds
 * a small folder tree with one .flt and one .fxml mission. ReportOf points the dialog at that
 * tree, presses Write report and returns the HTML it wrote. The tests check the report's content,
 * the effect of the option checkboxes, settings kept across two starts sharing one folder, and
 * that a config saved with another version string is discarded.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static MissionReport.Tests.TestSupport;

namespace MissionReport.Tests
{
    public class MainDialogTests
    {
        /// <summary>
        /// Names of the report option checkboxes: a fresh start checks every one, and the options
        /// test clears them all.
        /// </summary>
        static readonly string[] Options = { "cbDescript", "cbMissAircraft", "cbMversion", "cbSimVersion",
            "cbPath", "cbHeaderImg", "cbDivider", "cbCatBold", "cbTitleBold" };

        /// <summary>
        /// Makes Zulu/Mission/z.flt, scanned first, and Zulu/Mission/Alpha/Flight/a.fxml with a
        /// header image, and returns the Mission folder.
        /// </summary>
        static string MakeMissions()
        {
            // A new temporary folder per call keeps tests from seeing each other's missions; the
            // Description holds a literal backslash-n, which the report turns into <br>.
            string source = Path.Combine(NewFolder(), "Zulu", "Mission");
            Write(source, "z.flt", "[Sim.0]\nSim=Cessna Skyhawk\n\n[Main]\nTitle=Zulu flight\n"
                + "Description=Learn to fly.\\nSecond line\nAppVersion=10.0.61472\nFlightVersion=1.2\n");
            // The .fxml mission sits two folders below the .flt one, and its image imgM_i.bmp is
            // what the report copies as head_img_1.bmp.
            string flight = Path.Combine(source, "Alpha", "Flight");
            Write(flight, "a.fxml", Fxml("Alpha flight"));
            Write(flight, "imgM_i.bmp", "BM");
            return source;
        }

        static string ReportOf(MainDialog dialog, string source, string output)
        {
            Get<TextBox>(dialog, "textBoxSource").Text = source;
            // Choosing rbCustom makes the dialog read from textBoxSource; with no simulator found,
            // Write report stays disabled until this is set.
            Get<RadioButton>(dialog, "rbCustom").Checked = true;
            return WriteReport(dialog, output);
        }

        [Fact]
        public void Start_shows_a_fresh_profile()
        {
            using (MainDialog dialog = Start())
            {
                Version version = Assembly.GetEntryAssembly().GetName().Version;
                // Minor and Build are padded to two digits, so version 1.17.0 appears as "1.17
                // b00".
                Assert.Equal(string.Format("MissionReport {0}.{1:00} b{2:00} (Freeware) (c) 2017 MELBETRA-SI",
                    version.Major, version.Minor, version.Build), dialog.Text);
                Assert.Equal(new Version(1, 17, 0, 0), typeof(MainDialog).Assembly.GetName().Version);

                string name = Get<TextBox>(dialog, "textBoxFileName").Text;
                Assert.StartsWith("MissionReport_", name);
                // Substring(14) drops the 14-character "MissionReport_" prefix and leaves the
                // yyyyMMdd_HHmmss stamp, which must lie within the last minute.
                DateTime stamp = DateTime.ParseExact(name.Substring(14), "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
                Assert.InRange(DateTime.Now - stamp, TimeSpan.Zero, TimeSpan.FromMinutes(1));

                Assert.Equal("", Get<TextBox>(dialog, "textBoxSource").Text);
                Assert.Equal("", Get<TextBox>(dialog, "textBoxTarget").Text);
                foreach (string option in Options)
                {
                    Assert.True(Get<CheckBox>(dialog, option).Checked, option);
                }
                Assert.False(Get<Button>(dialog, "buttonProcess").Enabled);
            }
        }

        [Fact]
        public void Write_report_lists_the_missions_of_a_chosen_folder()
        {
            string source = MakeMissions();
            string output = NewFolder();
            using (MainDialog dialog = Start())
            {
                string report = ReportOf(dialog, source, output);
                string files = Get<TextBox>(dialog, "textBoxFileName").Text + "_Files";

                // Alpha flight comes before Zulu flight although z.flt was written first, so the
                // report is not in file-writing order.
                Assert.True(report.IndexOf("<B>Alpha flight</B>") < report.IndexOf("<B>Zulu flight</B>"));
                Assert.Contains("<B>Alpha</B>", report);
                Assert.Contains("<B>Zulu</B>", report);
                Assert.Contains("<TR VALIGN=MIDDLE><TD /><TD /><TD /></TR>", report);
                Assert.Contains("Learn to fly.<br>Second line", report);
                // The .fxml value " Fly &amp; land. " is read as XML, so the ampersand arrives
                // decoded.
                Assert.Contains("Fly & land.", report);
                Assert.Contains("<B>Aircraft:</B> Cessna Skyhawk", report);
                Assert.Contains("<B>Aircraft:</B> Mooney Bravo", report);
                Assert.Contains("<B>Version:</B> 1.2", report);
                Assert.Contains("<B>Simulator version:</B> 10.0.61472", report);
                // The path is HTML-encoded before it is written and ends its line.
                Assert.Contains("<B>Path:</B> " + WebUtility.HtmlEncode(source) + "\n", report);
                Assert.Contains("<IMG SRC=\"" + files + "/head_img_1.bmp\"", report);
                Assert.Equal("BM", File.ReadAllText(Path.Combine(output, files, "head_img_1.bmp")));
                Assert.Contains("Missions total: 2", report);
            }
        }

        [Fact]
        public void Report_options_turned_off_leave_their_items_out()
        {
            string source = MakeMissions();
            using (MainDialog dialog = Start())
            {
                foreach (string option in Options)
                {
                    Get<CheckBox>(dialog, option).Checked = false;
                }
                // With every option off, titles are no longer bold and folder names are left out,
                // yet both missions are still counted.
                string report = ReportOf(dialog, source, NewFolder());

                Assert.Contains("Zulu flight", report);
                foreach (string item in new[] { "Learn to fly", "Aircraft:", "Version:", "Simulator version:", "Path:",
                    "<IMG", "<TD /><TD /><TD />", "<B>Zulu</B>", "<B>Zulu flight</B>" })
                {
                    Assert.DoesNotContain(item, report);
                }
                Assert.Contains("Missions total: 2", report);
            }
        }

        [Fact]
        public void Settings_are_kept_for_the_next_start()
        {
            string localAppData = NewFolder();
            // Both starts share this folder, so the second one reads the config that the first
            // saved when Close was pressed.
            using (MainDialog first = Start(localAppData))
            {
                Get<TextBox>(first, "textBoxSource").Text = "/missions";
                Get<TextBox>(first, "textBoxTarget").Text = "/reports";
                Get<CheckBox>(first, "cbPath").Checked = false;
                Get<Button>(first, "buttonClose").PerformClick();
            }
            using (MainDialog next = Start(localAppData))
            {
                Assert.Equal("/missions", Get<TextBox>(next, "textBoxSource").Text);
                Assert.Equal("/reports", Get<TextBox>(next, "textBoxTarget").Text);
                Assert.False(Get<CheckBox>(next, "cbPath").Checked);
                Assert.True(Get<CheckBox>(next, "cbDescript").Checked);

                // No simulator here: Write report waits for the folder choice.
                Button process = Get<Button>(next, "buttonProcess");
                Assert.False(process.Enabled);
                Get<RadioButton>(next, "rbCustom").Checked = true;
                Assert.True(process.Enabled);
            }
        }

        [Fact]
        public void Settings_of_another_version_are_discarded()
        {
            string localAppData = NewFolder();
            // This config carries version string "1.16 b00"; on start the dialog deletes it and
            // falls back to defaults, so cbPath is checked again and the source is empty.
            string config = Write(Path.Combine(localAppData, "MELBETRA_SI", "MissionReport"), "MissionReport_config.xml",
                "<Profile><versionStr>1.16 b00</versionStr><SourcePath>/old</SourcePath><WritePath>false</WritePath></Profile>");
            using (MainDialog dialog = Start(localAppData))
            {
                Assert.False(File.Exists(config));
                Assert.Equal("", Get<TextBox>(dialog, "textBoxSource").Text);
                Assert.True(Get<CheckBox>(dialog, "cbPath").Checked);
            }
        }

        [Fact]
        public void Empty_output_field_writes_no_report()
        {
            // Passing StubAppData as ApplicationData lets the dialog find a simulator, so Write
            // report is enabled while textBoxTarget is still empty.
            using (MainDialog dialog = Start(null, StubAppData))
            {
                Button process = Get<Button>(dialog, "buttonProcess");
                Assert.True(process.Enabled);
                // Were a report written, handing it to the shell would throw under Mono.
                process.PerformClick();
                // The check looks for a report named after the file-name field in the file-system
                // root.
                Assert.False(File.Exists("/" + Get<TextBox>(dialog, "textBoxFileName").Text + ".html"));
            }
        }
    }
}
