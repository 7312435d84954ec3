/*
 * Holds one AddOn.Component entry of an add-on.xml as read by XmlSerializer, plus fields the
 * serializer ignores that carry ordering and state.
 */
using System;
using System.Xml.Serialization;

namespace MissionReport
{
    public class AddonComponent :IComparable<AddonComponent>
    {
        /// <summary>
        /// Every child element is kept as raw text, so values such as NewConsole or DLLType are not
        /// converted to other types.
        /// </summary>
        [XmlElement(ElementName="Category")]
        public string Category;

        [XmlElement(ElementName = "Path")]
        public string Path;

        [XmlElement(ElementName = "Name")]
        public string Name;

        [XmlElement(ElementName = "Type")]
        public string Type;

        [XmlElement(ElementName = "Layer")]
        public string Layer;

        [XmlElement(ElementName = "CommandLine")]
        public string CommandLine;

        [XmlElement(ElementName = "DLLType")]
        public string DLLType;

        [XmlElement(ElementName = "DLLStartName")]
        public string DLLStartName;

        [XmlElement(ElementName = "DLLStopName")]
        public string DLLStopName;

        [XmlElement(ElementName = "NewConsole")]
        public string NewConsole;

        [XmlIgnore]
        public AddonPackage package;
        [XmlIgnore]
        public int index;
        [XmlIgnore]
        public int configIndex;
        [XmlIgnore]
        public bool active;

        #region IComparable<AddonComponent> Members

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through
        /// IComparable&lt;AddonComponent&gt;, for example when a List sorts with the default
        /// comparer. It orders by index, and a null other throws.
        /// </summary>
        int IComparable<AddonComponent>.CompareTo(AddonComponent other)
        {
            return  index.CompareTo(other.index);
        }

        #endregion
    }
}
