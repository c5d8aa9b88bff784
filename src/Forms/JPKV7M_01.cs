/*
 * Holds the data for a monthly JPK_V7M filing and converts it to and from an XML tree in the
 * namespace held by def. GenXml writes the header fields, the entity block, the declaration
 * amounts P10 to P69 and then the two row lists through one XWriter, and returns its root. After
 * each list it adds a control block with the row count and a tax total summed from the rows.
 * ParseXml reads the same element names back into the fields and appends one row object per
 * SprzedazWiersz or ZakupWiersz element found in Ewidencja. The static Parse hands an XML string
 * to the generic base Parse with this type as the target.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// GenXml and ParseXml override FormBase members. All data sits in public fields and the two
    /// row lists, filled either by the caller before GenXml or by ParseXml.
    /// </summary>
    public class JPKV7M_01 : FormBase, IFormInfo
    {
        /// <summary>
        /// Fixed form identity reported through IFormInfo. These four properties are constants that
        /// GenXml never reads: it writes its own literal kodSystemowy and wersjaSchemy values, so
        /// editing a property here leaves the generated XML unchanged.
        /// </summary>
        public string Typ
        {
            get
            {
                return "JPK_V7M";
            }
        }
        public string Wersja
        {
            get
            {
                return "01";
            }
        }
        public string KodSystemowy
        {
            get
            {
                return "JPK_V7M (01)";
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
        /// Written as DataWytworzeniaJPK. If never set it stays DateTime.MinValue, the default of a
        /// DateTime field.
        /// </summary>
        public DateTime P01_DataWytworzeniaJPK;
        /// <summary>
        /// Defaults to eDek for forms built in code. ParseXml overwrites it with whatever
        /// NazwaSystemu the document holds.
        /// </summary>
        public string P02_NazwaSystemu = "eDek";
        /// <summary>
        /// Written as CelZlozenia and starts at 1 when the form is created in code.
        /// </summary>
        public int P03_CelZlozenia = 1;
        /// <summary>
        /// Starts as an empty string rather than null, so AddElement for KodUrzedu receives empty
        /// text when no office code is set.
        /// </summary>
        public string P04_KodUrzędu = "";
        /// <summary>
        /// Year and month of the reported period, written as Rok and Miesiac. There is no range
        /// check here, and if unset they stay 0.
        /// </summary>
        public int P05_Rok;
        public int P06_Miesiac;

        /// <summary>
        /// Tax id written as NIP under OsobaNiefizyczna and read back from the same place.
        /// </summary>
        public string P06_NIP;
        public string P07_ImiePierwsze;
        public string P07_Nazwisko;
        public DateTime P07_DataUrodzenia;
        /// <summary>
        /// Full name, email and phone are passed to AddElement on every call to GenXml, whether or
        /// not they are filled.
        /// </summary>
        public string P07_PelnaNazwa;
        public string P08_Email;
        public string P09_Telefon;

        /// <summary>
        /// Declaration amounts that map one to one onto P_10 to P_54 under PozycjeSzczegolowe.
        /// GenXml writes each one unconditionally and in numeric order, zero included.
        /// </summary>
        public decimal P10;
        public decimal P11;
        public decimal P12;
        public decimal P13;
        public decimal P14;
        public decimal P15;
        public decimal P16;
        public decimal P17;
        public decimal P18;
        public decimal P19;
        public decimal P20;
        public decimal P21;
        public decimal P22;
        public decimal P23;
        public decimal P24;
        public decimal P25;
        public decimal P26;
        public decimal P27;
        public decimal P28;
        public decimal P29;
        public decimal P30;
        public decimal P31;
        public decimal P32;
        public decimal P33;
        public decimal P34;
        public decimal P35;
        public decimal P36;
        public decimal P37;
        public decimal P38;
        public decimal P39;
        public decimal P40;
        public decimal P41;
        public decimal P42;
        public decimal P43;
        public decimal P44;
        public decimal P45;
        public decimal P46;
        public decimal P47;
        public decimal P48;
        public decimal P49;
        public decimal P50;
        public decimal P51;
        public decimal P52;
        public decimal P53;
        public decimal P54;
        /// <summary>
        /// Flags P_55 to P_59 and P_63 to P_67 are passed to AddElement as booleans. ParseXml reads
        /// them back with the XElement bool cast.
        /// </summary>
        public bool P55;
        public bool P56;
        public bool P57;
        public bool P58;
        public bool P59;
        /// <summary>
        /// P_60 to P_62 and P_68, P_69 are amounts again, placed between the two flag groups.
        /// GenXml follows the same numeric order as these fields.
        /// </summary>
        public decimal P60;
        public decimal P61;
        public decimal P62;
        public bool P63;
        public bool P64;
        public bool P65;
        public bool P66;
        public bool P67;
        public decimal P68;
        public decimal P69;
        /// <summary>
        /// Written as P_ORDZU, the last child of PozycjeSzczegolowe, and read back as a string.
        /// </summary>
        public string P70_ORDZU; 

        /// <summary>
        /// Every element name GenXml writes and every lookup ParseXml does is qualified with this
        /// namespace. A document whose elements sit in another namespace matches none of those
        /// lookups.
        /// </summary>
        XNamespace def = XNamespace.Get("http://crd.gov.pl/wzor/2020/05/08/9393/");


        /// <summary>
        /// Builds the whole document in one pass: JPK root, then Naglowek, Podmiot1, Deklaracja and
        /// Ewidencja in that order. Each StartElement here has a matching CloseElement, so a new
        /// element belongs before the CloseElement of the block it should sit in, and moving a
        /// CloseElement shifts everything after it to another parent.
        /// </summary>
        protected override XElement GenXml()
        {
            var p = new XWriter();
            p.CreateDocument(def + "JPK");

            // File header: a KodFormularza element carrying two attributes and text, then the
            // variant, the creation time and the period fields.
            p.StartElement(def + "Naglowek");
            p.StartElement(def + "KodFormularza");
            p.AddAttribute("kodSystemowy", "JPK_V7M (1)");
            p.AddAttribute("wersjaSchemy", "1-2E");
            p.AddText("JPK_VAT");
            p.CloseElement();
            p.AddElement(def + "WariantFormularza", "1");
            // The T in the pattern is not a format specifier, so it is copied literally between
            // date and time. For example, 2020-10-25 14:05:09 becomes 2020-10-25T14:05:09.
            p.AddElement(def + "DataWytworzeniaJPK", P01_DataWytworzeniaJPK.ToString("yyyy-MM-ddTHH:mm:ss"));
            p.AddElement(def + "NazwaSystemu", P02_NazwaSystemu);
            p.AddElement(def + "CelZlozenia", P03_CelZlozenia);
            p.AddElement(def + "KodUrzedu", P04_KodUrzędu);
            p.AddElement(def + "Rok", P05_Rok);
            p.AddElement(def + "Miesiac", P06_Miesiac);
            // Closes Naglowek, so the next StartElement opens Podmiot1 as its sibling under JPK.
            p.CloseElement();
            // The rola attribute is set on Podmiot1 itself, while the details sit one level down
            // in OsobaNiefizyczna. The two CloseElement calls after Telefon end both levels.
            p.StartElement(def + "Podmiot1");
            p.AddAttribute("rola", "Podatnik");
            p.StartElement(def + "OsobaNiefizyczna");
            p.AddElement(def + "NIP", P06_NIP);
            p.AddElement(def + "PelnaNazwa", P07_PelnaNazwa);
            p.AddElement(def + "Email", P08_Email);
            p.AddElement(def + "Telefon", P09_Telefon);
            p.CloseElement();
            p.CloseElement();

            // Declaration part: its own Naglowek holding KodFormularzaDekl and variant 21, then
            // PozycjeSzczegolowe, then Pouczenia. All of it is closed by the CloseElement that
            // follows Pouczenia.
            p.StartElement(def + "Deklaracja");
            p.StartElement(def + "Naglowek");
            p.StartElement(def + "KodFormularzaDekl");
            p.AddAttribute("kodSystemowy", "VAT-7 (21)");
            p.AddAttribute("kodPodatku", "VAT");
            p.AddAttribute("rodzajZobowiazania", "Z");
            p.AddAttribute("wersjaSchemy", "1-2E");
            p.AddText("VAT-7");
            p.CloseElement();
            p.AddElement(def + "WariantFormularza", "21");
            p.CloseElement();

            // Every P_ field is written whether zero or not. This differs from the row amounts
            // below, which are mostly left out when zero.
            p.StartElement(def + "PozycjeSzczegolowe");
            p.AddElement(def + "P_10", P10);
            p.AddElement(def + "P_11", P11);
            p.AddElement(def + "P_12", P12);
            p.AddElement(def + "P_13", P13);
            p.AddElement(def + "P_14", P14);
            p.AddElement(def + "P_15", P15);
            p.AddElement(def + "P_16", P16);
            p.AddElement(def + "P_17", P17);
            p.AddElement(def + "P_18", P18);
            p.AddElement(def + "P_19", P19);
            p.AddElement(def + "P_20", P20);
            p.AddElement(def + "P_21", P21);
            p.AddElement(def + "P_22", P22);
            p.AddElement(def + "P_23", P23);
            p.AddElement(def + "P_24", P24);
            p.AddElement(def + "P_25", P25);
            p.AddElement(def + "P_26", P26);
            p.AddElement(def + "P_27", P27);
            p.AddElement(def + "P_28", P28);
            p.AddElement(def + "P_29", P29);
            p.AddElement(def + "P_30", P30);
            p.AddElement(def + "P_31", P31);
            p.AddElement(def + "P_32", P32);
            p.AddElement(def + "P_33", P33);
            p.AddElement(def + "P_34", P34);
            p.AddElement(def + "P_35", P35);
            p.AddElement(def + "P_36", P36);
            p.AddElement(def + "P_37", P37);
            p.AddElement(def + "P_38", P38);
            p.AddElement(def + "P_39", P39);
            p.AddElement(def + "P_40", P40);
            p.AddElement(def + "P_41", P41);
            p.AddElement(def + "P_42", P42);
            p.AddElement(def + "P_43", P43);
            p.AddElement(def + "P_44", P44);
            p.AddElement(def + "P_45", P45);
            p.AddElement(def + "P_46", P46);
            p.AddElement(def + "P_47", P47);
            p.AddElement(def + "P_48", P48);
            p.AddElement(def + "P_49", P49);
            p.AddElement(def + "P_50", P50);
            p.AddElement(def + "P_51", P51);
            p.AddElement(def + "P_52", P52);
            p.AddElement(def + "P_53", P53);
            p.AddElement(def + "P_54", P54);
            p.AddElement(def + "P_55", P55);
            p.AddElement(def + "P_56", P56);
            p.AddElement(def + "P_57", P57);
            p.AddElement(def + "P_58", P58);
            p.AddElement(def + "P_59", P59);
            p.AddElement(def + "P_60", P60);
            p.AddElement(def + "P_61", P61);
            p.AddElement(def + "P_62", P62);
            p.AddElement(def + "P_63", P63);
            p.AddElement(def + "P_64", P64);
            p.AddElement(def + "P_65", P65);
            p.AddElement(def + "P_66", P66);
            p.AddElement(def + "P_67", P67);
            p.AddElement(def + "P_68", P68);
            p.AddElement(def + "P_69", P69);
            p.AddElement(def + "P_ORDZU", P70_ORDZU);
            p.CloseElement();

            // Pouczenia is written as the fixed text 1 after the amounts. The CloseElement that
            // follows ends Deklaracja.
            p.AddElement(def + "Pouczenia", "1");
            p.CloseElement();

            // Ewidencja holds, in order, every sale row, the SprzedazCtrl summary, every purchase
            // row and the ZakupCtrl summary. It stays open until after ZakupCtrl.
            p.StartElement(def + "Ewidencja");
            // Rows are written in list order. LpSprzedazy comes from the row field as stored and
            // is not renumbered here, so the caller keeps the sequence consistent.
            foreach (var s in SprzedazList)
            {
                p.StartElement(def + "SprzedazWiersz");
                p.AddElement(def + "LpSprzedazy", s.P01_LpSprzedazy);
                p.AddElement(def + "KodKrajuNadaniaTIN", s.P02_KodKrajuNadaniaTIN);
                p.AddElement(def + "NrKontrahenta", s.P03_NrKontrahenta);
                p.AddElement(def + "NazwaKontrahenta", s.P04_NazwaKontrahenta);
                p.AddElement(def + "DowodSprzedazy", s.P05_DowodSprzedazy);
                // The issue date is always written, as year, month and day, for example
                // 2020-10-05.
                p.AddElement(def + "DataWystawienia", s.P06_DataWystawienia.ToString("yyy-MM-dd"));
                // DataSprzedazy is optional. A row whose P07_DataSprzedazy was never assigned
                // keeps default(DateTime), which equals DateTime.MinValue, so the element is left
                // out.
                if (s.P07_DataSprzedazy != DateTime.MinValue)
                    p.AddElement(def + "DataSprzedazy", s.P07_DataSprzedazy.ToString("yyy-MM-dd"));
                // TypDokumentu and every marker flag from GTU_01 to KorektaPodstawyOpodt are
                // written on each row regardless of value.
                p.AddElement(def + "TypDokumentu", s.P08_TypDokumentu);
                p.AddElement(def + "GTU_01", s.P09_GTU_01);
                p.AddElement(def + "GTU_02", s.P10_GTU_02);
                p.AddElement(def + "GTU_03", s.P11_GTU_03);
                p.AddElement(def + "GTU_04", s.P12_GTU_04);
                p.AddElement(def + "GTU_05", s.P13_GTU_05);
                p.AddElement(def + "GTU_06", s.P14_GTU_06);
                p.AddElement(def + "GTU_07", s.P15_GTU_07);
                p.AddElement(def + "GTU_08", s.P16_GTU_08);
                p.AddElement(def + "GTU_09", s.P17_GTU_09);
                p.AddElement(def + "GTU_10", s.P18_GTU_10);
                p.AddElement(def + "GTU_11", s.P19_GTU_11);
                p.AddElement(def + "GTU_12", s.P20_GTU_12);
                p.AddElement(def + "GTU_13", s.P21_GTU_13);
                p.AddElement(def + "SW", s.P22_SW);
                p.AddElement(def + "EE", s.P23_EE);
                p.AddElement(def + "TP", s.P24_TP);
                p.AddElement(def + "TT_WNT", s.P25_TT_WNT);
                p.AddElement(def + "TT_D", s.P26_TT_D);
                p.AddElement(def + "MR_T", s.P27_MR_T);
                p.AddElement(def + "MR_UZ", s.P28_MR_UZ);
                p.AddElement(def + "I_42", s.P29_I_42);
                p.AddElement(def + "I_63", s.P30_I_63);
                p.AddElement(def + "B_SPV", s.P31_B_SPV);
                p.AddElement(def + "B_SPV_DOSTAWA", s.P32_B_SPV_DOSTAWA);
                p.AddElement(def + "B_MPV_PROWIZJA", s.P33_B_MPV_PROWIZJA);
                p.AddElement(def + "MPP", s.P34_MPP);
                p.AddElement(def + "KorektaPodstawyOpodt", s.P35_KorektaPodstOpodatk);
                // Single amounts K_10 to K_14 appear only when non-zero. For example, a row with
                // K_10 = 0 and K_11 = 50.00 writes K_11 alone.
                if (s.P36_K10 != 0) p.AddElement(def + "K_10", s.P36_K10);
                if (s.P37_K11 != 0) p.AddElement(def + "K_11", s.P37_K11);
                if (s.P38_K12 != 0) p.AddElement(def + "K_12", s.P38_K12);
                if (s.P39_K13 != 0) p.AddElement(def + "K_13", s.P39_K13);
                if (s.P40_K14 != 0) p.AddElement(def + "K_14", s.P40_K14);
                // Base and tax pairs go out together. K_15 = 100.00 with K_16 = 0 still writes
                // both elements, and only when both halves are zero is the pair left out.
                if (s.P41_K15 != 0 || s.P42_K16 != 0)
                {
                    p.AddElement(def + "K_15", s.P41_K15);
                    p.AddElement(def + "K_16", s.P42_K16);
                }
                if (s.P43_K17 != 0 || s.P44_K18 != 0)
                {
                    p.AddElement(def + "K_17", s.P43_K17);
                    p.AddElement(def + "K_18", s.P44_K18);
                }
                if (s.P45_K19 != 0 || s.P46_K20 != 0)
                {
                    p.AddElement(def + "K_19", s.P45_K19);
                    p.AddElement(def + "K_20", s.P46_K20);
                }
                // K_21 and K_22 stand alone, following the same non-zero rule as K_10 to K_14.
                if (s.P47_K21 != 0) p.AddElement(def + "K_21", s.P47_K21);
                if (s.P48_K22 != 0) p.AddElement(def + "K_22", s.P48_K22);
                if (s.P49_K23 != 0 || s.P50_K24 != 0)
                {
                    p.AddElement(def + "K_23", s.P49_K23);
                    p.AddElement(def + "K_24", s.P50_K24);
                }
                if (s.P51_K25 != 0 || s.P52_K26 != 0)
                {
                    p.AddElement(def + "K_25", s.P51_K25);
                    p.AddElement(def + "K_26", s.P52_K26);
                }
                if (s.P53_K27 != 0 || s.P54_K28 != 0)
                {
                    p.AddElement(def + "K_27", s.P53_K27);
                    p.AddElement(def + "K_28", s.P54_K28);
                }
                if (s.P55_K29 != 0 || s.P56_K30 != 0)
                {
                    p.AddElement(def + "K_29", s.P55_K29);
                    p.AddElement(def + "K_30", s.P56_K30);
                }
                if (s.P57_K31 != 0 || s.P58_K32 != 0)
                {
                    p.AddElement(def + "K_31", s.P57_K31);
                    p.AddElement(def + "K_32", s.P58_K32);
                }
                // K_33 to K_36 and the margin amount are single values, each written only when
                // non-zero.
                if (s.P59_K33 != 0) p.AddElement(def + "K_33", s.P59_K33);
                if (s.P60_K34 != 0) p.AddElement(def + "K_34", s.P60_K34);
                if (s.P61_K35 != 0) p.AddElement(def + "K_35", s.P61_K35);
                if (s.P62_K36 != 0) p.AddElement(def + "K_36", s.P62_K36);
                if (s.P63_SprzedazVAT_Marza != 0) p.AddElement(def + "SprzedazVAT_Marza", s.P63_SprzedazVAT_Marza);
                p.CloseElement();
            }

            // Summary block placed after the last sale row and still inside Ewidencja.
            p.StartElement(def + "SprzedazCtrl");
            // Counts every row in the list, zero-amount rows included. For example, three rows
            // give 3 and an empty list gives 0.
            p.AddElement(def + "LiczbaWierszySprzedazy", SprzedazList.Count());
            // Tax due is the sum of the tax amounts K_16 to K_34 over all rows, less K_35 and K_36.
            // Example: rows with 100.00 and 23.00 give 123.00.
            p.AddElement(def + "PodatekNalezny", SprzedazList.Sum(s => s.P42_K16 + s.P44_K18 + s.P46_K20 + s.P50_K24 + s.P52_K26
                + s.P54_K28 + s.P56_K30 + s.P58_K32 + s.P59_K33 + s.P60_K34 - s.P61_K35 - s.P62_K36));
            p.CloseElement();

            // Purchase rows follow SprzedazCtrl directly, in ZakupList order, with no wrapping
            // element of their own.
            foreach (var z in ZakupList)
            {
                p.StartElement(def + "ZakupWiersz");
                p.AddElement(def + "LpZakupu", z.P01_LpZakupu);
                p.AddElement(def + "KodKrajuNadaniaTIN", z.P02_KodKrajuNadaniaTIN);
                p.AddElement(def + "NrDostawcy", z.P03_NrDostawcy);
                p.AddElement(def + "NazwaDostawcy", z.P04_NazwaDostawcy);
                p.AddElement(def + "DowodZakupu", z.P05_DowodZakupu);
                // The purchase date is always written. DataWplywu is left out when it still holds
                // DateTime.MinValue.
                p.AddElement(def + "DataZakupu", z.P06_DataZakupu.ToString("yyy-MM-dd"));
                if (z.P07_DataWplywu != DateTime.MinValue)
                    p.AddElement(def + "DataWplywu", z.P07_DataWplywu.ToString("yyy-MM-dd"));
                // Unlike the sale rows, every purchase amount from K_40 to K_47 and ZakupVAT_Marza
                // is written even when zero.
                p.AddElement(def + "DokumentZakupu", z.P08_DokumentZakupu);
                p.AddElement(def + "MPP", z.P09_MPP);
                p.AddElement(def + "IMP", z.P10_IMP);
                p.AddElement(def + "K_40", z.P11_K40);
                p.AddElement(def + "K_41", z.P12_K41);
                p.AddElement(def + "K_42", z.P13_K42);
                p.AddElement(def + "K_43", z.P14_K43);
                p.AddElement(def + "K_44", z.P15_K44);
                p.AddElement(def + "K_45", z.P16_K45);
                p.AddElement(def + "K_46", z.P17_K46);
                p.AddElement(def + "K_47", z.P18_K47);
                p.AddElement(def + "ZakupVAT_Marza", z.P19_ZakupVAT_Marza);
                p.CloseElement();
            }

            // Deductible tax is the sum of K_41 and K_43 to K_47. Example: 46.00 and 4.60 give
            // 50.60. An empty list gives 0 rows and 0.
            p.StartElement(def + "ZakupCtrl");
            p.AddElement(def + "LiczbaWierszyZakupow", ZakupList.Count);
            p.AddElement(def + "PodatekNaliczony", ZakupList.Sum(z => z.P12_K41 + z.P14_K43 + z.P15_K44 + z.P16_K45 + z.P17_K46 + z.P18_K47));
            p.CloseElement();
            // Closes Ewidencja. The final CloseElement then ends the JPK root before p.root is
            // returned.
            p.CloseElement();

            p.CloseElement();

            return p.root;
        }

        /// <summary>
        /// Reads a document in the shape GenXml writes, element for element. Amounts left out as
        /// zero read as 0, and an absent DataSprzedazy or DataWplywu stays DateTime.MinValue.
        /// </summary>
        protected override void ParseXml(XElement xdoc)
        {
            // The form code, variants and attributes in the header are not read back. Only values
            // that have a matching field are assigned.
            XElement x = xdoc.Element(def + "Naglowek");
            P01_DataWytworzeniaJPK = x.GetElementAsDateTime(def + "DataWytworzeniaJPK");
            P02_NazwaSystemu = x.GetElementAsString(def + "NazwaSystemu");
            P03_CelZlozenia = x.GetElementAsInt(def + "CelZlozenia");
            P04_KodUrzędu = x.GetElementAsString(def + "KodUrzedu");
            P05_Rok = x.GetElementAsInt(def + "Rok");
            P06_Miesiac = x.GetElementAsInt(def + "Miesiac");

            // Element returns null when a child is absent, so a document without Podmiot1 or
            // Deklaracja makes this chained call throw NullReferenceException.
            x = xdoc.Element(def + "Podmiot1").Element(def + "OsobaNiefizyczna");
            P06_NIP = x.GetElementAsString(def + "NIP");
            P07_PelnaNazwa = x.GetElementAsString(def + "PelnaNazwa");
            P08_Email = x.GetElementAsString(def + "Email");
            P09_Telefon = x.GetElementAsString(def + "Telefon");

            // Only PozycjeSzczegolowe is read from Deklaracja; its Naglowek and Pouczenia are
            // skipped.
            x = xdoc.Element(def + "Deklaracja").Element(def + "PozycjeSzczegolowe");
            P10 = x.GetElementAsDecimal(def + "P_10");
            P11 = x.GetElementAsDecimal(def + "P_11");
            P12 = x.GetElementAsDecimal(def + "P_12");
            P13 = x.GetElementAsDecimal(def + "P_13");
            P14 = x.GetElementAsDecimal(def + "P_14");
            P15 = x.GetElementAsDecimal(def + "P_15");
            P16 = x.GetElementAsDecimal(def + "P_16");
            P17 = x.GetElementAsDecimal(def + "P_17");
            P18 = x.GetElementAsDecimal(def + "P_18");
            P19 = x.GetElementAsDecimal(def + "P_19");
            P20 = x.GetElementAsDecimal(def + "P_20");
            P21 = x.GetElementAsDecimal(def + "P_21");
            P22 = x.GetElementAsDecimal(def + "P_22");
            P23 = x.GetElementAsDecimal(def + "P_23");
            P24 = x.GetElementAsDecimal(def + "P_24");
            P25 = x.GetElementAsDecimal(def + "P_25");
            P26 = x.GetElementAsDecimal(def + "P_26");
            P27 = x.GetElementAsDecimal(def + "P_27");
            P28 = x.GetElementAsDecimal(def + "P_28");
            P29 = x.GetElementAsDecimal(def + "P_29");
            P30 = x.GetElementAsDecimal(def + "P_30");
            P31 = x.GetElementAsDecimal(def + "P_31");
            P32 = x.GetElementAsDecimal(def + "P_32");
            P33 = x.GetElementAsDecimal(def + "P_33");
            P34 = x.GetElementAsDecimal(def + "P_34");
            P35 = x.GetElementAsDecimal(def + "P_35");
            P36 = x.GetElementAsDecimal(def + "P_36");
            P37 = x.GetElementAsDecimal(def + "P_37");
            P38 = x.GetElementAsDecimal(def + "P_38");
            P39 = x.GetElementAsDecimal(def + "P_39");
            P40 = x.GetElementAsDecimal(def + "P_40");
            P41 = x.GetElementAsDecimal(def + "P_41");
            P42 = x.GetElementAsDecimal(def + "P_42");
            P43 = x.GetElementAsDecimal(def + "P_43");
            P44 = x.GetElementAsDecimal(def + "P_44");
            P45 = x.GetElementAsDecimal(def + "P_45");
            P46 = x.GetElementAsDecimal(def + "P_46");
            P47 = x.GetElementAsDecimal(def + "P_47");
            P48 = x.GetElementAsDecimal(def + "P_48");
            P49 = x.GetElementAsDecimal(def + "P_49");
            P50 = x.GetElementAsDecimal(def + "P_50");
            P51 = x.GetElementAsDecimal(def + "P_51");
            P52 = x.GetElementAsDecimal(def + "P_52");
            P53 = x.GetElementAsDecimal(def + "P_53");
            P54 = x.GetElementAsDecimal(def + "P_54");
            // The explicit XElement-to-bool conversion throws when the element is missing or when
            // its text is not a valid xs:boolean such as true, false, 1 or 0. Every flag element
            // must therefore be present.
            P55 = (bool)x.Element(def + "P_55");
            P56 = (bool)x.Element(def + "P_56");
            P57 = (bool)x.Element(def + "P_57");
            P58 = (bool)x.Element(def + "P_58");
            P59 = (bool)x.Element(def + "P_59");
            P60 = x.GetElementAsDecimal(def + "P_60");
            P61 = x.GetElementAsDecimal(def + "P_61");
            P62 = x.GetElementAsDecimal(def + "P_62");
            P63 = (bool)x.Element(def + "P_63");
            P64 = (bool)x.Element(def + "P_64");
            P65 = (bool)x.Element(def + "P_65");
            P66 = (bool)x.Element(def + "P_66");
            P67 = (bool)x.Element(def + "P_67");
            P68 = x.GetElementAsDecimal(def + "P_68");
            P69 = x.GetElementAsDecimal(def + "P_69");
            P70_ORDZU = x.GetElementAsString(def + "P_ORDZU");

            // Rows come from Ewidencja. SprzedazCtrl and ZakupCtrl are not read, so their counts
            // and totals are not checked against the rows.
            x = xdoc.Element(def + "Ewidencja");
            // Each parsed row is appended to SprzedazList without clearing it first. Parsing into
            // a form that already holds rows therefore adds to them.
            foreach (var e in x.Elements(def + "SprzedazWiersz"))
            {
                var s = new SprzedazWiersz();
                s.P01_LpSprzedazy = e.GetElementAsInt(def + "LpSprzedazy");
                s.P02_KodKrajuNadaniaTIN = e.GetElementAsString(def + "KodKrajuNadaniaTIN");
                s.P03_NrKontrahenta = e.GetElementAsString(def + "NrKontrahenta");
                s.P04_NazwaKontrahenta = e.GetElementAsString(def + "NazwaKontrahenta");
                s.P05_DowodSprzedazy = e.GetElementAsString(def + "DowodSprzedazy");
                s.P06_DataWystawienia = e.GetElementAsDateTime(def + "DataWystawienia");
                s.P07_DataSprzedazy = e.GetElementAsDateTime(def + "DataSprzedazy");
                s.P08_TypDokumentu = e.GetElementAsString(def + "TypDokumentu");
                // As with the declaration flags, each GTU and marker element must be present on
                // every row, or the bool cast throws.
                s.P09_GTU_01 = (bool)e.Element(def + "GTU_01");
                s.P10_GTU_02 = (bool)e.Element(def + "GTU_02");
                s.P11_GTU_03 = (bool)e.Element(def + "GTU_03");
                s.P12_GTU_04 = (bool)e.Element(def + "GTU_04");
                s.P13_GTU_05 = (bool)e.Element(def + "GTU_05");
                s.P14_GTU_06 = (bool)e.Element(def + "GTU_06");
                s.P15_GTU_07 = (bool)e.Element(def + "GTU_07");
                s.P16_GTU_08 = (bool)e.Element(def + "GTU_08");
                s.P17_GTU_09 = (bool)e.Element(def + "GTU_09");
                s.P18_GTU_10 = (bool)e.Element(def + "GTU_10");
                s.P19_GTU_11 = (bool)e.Element(def + "GTU_11");
                s.P20_GTU_12 = (bool)e.Element(def + "GTU_12");
                s.P21_GTU_13 = (bool)e.Element(def + "GTU_13");
                s.P22_SW = (bool)e.Element(def + "SW");
                s.P23_EE = (bool)e.Element(def + "EE");
                s.P24_TP = (bool)e.Element(def + "TP");
                s.P25_TT_WNT = (bool)e.Element(def + "TT_WNT");
                s.P26_TT_D = (bool)e.Element(def + "TT_D");
                s.P27_MR_T = (bool)e.Element(def + "MR_T");
                s.P28_MR_UZ = (bool)e.Element(def + "MR_UZ");
                s.P29_I_42 = (bool)e.Element(def + "I_42");
                s.P30_I_63 = (bool)e.Element(def + "I_63");
                s.P31_B_SPV = (bool)e.Element(def + "B_SPV");
                s.P32_B_SPV_DOSTAWA = (bool)e.Element(def + "B_SPV_DOSTAWA");
                s.P33_B_MPV_PROWIZJA = (bool)e.Element(def + "B_MPV_PROWIZJA");
                s.P34_MPP = (bool)e.Element(def + "MPP");
                s.P35_KorektaPodstOpodatk = (bool)e.Element(def + "KorektaPodstawyOpodt");
                s.P36_K10 = e.GetElementAsDecimal(def + "K_10");
                s.P37_K11 = e.GetElementAsDecimal(def + "K_11");
                s.P38_K12 = e.GetElementAsDecimal(def + "K_12");
                s.P39_K13 = e.GetElementAsDecimal(def + "K_13");
                s.P40_K14 = e.GetElementAsDecimal(def + "K_14");
                s.P41_K15 = e.GetElementAsDecimal(def + "K_15");
                s.P42_K16 = e.GetElementAsDecimal(def + "K_16");
                s.P43_K17 = e.GetElementAsDecimal(def + "K_17");
                s.P44_K18 = e.GetElementAsDecimal(def + "K_18");
                s.P45_K19 = e.GetElementAsDecimal(def + "K_19");
                s.P46_K20 = e.GetElementAsDecimal(def + "K_20");
                s.P47_K21 = e.GetElementAsDecimal(def + "K_21");
                s.P48_K22 = e.GetElementAsDecimal(def + "K_22");
                s.P49_K23 = e.GetElementAsDecimal(def + "K_23");
                s.P50_K24 = e.GetElementAsDecimal(def + "K_24");
                s.P51_K25 = e.GetElementAsDecimal(def + "K_25");
                s.P52_K26 = e.GetElementAsDecimal(def + "K_26");
                s.P53_K27 = e.GetElementAsDecimal(def + "K_27");
                s.P54_K28 = e.GetElementAsDecimal(def + "K_28");
                s.P55_K29 = e.GetElementAsDecimal(def + "K_29");
                s.P56_K30 = e.GetElementAsDecimal(def + "K_30");
                s.P57_K31 = e.GetElementAsDecimal(def + "K_31");
                s.P58_K32 = e.GetElementAsDecimal(def + "K_32");
                s.P59_K33 = e.GetElementAsDecimal(def + "K_33");
                s.P60_K34 = e.GetElementAsDecimal(def + "K_34");
                s.P61_K35 = e.GetElementAsDecimal(def + "K_35");
                s.P62_K36 = e.GetElementAsDecimal(def + "K_36");
                s.P63_SprzedazVAT_Marza = e.GetElementAsDecimal(def + "SprzedazVAT_Marza");
                SprzedazList.Add(s);
            }
            // Purchase rows are read from the same Ewidencja element and appended to ZakupList in
            // document order.
            foreach (var e in x.Elements(def + "ZakupWiersz"))
            {
                var z = new ZakupWiersz();
                z.P01_LpZakupu = e.GetElementAsInt(def + "LpZakupu");
                z.P02_KodKrajuNadaniaTIN = e.GetElementAsString(def + "KodKrajuNadaniaTIN");
                z.P03_NrDostawcy = e.GetElementAsString(def + "NrDostawcy");
                z.P04_NazwaDostawcy = e.GetElementAsString(def + "NazwaDostawcy");
                z.P05_DowodZakupu = e.GetElementAsString(def + "DowodZakupu");
                z.P06_DataZakupu = e.GetElementAsDateTime(def + "DataZakupu");
                z.P07_DataWplywu = e.GetElementAsDateTime(def + "DataWplywu");
                z.P08_DokumentZakupu = e.GetElementAsString(def + "DokumentZakupu");
                z.P09_MPP = (bool)e.Element(def + "MPP");
                z.P10_IMP = (bool)e.Element(def + "IMP");
                z.P11_K40 = e.GetElementAsDecimal(def + "K_40");
                z.P12_K41 = e.GetElementAsDecimal(def + "K_41");
                z.P13_K42 = e.GetElementAsDecimal(def + "K_42");
                z.P14_K43 = e.GetElementAsDecimal(def + "K_43");
                z.P15_K44 = e.GetElementAsDecimal(def + "K_44");
                z.P16_K45 = e.GetElementAsDecimal(def + "K_45");
                z.P17_K46 = e.GetElementAsDecimal(def + "K_46");
                z.P18_K47 = e.GetElementAsDecimal(def + "K_47");
                z.P19_ZakupVAT_Marza = e.GetElementAsDecimal(def + "ZakupVAT_Marza");
                ZakupList.Add(z);
            }
        }



        /// <summary>
        /// Sale rows in output order. The list is created empty with the form, and the property has
        /// no setter, so callers add rows to this instance.
        /// </summary>
        public List<SprzedazWiersz> SprzedazList { get; } = new List<SprzedazWiersz>();

        /// <summary>
        /// One sale row. P01 to P08 hold identity and dates, P09 to P35 hold flags, P36 to P62 hold
        /// the amounts K_10 to K_36, and P63 holds the margin amount.
        /// </summary>
        public class SprzedazWiersz
        {
            public int P01_LpSprzedazy;
            public string P02_KodKrajuNadaniaTIN;
            public string P03_NrKontrahenta;
            public string P04_NazwaKontrahenta;
            public string P05_DowodSprzedazy;
            public DateTime P06_DataWystawienia;
            /// <summary>
            /// Leave this at DateTime.MinValue to omit DataSprzedazy from the output.
            /// </summary>
            public DateTime P07_DataSprzedazy;
            public string P08_TypDokumentu;
            public bool P09_GTU_01;
            public bool P10_GTU_02;
            public bool P11_GTU_03;
            public bool P12_GTU_04;
            public bool P13_GTU_05;
            public bool P14_GTU_06;
            public bool P15_GTU_07;
            public bool P16_GTU_08;
            public bool P17_GTU_09;
            public bool P18_GTU_10;
            public bool P19_GTU_11;
            public bool P20_GTU_12;
            public bool P21_GTU_13;
            public bool P22_SW;
            public bool P23_EE;
            public bool P24_TP;
            public bool P25_TT_WNT;
            public bool P26_TT_D;
            public bool P27_MR_T;
            public bool P28_MR_UZ;
            public bool P29_I_42;
            public bool P30_I_63;
            public bool P31_B_SPV;
            public bool P32_B_SPV_DOSTAWA;
            public bool P33_B_MPV_PROWIZJA;
            public bool P34_MPP;
            public bool P35_KorektaPodstOpodatk;
            /// <summary>
            /// The field prefix runs 26 ahead of the K number. For example, P36_K10 is K_10,
            /// P41_K15 is K_15 and P62_K36 is K_36.
            /// </summary>
            public decimal P36_K10;
            public decimal P37_K11;
            public decimal P38_K12;
            public decimal P39_K13;
            public decimal P40_K14;
            public decimal P41_K15;
            public decimal P42_K16;
            public decimal P43_K17;
            public decimal P44_K18;
            public decimal P45_K19;
            public decimal P46_K20;
            public decimal P47_K21;
            public decimal P48_K22;
            public decimal P49_K23;
            public decimal P50_K24;
            public decimal P51_K25;
            public decimal P52_K26;
            public decimal P53_K27;
            public decimal P54_K28;
            public decimal P55_K29;
            public decimal P56_K30;
            public decimal P57_K31;
            public decimal P58_K32;
            public decimal P59_K33;
            public decimal P60_K34;
            public decimal P61_K35;
            public decimal P62_K36;
            public decimal P63_SprzedazVAT_Marza;
        }


        /// <summary>
        /// Purchase rows in output order, with the same get-only pattern as SprzedazList.
        /// </summary>
        public List<ZakupWiersz> ZakupList { get; } = new List<ZakupWiersz>();

        /// <summary>
        /// One purchase row. P11 to P18 carry K_40 to K_47, a prefix 29 below the K number: P11_K40
        /// is K_40 and P18_K47 is K_47.
        /// </summary>
        public class ZakupWiersz
        {
            public int P01_LpZakupu;
            public string P02_KodKrajuNadaniaTIN;
            public string P03_NrDostawcy;
            public string P04_NazwaDostawcy;
            public string P05_DowodZakupu;
            public DateTime P06_DataZakupu;
            /// <summary>
            /// Leave this at DateTime.MinValue to omit DataWplywu from the output.
            /// </summary>
            public DateTime P07_DataWplywu;
            public string P08_DokumentZakupu;
            public bool P09_MPP;
            public bool P10_IMP;
            public decimal P11_K40;
            public decimal P12_K41;
            public decimal P13_K42;
            public decimal P14_K43;
            public decimal P15_K44;
            public decimal P16_K45;
            public decimal P17_K46;
            public decimal P18_K47;
            public decimal P19_ZakupVAT_Marza;
        }





        /// <summary>
        /// Static entry point that passes the XML text to the base generic Parse with this form
        /// type as the target.
        /// </summary>
        public static JPKV7M_01 Parse(string xml)
        {
            return Parse<JPKV7M_01>(xml);
        }
    }
}
