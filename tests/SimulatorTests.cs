/*
 * These tests open MainDialog through Start with the StubAppData folder, select simulators with
 * its radio buttons, and check the text that WriteReport produces. The last test rewrites a
 * registry value for its run and always puts it back in a finally block.
 */
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static MissionReport.Tests.TestSupport;

namespace MissionReport.Tests
{
    public class SimulatorTests
    {
        [Fact]
        public void Every_simulator_of_the_stand_in_is_offered_and_reports_its_own_missions()
        {
            using (MainDialog dialog = Start(null, StubAppData))
            {
                foreach (string button in new[] { "rbFsx", "rbFsxSe", "rbFSW", "rbP3DV1", "rbP3DV2", "rbP3DV3", "rbP3DV4" })
                {
                    // The button name is passed as the failure message, so a failed assert names
                    // the button that was disabled.
                    Assert.True(Get<RadioButton>(dialog, button).Enabled, button);
                }
                // The FSX boxed check leaves FSX SE its own config file.
                Simulator fsxSe = (Simulator)typeof(MainDialog).GetField("fsxSE", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // The private field fsxSE is reached by reflection, because the dialog does not
                // expose it.
                Assert.EndsWith("FSX_SE.cfg", fsxSe.simConfigFile.fileName);
                // Checking rbFSW selects that simulator, so the report counts only its single
                // mission.
                Get<RadioButton>(dialog, "rbFSW").Checked = true;
                string report = WriteReport(dialog, NewFolder());

                Assert.Contains("FSW mission", report);
                Assert.Contains("Missions total: 1", report);
            }
        }

        [Fact]
        public void Prepar3D_reports_its_entry_folder_and_active_scenarios_components()
        {
            using (MainDialog dialog = Start(null, StubAppData))
            {
                Get<RadioButton>(dialog, "rbP3DV1").Checked = true;
                string report = WriteReport(dialog, NewFolder());

                Assert.Contains("Prepar3D v1 mission", report);
                Assert.Contains("Active add-on scenario", report);
                // The report for rbP3DV1 lists the active add-on scenario and leaves out inactive
                // components and scenery, for two missions in total.
                Assert.DoesNotContain("Inactive", report);
                Assert.DoesNotContain("scenery", report);
                Assert.Contains("Missions total: 2", report);
            }
        }

        [Fact]
        public void Fsx_boxed_in_the_fsx_se_folder_is_offered_as_fsx_se_only()
        {
            // Read first: TestSupport then points Mono at its copy of the stand-in registry.
            string appData = StubAppData;
            // The key is opened writable so that install_path can be changed for this test.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DovetailGames\FSX", true))
            {
                // The old value is kept so that the finally block can restore it for the other
                // tests.
                object installPath = key.GetValue("install_path");
                key.SetValue("install_path", "stubs/sims/FSX");
                try
                {
                    using (MainDialog dialog = Start(null, appData))
                    {
                        // With install_path pointing at that folder, rbFsx is disabled and rbFsxSe
                        // is selected instead.
                        Assert.False(Get<RadioButton>(dialog, "rbFsx").Enabled);
                        Assert.True(Get<RadioButton>(dialog, "rbFsxSe").Checked);
                    }
                }
                finally
                {
                    // This runs even when an assert throws, so the registry is always restored.
                    key.SetValue("install_path", installPath);
                }
            }
        }
    }
}
