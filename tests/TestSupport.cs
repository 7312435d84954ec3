using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace MissionReport.Tests
{
    /// <summary>
    /// Starts MainDialog as a new run of the program would: its own LocalApplicationData and
    /// ApplicationData, a new Profile, and a copy of the simulators' stand-in registry (stubs/).
    /// </summary>
    static class TestSupport
    {
        public static readonly string StubAppData;

        static TestSupport()
        {
            string root = typeof(TestSupport).Assembly.Location;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root);
            }
            StubAppData = Path.Combine(root, "stubs", "appdata");

            // The stand-in's install paths are relative to the repository root, and Mono reads
            // MONO_REGISTRY_PATH once, at the process's first registry look-up.
            Environment.CurrentDirectory = root;
            string registry = NewFolder();
            string stubRegistry = Path.Combine(root, "stubs", "registry");
            foreach (string file in Directory.GetFiles(stubRegistry, "*", SearchOption.AllDirectories))
            {
                string copy = registry + file.Substring(stubRegistry.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        public static string Write(string folder, string name, string text)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, text);
            return file;
        }

        public static string Fxml(string title)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<SimBase.Document Type=\"AceXML\" version=\"1,0\">\n"
                + "<Flight.Sections>\n<Section Name=\"Main\">\n"
                + "<Property Name=\"Title\" Value=\"" + title + "\"/>\n"
                + "<Property Name=\"Description\" Value=\" Fly &amp; land. \"/>\n"
                + "<Property Name=\"AppVersion\" Value=\"4.0.23.21468\"/>\n"
                + "<Property Name=\"ScenarioVersion\" Value=\"2\"/>\n</Section>\n"
                + "<Section Name=\"Sim.0\">\n<Property Name=\"Sim\" Value=\"Mooney Bravo\"/>\n</Section>\n"
                + "</Flight.Sections>\n</SimBase.Document>\n";
        }

        public static MainDialog Start(string localAppData = null, string appData = null)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", localAppData ?? NewFolder());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData ?? NewFolder());
            typeof(Profile).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            MainDialog dialog = new MainDialog();
            dialog.Show();
            return dialog;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Presses Write report with the given output folder and returns the report's text.
        /// </summary>
        public static string WriteReport(MainDialog dialog, string output)
        {
            Get<TextBox>(dialog, "textBoxTarget").Text = output;
            try
            {
                Get<Button>(dialog, "buttonProcess").PerformClick();
            }
            catch (Win32Exception)
            {
                // Mono cannot hand the written report to the shell (see README.md).
            }
            return File.ReadAllText(Path.Combine(output, Get<TextBox>(dialog, "textBoxFileName").Text + ".html"));
        }
    }
}
