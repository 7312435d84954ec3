/*
 * These tests check how SavedSimText, SavedSimXml and ConfigFile read scenario and config files,
 * and how the header image is chosen. Each test writes its input text into a fresh folder with the
 * TestSupport helpers NewFolder and Write. It then builds the reader on that path and asserts the
 * parsed properties, so no file is shared between tests.
 */
using System.IO;
using Xunit;
using static MissionReport.Tests.TestSupport;

namespace MissionReport.Tests
{
    public class ParsingTests
    {
        [Fact]
        public void SavedSimText_reads_its_sections_in_any_order_and_up_to_the_end_of_the_file()
        {
            string folder = NewFolder();
            SavedSimText sim = new SavedSimText(0, Write(folder, "tut1.flt", "[Main]\nTitle=Tutorial One\n"
                + "Description=Learn to fly.\\nSecond line\nAppVersion=10.0.61472\nFlightVersion=1.2\n\n"
                + "[Options]\nSound=True\n\n[Sim.0]\nSim=Cessna Skyhawk\n"), null);
            Assert.Equal("Tutorial One", sim.Title);
            // The escaped backslash-n stays as two literal characters in the description; the
            // reader does not turn it into a line break.
            Assert.Equal("Learn to fly.\\nSecond line", sim.Description);
            Assert.Equal("10.0.61472", sim.AppVersion);
            // The FlightVersion key of [Main] is what surfaces as ScenarioVersion.
            Assert.Equal("1.2", sim.ScenarioVersion);
            // [Sim.0] is the last section and has no blank line or header after it, so this shows
            // that a section runs to the end of the file.
            Assert.Equal("Cessna Skyhawk", sim.Aircraft);

            // The header that ends [Sim.0] starts [Main] at once.
            SavedSimText main = new SavedSimText(1, Write(folder, "main.flt", "[Sim.0]\nSim=Mooney\n[Main]\nTitle=Main last\n"), null);
            Assert.Equal("Mooney", main.Aircraft);
            Assert.Equal("Main last", main.Title);

            SavedSimText resources = new SavedSimText(2, Write(folder, "res.flt", "[Main]\nTitle=Path last\n[ResourcePath]\nPath=res\n"), null);
            // [Main] is followed at once by [ResourcePath], with no blank line between them, and
            // Title is still read.
            Assert.Equal("Path last", resources.Title);

            // A header that the sections below in the chain do not take is tested again.
            SavedSimText reordered = new SavedSimText(3, Write(folder, "order.flt",
                "[ResourcePath]\nPath=res\n[Main]\nTitle=Main after path\n[Sim.0]\nSim=Learjet\n"), null);
            // Resources takes the Path key of [ResourcePath], even though that section comes first
            // in this file.
            Assert.Equal("res", reordered.Resources);
            Assert.Equal("Main after path", reordered.Title);
            Assert.Equal("Learjet", reordered.Aircraft);
        }

        [Fact]
        public void SavedSimText_skips_comments_and_takes_the_category_from_the_folder_above()
        {
            string folder = Path.Combine(NewFolder(), "Tutorials", "Lesson");
            SavedSimText sim = new SavedSimText(0, Write(folder, "a.flt",
                "[main]\nTitle=Real // note\n;Title=Semicolon\n  // Title=Slashes\ndescription=Lower case key\n"), null);
            // The trailing "// note" is cut off and the rest trimmed. The lines that start with a
            // semicolon, or with spaces and then slashes, are skipped, so the first Title stays.
            Assert.Equal("Real", sim.Title);
            // The header [main] and the key description are lower case, so section and key names
            // match without regard to case here.
            Assert.Equal("Lower case key", sim.Description);
            // The file sits in Tutorials/Lesson; Category is Tutorials, the folder above the
            // file's own, while ScenPath is the file's own folder.
            Assert.Equal("Tutorials", sim.Category);
            Assert.Equal(folder, sim.ScenPath);
        }

        [Fact]
        public void ConfigFile_ends_a_section_only_at_a_header()
        {
            ConfigFile config = new ConfigFile(Write(NewFolder(), "a.cfg",
                "[Main]\nTitle=Plane [v2]\nUser=A\n\n  [Next]\nKey=1\n"));
            config.ReadData();
            // "[v2]" inside a value does not end [Main], because that line does not start with a
            // bracket. The blank line is left out of the body, and the lookup "[main]" matches
            // without regard to case.
            Assert.Equal(new[] { "[Main]", "Title=Plane [v2]", "User=A" }, config.GetSection("[main]").body);
            // The indented header still starts a new section; it keeps its leading spaces, and it
            // is looked up with them.
            Assert.Equal(new[] { "  [Next]", "Key=1" }, config.GetSection("  [Next]").body);
        }

        [Fact]
        public void SavedSimXml_trims_the_main_values_and_takes_exact_names_only()
        {
            string folder = Path.Combine(NewFolder(), "Tutorials", "Lesson");
            // A second section named "main" in lower case is added with a different Title, to show
            // that only the exact name Main is read.
            string text = Fxml("  Padded  ").Replace("</Flight.Sections>",
                "<Section Name=\"main\">\n<Property Name=\"Title\" Value=\"Other case\"/>\n</Section>\n</Flight.Sections>");
            SavedSimXml sim = new SavedSimXml(0, Write(folder, "a.fxml", text), null);
            // The padding around the title is trimmed, and the lower-case section's "Other case"
            // is ignored.
            Assert.Equal("Padded", sim.Title);
            Assert.Equal("Fly & land.", sim.Description);
            Assert.Equal("4.0.23.21468", sim.AppVersion);
            Assert.Equal("2", sim.ScenarioVersion);
            Assert.Equal("Mooney Bravo", sim.Aircraft);
            Assert.Equal("Tutorials", sim.Category);
        }

        [Fact]
        public void Header_image_is_the_first_of_bmp_jpg_imgM_i_and_the_overview_page_image()
        {
            string folder = NewFolder();
            string file = Write(folder, "a.flt", "[Main]\nTitle=A\n");
            // With no image files and no overview.htm, HeaderImage is null.
            Assert.Null(new SavedSimText(0, file, "c").HeaderImage);

            Write(folder, "overview.htm", "<html>\n<img alt=\"logo\" src='logo.png'>\n<IMG SRC=\"pic.jpg\" width=10>\n</html>\n");
            // Of the two img tags, the upper-case one with pic.jpg is taken, and its path is
            // joined to the file's folder.
            Assert.Equal(Path.Combine(folder, "pic.jpg"), new SavedSimText(0, file, "c").HeaderImage);
            Write(folder, "imgM_i.bmp", "");
            // Each file written from here on outranks the one before. The order runs from the file
            // name plus .bmp, then plus .jpg, then imgM_i.bmp, down to the overview page image.
            Assert.Equal(Path.Combine(folder, "imgM_i.bmp"), new SavedSimText(0, file, "c").HeaderImage);
            Write(folder, "a.flt.jpg", "");
            Assert.Equal(file + ".jpg", new SavedSimText(0, file, "c").HeaderImage);
            Write(folder, "a.flt.bmp", "");
            Assert.Equal(file + ".bmp", new SavedSimText(0, file, "c").HeaderImage);
        }
    }
}
