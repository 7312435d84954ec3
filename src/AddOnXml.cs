/*
 * Maps an add-on.xml document onto fields through XmlSerializer, with SimBase.Document as the root
 * element and each add-on component as a repeated element under it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MissionReport
{
    [XmlRoot(ElementName = "SimBase.Document")]
    public class AddOnXml
    {
        /// <summary>
        /// The initial values stand when the attribute is absent from the file being read.
        /// </summary>
        [XmlAttribute("Type")]
        public string type = "AddOnXml";

        [XmlAttribute("version")]
        public string version = "4,0";

        [XmlAttribute("id")]
        public string id = "add-on";

        [XmlElement(ElementName = "AddOn.Name")]
        public string addonName;

        [XmlElement(ElementName = "AddOn.Description")]
        public string addOnDescription;

        /// <summary>
        /// Repeated AddOn.Component elements sit directly under the root, with no wrapping list
        /// element.
        /// </summary>
        [XmlElement(ElementName = "AddOn.Component")]
        public List<AddonComponent> components;

        [XmlElement(ElementName = "AddOn.Component.Disabled")]
        public List<AddonComponent> disabledComponents;

        /// <summary>
        /// Excluded from serialization, so reading the file never fills these two fields.
        /// </summary>
        [XmlIgnore]
        public string path;
        [XmlIgnore]
        public AddonPackage package;

        public override string ToString()
        {
            return addonName;
        }
    }
}
