/*
 * Represents one section of an add-ons config file. AddLine fills it line by line, and
 * WriteToAddonsCfg writes it back in the same key=value form. The lowercase type field keeps the
 * header text the section began with, while Type holds the value of a Type key.
 */
using System;
using System.IO;

namespace MissionReport
{
    public class AddonPackage :IComparable<AddonPackage>
    {
        public string type;
        public string name;
        public int index;

        public string Title;
        public string Path;
        public string Type;
        public bool Active;
        public bool Required;

        public AddOnXml addonXml;

        /// <summary>
        /// type receives the trimmed header line, e.g. [Package.3].
        /// </summary>
        public AddonPackage(string type)
        {
            this.type = type;
        }

        /// <summary>
        /// Returns false for null or for a line starting with '[' at column zero, which ends the
        /// section. Keys match case-insensitively and only at column zero, so indented keys are
        /// ignored and a longer key with the same start also matches. A value is the text between
        /// the first and second '='; e.g. Path=C:\a=b gives C:\a, and a matching line with no '='
        /// throws.
        /// </summary>
        public bool AddLine(string line)
        {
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
                string active = line.Split('=')[1].Trim();
                // Any value beginning with true, in any case, sets the flag; Active=TRUE gives
                // true and Active=1 gives false.
                if (active != null && active.ToLower().StartsWith("true") == true)
                {
                    Active = true;
                }
                else
                {
                    Active = false;
                }
            }

            if (line.ToLower().StartsWith("Required".ToLower()) == true)
            {
                string required = line.Split('=')[1].Trim();
                if (required != null && required.ToLower().StartsWith("true") == true)
                {
                    Required = true;
                }
                else
                {
                    Required = false;
                }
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

        /// <summary>
        /// The header uses the index argument, not the index field. Path is always written, as
        /// Path= when null. Empty Title and Type lines are left out, and the flags are written as
        /// TRUE or FALSE.
        /// </summary>
        public void WriteToAddonsCfg(StreamWriter writer, int index)
        {
            writer.WriteLine("[Package." + index + "]");
            writer.WriteLine("Path=" + Path);
            if (Title != null && Title.Length > 0)
            {
                writer.WriteLine("Title=" + Title);
            }

            if (Type != null && Type.Length > 0)
            {
                writer.WriteLine("Type=" + Type);
            }
            writer.WriteLine("Active=" + (Active ? "TRUE" : "FALSE"));
            writer.WriteLine("Required=" + (Required ? "TRUE" : "FALSE"));
        }

        #region IComparable<AddonPackage> Members

        /// <summary>
        /// Explicit implementation that orders packages by index; it is reachable only through
        /// IComparable&lt;AddonPackage&gt;.
        /// </summary>
        int IComparable<AddonPackage>.CompareTo(AddonPackage other)
        {
            return index.CompareTo(other.index);
        }

        #endregion
    }
}
