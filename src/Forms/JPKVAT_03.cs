/*
 * Holds the data for a JPK_VAT version 3 record and converts it to and from XML in the namespace
 * held by def. GenXml writes a header, the Podmiot1 block, every sale row followed by
 * SprzedazCtrl, and every purchase row followed by ZakupCtrl, all as direct children of the JPK
 * root, and returns the root from its XWriter. ParseXml reads header and entity values back and
 * appends one row object per SprzedazWiersz and ZakupWiersz element found directly under the root.
 * The static Parse hands an XML string to the base generic Parse.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// GenXml and ParseXml override FormBase members. All data sits in public fields and the two
    /// row lists, filled either by the caller or by ParseXml.
    /// </summary>
    public class JPKVAT_03 : FormBase, IFormInfo
    {
        /// <summary>
        /// Constant identity reported through IFormInfo. GenXml writes its own literals with the
        /// same values instead of reading these properties, so both places need editing together.
        /// </summary>
        public string Typ
        {
            get
            {
                return "JPK_VAT";
            }
        }
        public string Wersja
        {
            get
            {
                return "3";
            }
        }
        public string KodSystemowy
        {
            get
            {
                return "JPK_VAT (3)";
            }
        }
        public string WersjaSchemy
        {
            get
            {
                return "1-1";
            }
        }

        /// <summary>
        /// Written as CelZlozenia and starts at 1 when the form is created in code.
        /// </summary>
        public int P01_CelZlozenia = 1;
        public DateTime P02_DataWytworzeniaJPK;
        /// <summary>
        /// Period bounds are written date-only, so any time part is dropped. For example,
        /// 2018-01-31 23:59 is written as 2018-01-31.
        /// </summary>
        public DateTime P03_DataOd;
        public DateTime P04_DataDo;
        public string P05_NazwaSystemu = "eDek";

        public string P06_NIP;
        public string P07_PelnaNazwa;
        /// <summary>
        /// Optional. GenXml writes Email only when this field is neither null nor empty.
        /// </summary>
        public string P08_Email;

        /// <summary>
        /// Qualifies every element name written by GenXml and looked up by ParseXml.
        /// </summary>
        XNamespace def = XNamespace.Get("http://jpk.mf.gov.pl/wzor/2017/11/13/1113/");
        XNamespace etd = XNamespace.Get("http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/");

        /// <summary>
        /// Unlike JPKV7M_01, there is no Ewidencja wrapper here: rows and control blocks are
        /// siblings of Naglowek and Podmiot1 under JPK. Each StartElement has a matching
        /// CloseElement, and the last one ends the root.
        /// </summary>
        protected override XElement GenXml()
        {
            var p = new XWriter();
            p.CreateDocument(def + "JPK");

            p.StartElement(def + "Naglowek");
            p.StartElement(def + "KodFormularza");
            p.AddAttribute("kodSystemowy", "JPK_VAT (3)");
            p.AddAttribute("wersjaSchemy", "1-1");
            p.AddText("JPK_VAT");
            p.CloseElement();
            p.AddElement(def + "WariantFormularza", "3");
            p.AddElement(def + "CelZlozenia", P01_CelZlozenia);
            // The literal T separates date and time. For example, 2018-02-05 09:30:00 becomes
            // 2018-02-05T09:30:00.
            p.AddElement(def + "DataWytworzeniaJPK", P02_DataWytworzeniaJPK.ToString("yyyy-MM-ddTHH:mm:ss"));
            p.AddElement(def + "DataOd", P03_DataOd.ToString("yyyy-MM-dd"));
            p.AddElement(def + "DataDo", P04_DataDo.ToString("yyyy-MM-dd"));
            p.AddElement(def + "NazwaSystemu", P05_NazwaSystemu);
            p.CloseElement();

            // Podmiot1 carries the id and name directly, with no role attribute or nested entity
            // element.
            p.StartElement(def + "Podmiot1");
            p.AddElement(def + "NIP", P06_NIP);
            p.AddElement(def + "PelnaNazwa", P07_PelnaNazwa);
            if (!String.IsNullOrEmpty(P08_Email))
            {
                p.AddElement(def + "Email", P08_Email);
            }
            p.CloseElement();

            // Sale rows are written in list order, with LpSprzedazy taken from each row as stored
            // and not renumbered here.
            foreach (var s in SprzedazList)
            {
                p.StartElement(def + "SprzedazWiersz");
                p.AddElement(def + "LpSprzedazy", s.P01_LpSprzedazy);
                p.AddElement(def + "NrKontrahenta", s.P02_NrKontrahenta);
                p.AddElement(def + "NazwaKontrahenta", s.P03_NazwaKontrahenta);
                // The contractor address is written on every row, as are the number, name and
                // document fields.
                p.AddElement(def + "AdresKontrahenta", s.P04_AdresKontrahenta);
                p.AddElement(def + "DowodSprzedazy", s.P05_DowodSprzedazy);
                // The issue date is always written. DataSprzedazy is left out while the field
                // still holds DateTime.MinValue, which is the default for an unassigned DateTime.
                p.AddElement(def + "DataWystawienia", s.P06_DataWystawienia.ToString("yyy-MM-dd"));
                if (s.P07_DataSprzedazy != DateTime.MinValue) p.AddElement(def + "DataSprzedazy", s.P07_DataSprzedazy.ToString("yyy-MM-dd"));
                // Single amounts are written only when non-zero. Base and tax pairs such as K_15/K_16
                // are written together when either half is non-zero.
                if (s.P08_K10 != 0) p.AddElement(def + "K_10", s.P08_K10);
                if (s.P09_K11 != 0) p.AddElement(def + "K_11", s.P09_K11);
                if (s.P10_K12 != 0) p.AddElement(def + "K_12", s.P10_K12);
                if (s.P11_K13 != 0) p.AddElement(def + "K_13", s.P11_K13);
                if (s.P12_K14 != 0) p.AddElement(def + "K_14", s.P12_K14);
                if (s.P13_K15 != 0 || s.P14_K16 != 0)
                {
                    p.AddElement(def + "K_15", s.P13_K15);
                    p.AddElement(def + "K_16", s.P14_K16);
                }
                if (s.P15_K17 != 0 || s.P16_K18 != 0)
                {
                    p.AddElement(def + "K_17", s.P15_K17);
                    p.AddElement(def + "K_18", s.P16_K18);
                }
                if (s.P17_K19 != 0 || s.P18_K20 != 0)
                {
                    p.AddElement(def + "K_19", s.P17_K19);
                    p.AddElement(def + "K_20", s.P18_K20);
                }
                if (s.P19_K21 != 0) p.AddElement(def + "K_21", s.P19_K21);
                if (s.P20_K22 != 0) p.AddElement(def + "K_22", s.P20_K22);
                if (s.P21_K23 != 0 || s.P22_K24 != 0)
                {
                    p.AddElement(def + "K_23", s.P21_K23);
                    p.AddElement(def + "K_24", s.P22_K24);
                }
                if (s.P23_K25 != 0 || s.P24_K26 != 0)
                {
                    p.AddElement(def + "K_25", s.P23_K25);
                    p.AddElement(def + "K_26", s.P24_K26);
                }
                if (s.P25_K27 != 0 || s.P26_K28 != 0)
                {
                    p.AddElement(def + "K_27", s.P25_K27);
                    p.AddElement(def + "K_28", s.P26_K28);
                }
                if (s.P27_K29 != 0 || s.P28_K30 != 0)
                {
                    p.AddElement(def + "K_29", s.P27_K29);
                    p.AddElement(def + "K_30", s.P28_K30);
                }
                // K_31 stands alone among the pairs and is written only when non-zero.
                if (s.P29_K31 != 0) p.AddElement(def + "K_31", s.P29_K31);
                // K_32 and K_33 form a pair. K_32 = 0 with K_33 = 5.00 still writes both elements.
                if (s.P30_K32 != 0 || s.P31_K33 != 0)
                {
                    p.AddElement(def + "K_32", s.P30_K32);
                    p.AddElement(def + "K_33", s.P31_K33);
                }
                if (s.P32_K34 != 0 || s.P33_K35 != 0)
                {
                    p.AddElement(def + "K_34", s.P32_K34);
                    p.AddElement(def + "K_35", s.P33_K35);
                }
                // K_36 to K_39 are single amounts, each left out when zero.
                if (s.P34_K36 != 0) p.AddElement(def + "K_36", s.P34_K36);
                if (s.P35_K37 != 0) p.AddElement(def + "K_37", s.P35_K37);
                if (s.P36_K38 != 0) p.AddElement(def + "K_38", s.P36_K38);
                if (s.P37_K39 != 0) p.AddElement(def + "K_39", s.P37_K39);
                p.CloseElement();
            }

            // The row count covers all of SprzedazList. The tax due is the sum of the tax amounts
            // K_16 to K_37 over all rows, less K_38 and K_39, e.g. 23.00 + 8.00 = 31.00. An empty
            // list gives 0 and 0.
            p.StartElement(def + "SprzedazCtrl");
            // Counts every row, including rows whose amounts are all zero and so write no K_
            // elements.
            p.AddElement(def + "LiczbaWierszySprzedazy", SprzedazList.Count());
            p.AddElement(def + "PodatekNalezny", SprzedazList.Sum(s => s.P14_K16 + s.P16_K18 + s.P18_K20 + s.P22_K24 + s.P24_K26
                + s.P26_K28 + s.P28_K30 + s.P31_K33 + s.P33_K35 + s.P34_K36 + s.P35_K37 - s.P36_K38 - s.P37_K39));
            p.CloseElement();

            // Purchase rows follow SprzedazCtrl directly under the root, in ZakupList order.
            foreach (var z in ZakupList)
            {
                p.StartElement(def + "ZakupWiersz");
                p.AddElement(def + "LpZakupu", z.P01_LpZakupu);
                p.AddElement(def + "NrDostawcy", z.P02_NrDostawcy);
                p.AddElement(def + "NazwaDostawcy", z.P03_NazwaDostawcy);
                p.AddElement(def + "AdresDostawcy", z.P04_AdresDostawcy);
                p.AddElement(def + "DowodZakupu", z.P05_DowodZakupu);
                p.AddElement(def + "DataZakupu", z.P06_DataZakupu.ToString("yyy-MM-dd"));
                // DataWplywu is left out while it holds DateTime.MinValue. DataZakupu is always
                // written.
                if (z.P07_DataWplywu != DateTime.MinValue) p.AddElement(def + "DataWplywu", z.P07_DataWplywu.ToString("yyy-MM-dd"));
                // K_45 and K_46 are written even when zero; the other amounts only when non-zero.
                if (z.P08_K43 != 0 || z.P09_K44 != 0)
                {
                    p.AddElement(def + "K_43", z.P08_K43);
                    p.AddElement(def + "K_44", z.P09_K44);
                }
                p.AddElement(def + "K_45", z.P10_K45);
                p.AddElement(def + "K_46", z.P11_K46);
                // K_47 to K_50 are single amounts, written only when non-zero.
                if (z.P12_K47 != 0) p.AddElement(def + "K_47", z.P12_K47);
                if (z.P13_K48 != 0) p.AddElement(def + "K_48", z.P13_K48);
                if (z.P14_K49 != 0) p.AddElement(def + "K_49", z.P14_K49);
                if (z.P15_K50 != 0) p.AddElement(def + "K_50", z.P15_K50);
                p.CloseElement();
            }

            // Deductible tax is the sum of K_44 and K_46 to K_50 across ZakupList, e.g. 23.00 +
            // 11.50 = 34.50. An empty list gives 0 rows and 0.
            p.StartElement(def + "ZakupCtrl");
            p.AddElement(def + "LiczbaWierszyZakupow", ZakupList.Count);
            p.AddElement(def + "PodatekNaliczony", ZakupList.Sum(z=>z.P09_K44 + z.P11_K46 + z.P12_K47 + z.P13_K48 + z.P14_K49 + z.P15_K50));
            p.CloseElement();

            // Closes the JPK root, balancing the CreateDocument call; every block above is already
            // closed.
            p.CloseElement();

            return p.root;
        }

        /// <summary>
        /// Reads a document in the shape GenXml writes, element for element. Amounts left out as
        /// zero read as 0, and an absent DataSprzedazy or DataWplywu stays DateTime.MinValue.
        /// </summary>
        protected override void ParseXml(XElement xdoc)
        {
            // The form code and variant in the header are not read back. Only fields with a
            // matching member are assigned.
            XElement x = xdoc.Element(def + "Naglowek");
            P01_CelZlozenia = x.GetElementAsInt(def + "CelZlozenia");
            P02_DataWytworzeniaJPK = x.GetElementAsDateTime(def + "DataWytworzeniaJPK");
            P03_DataOd = x.GetElementAsDateTime(def + "DataOd");
            P04_DataDo = x.GetElementAsDateTime(def + "DataDo");
            P05_NazwaSystemu = x.GetElementAsString(def + "NazwaSystemu");

            x = xdoc.Element(def + "Podmiot1");
            P06_NIP = x.GetElementAsString(def + "NIP");
            P07_PelnaNazwa = x.GetElementAsString(def + "PelnaNazwa");
            P08_Email = x.GetElementAsString(def + "Email");

            // Rows are looked up directly under the root, which matches where GenXml puts them.
            // The control blocks are not read, and rows are appended to the existing list without
            // clearing it.
            foreach (var e in xdoc.Elements(def + "SprzedazWiersz"))
            {
                var s = new SprzedazWiersz();
                s.P01_LpSprzedazy = e.GetElementAsInt(def + "LpSprzedazy");
                s.P02_NrKontrahenta = e.GetElementAsString(def + "NrKontrahenta");
                s.P03_NazwaKontrahenta = e.GetElementAsString(def + "NazwaKontrahenta");
                s.P04_AdresKontrahenta = e.GetElementAsString(def + "AdresKontrahenta");
                s.P05_DowodSprzedazy = e.GetElementAsString(def + "DowodSprzedazy");
                s.P06_DataWystawienia = e.GetElementAsDateTime(def + "DataWystawienia");
                s.P07_DataSprzedazy = e.GetElementAsDateTime(def + "DataSprzedazy");
                s.P08_K10 = e.GetElementAsDecimal(def + "K_10");
                s.P09_K11 = e.GetElementAsDecimal(def + "K_11");
                s.P10_K12 = e.GetElementAsDecimal(def + "K_12");
                s.P11_K13 = e.GetElementAsDecimal(def + "K_13");
                s.P12_K14 = e.GetElementAsDecimal(def + "K_14");
                s.P13_K15 = e.GetElementAsDecimal(def + "K_15");
                s.P14_K16 = e.GetElementAsDecimal(def + "K_16");
                s.P15_K17 = e.GetElementAsDecimal(def + "K_17");
                s.P16_K18 = e.GetElementAsDecimal(def + "K_18");
                s.P17_K19 = e.GetElementAsDecimal(def + "K_19");
                s.P18_K20 = e.GetElementAsDecimal(def + "K_20");
                s.P19_K21 = e.GetElementAsDecimal(def + "K_21");
                s.P20_K22 = e.GetElementAsDecimal(def + "K_22");
                s.P21_K23 = e.GetElementAsDecimal(def + "K_23");
                s.P22_K24 = e.GetElementAsDecimal(def + "K_24");
                s.P23_K25 = e.GetElementAsDecimal(def + "K_25");
                s.P24_K26 = e.GetElementAsDecimal(def + "K_26");
                s.P25_K27 = e.GetElementAsDecimal(def + "K_27");
                s.P26_K28 = e.GetElementAsDecimal(def + "K_28");
                s.P27_K29 = e.GetElementAsDecimal(def + "K_29");
                s.P28_K30 = e.GetElementAsDecimal(def + "K_30");
                s.P29_K31 = e.GetElementAsDecimal(def + "K_31");
                s.P30_K32 = e.GetElementAsDecimal(def + "K_32");
                s.P31_K33 = e.GetElementAsDecimal(def + "K_33");
                s.P32_K34 = e.GetElementAsDecimal(def + "K_34");
                s.P33_K35 = e.GetElementAsDecimal(def + "K_35");
                s.P34_K36 = e.GetElementAsDecimal(def + "K_36");
                s.P35_K37 = e.GetElementAsDecimal(def + "K_37");
                s.P36_K38 = e.GetElementAsDecimal(def + "K_38");
                s.P37_K39 = e.GetElementAsDecimal(def + "K_39");
                SprzedazList.Add(s);
            }
            // Purchase rows are read the same way and appended to ZakupList in document order.
            foreach (var e in xdoc.Elements(def + "ZakupWiersz"))
            {
                var z = new ZakupWiersz();
                z.P01_LpZakupu = e.GetElementAsInt(def + "LpZakupu");
                z.P02_NrDostawcy = e.GetElementAsString(def + "NrDostawcy");
                z.P03_NazwaDostawcy = e.GetElementAsString(def + "NazwaDostawcy");
                z.P04_AdresDostawcy = e.GetElementAsString(def + "AdresDostawcy");
                z.P05_DowodZakupu = e.GetElementAsString(def + "DowodZakupu");
                z.P06_DataZakupu = e.GetElementAsDateTime(def + "DataZakupu");
                z.P07_DataWplywu = e.GetElementAsDateTime(def + "DataWplywu");
                z.P08_K43 = e.GetElementAsDecimal(def + "K_43");
                z.P09_K44 = e.GetElementAsDecimal(def + "K_44");
                z.P10_K45 = e.GetElementAsDecimal(def + "K_45");
                z.P11_K46 = e.GetElementAsDecimal(def + "K_46");
                z.P12_K47 = e.GetElementAsDecimal(def + "K_47");
                z.P13_K48 = e.GetElementAsDecimal(def + "K_48");
                z.P14_K49 = e.GetElementAsDecimal(def + "K_49");
                z.P15_K50 = e.GetElementAsDecimal(def + "K_50");
                ZakupList.Add(z);
            }
        }



        /// <summary>
        /// Sale rows in output order. The list is created empty with the form and has no setter, so
        /// callers add to this instance.
        /// </summary>
        public List<SprzedazWiersz> SprzedazList { get; } = new List<SprzedazWiersz>();

        /// <summary>
        /// One sale row. P08 to P37 carry K_10 to K_39 with a prefix two below the K number:
        /// P08_K10 is K_10 and P37_K39 is K_39.
        /// </summary>
        public class SprzedazWiersz
        {
            public int P01_LpSprzedazy;
            public string P02_NrKontrahenta;
            public string P03_NazwaKontrahenta;
            public string P04_AdresKontrahenta;
            public string P05_DowodSprzedazy;
            public DateTime P06_DataWystawienia;
            /// <summary>
            /// Leave this at DateTime.MinValue to omit DataSprzedazy from the output.
            /// </summary>
            public DateTime P07_DataSprzedazy;
            public decimal P08_K10;
            public decimal P09_K11;
            public decimal P10_K12;
            public decimal P11_K13;
            public decimal P12_K14;
            public decimal P13_K15;
            public decimal P14_K16;
            public decimal P15_K17;
            public decimal P16_K18;
            public decimal P17_K19;
            public decimal P18_K20;
            public decimal P19_K21;
            public decimal P20_K22;
            public decimal P21_K23;
            public decimal P22_K24;
            public decimal P23_K25;
            public decimal P24_K26;
            public decimal P25_K27;
            public decimal P26_K28;
            public decimal P27_K29;
            public decimal P28_K30;
            public decimal P29_K31;
            public decimal P30_K32;
            public decimal P31_K33;
            public decimal P32_K34;
            public decimal P33_K35;
            public decimal P34_K36;
            public decimal P35_K37;
            public decimal P36_K38;
            public decimal P37_K39;
        }


        /// <summary>
        /// Purchase rows in output order, with the same get-only pattern as SprzedazList.
        /// </summary>
        public List<ZakupWiersz> ZakupList { get; } = new List<ZakupWiersz>();

        /// <summary>
        /// One purchase row. P08 to P15 carry K_43 to K_50 with a prefix 35 below the K number:
        /// P08_K43 is K_43 and P15_K50 is K_50.
        /// </summary>
        public class ZakupWiersz
        {
            public int P01_LpZakupu;
            public string P02_NrDostawcy;
            public string P03_NazwaDostawcy;
            public string P04_AdresDostawcy;
            public string P05_DowodZakupu;
            public DateTime P06_DataZakupu;
            /// <summary>
            /// Leave this at DateTime.MinValue to omit DataWplywu from the output.
            /// </summary>
            public DateTime P07_DataWplywu;
            public decimal P08_K43;
            public decimal P09_K44;
            public decimal P10_K45;
            public decimal P11_K46;
            public decimal P12_K47;
            public decimal P13_K48;
            public decimal P14_K49;
            public decimal P15_K50;
        }





        /// <summary>
        /// Static entry point that passes the XML text to the base generic Parse with this form
        /// type as the target.
        /// </summary>
        public static JPKVAT_03 Parse(string xml)
        {
            return Parse<JPKVAT_03>(xml);
        }
    }
}
