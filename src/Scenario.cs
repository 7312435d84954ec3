/*
 * Abstract base for a scenario read from disk. Subclass constructors fill the public fields from
 * the file and then call LoadHeaderImage to find a picture for it. Scenarios sort by category and
 * title through CompareTo.
 */
using System;
using System.IO;
using System.Text;

namespace MissionReport
{
    public abstract class Scenario :IComparable<Scenario>
    {
        public int id;
        public string fileName;
        public string ScenPath;

        public string Category;
        public string Aircraft;
        public string Title;
        public string Description;
        public string Resources;
        public string Objectfile;
        public string AppVersion;
        public string ScenarioVersion;
        public string HeaderImage;

        public Scenario(int id)
        {
            // id is only stored; nothing here reads it.
            this.id = id;
        }

        /// <summary>
        /// Tries five candidates in order and keeps the first that exists. These are the scenario
        /// file name with .bmp appended, then with .jpg appended (e.g. f.FLT.bmp, then f.FLT.jpg),
        /// then imgM_i.bmp, overview.html and overview.htm in the same folder. If none exists,
        /// HeaderImage stays unchanged.
        /// </summary>
        protected void LoadHeaderImage()
        {
            FileInfo fileInfo = new FileInfo(fileName);

            FileInfo header = new FileInfo(fileInfo.FullName + ".bmp");
            if (header.Exists == false)
            {
                header = new FileInfo(fileInfo.FullName + ".jpg");
            }
            if (header.Exists == false)
            {
                header = new FileInfo(Path.Combine(fileInfo.DirectoryName, "imgM_i.bmp"));
            }
            if (header.Exists == false)
            {
                header = new FileInfo(Path.Combine(fileInfo.DirectoryName, "overview.html"));
            }
            if (header.Exists == false)
            {
                header = new FileInfo(Path.Combine(fileInfo.DirectoryName, "overview.htm"));
            }

            if (header.Exists == true)
            {
                // The extension test is case-sensitive. The .bmp and .jpg candidates always pass
                // it, and the html candidates are searched for an image tag instead.
                if (header.Extension.Equals(".jpg") == true || header.Extension.Equals(".bmp") == true)
                {
                    HeaderImage = header.FullName;
                }
                else
                {
                    using (StreamReader reader = new StreamReader(header.FullName, Encoding.UTF8, true))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Spaces are removed only for the <img test. The first line that
                            // passes is the only one used, and HeaderImage stays unchanged if no
                            // line passes.
                            if (line.ToLower().Replace(" ", "").Contains("<img") == true && line.ToLower().Contains("src=\"") == true)
                            {
                                // Skips the five characters of src=" in any case; e.g. SRC="a.jpg"
                                // yields a.jpg. A line whose source has spaces around '=' or no
                                // double quotes is passed over.
                                int start = line.ToLower().IndexOf("src=\"") + 5;
                                int end = line.IndexOf("\"", start);
                                string filename = line.Substring(start, (end - start));
                                // Path.Combine returns the source unchanged when it is rooted;
                                // otherwise the source is taken relative to the scenario folder.
                                HeaderImage = Path.Combine(fileInfo.DirectoryName, filename);
                                break;
                            }
                        }
                    }
                }
            }
        }

        #region IComparable<Scenario> Members

        /// <summary>
        /// Compares the two strings joined together with culture-sensitive ordering, where null
        /// parts count as empty. Because nothing separates the parts, category A with title BC and
        /// category AB with title C compare equal. A null other throws.
        /// </summary>
        public int CompareTo(Scenario other)
        {
            return (Category + Title).CompareTo(other.Category + other.Title);
        }

        #endregion
    }


}
