/*
 * Holds one discovery path section of an add-ons config file, filled by AddLine and written back
 * by WriteToAddonsCfg.
 */
using System.IO;

namespace MissionReport
{
    public class DiscoveryPath
    {
        public string Title;
        public string Path;
        public string Type;
        /// <summary>
        /// Kept as the raw text of the Active value and written back unchanged, unlike
        /// AddonPackage, which turns it into a flag.
        /// </summary>
        public string Active;

        public bool AddLine(string line)
        {
            // Returns false for null or for a '[' at column zero, which ends the section. Keys
            // match case-insensitively at column zero. The value is the text between the first and
            // second '=', and a matching line without '=' throws.
            if (line == null || (line.Trim().StartsWith("//") == false && line.StartsWith("[") == true))
            {
                return false;
            }

            if (line.ToLower().StartsWith("Path".ToLower()) == true)
            {
                Path = line.Split('=')[1].Trim();
            }

            if (line.ToLower().StartsWith("Active".ToLower()) == true)
            {
                Active = line.Split('=')[1].Trim();
            }

            if (line.ToLower().StartsWith("Title".ToLower()) == true)
            {
                Title = line.Split('=')[1].Trim();
            }

            if (line.ToLower().StartsWith("Type".ToLower()) == true)
            {
                Type = line.Split('=')[1].Trim();
            }
            return true;
        }

        public void WriteToAddonsCfg(StreamWriter writer, int index)
        {
            // The header uses the index argument passed in.
            writer.WriteLine("[DiscoveryPath." + index + "]");
            writer.WriteLine("Path=" + Path);
            if (Title != null && Title.Length > 0)
            {
                writer.WriteLine("Title=" + Title);
            }

            if (Type != null && Type.Length > 0)
            {
                writer.WriteLine("Type=" + Type);
            }

            // An Active line is written only if one was read or set, keeping the value's original
            // spelling.
            if (Active != null)
            {
                writer.WriteLine("Active=" + Active);
            }
        }
    }
}
