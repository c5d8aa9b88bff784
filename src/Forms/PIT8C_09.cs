/*
 * Holds one form's values as settable properties and adds a CSV export on top of the XML handling.
 * GenXml and ParseXml pass straight to FormBase, and the static Parse routes a raw XML string
 * through FormBase's generic Parse typed to PIT8C_09. ToCsvString walks the properties in a fixed
 * order, hands each one to a new CsvWriter and returns that writer's text, so the row is built
 * afresh on every call from the current property values. Having no access modifier, the class is
 * internal to its assembly.
 */
using System;
using System.Xml.Linq;
using BrineNor.eDek.FormLib;

namespace BrineNor.eDek.FormLib.Forms
{
    class PIT8C_09 : FormBase
    {
        public string P01_Nip { get; set; }
        public string P04_Rok { get; set; }
        public string P05_UrzadSkarbowyNazwa { get; set; }
        public string P05_UrzadSkarbowyKod { get; set; }
        public int P06_Cel { get; set; }
        public int P07_RodzajPłatnika { get; set; }
        public string P08a_Nazwa { get; set; }
        public string P08b_Regon { get; set; }
        public string P09a_Imie { get; set; }
        public string P09b_Nazwisko { get; set; }
        /// <summary>
        /// A DateTime cannot be null, so an unset date reads as DateTime.MinValue, and that is the
        /// value ToCsvString passes to the writer.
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
        /// Decimal amounts default to 0, so an unfilled amount reaches the CSV writer as zero
        /// rather than as an empty value.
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
        /// Pins the base generic parser to PIT8C_09 and adds no handling of its own.
        /// </summary>
        public static PIT8C_09 Parse(string xml)
        {
            return Parse<PIT8C_09>(xml);
        }


        /// <summary>
        /// The column order is the order of the calls below, so inserting, removing or moving one
        /// shifts every later column for whoever reads the row. Fifty-five values are written, one
        /// call each.
        /// </summary>
        public override string ToCsvString()
        {
            // Creating a new writer on each call means no output carries over from an earlier
            // export.
            var c = new CsvWriter();

            c.AppendField(this.P01_Nip);
            c.AppendField(this.P04_Rok);
            // Only the tax office code goes out here; the office name property is not written.
            c.AppendField(this.P05_UrzadSkarbowyKod);
            c.AppendField(this.P06_Cel);
            c.AppendField(this.P07_RodzajPłatnika);
            c.AppendField(this.P08a_Nazwa);
            c.AppendField(this.P08b_Regon);
            c.AppendField(this.P09a_Imie);
            c.AppendField(this.P09b_Nazwisko);
            c.AppendField(this.P09c_DataUrodzenia);
            c.AppendField(this.P10_Nip);
            c.AppendField(this.P10_Pesel);
            c.AppendField(this.P11_Nazwisko);
            c.AppendField(this.P12_Imie);
            c.AppendField(this.P13_DataUrodzenia);
            // As with the tax office, only the country code is written and the country name is
            // left out.
            c.AppendField(this.P14_KrajKod);
            c.AppendField(this.P15_Wojewodztwo);
            c.AppendField(this.P16_Powiat);
            c.AppendField(this.P17_Gmina);
            c.AppendField(this.P18_Ulica);
            c.AppendField(this.P19_NrDomu);
            c.AppendField(this.P20_NrLokalu);
            c.AppendField(this.P21_Miejscowosc);
            c.AppendField(this.P22_KodPocztowy);
            c.AppendField(this.P23_Poczta);
            c.AppendField(this.P24);
            c.AppendField(this.P25);
            c.AppendField(this.P26);
            c.AppendField(this.P27);
            c.AppendField(this.P28);
            c.AppendField(this.P29);
            c.AppendField(this.P30);
            c.AppendField(this.P31);
            c.AppendField(this.P32);
            c.AppendField(this.P33);
            c.AppendField(this.P34);
            c.AppendField(this.P35);
            c.AppendField(this.P36);
            c.AppendField(this.P37);
            c.AppendField(this.P38);
            c.AppendField(this.P39);
            c.AppendField(this.P40);
            c.AppendField(this.P41);
            c.AppendField(this.P42);
            c.AppendField(this.P43);
            c.AppendField(this.P44);
            c.AppendField(this.P45);
            c.AppendField(this.P46);
            c.AppendField(this.P47);
            c.AppendField(this.P48);
            c.AppendField(this.P49);
            c.AppendField(this.P50_Imie);
            c.AppendField(this.P51_Nazwisko);
            c.AppendField(this.P53_Imie);
            c.AppendField(this.P54_Nazwisko);

            // The writer's text is the whole result; how fields are joined and escaped is decided
            // by CsvWriter.
            return c.ToString();
        }

    }
}
