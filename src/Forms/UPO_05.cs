/*
 * Models a receipt form whose identity strings are hard-coded and whose content is held in plain
 * settable properties. GenXml and ParseXml defer entirely to FormBase. Unlike the PIT8C types,
 * this class is public.
 */
using System;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// Implements IFormInfo with fixed identity values.
    /// </summary>
    public class UPO_05 : FormBase, IFormInfo
    {

        /// <summary>
        /// Each identity property builds no state and returns the same literal on every read.
        /// </summary>
        public string KodSystemowy { get { return "UPO-05"; } }

        public string Typ { get { return "UPO"; } }

        public string Wersja { get { return "05"; } }

        /// <summary>
        /// The schema version is the only identity value left as an empty string.
        /// </summary>
        public string WersjaSchemy { get { return ""; } }


        public string P01_NazwaPodmiotu { get; set; }
        public string P02_IdentyfikatorDokumentu { get; set; }
        /// <summary>
        /// Both dates in this form read as DateTime.MinValue until assigned, because DateTime
        /// cannot be null.
        /// </summary>
        public DateTime P03_DataWpłynięcia { get; set; }
        public string P04_SkrótDokumentu { get; set; }
        public string P05_SkrótPrzesyłki { get; set; }
        public string P06_StrukturaLogiczna { get; set; }
        public string P07_Nip1 { get; set; }
        public string P08_Nip2 { get; set; }
        public string P09_UrządSkarbowy { get; set; }
        public string P10_StempelCzasu { get; set; }
        public DateTime P11_DataWystawienia { get; set; }



        protected override XElement GenXml()
        {
            return base.GenXml();
        }


        protected override void ParseXml(XElement xdoc)
        {
            base.ParseXml(xdoc);
        }

    }
}
