/*
 * Builds an XML tree top-down through a cursor. CreateDocument must run first to set the root;
 * StartElement descends into a new child, CloseElement returns to its parent, and all additions go
 * to the current element.
 */
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib
{
    internal class XWriter
    {
        public XElement root;
        XElement current;
        internal void CreateDocument(XName name)
        {
            root = new XElement(name);
            current = root;
        }
        internal void AddAttribute(XName name, object value)
        {
            current.Add(new XAttribute(name, value));
        }
        internal void AddElement(XName name, params object[] value)
        {
            XElement xe = new XElement(name, value);
            current.Add(xe);
        }
        internal void StartElement(XName name)
        {
            XElement xe = new XElement(name);
            current.Add(xe);
            current = xe;
        }
        /// <summary>
        /// Closing at the root leaves current null, so later additions fail until CreateDocument
        /// runs again.
        /// </summary>
        internal void CloseElement()
        {
            current = current.Parent;
        }
        /// <summary>
        /// Saves the whole tree from root, wherever the cursor is.
        /// </summary>
        internal void SaveToFile(string file)
        {
            root.Save(file);
        }
        /// <summary>
        /// SetValue replaces all existing content of the current element with this value.
        /// </summary>
        internal void AddText(object value)
        {
            current.SetValue(value);
        }
    }
}
