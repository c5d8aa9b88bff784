using System.Xml.Linq;

namespace BrineNor.eDek.FormLib
{
    public partial class FormBase
    {
        /// <summary>
        /// Writes GenXml output as a whole document, replacing any existing file.
        /// </summary>
        public void SaveAs(string file)
        {
            XDocument xDoc = new XDocument(new object[] { GenXml() });
            xDoc.Save(file, SaveOptions.None);
        }
        public string ToXmlString()
        {
            XElement xElement = GenXml();
            return xElement.ToString();
        }
        public void LoadXml(string xml)
        {
            // PreserveWhitespace keeps text values exactly as in the source before ParseXml reads
            // them.
            XDocument xDoc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
            ParseXml(xDoc.Root);
        }
        public void LoadFile(string file)
        {
            XDocument xDoc = XDocument.Load(file, LoadOptions.PreserveWhitespace);
            ParseXml(xDoc.Root);
        }
        /// <summary>
        /// Creates a fresh form of type T and fills it from an XML string.
        /// </summary>
        protected static T Parse<T>(string xml) where T : FormBase, new()
        {
            var result = new T();
            result.LoadXml(xml);
            return result;
        }
    }
}
