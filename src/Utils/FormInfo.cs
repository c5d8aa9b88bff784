/*
 * Reads only the header of a form document: the form code text, its kodSystemowy and wersjaSchemy
 * attributes, and the variant element. ConvertFiles uses this header to choose a form class.
 */
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Utils
{
    public class FormInfo : IFormInfo
    {
        public string Typ { get; set; }
        public string Wersja { get; set; }
        public string KodSystemowy { get; set; }
        public string WersjaSchemy { get; set; }
        public void LoadFile(string file)
        {
            XDocument xDoc = XDocument.Load(file, LoadOptions.PreserveWhitespace);
            parseXData(xDoc.Root);
        }
        public void LoadXml(string xml)
        {
            XDocument xDoc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
            parseXData(xDoc.Root);
        }
        void parseXData(XElement xe)
        {
            // Header elements are looked up in the root's own namespace, while the attributes
            // below are read unqualified.
            XNamespace ns = xe.Name.Namespace;

            XElement xeNaglowek = xe.Element(ns + "Naglowek");
            // A root without Naglowek, or a Naglowek without KodFormularza, throws here; a missing
            // variant element or attribute yields an empty string instead.
            XElement xeKodFormularza = xeNaglowek.Element(ns + "KodFormularza");
            Typ = xeKodFormularza.Value;
            Wersja = xeNaglowek.GetElementAsString(ns + "WariantFormularza");
            KodSystemowy = xeKodFormularza.GetAttributeAsString(XName.Get("kodSystemowy"));
            WersjaSchemy = xeKodFormularza.GetAttributeAsString(XName.Get("wersjaSchemy"));
        }
    }
}
