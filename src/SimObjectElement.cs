/*
 * Holds one entry of a sim objects config file. AddLine fills it line by line, and
 * WriteToSimObjectsCfg writes it back. Package keeps the header the entry was read under, and
 * entries sort by that header text.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MissionReport
{
    public class SimObjectElement : IComparable<SimObjectElement>
    {
        public string Package;

        public string Title;
        public string Path;
        public bool Active;
        public bool Required;

        public AddonPackage packageRef;
        public AddonComponent componentRef;

        /// <summary>
        /// Every line given to AddLine is kept here, blank and comment lines included.
        /// </summary>
        private List<string> body = new List<string>();

        public SimObjectElement(string package)
        {
            Package = package;
        }

        /// <summary>
        /// Returns false for null or for a '[' at column zero, which ends the entry. Keys match
        /// case-insensitively at column zero. The value is the text between the first and second
        /// '=', and a matching line without '=' throws.
        /// </summary>
        public bool AddLine(string line)
        {
            if (line == null || (line.Trim().StartsWith("//") == false && line.StartsWith("[") == true))
            {
                return false;
            }
                body.Add(line);
                if (line.ToLower().StartsWith("Title".ToLower()) == true)
                {
                    Title = line.Split('=')[1].Trim();
                }

                if (line.ToLower().StartsWith("Path".ToLower()) == true)
                {
                    Path = line.Split('=')[1].Trim();
                }

                // A value starting with true in any case sets the flag, e.g. TRUE or true1, and
                // anything else clears it.
                if (line.ToLower().StartsWith("Active".ToLower()) == true)
                {
                    string active = line.Split('=')[1].Trim();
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
            return true;
        }

        #region IComparable<SimObjectElement> Members

        /// <summary>
        /// Plain string comparison of the headers, so [Entry.10] sorts before [Entry.2]. A null
        /// Package throws.
        /// </summary>
        int IComparable<SimObjectElement>.CompareTo(SimObjectElement other)
        {
            return Package.CompareTo(other.Package);
        }

        #endregion

        /// <summary>
        /// The header takes the index argument. Title and Path are always written, as empty values
        /// when null, and the flags as TRUE or FALSE.
        /// </summary>
        public void WriteToSimObjectsCfg(StreamWriter writer, int index)
        {
            writer.WriteLine("[Entry." + index + "]");
            writer.WriteLine("Title=" + Title);
            writer.WriteLine("Path=" + Path);
            writer.WriteLine("Active=" + (Active ? "TRUE" : "FALSE"));
            writer.WriteLine("Required=" + (Required ? "TRUE" : "FALSE"));
        }
    }
}
