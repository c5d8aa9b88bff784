/*
 * Carries one form's fields as settable properties, using strings for text and identifiers,
 * decimals for amounts, ints for two coded values and DateTime for two dates. The GenXml and
 * ParseXml overrides contribute nothing of their own and defer to FormBase, so what ends up in or
 * comes out of the XML is decided there. The static Parse gives callers a typed way in, forwarding
 * the XML string to FormBase's generic Parse with PIT8C_08 as the type argument. With no access
 * modifier the class stays internal to its assembly.
 */
using System;
using System.Xml.Linq;
using BrineNor.eDek.FormLib;

namespace BrineNor.eDek.FormLib.Forms
{
    class PIT8C_08 : FormBase
    {

        public string P01_Nip { get; set; }
        public string P04_Rok { get; set; }
        public string P05_UrzadSkarbowyNazwa { get; set;}
        public string P05_UrzadSkarbowyKod { get; set; }         
        public int P06_Cel { get; set; }
        public int P07_RodzajPłatnika { get; set; }
        public string P08a_Nazwa { get; set; }
        public string P08b_Regon { get; set; }
        public string P09a_Imie { get; set; }
        public string P09b_Nazwisko { get; set; }
        /// <summary>
        /// This date is a value type, so until it is set it reads as DateTime.MinValue and never as
        /// null.
        /// </summary>
        public DateTime P09c_DataUrodzenia { get; set; }
        public string P10_Nip { get; set; }
        public string P10_Pesel { get; set; }
        public string P11_Nazwisko { get; set; }
        public string P12_Imie { get; set; }
        public DateTime P13_DataUrodzenia { get; set; }
        public string P14_KrajNazwa { get; set; }
        public string P14_KrajKod { get; set; }
        public string P15_Wojewodztwo { get; set; }
        public string P16_Powiat { get; set; }
        public string P17_Gmina { get; set; }
        public string P18_Ulica { get; set; }
        public string P19_NrDomu { get; set; }
        public string P20_NrLokalu { get; set; }
        public string P21_Miejscowosc { get; set; }
        public string P22_KodPocztowy { get; set; }
        public string P23_Poczta { get; set; }
        public string P24 { get; set; }
        /// <summary>
        /// Decimal amounts default to 0, and the string fields placed between them default to null.
        /// </summary>
        public decimal P25 { get; set; }
        public string P26 { get; set; }
        public decimal P27 { get; set; }
        public string P28 { get; set; }
        public decimal P29 { get; set; }
        public decimal P30 { get; set; }
        public decimal P31 { get; set; }
        public decimal P32 { get; set; }
        public decimal P33 { get; set; }
        public decimal P34 { get; set; }
        public decimal P35 { get; set; }
        public decimal P36 { get; set; }
        public decimal P37 { get; set; }
        public decimal P38 { get; set; }
        public decimal P39 { get; set; }
        public decimal P40 { get; set; }
        public decimal P41 { get; set; }
        public decimal P42 { get; set; }
        public decimal P43 { get; set; }
        public decimal P44 { get; set; }
        public decimal P45 { get; set; }
        public decimal P46 { get; set; }
        public decimal P47 { get; set; }
        public decimal P48 { get; set; }
        public decimal P49 { get; set; }
        public string P50_Imie { get; set; }
        public string P51_Nazwisko { get; set; }
        public string P53_Imie { get; set; }
        public string P54_Nazwisko { get; set; }


        protected override XElement GenXml()
        {
            return base.GenXml();
        }


        protected override void ParseXml(XElement xdoc)
        {
            base.ParseXml(xdoc);
        }


        /// <summary>
        /// Supplies PIT8C_08 as the type argument to the base generic parser and adds no handling,
        /// so parse errors surface from that base call as they are.
        /// </summary>
        public static PIT8C_08 Parse(string xml)
        {
            return Parse<PIT8C_08>(xml);
        }
    }
}
