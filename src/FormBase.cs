/*
 * Gives form classes XML and CSV mapping through reflection over their public read/write
 * properties. LoadFile and LoadXml parse a document and hand its root to ParseXml, which fills
 * properties from child elements of the same name. SaveAs and ToXmlString serialize the element
 * that GenXml builds, and derived forms can override either virtual method for a different layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib
{
    public partial class FormBase
    {
        public void SaveAs(string file)
        {
            // Wrapping the root in an XDocument makes Save write an XML declaration, which the
            // plain element string from ToXmlString lacks.
            XDocument xDoc = new XDocument(GenXml());
            xDoc.Save(file, SaveOptions.None);
        }
        public string ToXmlString()
        {
            return GenXml().ToString();
        }
        public void LoadXml(string xml)
        {
            XDocument xDoc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
            ParseXml(xDoc.Root);
        }
        public void LoadFile(string file)
        {
            XDocument xDoc = XDocument.Load(file, LoadOptions.PreserveWhitespace);
            ParseXml(xDoc.Root);
        }
        /// <summary>
        /// Static factory for derived forms: creates an empty T and fills it from an XML string.
        /// </summary>
        protected static T Parse<T>(string xml) where T : FormBase, new()
        {
            var result = new T();
            result.LoadXml(xml);
            return result;
        }
        /// <summary>
        /// The public read/write properties, in declaration order, that GenXml, ParseXml and
        /// ToCsvString map.
        /// </summary>
        IEnumerable<PropertyInfo> MappedProperties()
        {
            return GetType().GetProperties().Where(p => p.CanRead && p.CanWrite);
        }
        /// <summary>
        /// Maps the form's public read/write properties by name, in declaration order: one child
        /// element per property under an element named after the class.
        /// </summary>
        protected virtual XElement GenXml()
        {
            // Null-valued properties are left out, so reloading that XML leaves them as they were;
            // elements are written with no namespace.
            return new XElement(GetType().Name,
                MappedProperties()
                    .Select(p => new { p.Name, Value = p.GetValue(this) })
                    .Where(p => p.Value != null)
                    .Select(p => new XElement(p.Name, p.Value)));
        }
        protected virtual void ParseXml(XElement xdoc)
        {
            foreach (var p in MappedProperties())
            {
                // Looked up by bare name with no namespace, so only unqualified child elements,
                // like those GenXml writes, match.
                XElement xe = xdoc.Element(p.Name);
                if (xe == null)
                    continue;
                // The explicit XElement conversions read XML-format text, e.g. 12.5 as a decimal,
                // and throw FormatException on text they cannot parse; every other property gets
                // the element's text.
                if (p.PropertyType == typeof(int))
                    p.SetValue(this, (int)xe);
                else if (p.PropertyType == typeof(decimal))
                    p.SetValue(this, (decimal)xe);
                else if (p.PropertyType == typeof(DateTime))
                    p.SetValue(this, (DateTime)xe);
                else
                    p.SetValue(this, xe.Value);
            }
        }
        /// <summary>
        /// Writes one CSV row in the same property order; a null value takes the string branch and
        /// becomes an empty field.
        /// </summary>
        public virtual string ToCsvString()
        {
            var c = new CsvWriter();
            foreach (var p in MappedProperties())
            {
                object v = p.GetValue(this);
                if (v is int)
                    c.AppendField((int)v);
                else if (v is decimal)
                    c.AppendField((decimal)v);
                else if (v is DateTime)
                    c.AppendField((DateTime)v);
                else
                    c.AppendField((string)v);
            }
            return c.ToString();
        }
    }
}
