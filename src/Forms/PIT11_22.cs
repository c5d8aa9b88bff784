/*
 * Holds one PIT-11 variant 22 form as plain properties and converts it to and from an XML
 * declaration tree. GenXml writes the tree in the def_11E namespace, with party data in the etd
 * namespace. It builds a fixed skeleton first, then appends the optional parts in a set order,
 * leaving out most zero amounts and empty strings. ParseXml picks one of two readers by the root's
 * default namespace. Both readers fill the same properties and differ mainly in where they find
 * the tax-obligation kind and the foreign identifier. The explicit cast from PIT11_21 copies an
 * older form's values with their position numbers shifted.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;

namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// PIT-11 (22)
    /// </summary>
    public class PIT11_22 : FormBase, IFormInfo
    {
        /// <summary>
        /// Sets nothing, so strings start as null, numbers as zero and dates as DateTime.MinValue.
        /// GenXml on a fresh instance would therefore write both birth dates as 0001-01-01 and P_76
        /// as 0.
        /// </summary>
        public PIT11_22()
        {
        }


        /// <summary>
        /// The four IFormInfo values identify the form to callers that work through the interface
        /// rather than this concrete type.
        /// </summary>
        string IFormInfo.Typ { get { return "PIT-11"; } }
        string IFormInfo.Wersja { get { return "22"; } }
        /// <summary>
        /// KodSystemowy and WersjaSchemy repeat the kodSystemowy and wersjaSchemy literals that
        /// GenXml writes into KodFormularza, and Typ and Wersja match the KodFormularza text and
        /// WariantFormularza. GenXml does not read these properties, so a change must be made in
        /// both places.
        /// </summary>
        string IFormInfo.KodSystemowy { get { return "PIT-11 (22)"; } }
        string IFormInfo.WersjaSchemy { get { return "1-1E"; } }

        /// <summary>
        /// Namespace of the older schema. It is used only to recognise and read documents in
        /// parseXml_10E, never when writing.
        /// </summary>
        XNamespace def_10E = "http://crd.gov.pl/wzor/2015/01/20/2013/";
        /// <summary>
        /// Namespace of the current schema. GenXml writes every form element in it, and ParseXml
        /// routes documents that declare it as default to parseXml_11E.
        /// </summary>
        XNamespace def_11E = "http://crd.gov.pl/wzor/2015/02/23/2094/";
        /// <summary>
        /// Namespace of the shared party elements such as NIP, names, birth dates, PESEL and REGON.
        /// GenXml declares it on the root with the etd prefix, so these children serialise as
        /// prefixed elements instead of each repeating a namespace declaration.
        /// </summary>
        XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2011/06/21/eD/DefinicjeTypy/";


        /// <summary>
        /// (P_01): NIP
        /// </summary>
        public string P01_Nip { get; set; }

        /// <summary>
        /// (P_04): Rok
        /// </summary>
        public string P04_Rok { get; set; }

        /// <summary>
        /// (P_05) Dane urz¹du skarbowego,
        /// do którego jest sk³adany formularz: nazwa urzêdu
        /// </summary>
        public string P05_UrzadSkarbowyNazwa { get; set; }

        /// <summary>
        /// (P_05) Kod urzedu
        /// </summary>
        public string P05_UrzadSkarbowyKod { get; set; }

        /// <summary>
        /// (P_06) Cel z³o¿enia
        /// </summary>
        public int P06_Cel { get; set; }

        /// <summary>
        ///  (P_07) Rodzaj p³atnika jest reprezentowany w klasie osobnym polem.
        ///  1 - Podmiot niebêd¹cy osob¹ fizyczn¹
        ///  2 - Podmiot bêd¹cy osob¹ fizyczn¹
        /// </summary>
        public int P07_RodzajPlatnika { get; set; }

        /// <summary>
        /// (P_08a): Nazwa p³atnika
        /// </summary>
        public string P08a_Nazwa { get; set; }

        /// <summary>
        /// (P_08b): Identyfikator REGON p³atnika
        /// </summary>
        public string P08b_Regon { get; set; }


        /// <summary>
        /// (P_09a): Imiê pierwsze p³atnika
        /// </summary>
        public string P09a_Imie { get; set; }

        /// <summary>
        /// (P_09b): Nazwisko p³atnika
        /// </summary>
        public string P09b_Nazwisko { get; set; }

        /// <summary>
        /// (P_09c): Data urodzenia p³atnika
        /// </summary>
        public DateTime P09c_DataUrodzenia { get; set; }

        /// <summary>
        /// (P_10) Rodzaj obowiazku podatkowego
        /// </summary>
        public int P10_RodzajObowiazkuPodatkowego { get; set; }

        /// <summary>
        /// (P_11): Numer NIP
        /// </summary>
        public string P11_Nip { get; set; }

        /// <summary>
        /// (P_11): Numer PESEL
        /// </summary>
        public string P11_Pesel { get; set; }

        /// <summary>
        /// (P_12)
        /// </summary>
        public string P12_ZagranicznyNIP { get; set; }

        /// <summary>
        /// (P_13)
        /// </summary>
        public int P13_RodzajZagranicznegoNIPu { get; set; }

        /// <summary>
        /// (P_14)
        /// </summary>
        public string P14_KrajWydaniaZagranicznegoNIPu { get; set; }


        /// <summary>
        /// (P_15): Nazwisko podatnika
        /// </summary>
        public string P15_Nazwisko { get; set; }

        /// <summary>
        /// (P_16): Imiê pierwsze podatnika
        /// </summary>
        public string P16_Imie { get; set; }

        /// <summary>
        /// (P_17): Data urodzenia
        /// </summary>
        public DateTime P17_DataUrodzenia { get; set; }

        /// <summary>
        /// (P_18A): KrajKod
        /// </summary>
        public string P18_KrajKod { get; set; }

        /// <summary>
        /// Nazwa kraju
        /// </summary>
        public string P18_KrajNazwa { get; set; }


        /// <summary>
        /// (P_19): Województwo
        /// </summary>
        public string P19_Wojewodztwo { get; set; }

        /// <summary>
        /// (P_20): Powiat
        /// </summary>
        public string P20_Powiat { get; set; }

        /// <summary>
        /// (P_21): Gmina
        /// </summary>
        public string P21_Gmina { get; set; }

        /// <summary>
        /// (P_22): Ulica
        /// </summary>
        public string P22_Ulica { get; set; }

        /// <summary>
        /// (P_23): Nr domu
        /// </summary>
        public string P23_NrDomu { get; set; }

        /// <summary>
        /// (P_24): Nr lokalu
        /// </summary>
        public string P24_NrLokalu { get; set; }

        /// <summary>
        /// (P_25): Miejscowoœæ
        /// </summary>
        public string P25_Miejscowosc { get; set; }

        /// <summary>
        /// (P_26): Kod pocztowy
        /// </summary>
        public string P26_KodPocztowy { get; set; }

        /// <summary>
        /// (P_27): Poczta
        /// </summary>
        public string P27_Poczta { get; set; }

        /// <summary>
        /// (P_28)
        /// </summary>
        public int P28_Koszty { get; set; }


        /// <summary>
        /// (P_29)
        /// </summary>
        public decimal P29 { get; set; }

        /// <summary>
        /// (P_30)
        /// </summary>
        public decimal P30 { get; set; }

        /// <summary>
        /// (P_31)
        /// </summary>
        public decimal P31 { get; set; }

        /// <summary>
        /// (P_32)
        /// </summary>
        public decimal P32 { get; set; }

        /// <summary>
        /// (P_33)
        /// </summary>
        public decimal P33 { get; set; }

        /// <summary>
        /// (P_34)
        /// </summary>
        public decimal P34 { get; set; }

        /// <summary>
        /// (P_35)
        /// </summary>
        public decimal P35 { get; set; }

        /// <summary>
        /// (P_36)
        /// </summary>
        public decimal P36 { get; set; }

        /// <summary>
        /// (P_37)
        /// </summary>
        public decimal P37 { get; set; }

        /// <summary>
        /// (P_38)
        /// </summary>
        public decimal P38 { get; set; }

        /// <summary>
        /// (P_39)
        /// </summary>
        public decimal P39 { get; set; }

        /// <summary>
        /// (P_40)
        /// </summary>
        public decimal P40 { get; set; }

        /// <summary>
        /// (P_41)
        /// </summary>
        public decimal P41 { get; set; }

        /// <summary>
        /// (P_42)
        /// </summary>

        public decimal P42 { get; set; }

        /// <summary>
        /// (P_43)
        /// </summary>
        public decimal P43 { get; set; }

        /// <summary>
        /// (P_44)
        /// </summary>
        public decimal P44 { get; set; }

        /// <summary>
        /// (P_45)
        /// </summary>
        public decimal P45 { get; set; }

        /// <summary>
        /// (P_46)
        /// </summary>
        public decimal P46 { get; set; }

        /// <summary>
        /// (P_47)
        /// </summary>
        public decimal P47 { get; set; }

        /// <summary>
        /// (P_48)
        /// </summary>
        public decimal P48 { get; set; }

        /// <summary>
        /// (P_49)
        /// </summary>
        public decimal P49 { get; set; }

        /// <summary>
        /// (P_50)
        /// </summary>
        public decimal P50 { get; set; }

        /// <summary>
        /// (P_51)
        /// </summary>
        public decimal P51 { get; set; }

        /// <summary>
        /// (P_52)
        /// </summary>
        public decimal P52 { get; set; }

        /// <summary>
        /// (P_53)
        /// </summary>
        public decimal P53 { get; set; }

        /// <summary>
        /// (P_54)
        /// </summary>
        public decimal P54 { get; set; }

        /// <summary>
        /// (P_55)
        /// </summary>
        public decimal P55 { get; set; }

        /// <summary>
        /// (P_56)
        /// </summary>
        public decimal P56 { get; set; }

        /// <summary>
        /// (P_57)
        /// </summary>
        public decimal P57 { get; set; }

        /// <summary>
        /// (P_58)
        /// </summary>
        public decimal P58 { get; set; }

        /// <summary>
        /// (P_59)
        /// </summary>
        public decimal P59 { get; set; }

        /// <summary>
        /// (P_60)
        /// </summary>
        public decimal P60 { get; set; }

        /// <summary>
        /// (P_61)
        /// </summary>
        public decimal P61 { get; set; }

        /// <summary>
        /// (P_62)
        /// </summary>
        public decimal P62 { get; set; }

        /// <summary>
        /// (P_63)
        /// </summary>
        public decimal P63 { get; set; }

        /// <summary>
        /// (P_64)
        /// </summary>
        public decimal P64 { get; set; }

        /// <summary>
        /// (P_65)
        /// </summary>
        public decimal P65 { get; set; }

        /// <summary>
        /// (P_66)
        /// </summary>
        public decimal P66 { get; set; }

        /// <summary>
        /// (P_67)
        /// </summary>
        public decimal P67 { get; set; }

        /// <summary>
        /// (P_68)
        /// </summary>
        public decimal P68 { get; set; }

        /// <summary>
        /// (P_69)
        /// </summary>
        public decimal P69 { get; set; }

        /// <summary>
        /// (P_70)
        /// </summary>
        public decimal P70 { get; set; }

        /// <summary>
        /// (P_71)
        /// </summary>
        public decimal P71 { get; set; }

        /// <summary>
        /// (P_72)
        /// </summary>
        public decimal P72 { get; set; }

        /// <summary>
        /// (P_73)
        /// </summary>
        public decimal P73 { get; set; }

        /// <summary>
        /// (P_74)
        /// </summary>
        public decimal P74 { get; set; }

        /// <summary>
        /// (P_75)
        /// </summary>
        public decimal P75 { get; set; }

        /// <summary>
        /// (P_76)
        /// </summary>
        public int P76_PITR { get; set; }

        /// <summary>
        /// (P_77)
        /// </summary>
        public string P77_Imie { get; set; }

        /// <summary>
        /// (P_78)
        /// </summary>
        public string P78_Nazwisko { get; set; }

        #region GenXml

        /// <summary>
        /// Builds the declaration in two stages. The constructor first creates the skeleton of
        /// header, payer, taxpayer, P_10 and the closing notice. The foreign identifier, address
        /// and amounts are then appended with Add in that order. Because Add places children after
        /// the existing ones, the sequence of these blocks fixes the element order of the output,
        /// so moving a block reorders the document. Absent values are mostly expressed by omitting
        /// elements rather than writing empty or zero ones.
        /// </summary>
        protected override XElement GenXml()
        {
            // Output always uses the current namespace, even for an instance filled by
            // parseXml_10E from an older document.
            XNamespace ns = def_11E;
            XElement xdoc;

            // LINQ to XML skips null constructor arguments, which is how each "?: null" drops an
            // optional element. P07_RodzajPlatnika equal to 1 writes OsobaNiefizyczna, with REGON
            // only when filled. Any other value, including the default 0, writes OsobaFizyczna
            // with a yyyy-MM-dd birth date such as 1980-03-07. The taxpayer's OsobaFizyczna is in
            // ns while its children are in etd. PESEL precedes NIP, each only when filled.
            xdoc = new XElement(ns + "Deklaracja",
                new XAttribute(XNamespace.Xmlns + "etd", etd),

                new XElement(ns + "Naglowek",
                    new XElement(ns + "KodFormularza",
                        new XAttribute("kodPodatku", "PIT"),
                        new XAttribute("kodSystemowy", "PIT-11 (22)"),
                        new XAttribute("rodzajZobowiazania", "Z"),
                        new XAttribute("wersjaSchemy", "1-1E"),
                        "PIT-11"),
                    new XElement(ns + "WariantFormularza", "22"),

                    new XElement(ns + "CelZlozenia", new XAttribute("poz", "P_6"), P06_Cel),
                    new XElement(ns + "Rok", P04_Rok),
                    new XElement(ns + "KodUrzedu", P05_UrzadSkarbowyKod)),

                new XElement(ns + "Podmiot1",
                    new XAttribute("rola", "Płatnik"),
                    (P07_RodzajPlatnika == 1
                        ? new XElement(etd + "OsobaNiefizyczna",
                            new XElement(etd + "NIP", P01_Nip),
                            new XElement(etd + "PelnaNazwa", P08a_Nazwa),
                            (!P08b_Regon.IsNullOrEmpty() ? new XElement(etd + "REGON", P08b_Regon) : null)
                            )
                        : new XElement(etd + "OsobaFizyczna",
                            new XElement(etd + "NIP", P01_Nip),
                            new XElement(etd + "ImiePierwsze", P09a_Imie),
                            new XElement(etd + "Nazwisko", P09b_Nazwisko),
                            new XElement(etd + "DataUrodzenia", P09c_DataUrodzenia.ToString("yyyy-MM-dd"))
                            )
                        )
                    ),

                new XElement(ns + "Podmiot2",
                    new XAttribute("rola", "Podatnik"),
                    new XElement(ns + "OsobaFizyczna",
                        (!P11_Pesel.IsNullOrEmpty() ? new XElement(etd + "PESEL", P11_Pesel) : null),
                        (!P11_Nip.IsNullOrEmpty() ? new XElement(etd + "NIP", P11_Nip) : null),
                        new XElement(etd + "ImiePierwsze", P16_Imie),
                        new XElement(etd + "Nazwisko", P15_Nazwisko),
                        new XElement(etd + "DataUrodzenia", P17_DataUrodzenia.ToString("yyyy-MM-dd"))
                        )
                    ),

                new XElement(ns + "PozycjeSzczegolowe",
                    new XElement(ns + "P_10", P10_RodzajObowiazkuPodatkowego)
                    ),

                new XElement(ns + "Pouczenie", "Za uchybienie obowiązkom płatnika grozi odpowiedzialność przewidziana w Kodeksie karnym skarbowym.")
                );


            // k is reused as a cursor on whichever element the next block appends to.
            XElement k;
            // The three foreign-identifier positions travel together: if any one is set, all three
            // elements are written. Setting only P13 to 2 yields empty NrId and KodKrajuWydania
            // elements alongside RodzajNrId 2.
            if (!P12_ZagranicznyNIP.IsNullOrEmpty() || P13_RodzajZagranicznegoNIPu != 0 || !P14_KrajWydaniaZagranicznegoNIPu.IsNullOrEmpty())
            {
                // These elements go inside the taxpayer's OsobaFizyczna, after its birth date, and
                // in ns rather than etd, which is where parseXml_11E looks for them.
                k = xdoc.Element(ns + "Podmiot2").Element(ns + "OsobaFizyczna");
                // NrId takes whatever P12 holds. A null P12 leaves null content, which is ignored,
                // so the element is empty apart from its poz attribute.
                k.Add(new XElement(ns + "NrId", new XAttribute("poz", "P_12"), P12_ZagranicznyNIP));
                // The int is written as its decimal text, so 0 appears when another foreign field
                // alone opened the block.
                k.Add(new XElement(ns + "RodzajNrId", new XAttribute("poz", "P_13"), P13_RodzajZagranicznegoNIPu));
                // The poz attribute here reads P_14A, not P_14.
                k.Add(new XElement(ns + "KodKrajuWydania", new XAttribute("poz", "P_14A"), P14_KrajWydaniaZagranicznegoNIPu));
            }

            // The address is appended to Podmiot2 after OsobaFizyczna, so it follows the foreign
            // identifier whenever one was added.
            k = xdoc.Element(ns + "Podmiot2");
            // KodKraju and Miejscowosc are always written and become empty elements when their
            // property is null. The other address parts appear only when non-empty. Only some of
            // them carry a poz attribute.
            k.Add(new XElement(ns + "AdresZamieszkania",
                new XElement(ns + "KodKraju", new XAttribute("poz", "P_18A"), P18_KrajKod),
                (!P19_Wojewodztwo.IsNullOrEmpty() ? new XElement(ns + "Wojewodztwo", P19_Wojewodztwo) : null),
                (!P20_Powiat.IsNullOrEmpty() ? new XElement(ns + "Powiat", P20_Powiat) : null),
                (!P21_Gmina.IsNullOrEmpty() ? new XElement(ns + "Gmina", P21_Gmina) : null),
                (!P22_Ulica.IsNullOrEmpty() ? new XElement(ns + "Ulica", new XAttribute("poz", "P_22"), P22_Ulica) : null),
                (!P23_NrDomu.IsNullOrEmpty() ? new XElement(ns + "NrDomu", new XAttribute("poz", "P_23"), P23_NrDomu) : null),
                (!P24_NrLokalu.IsNullOrEmpty() ? new XElement(ns + "NrLokalu", new XAttribute("poz", "P_24"), P24_NrLokalu) : null),
                new XElement(ns + "Miejscowosc", new XAttribute("poz", "P_25"), P25_Miejscowosc),
                (!P26_KodPocztowy.IsNullOrEmpty() ? new XElement(ns + "KodPocztowy", new XAttribute("poz", "P_26"), P26_KodPocztowy) : null),
                (!P27_Poczta.IsNullOrEmpty() ? new XElement(ns + "Poczta", P27_Poczta) : null)
                ));

            // Amounts are appended to PozycjeSzczegolowe after the P_10 the constructor already
            // placed there, in ascending position order.
            k = xdoc.Element(ns + "PozycjeSzczegolowe");
            // The first group opens when P28_Koszty holds 1 to 4 or any of P29 to P35 is non-zero;
            // a P28 outside 1 to 4 does not open it on its own. For example, P28 = 0 with only P32
            // = 100 writes P_29 0, P_31 0, P_32 100 and P_33 0, and skips P_28, P_30, P_34 and
            // P_35.
            if ((P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4)
                || P29 != 0 || P30 != 0 || P31 != 0 || P32 != 0 || P33 != 0 ||
                P34 != 0 || P35 != 0)
            {
                // P_28 is written only for 1 to 4, so 0 or any other number leaves it out even
                // inside an open group.
                if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4) k.Add(new XElement(ns + "P_28", P28_Koszty));
                // P_29, P_31 and P_33 are written whenever the group is, zero included. Decimals
                // become invariant text with a dot and keep their scale, so 1500.50m is written as
                // 1500.50.
                k.Add(new XElement(ns + "P_29", P29));
                // P_30 and P_32 are dropped when zero even though their group is written.
                if (P30 != 0) k.Add(new XElement(ns + "P_30", P30));
                k.Add(new XElement(ns + "P_31", P31));
                if (P32 != 0) k.Add(new XElement(ns + "P_32", P32));
                k.Add(new XElement(ns + "P_33", P33));
                // P_34 and P_35 are a pair: a non-zero value in either writes both, the other
                // possibly as 0.
                if (P34 != 0 || P35 != 0)
                {
                    k.Add(new XElement(ns + "P_34", P34));
                    k.Add(new XElement(ns + "P_35", P35));
                }
            }

            // Each later group follows the same rule: any non-zero member writes the group, and
            // members without their own guard are written even when zero. Here P_36 to P_38 appear
            // together, so only P37 = 20 gives P_36 0, P_37 20 and P_38 0.
            if (P36 != 0 || P37 != 0 || P38 != 0)
            {
                k.Add(new XElement(ns + "P_36", P36));
                k.Add(new XElement(ns + "P_37", P37));
                k.Add(new XElement(ns + "P_38", P38));
            }

            // P_41 alone is dropped when zero. The other three of this group are written whenever
            // any of the four is non-zero.
            if (P39 != 0 || P40 != 0 || P41 != 0 || P42 != 0)
            {
                k.Add(new XElement(ns + "P_39", P39));
                k.Add(new XElement(ns + "P_40", P40));
                if (P41 != 0) k.Add(new XElement(ns + "P_41", P41));
                k.Add(new XElement(ns + "P_42", P42));
            }

            // P_43 to P_45 are written as a full triple whenever any one of them is non-zero.
            if (P43 != 0 || P44 != 0 || P45 != 0)
            {
                k.Add(new XElement(ns + "P_43", P43));
                k.Add(new XElement(ns + "P_44", P44));
                k.Add(new XElement(ns + "P_45", P45));
            }

            // Same full-triple rule for P_46 to P_48.
            if (P46 != 0 || P47 != 0 || P48 != 0)
            {
                k.Add(new XElement(ns + "P_46", P46));
                k.Add(new XElement(ns + "P_47", P47));
                k.Add(new XElement(ns + "P_48", P48));
            }

            // In this group only P_50 is optional once the group is entered.
            if (P49 != 0 || P50 != 0 || P51 != 0 || P52 != 0)
            {
                k.Add(new XElement(ns + "P_49", P49));
                if (P50 != 0) k.Add(new XElement(ns + "P_50", P50));
                k.Add(new XElement(ns + "P_51", P51));
                k.Add(new XElement(ns + "P_52", P52));
            }

            // Only P_54 is skipped when zero inside this group.
            if (P53 != 0 || P54 != 0 || P55 != 0 || P56 != 0)
            {
                k.Add(new XElement(ns + "P_53", P53));
                if (P54 != 0) k.Add(new XElement(ns + "P_54", P54));
                k.Add(new XElement(ns + "P_55", P55));
                k.Add(new XElement(ns + "P_56", P56));
            }

            // P57 to P61 open the group, but P_60 and P_61 form a nested pair written only when
            // one of them is non-zero. A group opened by P58 alone therefore contains just P_57,
            // P_58 and P_59.
            if (P57 != 0 || P58 != 0 || P59 != 0 || P60 != 0 || P61 != 0)
            {
                k.Add(new XElement(ns + "P_57", P57));
                k.Add(new XElement(ns + "P_58", P58));
                k.Add(new XElement(ns + "P_59", P59));

                // Nested pair: both elements are written together, and either may be 0.
                if (P60 != 0 || P61 != 0)
                {
                    k.Add(new XElement(ns + "P_60", P60));
                    k.Add(new XElement(ns + "P_61", P61));
                }
            }

            // Only P_63 has its own guard in this group.
            if (P62 != 0 || P63 != 0 || P64 != 0 || P65 != 0)
            {
                k.Add(new XElement(ns + "P_62", P62));
                if (P63 != 0)
                    k.Add(new XElement(ns + "P_63", P63));
                k.Add(new XElement(ns + "P_64", P64));
                k.Add(new XElement(ns + "P_65", P65));
            }

            // P_68 is the optional member here; P_66, P_67 and P_69 follow the group gate.
            if (P66 != 0 || P67 != 0 || P68 != 0 || P69 != 0)
            {
                k.Add(new XElement(ns + "P_66", P66));
                k.Add(new XElement(ns + "P_67", P67));
                if (P68 != 0) k.Add(new XElement(ns + "P_68", P68));
                k.Add(new XElement(ns + "P_69", P69));
            }

            // P_70 is written whenever the pair opens, P_71 only when non-zero. P71 = 5 alone
            // gives P_70 0 and P_71 5.
            if (P70 != 0 || P71 != 0)
            {
                k.Add(new XElement(ns + "P_70", P70));
                if (P71 != 0) k.Add(new XElement(ns + "P_71", P71));
            }

            // Same shape as the previous pair: P_72 is always written once opened, P_73 only when
            // non-zero.
            if (P72 != 0 || P73 != 0)
            {
                k.Add(new XElement(ns + "P_72", P72));
                if (P73 != 0) k.Add(new XElement(ns + "P_73", P73));
            }

            // P_74 and P_75 stand alone and are left out when zero.
            if (P74 != 0) k.Add(new XElement(ns + "P_74", P74));
            if (P75 != 0) k.Add(new XElement(ns + "P_75", P75));

            // P_76 is always written, 0 included, and both readers require it when parsing.
            k.Add(new XElement(ns + "P_76", P76_PITR));

            return xdoc;
        }
        #endregion GenXml

        #region ParseXml

        /// <summary>
        /// Chooses the reader by the default namespace in scope on the root element. A document
        /// that binds the form namespace to a prefix instead of declaring it as default is
        /// therefore rejected. Any namespace other than the two known ones throws a plain Exception
        /// carrying a fixed message.
        /// </summary>
        protected override void ParseXml(XElement xdoc)
        {
            if (xdoc.GetDefaultNamespace() == def_11E)
                parseXml_11E(xdoc);
            else if (xdoc.GetDefaultNamespace() == def_10E)
                parseXml_10E(xdoc);
            else
                throw new Exception("Niepoprawna przestrzeń nazw.");
        }

        #region parseXml_10E

        /// <summary>
        /// Reads an older-schema document into this instance. Required elements are read with
        /// .Value or explicit casts, so a missing header field, taxpayer name, birth date,
        /// Miejscowosc, RodzajObowiazkuPodatkowego or P_76 throws. Optional elements are assigned
        /// only when present; otherwise the property keeps whatever value it already had.
        /// </summary>
        private void parseXml_10E(XElement xdoc)
        {
            // Only the form's own elements use the old namespace; party children are still looked
            // up under etd.
            XNamespace ns = def_10E;
            XElement   k = xdoc.Element(ns + "Naglowek");

            // Explicit XElement casts parse the text with XML rules, so a CelZlozenia that is not
            // an integer throws a FormatException, and a missing one throws as well.
            P06_Cel = (int)k.Element(ns + "CelZlozenia");
            // Rok and KodUrzedu are kept as raw text. A missing element makes .Value throw.
            P04_Rok = k.Element(ns + "Rok").Value;
            P05_UrzadSkarbowyKod = k.Element(ns + "KodUrzedu").Value;


            // If Podmiot1 has neither OsobaNiefizyczna nor OsobaFizyczna, P07_RodzajPlatnika and
            // all payer fields are left unchanged.
            k = xdoc.Element(ns + "Podmiot1");
            if (k.Element(etd + "OsobaNiefizyczna") != null)
            {
                k = k.Element(etd + "OsobaNiefizyczna");

                // Sets 1 to match the branch GenXml writes for P07_RodzajPlatnika equal to 1.
                P07_RodzajPlatnika = 1;
                P01_Nip = k.Element(etd + "NIP").Value;
                P08a_Nazwa = k.Element(etd + "PelnaNazwa").Value;
                // REGON is optional; without it P08b_Regon keeps its previous value.
                if (k.Element(etd + "REGON") != null)
                    P08b_Regon = k.Element(etd + "REGON").Value;

            }
            else if (k.Element(etd + "OsobaFizyczna") != null)
            {
                k = k.Element(etd + "OsobaFizyczna");

                // GenXml writes the OsobaFizyczna branch for any value other than 1, so reading
                // back always normalises such a value to 2.
                P07_RodzajPlatnika = 2;
                P01_Nip = k.Element(etd + "NIP").Value;
                P09a_Imie = k.Element(etd + "ImiePierwsze").Value;
                P09b_Nazwisko = k.Element(etd + "Nazwisko").Value;
                // The DateTime cast accepts the yyyy-MM-dd text that GenXml writes.
                P09c_DataUrodzenia = (DateTime)k.Element(etd + "DataUrodzenia");
            }

            // NIP and PESEL are each optional. A document with neither leaves both properties as
            // they were.
            k = xdoc.Element(ns + "Podmiot2").Element(ns + "OsobaFizyczna");
            if (k.Element(etd + "NIP") != null)
                P11_Nip = k.Element(etd + "NIP").Value;
            if (k.Element(etd + "PESEL") != null)
                P11_Pesel = k.Element(etd + "PESEL").Value;

            // Taxpayer names and birth date are required and throw when absent.
            P16_Imie = k.Element(etd + "ImiePierwsze").Value;
            P15_Nazwisko = k.Element(etd + "Nazwisko").Value;
            P17_DataUrodzenia = (DateTime)k.Element(etd + "DataUrodzenia");

            // In this schema the obligation kind and the foreign identifier sit directly under
            // Podmiot2, named ZagranicznyNrID, RodzajNrID and KodKrajuWydaniaNrID. The current
            // schema places them elsewhere.
            k = xdoc.Element(ns + "Podmiot2");
            // Required here: a missing RodzajObowiazkuPodatkowego makes the int cast throw.
            P10_RodzajObowiazkuPodatkowego = (int)k.Element(ns + "RodzajObowiazkuPodatkowego");
            if (k.Element(ns + "ZagranicznyNrID") != null)
                P12_ZagranicznyNIP = k.Element(ns + "ZagranicznyNrID").Value;
            if (k.Element(ns + "RodzajNrID") != null)
                P13_RodzajZagranicznegoNIPu = (int)k.Element(ns + "RodzajNrID");
            if (k.Element(ns + "KodKrajuWydaniaNrID") != null)
                P14_KrajWydaniaZagranicznegoNIPu = k.Element(ns + "KodKrajuWydaniaNrID").Value;

            // Every address part is optional except Miejscowosc, whose .Value is read
            // unconditionally.
            k = xdoc.Element(ns + "Podmiot2").Element(ns + "AdresZamieszkania");
            if (k.Element(ns + "KodKraju") != null)
                P18_KrajKod = k.Element(ns + "KodKraju").Value;
            if (k.Element(ns + "Wojewodztwo") != null)
                P19_Wojewodztwo = k.Element(ns + "Wojewodztwo").Value;
            if (k.Element(ns + "Powiat") != null)
                P20_Powiat = k.Element(ns + "Powiat").Value;
            if (k.Element(ns + "Gmina") != null)
                P21_Gmina = k.Element(ns + "Gmina").Value;
            if (k.Element(ns + "Ulica") != null)
                P22_Ulica = k.Element(ns + "Ulica").Value;
            if (k.Element(ns + "NrDomu") != null)
                P23_NrDomu = k.Element(ns + "NrDomu").Value;
            if (k.Element(ns + "NrLokalu") != null)
                P24_NrLokalu = k.Element(ns + "NrLokalu").Value;
            P25_Miejscowosc = k.Element(ns + "Miejscowosc").Value;
            if (k.Element(ns + "KodPocztowy") != null)
                P26_KodPocztowy = k.Element(ns + "KodPocztowy").Value;
            if (k.Element(ns + "Poczta") != null)
                P27_Poczta = k.Element(ns + "Poczta").Value;

            // Every amount from P_28 to P_75 is optional and left untouched when missing. Zeros
            // that GenXml omitted therefore read back as the property's existing value, which is 0
            // on a new instance.
            k = xdoc.Element(ns + "PozycjeSzczegolowe");
            if (k.Element(ns + "P_28") != null) P28_Koszty = (int)k.Element(ns + "P_28");
            if (k.Element(ns + "P_29") != null) P29 = (decimal)k.Element(ns + "P_29");
            if (k.Element(ns + "P_30") != null) P30 = (decimal)k.Element(ns + "P_30");
            if (k.Element(ns + "P_31") != null) P31 = (decimal)k.Element(ns + "P_31");
            if (k.Element(ns + "P_32") != null) P32 = (decimal)k.Element(ns + "P_32");
            if (k.Element(ns + "P_33") != null) P33 = (decimal)k.Element(ns + "P_33");
            if (k.Element(ns + "P_34") != null) P34 = (decimal)k.Element(ns + "P_34");
            if (k.Element(ns + "P_35") != null) P35 = (decimal)k.Element(ns + "P_35");
            if (k.Element(ns + "P_36") != null) P36 = (decimal)k.Element(ns + "P_36");
            if (k.Element(ns + "P_37") != null) P37 = (decimal)k.Element(ns + "P_37");
            if (k.Element(ns + "P_38") != null) P38 = (decimal)k.Element(ns + "P_38");
            if (k.Element(ns + "P_39") != null) P39 = (decimal)k.Element(ns + "P_39");
            if (k.Element(ns + "P_40") != null) P40 = (decimal)k.Element(ns + "P_40");
            if (k.Element(ns + "P_41") != null) P41 = (decimal)k.Element(ns + "P_41");
            if (k.Element(ns + "P_42") != null) P42 = (decimal)k.Element(ns + "P_42");
            if (k.Element(ns + "P_43") != null) P43 = (decimal)k.Element(ns + "P_43");
            if (k.Element(ns + "P_44") != null) P44 = (decimal)k.Element(ns + "P_44");
            if (k.Element(ns + "P_45") != null) P45 = (decimal)k.Element(ns + "P_45");
            if (k.Element(ns + "P_46") != null) P46 = (decimal)k.Element(ns + "P_46");
            if (k.Element(ns + "P_47") != null) P47 = (decimal)k.Element(ns + "P_47");
            if (k.Element(ns + "P_48") != null) P48 = (decimal)k.Element(ns + "P_48");
            if (k.Element(ns + "P_49") != null) P49 = (decimal)k.Element(ns + "P_49");
            if (k.Element(ns + "P_50") != null) P50 = (decimal)k.Element(ns + "P_50");
            if (k.Element(ns + "P_51") != null) P51 = (decimal)k.Element(ns + "P_51");
            if (k.Element(ns + "P_52") != null) P52 = (decimal)k.Element(ns + "P_52");
            if (k.Element(ns + "P_53") != null) P53 = (decimal)k.Element(ns + "P_53");
            if (k.Element(ns + "P_54") != null) P54 = (decimal)k.Element(ns + "P_54");
            if (k.Element(ns + "P_55") != null) P55 = (decimal)k.Element(ns + "P_55");
            if (k.Element(ns + "P_56") != null) P56 = (decimal)k.Element(ns + "P_56");
            if (k.Element(ns + "P_57") != null) P57 = (decimal)k.Element(ns + "P_57");
            if (k.Element(ns + "P_58") != null) P58 = (decimal)k.Element(ns + "P_58");
            if (k.Element(ns + "P_59") != null) P59 = (decimal)k.Element(ns + "P_59");
            if (k.Element(ns + "P_60") != null) P60 = (decimal)k.Element(ns + "P_60");
            if (k.Element(ns + "P_61") != null) P61 = (decimal)k.Element(ns + "P_61");
            if (k.Element(ns + "P_62") != null) P62 = (decimal)k.Element(ns + "P_62");
            if (k.Element(ns + "P_63") != null) P63 = (decimal)k.Element(ns + "P_63");
            if (k.Element(ns + "P_64") != null) P64 = (decimal)k.Element(ns + "P_64");
            if (k.Element(ns + "P_65") != null) P65 = (decimal)k.Element(ns + "P_65");
            if (k.Element(ns + "P_66") != null) P66 = (decimal)k.Element(ns + "P_66");
            if (k.Element(ns + "P_67") != null) P67 = (decimal)k.Element(ns + "P_67");
            if (k.Element(ns + "P_68") != null) P68 = (decimal)k.Element(ns + "P_68");
            if (k.Element(ns + "P_69") != null) P69 = (decimal)k.Element(ns + "P_69");
            if (k.Element(ns + "P_70") != null) P70 = (decimal)k.Element(ns + "P_70");
            if (k.Element(ns + "P_71") != null) P71 = (decimal)k.Element(ns + "P_71");
            if (k.Element(ns + "P_72") != null) P72 = (decimal)k.Element(ns + "P_72");
            if (k.Element(ns + "P_73") != null) P73 = (decimal)k.Element(ns + "P_73");
            if (k.Element(ns + "P_74") != null) P74 = (decimal)k.Element(ns + "P_74");
            if (k.Element(ns + "P_75") != null) P75 = (decimal)k.Element(ns + "P_75");
            // P_76 is the only required element in this block.
            P76_PITR = (int)k.Element(ns + "P_76");
        }
        #endregion parseXml_10E

        #region parseXml_11E

        /// <summary>
        /// Reads a current-schema document and mirrors parseXml_10E, with two differences. The
        /// foreign identifier comes from inside the taxpayer's OsobaFizyczna, and P_10 comes from
        /// PozycjeSzczegolowe. These are the places GenXml writes them, so GenXml output parses
        /// back through this method.
        /// </summary>
        private void parseXml_11E(XElement xdoc)
        {
            XNamespace ns = def_11E;
            XElement k = xdoc.Element(ns + "Naglowek");

            P06_Cel = (int)k.Element(ns + "CelZlozenia");
            P04_Rok = k.Element(ns + "Rok").Value;
            P05_UrzadSkarbowyKod = k.Element(ns + "KodUrzedu").Value;


            k = xdoc.Element(ns + "Podmiot1");
            if (k.Element(etd + "OsobaNiefizyczna") != null)
            {
                k = k.Element(etd + "OsobaNiefizyczna");

                P07_RodzajPlatnika = 1;
                P01_Nip = k.Element(etd + "NIP").Value;
                P08a_Nazwa = k.Element(etd + "PelnaNazwa").Value;
                if (k.Element(etd + "REGON") != null)
                    P08b_Regon = k.Element(etd + "REGON").Value;

            }
            else if (k.Element(etd + "OsobaFizyczna") != null)
            {
                k = k.Element(etd + "OsobaFizyczna");

                P07_RodzajPlatnika = 2;
                P01_Nip = k.Element(etd + "NIP").Value;
                P09a_Imie = k.Element(etd + "ImiePierwsze").Value;
                P09b_Nazwisko = k.Element(etd + "Nazwisko").Value;
                P09c_DataUrodzenia = (DateTime)k.Element(etd + "DataUrodzenia");
            }

            // Identifiers, names and birth date are read exactly as in the older reader, with
            // PESEL and NIP optional.
            k = xdoc.Element(ns + "Podmiot2").Element(ns + "OsobaFizyczna");
            if (k.Element(etd + "NIP") != null)
                P11_Nip = k.Element(etd + "NIP").Value;
            if (k.Element(etd + "PESEL") != null)
                P11_Pesel = k.Element(etd + "PESEL").Value;

            P16_Imie = k.Element(etd + "ImiePierwsze").Value;
            P15_Nazwisko = k.Element(etd + "Nazwisko").Value;
            P17_DataUrodzenia = (DateTime)k.Element(etd + "DataUrodzenia");
            // The foreign-identifier elements are looked up in ns, as GenXml writes them, not in
            // etd.
            if (k.Element(ns + "NrId") != null)
                P12_ZagranicznyNIP = k.Element(ns + "NrId").Value;
            if (k.Element(ns + "RodzajNrId") != null)
                P13_RodzajZagranicznegoNIPu = (int)k.Element(ns + "RodzajNrId");
            if (k.Element(ns + "KodKrajuWydania") != null)
                P14_KrajWydaniaZagranicznegoNIPu = k.Element(ns + "KodKrajuWydania").Value;

            // Address handling matches parseXml_10E, with only Miejscowosc required.
            k = xdoc.Element(ns + "Podmiot2").Element(ns + "AdresZamieszkania");
            if (k.Element(ns + "KodKraju") != null)
                P18_KrajKod = k.Element(ns + "KodKraju").Value;
            if (k.Element(ns + "Wojewodztwo") != null)
                P19_Wojewodztwo = k.Element(ns + "Wojewodztwo").Value;
            if (k.Element(ns + "Powiat") != null)
                P20_Powiat = k.Element(ns + "Powiat").Value;
            if (k.Element(ns + "Gmina") != null)
                P21_Gmina = k.Element(ns + "Gmina").Value;
            if (k.Element(ns + "Ulica") != null)
                P22_Ulica = k.Element(ns + "Ulica").Value;
            if (k.Element(ns + "NrDomu") != null)
                P23_NrDomu = k.Element(ns + "NrDomu").Value;
            if (k.Element(ns + "NrLokalu") != null)
                P24_NrLokalu = k.Element(ns + "NrLokalu").Value;
            P25_Miejscowosc = k.Element(ns + "Miejscowosc").Value;
            if (k.Element(ns + "KodPocztowy") != null)
                P26_KodPocztowy = k.Element(ns + "KodPocztowy").Value;
            if (k.Element(ns + "Poczta") != null)
                P27_Poczta = k.Element(ns + "Poczta").Value;

            k = xdoc.Element(ns + "PozycjeSzczegolowe");
            // P_10 is required and read before the amounts; without it the cast throws.
            P10_RodzajObowiazkuPodatkowego = (int)k.Element(ns + "P_10");
            if (k.Element(ns + "P_28") != null) P28_Koszty = (int)k.Element(ns + "P_28");
            if (k.Element(ns + "P_29") != null) P29 = (decimal)k.Element(ns + "P_29");
            if (k.Element(ns + "P_30") != null) P30 = (decimal)k.Element(ns + "P_30");
            if (k.Element(ns + "P_31") != null) P31 = (decimal)k.Element(ns + "P_31");
            if (k.Element(ns + "P_32") != null) P32 = (decimal)k.Element(ns + "P_32");
            if (k.Element(ns + "P_33") != null) P33 = (decimal)k.Element(ns + "P_33");
            if (k.Element(ns + "P_34") != null) P34 = (decimal)k.Element(ns + "P_34");
            if (k.Element(ns + "P_35") != null) P35 = (decimal)k.Element(ns + "P_35");
            if (k.Element(ns + "P_36") != null) P36 = (decimal)k.Element(ns + "P_36");
            if (k.Element(ns + "P_37") != null) P37 = (decimal)k.Element(ns + "P_37");
            if (k.Element(ns + "P_38") != null) P38 = (decimal)k.Element(ns + "P_38");
            if (k.Element(ns + "P_39") != null) P39 = (decimal)k.Element(ns + "P_39");
            if (k.Element(ns + "P_40") != null) P40 = (decimal)k.Element(ns + "P_40");
            if (k.Element(ns + "P_41") != null) P41 = (decimal)k.Element(ns + "P_41");
            if (k.Element(ns + "P_42") != null) P42 = (decimal)k.Element(ns + "P_42");
            if (k.Element(ns + "P_43") != null) P43 = (decimal)k.Element(ns + "P_43");
            if (k.Element(ns + "P_44") != null) P44 = (decimal)k.Element(ns + "P_44");
            if (k.Element(ns + "P_45") != null) P45 = (decimal)k.Element(ns + "P_45");
            if (k.Element(ns + "P_46") != null) P46 = (decimal)k.Element(ns + "P_46");
            if (k.Element(ns + "P_47") != null) P47 = (decimal)k.Element(ns + "P_47");
            if (k.Element(ns + "P_48") != null) P48 = (decimal)k.Element(ns + "P_48");
            if (k.Element(ns + "P_49") != null) P49 = (decimal)k.Element(ns + "P_49");
            if (k.Element(ns + "P_50") != null) P50 = (decimal)k.Element(ns + "P_50");
            if (k.Element(ns + "P_51") != null) P51 = (decimal)k.Element(ns + "P_51");
            if (k.Element(ns + "P_52") != null) P52 = (decimal)k.Element(ns + "P_52");
            if (k.Element(ns + "P_53") != null) P53 = (decimal)k.Element(ns + "P_53");
            if (k.Element(ns + "P_54") != null) P54 = (decimal)k.Element(ns + "P_54");
            if (k.Element(ns + "P_55") != null) P55 = (decimal)k.Element(ns + "P_55");
            if (k.Element(ns + "P_56") != null) P56 = (decimal)k.Element(ns + "P_56");
            if (k.Element(ns + "P_57") != null) P57 = (decimal)k.Element(ns + "P_57");
            if (k.Element(ns + "P_58") != null) P58 = (decimal)k.Element(ns + "P_58");
            if (k.Element(ns + "P_59") != null) P59 = (decimal)k.Element(ns + "P_59");
            if (k.Element(ns + "P_60") != null) P60 = (decimal)k.Element(ns + "P_60");
            if (k.Element(ns + "P_61") != null) P61 = (decimal)k.Element(ns + "P_61");
            if (k.Element(ns + "P_62") != null) P62 = (decimal)k.Element(ns + "P_62");
            if (k.Element(ns + "P_63") != null) P63 = (decimal)k.Element(ns + "P_63");
            if (k.Element(ns + "P_64") != null) P64 = (decimal)k.Element(ns + "P_64");
            if (k.Element(ns + "P_65") != null) P65 = (decimal)k.Element(ns + "P_65");
            if (k.Element(ns + "P_66") != null) P66 = (decimal)k.Element(ns + "P_66");
            if (k.Element(ns + "P_67") != null) P67 = (decimal)k.Element(ns + "P_67");
            if (k.Element(ns + "P_68") != null) P68 = (decimal)k.Element(ns + "P_68");
            if (k.Element(ns + "P_69") != null) P69 = (decimal)k.Element(ns + "P_69");
            if (k.Element(ns + "P_70") != null) P70 = (decimal)k.Element(ns + "P_70");
            if (k.Element(ns + "P_71") != null) P71 = (decimal)k.Element(ns + "P_71");
            if (k.Element(ns + "P_72") != null) P72 = (decimal)k.Element(ns + "P_72");
            if (k.Element(ns + "P_73") != null) P73 = (decimal)k.Element(ns + "P_73");
            if (k.Element(ns + "P_74") != null) P74 = (decimal)k.Element(ns + "P_74");
            if (k.Element(ns + "P_75") != null) P75 = (decimal)k.Element(ns + "P_75");
            // Required here as in the older reader.
            P76_PITR = (int)k.Element(ns + "P_76");
        }
        #endregion parseXml_11E

        /// <summary>
        /// Static entry point that hands the XML text to the generic FormBase.Parse with this type,
        /// so callers get a PIT11_22 without a cast.
        /// </summary>
        public static PIT11_22 Parse(string xml)
        {
            return FormBase.Parse<PIT11_22>(xml);
        }
        #endregion ParseXml

        #region Cast

        /// <summary>
        /// Builds a new PIT11_22 from a PIT11_21 by copying values field by field. The source
        /// numbering runs lower from the taxpayer onwards: s.P10_Nip feeds P11_Nip, and from
        /// s.P11_Nazwisko on the offset is four. For example, s.P25 goes to P29 and s.P72_PITR to
        /// P76_PITR.
        /// </summary>
        public static explicit operator PIT11_22(PIT11_21 s)
        {
            PIT11_22 d = new PIT11_22();
            d.P01_Nip = s.P01_Nip;
            d.P04_Rok = s.P04_Rok;
            d.P05_UrzadSkarbowyKod = s.P05_UrzadSkarbowyKod;
            d.P05_UrzadSkarbowyNazwa = s.P05_UrzadSkarbowyNazwa;
            d.P06_Cel = s.P06_Cel;
            d.P07_RodzajPlatnika = s.P07_RodzajPłatnika;
            d.P08a_Nazwa = s.P08a_Nazwa;
            d.P08b_Regon = s.P08b_Regon;
            d.P09a_Imie = s.P09a_Imie;
            d.P09b_Nazwisko = s.P09b_Nazwisko;
            d.P09c_DataUrodzenia = s.P09c_DataUrodzenia;
            // P10 is not taken from the source but fixed to 1 for every converted form.
            d.P10_RodzajObowiazkuPodatkowego = 1;
            d.P11_Nip = s.P10_Nip;
            d.P11_Pesel = s.P10_Pesel;
            // The three foreign-identifier positions start as empty strings and 0 rather than
            // being copied from the source.
            d.P12_ZagranicznyNIP = "";
            d.P13_RodzajZagranicznegoNIPu = 0;
            d.P14_KrajWydaniaZagranicznegoNIPu = "";
            // The source's P11 surname and P12 first name become P15 and P16, keeping surname
            // before first name.
            d.P15_Nazwisko = s.P11_Nazwisko;
            d.P16_Imie = s.P12_Imie;
            d.P17_DataUrodzenia = s.P13_DataUrodzenia;
            d.P18_KrajKod = s.P14_KrajKod;
            d.P18_KrajNazwa = s.P14_KrajNazwa;
            d.P19_Wojewodztwo = s.P15_Wojewodztwo;
            d.P20_Powiat = s.P16_Powiat;
            d.P21_Gmina = s.P17_Gmina;
            d.P22_Ulica = s.P18_Ulica;
            d.P23_NrDomu = s.P19_NrDomu;
            d.P24_NrLokalu = s.P20_NrLokalu;
            d.P25_Miejscowosc = s.P21_Miejscowosc;
            d.P26_KodPocztowy = s.P22_KodPocztowy;
            d.P27_Poczta = s.P23_Poczta;
            // From here the amounts keep the four-position shift in order, from P24_Koszty to
            // P28_Koszty through s.P71 to P75.
            d.P28_Koszty = s.P24_Koszty;
            d.P29 = s.P25;
            d.P30 = s.P26;
            d.P31 = s.P27;
            d.P32 = s.P28;
            d.P33 = s.P29;
            d.P34 = s.P30;
            d.P35 = s.P31;
            d.P36 = s.P32;
            d.P37 = s.P33;
            d.P38 = s.P34;
            d.P39 = s.P35;
            d.P40 = s.P36;
            d.P41 = s.P37;
            d.P42 = s.P38;
            d.P43 = s.P39;
            d.P44 = s.P40;
            d.P45 = s.P41;
            d.P46 = s.P42;
            d.P47 = s.P43;
            d.P48 = s.P44;
            d.P49 = s.P45;
            d.P50 = s.P46;
            d.P51 = s.P47;
            d.P52 = s.P48;
            d.P53 = s.P49;
            d.P54 = s.P50;
            d.P55 = s.P51;
            d.P56 = s.P52;
            d.P57 = s.P53;
            d.P58 = s.P54;
            d.P59 = s.P55;
            d.P60 = s.P56;
            d.P61 = s.P57;
            d.P62 = s.P58;
            d.P63 = s.P59;
            d.P64 = s.P60;
            d.P65 = s.P61;
            d.P66 = s.P62;
            d.P67 = s.P63;
            d.P68 = s.P64;
            d.P69 = s.P65;
            d.P70 = s.P66;
            d.P71 = s.P67;
            d.P72 = s.P68;
            d.P73 = s.P69;
            d.P74 = s.P70;
            d.P75 = s.P71;
            // The trailing three fields keep the same offset of four, ending with s.P74_Nazwisko
            // to P78_Nazwisko.
            d.P76_PITR = s.P72_PITR;
            d.P77_Imie = s.P73_Imie;
            d.P78_Nazwisko = s.P74_Nazwisko;

            return d;
        }

        #endregion
    }
}
