/*
 * Holds the fields of one PIT-11 form, variant 21, as settable properties and converts them to and
 * from three representations. GenXml first builds a fixed skeleton of the declaration. It then
 * fills the payer, the taxpayer address and the detailed-item sections, branching on
 * P07_RodzajPłatnika, on P14_KrajKod and on which amounts are non-zero. ParseXml walks the same
 * element names back into the properties. ToCsvString and ParseCsv exchange a semicolon-separated
 * row whose column positions must stay in step with each other. The explicit operator copies a
 * PIT11_20 into a new instance of this type, one property at a time.
 */
using System;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// The properties carry no validation. Any combination of values can be set, and GenXml or
    /// ToCsvString serializes whatever the object holds at call time.
    /// </summary>
    public class PIT11_21 : FormBase, IFormInfo
    {
        /// <summary>
        /// Namespace of the declaration's own elements: Deklaracja, Naglowek, Podmiot1, P_24 and
        /// the rest. ParseXml looks elements up in the same namespace, so input that uses a
        /// different namespace URI returns null lookups and fails at the first .Value or cast.
        /// </summary>
        XNamespace def = "http://crd.gov.pl/wzor/2014/12/08/1887/";
        /// <summary>
        /// Namespace of the shared person and address elements, such as OsobaFizyczna, NIP and
        /// AdresPol. GenXml declares it on the root under the etd prefix, so nested elements
        /// serialize with that prefix instead of repeating a namespace declaration on each element.
        /// </summary>
        XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2011/06/21/eD/DefinicjeTypy/";

        /// <summary>
        /// These four IFormInfo values repeat literals that GenXml writes into KodFormularza and
        /// WariantFormularza. If one is changed without the other, the identity this object reports
        /// will differ from the XML it produces.
        /// </summary>
        string IFormInfo.Typ => "PIT-11";
        string IFormInfo.Wersja => "21";
        string IFormInfo.KodSystemowy => "PIT-11 (21)";
        string IFormInfo.WersjaSchemy => "1-0E";

        public string P01_Nip { get; set; }
        public string P04_Rok { get; set; }

        /// <summary>
        /// Only the code property below is written to XML, as KodUrzedu, and read back from it. The
        /// name is filled only by the conversion from PIT11_20 and is not part of the CSV row.
        /// </summary>
        public string P05_UrzadSkarbowyNazwa { get; set; }
        public string P05_UrzadSkarbowyKod { get; set; }


        /// <summary>
        /// Written as the content of CelZlozenia with poz="P_6". ParseXml reads it back with an int
        /// cast, which throws if CelZlozenia is missing or its text is not an integer.
        /// </summary>
        public int P06_Cel { get; set; }
        
        /// <summary>
        /// Selects the payer shape in Podmiot1. Value 1 writes OsobaNiefizyczna with NIP, full name
        /// and an optional REGON. Value 2 writes OsobaFizyczna with NIP, first name, surname and
        /// birth date. Any other value leaves Podmiot1 holding only its rola attribute.
        /// </summary>
        public int P07_RodzajPłatnika { get; set; }
        public string P08a_Nazwa { get; set; }
        public string P08b_Regon { get; set; }

        public string P09a_Imie { get; set; }
        public string P09b_Nazwisko { get; set; }
        /// <summary>
        /// Used in XML only when P07_RodzajPłatnika is 2, where it is formatted as yyyy-MM-dd.
        /// </summary>
        public DateTime P09c_DataUrodzenia { get; set; }

        /// <summary>
        /// GenXml identifies the taxpayer by PESEL alone. This NIP is read back by ParseXml when an
        /// NIP element is present under Podmiot2, and it travels in CSV column 11.
        /// </summary>
        public string P10_Nip { get; set; }
        public string P10_Pesel { get; set; }
        public string P11_Nazwisko { get; set; }
        public string P12_Imie { get; set; }
        /// <summary>
        /// Written as yyyy-MM-dd under Podmiot2/OsobaFizyczna. ParseXml requires the element, and
        /// its DateTime cast throws when the element is absent.
        /// </summary>
        public DateTime P13_DataUrodzenia { get; set; }
        public string P14_KrajNazwa { get; set; }
        /// <summary>
        /// Decides the address form through an exact, case-sensitive comparison. "PL" produces
        /// AdresPol, which includes the Polish administrative fields. Any other value, including
        /// null or "pl", produces AdresZagr, which has no Wojewodztwo, Powiat, Gmina or Poczta.
        /// </summary>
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

        /// <summary>
        /// Only the values 1 to 4 are written as P_24. With any other value P_24 is omitted, but a
        /// non-zero amount in P25–P31 still emits the rest of that block.
        /// </summary>
        public int P24_Koszty { get; set; }
        /// <summary>
        /// P25 through P71 are amounts that GenXml emits in groups. Some members of a group are
        /// written whenever any member is non-zero, while others are written only when they are
        /// non-zero themselves. Whether a zero appears in the XML therefore depends on its
        /// neighbours.
        /// </summary>
        public decimal P25 { get; set; }
        public decimal P26 { get; set; }
        public decimal P27 { get; set; }
        public decimal P28 { get; set; }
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
        public decimal P50 { get; set; }
        public decimal P51 { get; set; }
        public decimal P52 { get; set; }
        public decimal P53 { get; set; }
        public decimal P54 { get; set; }
        public decimal P55 { get; set; }
        public decimal P56 { get; set; }
        public decimal P57 { get; set; }
        public decimal P58 { get; set; }
        public decimal P59 { get; set; }
        public decimal P60 { get; set; }
        public decimal P61 { get; set; }
        public decimal P62 { get; set; }
        public decimal P63 { get; set; }
        public decimal P64 { get; set; }
        public decimal P65 { get; set; }
        public decimal P66 { get; set; }
        public decimal P67 { get; set; }
        public decimal P68 { get; set; }
        public decimal P69 { get; set; }
        public decimal P70 { get; set; }
        public decimal P71 { get; set; }
        /// <summary>
        /// Always written as P_72, even when it is 0. ParseXml requires P_72, and its int cast
        /// throws if the element is missing.
        /// </summary>
        public int P72_PITR { get; set; }
        /// <summary>
        /// P73_Imie and P74_Nazwisko travel only through CSV columns 75 and 76 and the PIT11_20
        /// conversion. GenXml and ParseXml never touch them.
        /// </summary>
        public string P73_Imie { get; set; }
        public string P74_Nazwisko { get; set; }

        /// <summary>
        /// Builds the whole tree first, leaving Podmiot1, AdresZamieszkania and PozycjeSzczegolowe
        /// without content. It then looks each of them up again by name and appends the parts that
        /// depend on property values. The order of the later Add calls is the order of the elements
        /// in the output, so the P_ items come out in numeric order only because the code adds them
        /// in that order.
        /// </summary>
        protected override XElement GenXml()
        {
            // Despite the indentation, the closing parentheses place Podmiot1, Podmiot2,
            // PozycjeSzczegolowe and Pouczenie directly under Deklaracja, and AdresZamieszkania
            // directly under Podmiot2. The doc.Element lookups further down depend on exactly this
            // nesting. Moving a parenthesis would make a lookup return null and the following Add
            // throw.
            var doc = new XElement(def + "Deklaracja",
                new XAttribute(XNamespace.Xmlns + "etd", etd),
                new XElement(def + "Naglowek",
                    new XElement(def + "KodFormularza",
                        new XAttribute("kodPodatku", "PIT"),
                        new XAttribute("kodSystemowy", "PIT-11 (21)"),
                        new XAttribute("rodzajZobowiazania", "Z"),
                        new XAttribute("wersjaSchemy", "1-0E"),
                        "PIT-11"
                        ),
                    new XElement(def + "WariantFormularza",
                        "21"
                        ),
                    new XElement(def + "CelZlozenia",
                        new XAttribute("poz", "P_6"),
                        P06_Cel),
                    new XElement(def + "Rok",
                        P04_Rok
                        ),
                    new XElement(def + "KodUrzedu",
                        P05_UrzadSkarbowyKod)),
                new XElement(def + "Podmiot1",
                    new XAttribute("rola", "Płatnik")),
                    new XElement(def + "Podmiot2",
                        new XAttribute("rola", "Podatnik"),
                            new XElement(etd + "OsobaFizyczna",
                                new XElement(etd + "PESEL", P10_Pesel),
                                new XElement(etd + "ImiePierwsze", P12_Imie),
                                new XElement(etd + "Nazwisko", P11_Nazwisko),
                                new XElement(etd + "DataUrodzenia", P13_DataUrodzenia.ToString("yyyy-MM-dd")
                            )),
                            new XElement(etd + "AdresZamieszkania",
                                new XAttribute("rodzajAdresu", "RAD")
                            )),
                    new XElement(def + "PozycjeSzczegolowe"),
                    new XElement(def + "Pouczenie",
                        "Za uchybienie obowiązkom płatnika grozi odpowiedzialność przewidziana w Kodeksie karnym skarbowym.")
                    );

            // Podmiot1 was created holding only its rola attribute; the branch below adds the
            // payer's identity beneath it.
            var e = doc.Element(def + "Podmiot1");
            // The XElement constructor ignores null content. So when P08b_Regon is null or empty,
            // the conditional expression yields null and no REGON element is written at all,
            // rather than an empty one.
            if (this.P07_RodzajPłatnika == 1)
                e.Add(
                    new XElement(etd + "OsobaNiefizyczna",
                        new XElement(etd + "NIP", P01_Nip),
                        new XElement(etd + "PelnaNazwa", P08a_Nazwa),
                        !StringExt.IsNullOrEmpty(P08b_Regon) ? new XElement(etd + "REGON", P08b_Regon) : null
                ));
            else if (this.P07_RodzajPłatnika == 2)
                e.Add(
                        new XElement(etd + "OsobaFizyczna",
                            new XElement(etd + "NIP", P01_Nip),
                            new XElement(etd + "ImiePierwsze", P09a_Imie),
                            new XElement(etd + "Nazwisko", P09b_Nazwisko),
                            new XElement(etd + "DataUrodzenia", P09c_DataUrodzenia.ToString("yyyy-MM-dd"))));
            // Reuses e for the taxpayer's address container, which so far holds only its
            // rodzajAdresu attribute.
            e = doc.Element(def + "Podmiot2").Element(etd + "AdresZamieszkania");

            // In AdresPol only Ulica and NrLokalu are skipped when null or empty. The other fields
            // are always written, and a null value becomes an empty element. In AdresZagr only
            // KodKraju and Miejscowosc are always written; the remaining fields appear only when
            // non-empty.
            if (this.P14_KrajKod == "PL")
                e.Add(
                    new XElement(etd + "AdresPol",
                        new XElement(etd + "KodKraju", P14_KrajKod),
                        new XElement(etd + "Wojewodztwo", P15_Wojewodztwo),
                        new XElement(etd + "Powiat", P16_Powiat),
                        new XElement(etd + "Gmina", P17_Gmina),
                        !StringExt.IsNullOrEmpty(P18_Ulica) ? new XElement(etd + "Ulica", P18_Ulica) : null,
                        new XElement(etd + "NrDomu", P19_NrDomu),
                        !StringExt.IsNullOrEmpty(P20_NrLokalu) ? new XElement(etd + "NrLokalu", P20_NrLokalu) : null,
                        new XElement(etd + "Miejscowosc", P21_Miejscowosc),
                        new XElement(etd + "KodPocztowy", P22_KodPocztowy),
                        new XElement(etd + "Poczta", P23_Poczta)
                ));
            else
                e.Add(
                    new XElement(etd + "AdresZagr",
                        new XElement(etd + "KodKraju", P14_KrajKod),
                        !StringExt.IsNullOrEmpty(P22_KodPocztowy) ? new XElement(etd + "KodPocztowy", P22_KodPocztowy) : null,
                        new XElement(etd + "Miejscowosc", P21_Miejscowosc),
                        !StringExt.IsNullOrEmpty(P18_Ulica) ? new XElement(etd + "Ulica", P18_Ulica) : null,
                        !StringExt.IsNullOrEmpty(P19_NrDomu) ? new XElement(etd + "NrDomu", P19_NrDomu) : null,
                        !StringExt.IsNullOrEmpty(P20_NrLokalu) ? new XElement(etd + "NrLokalu", P20_NrLokalu) : null
                ));

            // From here on e is the detailed-items container. Every element below is appended to
            // it in code order.
            e = doc.Element(def + "PozycjeSzczegolowe");
            // The P_24–P_31 block is emitted only when P24_Koszty is 1–4 or any of P25–P31 is
            // non-zero; otherwise not even P_25 appears. Example: with P24_Koszty=0, P27=5000 and
            // all other amounts zero, the block writes P_25=0, P_27=5000 and P_29=0, and omits
            // P_24, P_26, P_28, P_30 and P_31.
            if (this.P24_Koszty == 1 ||
                this.P24_Koszty == 2 ||
                this.P24_Koszty == 3 ||
                this.P24_Koszty == 4 ||
                this.P25 != 0 ||
                this.P26 != 0 ||
                this.P27 != 0 ||
                this.P28 != 0 ||
                this.P29 != 0 ||
                this.P30 != 0 ||
                this.P31 != 0)
            {
                if (
                this.P24_Koszty == 1 ||
                this.P24_Koszty == 2 ||
                this.P24_Koszty == 3 ||
                this.P24_Koszty == 4)
                    e.Add(
                        new XElement(def + "P_24", P24_Koszty));
                // No P_25 child exists yet, so SetElementValue appends a new last child. It
                // follows P_24 if that was added. SetElementValue removes an element only for a
                // null value, which a decimal cannot be, so inside this block P_25 is written even
                // when zero.
                e.SetElementValue(def + "P_25", P25);
                if (this.P26 != 0) e.Add(
                    new XElement(def + "P_26", P26)
                );
                e.Add(
                new XElement(def + "P_27", P27)
                );
                if (this.P28 != 0)
                    e.Add(new XElement(def + "P_28", P28));
                e.Add(
                new XElement(def + "P_29", P29)
                );

                // P_30 and P_31 form a pair. Both are written, zero included, when either of them
                // is non-zero.
                if (P30 != 0 || P31 != 0)
                {
                    e.Add(
                    new XElement(def + "P_30", P30)
                    );
                    e.Add(
                    new XElement(def + "P_31", P31)
                    );
                }
            }
            // This group and the groups that follow sit outside the P_24 block and are decided
            // independently of it. P_32–P_34 are written together, zeros included, when any of the
            // three is non-zero. P_39–P_41 and P_42–P_44 follow the same rule.
            if (this.P32 != 0 || this.P33 != 0 || this.P34 != 0)
            {
                e.Add(
                new XElement(def + "P_32", P32)
                );
                e.Add(
                new XElement(def + "P_33", P33)
                );
                e.Add(
                new XElement(def + "P_34", P34)
                );
            }
            // P_35, P_36 and P_38 are written whenever any of P35–P38 is non-zero, while P_37 is
            // written only if it is non-zero itself. Example: P35=1200 and P38=90 give P_35=1200,
            // P_36=0 and P_38=90, with no P_37.
            if (this.P35 != 0 || this.P36 != 0 || this.P37 != 0 || this.P38 != 0)
            {
                e.Add(
                new XElement(def + "P_35", P35)
                );
                e.Add(
                new XElement(def + "P_36", P36)
                );
                if (this.P37 != 0)
                    e.Add(
                new XElement(def + "P_37", P37)
                    );
                e.Add(
                new XElement(def + "P_38", P38)
                );
            }
            if (this.P39 != 0 || this.P40 != 0 || this.P41 != 0)
            {
                e.Add(
                new XElement(def + "P_39", P39)
                );
                e.Add(
                new XElement(def + "P_40", P40)
                );
                e.Add(
                new XElement(def + "P_41", P41)
                );
            }
            if (this.P42 != 0 || this.P43 != 0 || this.P44 != 0)
            {
                e.Add(
                new XElement(def + "P_42", P42)
                );
                e.Add(
                new XElement(def + "P_43", P43)
                );
                e.Add(
                new XElement(def + "P_44", P44)
                );
            }
            // Same shape as the P_35 group, except that the optional member is the second one:
            // P_46 is written only when non-zero. The P_49–P_52 group, with P_50 optional, and the
            // P_58–P_61 group, with P_59 optional, work the same way.
            if (this.P45 != 0 || this.P46 != 0 || this.P47 != 0 || this.P48 != 0)
            {
                e.Add(
                new XElement(def + "P_45", P45)
                );
                if (this.P46 != 0)
                    e.Add(
                new XElement(def + "P_46", P46)
                );
                e.Add(
                new XElement(def + "P_47", P47)
                );
                e.Add(
                new XElement(def + "P_48", P48)
                );
            }
            if (this.P49 != 0 || this.P50 != 0 || this.P51 != 0 || this.P52 != 0)
            {
                e.Add(
                new XElement(def + "P_49", P49)
                );
                if (this.P50 != 0)
                    e.Add(
                new XElement(def + "P_50", P50)
                    );
                e.Add(
                new XElement(def + "P_51", P51)
                );
                e.Add(
                new XElement(def + "P_52", P52)
                );
            }
            // P_53, P_54 and P_55 are written when any of P53–P57 is non-zero. P_56 and P_57 then
            // follow as a pair only if either of them is non-zero. Example: P57=10 with the rest
            // zero writes all five items, four of them as 0.
            if (this.P53 != 0 || this.P54 != 0 || this.P55 != 0 || this.P56 != 0 || this.P57 != 0)
            {
                e.Add(
                new XElement(def + "P_53", P53)
                );
                e.Add(
                new XElement(def + "P_54", P54)
                );
                e.Add(
                new XElement(def + "P_55", P55)
                );
                if (this.P56 != 0 || this.P57 != 0)
                {
                    e.Add(
                    new XElement(def + "P_56", P56)
                    );
                    e.Add(
                    new XElement(def + "P_57", P57)
                    );
                }
            }
            if (this.P58 != 0 || this.P59 != 0 || this.P60 != 0 || this.P61 != 0)
            {
                e.Add(
                new XElement(def + "P_58", P58)
                );
                if (this.P59 != 0)
                    e.Add(
                new XElement(def + "P_59", P59)
                    );
                e.Add(
                new XElement(def + "P_60", P60)
                );
                e.Add(
                new XElement(def + "P_61", P61)
                );
            }
            // Here the optional member is the third one: P_64 is written only when non-zero, and
            // P_62, P_63 and P_65 whenever any of the four is non-zero.
            if (this.P62 != 0 || this.P63 != 0 || this.P64 != 0 || this.P65 != 0)
            {
                e.Add(
                new XElement(def + "P_62", P62)
                );
                e.Add(
                new XElement(def + "P_63", P63)
                );
                if (this.P64 != 0)
                    e.Add(
                new XElement(def + "P_64", P64)
                    );
                e.Add(
                new XElement(def + "P_65", P65)
                );
            }

            // Two-item groups. P_66 is written when either P66 or P67 is non-zero, and P_67 only
            // when it is non-zero itself. Example: P66=0 and P67=300 give P_66=0 and P_67=300. The
            // P_68/P_69 pair below follows the same rule.
            if (this.P66 != 0 || this.P67 != 0)
            {
                e.Add(
                new XElement(def + "P_66", P66)
                );
                if (this.P67 != 0) e.Add(
                new XElement(def + "P_67", P67)
                    );
            }
            if (this.P68 != 0 || this.P69 != 0)
            {
                e.Add(
                new XElement(def + "P_68", P68)
                );
                if (this.P69 != 0)
                    e.Add(
                new XElement(def + "P_69", P69)
                    );
            }

            // P_70 and P_71 stand alone and appear only when non-zero.
            if (this.P70 != 0)
                e.Add(
                new XElement(def + "P_70", P70)
                );
            if (this.P71 != 0)
                e.Add(
                new XElement(def + "P_71", P71)
                );

            // Appended last and unconditionally, so PozycjeSzczegolowe always ends with P_72 and
            // is never empty.
            e.Add(
                new XElement(def + "P_72", P72_PITR)
                );
            // Returns the root element as built, without checking it against a schema.
            return doc;
        }
        /// <summary>
        /// Reads properties back from a Deklaracja element in the same namespaces GenXml uses.
        /// Required elements are read directly, and a missing one throws: NullReferenceException
        /// from .Value, ArgumentNullException from a cast. Optional elements are checked first.
        /// When one is absent, its property keeps whatever value it already held, which on a fresh
        /// instance is the type's default. KodFormularza, WariantFormularza and Pouczenie are not
        /// read.
        /// </summary>
        protected override void ParseXml(XElement xdoc)
        {
            XElement a;

            // Naglowek must hold CelZlozenia, Rok and KodUrzedu; each is required.
            a = xdoc.Element(def + "Naglowek");
            this.P06_Cel = (int)a.Element(def + "CelZlozenia");
            this.P04_Rok = a.Element(def + "Rok").Value;
            this.P05_UrzadSkarbowyKod = a.Element(def + "KodUrzedu").Value;


            a = xdoc.Element(def + "Podmiot1");
            // Tests the same two payer shapes GenXml writes, in the same order. OsobaNiefizyczna
            // sets P07_RodzajPłatnika to 1 and OsobaFizyczna sets it to 2. When neither is
            // present, P07_RodzajPłatnika and all payer fields keep their previous values.
            if (a.Element(etd + "OsobaNiefizyczna") != null)
            {
                a = a.Element(etd + "OsobaNiefizyczna");
                this.P07_RodzajPłatnika = 1;
                this.P01_Nip = a.Element(etd + "NIP").Value;
                this.P08a_Nazwa = a.Element(etd + "PelnaNazwa").Value;
                // REGON is optional here, matching the conditional write in GenXml. NIP and
                // PelnaNazwa are required.
                if (a.Element(etd + "REGON") != null) this.P08b_Regon = a.Element(etd + "REGON").Value;
            }
            else if (a.Element(etd + "OsobaFizyczna") != null)
            {
                a = a.Element(etd + "OsobaFizyczna");
                this.P07_RodzajPłatnika = 2;
                this.P01_Nip = a.Element(etd + "NIP").Value;
                this.P09a_Imie = a.Element(etd + "ImiePierwsze").Value;
                this.P09b_Nazwisko = a.Element(etd + "Nazwisko").Value;
                this.P09c_DataUrodzenia = (DateTime)a.Element(etd + "DataUrodzenia");
            }


            // The taxpayer is read only as OsobaFizyczna; there is no other branch. A Podmiot2
            // without it throws at the next a.Element call. NIP and PESEL are each optional, while
            // ImiePierwsze, Nazwisko and DataUrodzenia are required.
            a = xdoc.Element(def + "Podmiot2").Element(etd + "OsobaFizyczna");
            if (a.Element(etd + "NIP") != null) this.P10_Nip = a.Element(etd + "NIP").Value;
            if (a.Element(etd + "PESEL") != null) this.P10_Pesel = a.Element(etd + "PESEL").Value;
            this.P12_Imie = a.Element(etd + "ImiePierwsze").Value;
            this.P11_Nazwisko = a.Element(etd + "Nazwisko").Value;
            this.P13_DataUrodzenia = (DateTime)a.Element(etd + "DataUrodzenia");
            // The address form is recognised by which child element is present, not by the country
            // code. P14_KrajKod is taken from the KodKraju inside whichever form is found. Reading
            // AdresZagr leaves Wojewodztwo, Powiat, Gmina and Poczta unchanged, and with neither
            // form present every address field is left as it was.
            a = xdoc.Element(def + "Podmiot2").Element(etd + "AdresZamieszkania");

            if (a.Element(etd + "AdresPol") != null)
            {
                a = a.Element(etd + "AdresPol");
                this.P14_KrajKod = a.Element(etd + "KodKraju").Value;
                this.P15_Wojewodztwo = a.Element(etd + "Wojewodztwo").Value;
                this.P16_Powiat = a.Element(etd + "Powiat").Value;
                this.P17_Gmina = a.Element(etd + "Gmina").Value;
                if (a.Element(etd + "Ulica") != null) this.P18_Ulica = a.Element(etd + "Ulica").Value;
                this.P19_NrDomu = a.Element(etd + "NrDomu").Value;
                if (a.Element(etd + "NrLokalu") != null) this.P20_NrLokalu = a.Element(etd + "NrLokalu").Value;
                this.P21_Miejscowosc = a.Element(etd + "Miejscowosc").Value;
                this.P22_KodPocztowy = a.Element(etd + "KodPocztowy").Value;
                this.P23_Poczta = a.Element(etd + "Poczta").Value;
            }
            else if (a.Element(etd + "AdresZagr") != null)
            {
                a = a.Element(etd + "AdresZagr");
                this.P14_KrajKod = a.Element(etd + "KodKraju").Value;
                if (a.Element(etd + "Ulica") != null) this.P18_Ulica = a.Element(etd + "Ulica").Value;
                if (a.Element(etd + "NrDomu") != null) this.P19_NrDomu = a.Element(etd + "NrDomu").Value;
                if (a.Element(etd + "NrLokalu") != null) this.P20_NrLokalu = a.Element(etd + "NrLokalu").Value;
                this.P21_Miejscowosc = a.Element(etd + "Miejscowosc").Value;
                if (a.Element(etd + "KodPocztowy") != null) this.P22_KodPocztowy = a.Element(etd + "KodPocztowy").Value;
            }
            // Each item from P_24 to P_71 is read only if present. GenXml omits an amount only
            // when it is zero, so on a fresh instance a GenXml output read back here restores
            // every amount from P25 to P71. The decimal casts parse the XML number format,
            // independent of the current culture.
            a = xdoc.Element(def + "PozycjeSzczegolowe");
            if (a.Element(def + "P_24") != null) this.P24_Koszty = (int)a.Element(def + "P_24");
            if (a.Element(def + "P_25") != null) this.P25 = (decimal)a.Element(def + "P_25");
            if (a.Element(def + "P_26") != null) this.P26 = (decimal)a.Element(def + "P_26");
            if (a.Element(def + "P_27") != null) this.P27 = (decimal)a.Element(def + "P_27");
            if (a.Element(def + "P_28") != null) this.P28 = (decimal)a.Element(def + "P_28");
            if (a.Element(def + "P_29") != null) this.P29 = (decimal)a.Element(def + "P_29");
            if (a.Element(def + "P_30") != null) this.P30 = (decimal)a.Element(def + "P_30");
            if (a.Element(def + "P_31") != null) this.P31 = (decimal)a.Element(def + "P_31");
            if (a.Element(def + "P_32") != null) this.P32 = (decimal)a.Element(def + "P_32");
            if (a.Element(def + "P_33") != null) this.P33 = (decimal)a.Element(def + "P_33");
            if (a.Element(def + "P_34") != null) this.P34 = (decimal)a.Element(def + "P_34");
            if (a.Element(def + "P_35") != null) this.P35 = (decimal)a.Element(def + "P_35");
            if (a.Element(def + "P_36") != null) this.P36 = (decimal)a.Element(def + "P_36");
            if (a.Element(def + "P_37") != null) this.P37 = (decimal)a.Element(def + "P_37");
            if (a.Element(def + "P_38") != null) this.P38 = (decimal)a.Element(def + "P_38");
            if (a.Element(def + "P_39") != null) this.P39 = (decimal)a.Element(def + "P_39");
            if (a.Element(def + "P_40") != null) this.P40 = (decimal)a.Element(def + "P_40");
            if (a.Element(def + "P_41") != null) this.P41 = (decimal)a.Element(def + "P_41");
            if (a.Element(def + "P_42") != null) this.P42 = (decimal)a.Element(def + "P_42");
            if (a.Element(def + "P_43") != null) this.P43 = (decimal)a.Element(def + "P_43");
            if (a.Element(def + "P_44") != null) this.P44 = (decimal)a.Element(def + "P_44");
            if (a.Element(def + "P_45") != null) this.P45 = (decimal)a.Element(def + "P_45");
            if (a.Element(def + "P_46") != null) this.P46 = (decimal)a.Element(def + "P_46");
            if (a.Element(def + "P_47") != null) this.P47 = (decimal)a.Element(def + "P_47");
            if (a.Element(def + "P_48") != null) this.P48 = (decimal)a.Element(def + "P_48");
            if (a.Element(def + "P_49") != null) this.P49 = (decimal)a.Element(def + "P_49");
            if (a.Element(def + "P_50") != null) this.P50 = (decimal)a.Element(def + "P_50");
            if (a.Element(def + "P_51") != null) this.P51 = (decimal)a.Element(def + "P_51");
            if (a.Element(def + "P_52") != null) this.P52 = (decimal)a.Element(def + "P_52");
            if (a.Element(def + "P_53") != null) this.P53 = (decimal)a.Element(def + "P_53");
            if (a.Element(def + "P_54") != null) this.P54 = (decimal)a.Element(def + "P_54");
            if (a.Element(def + "P_55") != null) this.P55 = (decimal)a.Element(def + "P_55");
            if (a.Element(def + "P_56") != null) this.P56 = (decimal)a.Element(def + "P_56");
            if (a.Element(def + "P_57") != null) this.P57 = (decimal)a.Element(def + "P_57");
            if (a.Element(def + "P_58") != null) this.P58 = (decimal)a.Element(def + "P_58");
            if (a.Element(def + "P_59") != null) this.P59 = (decimal)a.Element(def + "P_59");
            if (a.Element(def + "P_60") != null) this.P60 = (decimal)a.Element(def + "P_60");
            if (a.Element(def + "P_61") != null) this.P61 = (decimal)a.Element(def + "P_61");
            if (a.Element(def + "P_62") != null) this.P62 = (decimal)a.Element(def + "P_62");
            if (a.Element(def + "P_63") != null) this.P63 = (decimal)a.Element(def + "P_63");
            if (a.Element(def + "P_64") != null) this.P64 = (decimal)a.Element(def + "P_64");
            if (a.Element(def + "P_65") != null) this.P65 = (decimal)a.Element(def + "P_65");
            if (a.Element(def + "P_66") != null) this.P66 = (decimal)a.Element(def + "P_66");
            if (a.Element(def + "P_67") != null) this.P67 = (decimal)a.Element(def + "P_67");
            if (a.Element(def + "P_68") != null) this.P68 = (decimal)a.Element(def + "P_68");
            if (a.Element(def + "P_69") != null) this.P69 = (decimal)a.Element(def + "P_69");
            if (a.Element(def + "P_70") != null) this.P70 = (decimal)a.Element(def + "P_70");
            if (a.Element(def + "P_71") != null) this.P71 = (decimal)a.Element(def + "P_71");
            // P_72 is the one required item; GenXml always writes it.
            this.P72_PITR = (int)a.Element(def + "P_72");



        }

        /// <summary>
        /// Writes 77 fields in a fixed order, and each field's position is the contract with
        /// ParseCsv. Column 1 is an empty placeholder. The office name and country name are not
        /// part of the row. The formatting of numbers and dates is left to CsvWriter.
        /// </summary>
        public override string ToCsvString()
        {
            var w = new CsvWriter();
            w.AppendField(this.P01_Nip);
            // Column 1 stays empty; ParseCsv never reads w[1].
            w.AppendField(); //P02
            w.AppendField(this.P04_Rok);
            w.AppendField(this.P05_UrzadSkarbowyKod);
            w.AppendField(this.P06_Cel);
            w.AppendField(this.P07_RodzajPłatnika);
            w.AppendField(this.P08a_Nazwa);
            w.AppendField(this.P08b_Regon);
            // For the payer, the surname is written before the first name (columns 8 and 9), the
            // same order used for the taxpayer in columns 13 and 14. ParseCsv reads them back with
            // matching indices.
            w.AppendField(this.P09b_Nazwisko);
            w.AppendField(this.P09a_Imie);
            w.AppendField(this.P09c_DataUrodzenia);
            w.AppendField(this.P10_Nip);
            w.AppendField(this.P10_Pesel);
            w.AppendField(this.P11_Nazwisko);
            w.AppendField(this.P12_Imie);
            w.AppendField(this.P13_DataUrodzenia);
            w.AppendField(this.P14_KrajKod);
            w.AppendField(this.P15_Wojewodztwo);
            w.AppendField(this.P16_Powiat);
            w.AppendField(this.P17_Gmina);
            w.AppendField(this.P18_Ulica);
            w.AppendField(this.P19_NrDomu);
            w.AppendField(this.P20_NrLokalu);
            w.AppendField(this.P21_Miejscowosc);
            w.AppendField(this.P22_KodPocztowy);
            w.AppendField(this.P23_Poczta);
            w.AppendField(this.P24_Koszty);
            w.AppendField(this.P25);
            w.AppendField(this.P26);
            w.AppendField(this.P27);
            w.AppendField(this.P28);
            w.AppendField(this.P29);
            w.AppendField(this.P30);
            w.AppendField(this.P31);
            w.AppendField(this.P32);
            w.AppendField(this.P33);
            w.AppendField(this.P34);
            w.AppendField(this.P35);
            w.AppendField(this.P36);
            w.AppendField(this.P37);
            w.AppendField(this.P38);
            w.AppendField(this.P39);
            w.AppendField(this.P40);
            w.AppendField(this.P41);
            w.AppendField(this.P42);
            w.AppendField(this.P43);
            w.AppendField(this.P44);
            w.AppendField(this.P45);
            w.AppendField(this.P46);
            w.AppendField(this.P47);
            w.AppendField(this.P48);
            w.AppendField(this.P49);
            w.AppendField(this.P50);
            w.AppendField(this.P51);
            w.AppendField(this.P52);
            w.AppendField(this.P53);
            w.AppendField(this.P54);
            w.AppendField(this.P55);
            w.AppendField(this.P56);
            w.AppendField(this.P57);
            w.AppendField(this.P58);
            w.AppendField(this.P59);
            w.AppendField(this.P60);
            w.AppendField(this.P61);
            w.AppendField(this.P62);
            w.AppendField(this.P63);
            w.AppendField(this.P64);
            w.AppendField(this.P65);
            w.AppendField(this.P66);
            w.AppendField(this.P67);
            w.AppendField(this.P68);
            w.AppendField(this.P69);
            w.AppendField(this.P70);
            w.AppendField(this.P71);
            // Columns 74 to 76 close the row: P_72, then the two names carried only in CSV.
            w.AppendField(this.P72_PITR);
            w.AppendField(this.P73_Imie);
            w.AppendField(this.P74_Nazwisko);
            return w.ToString();
        }
        /// <summary>
        /// Splits the row at each ';' and assigns each part by its index. A row with fewer than 77
        /// parts throws IndexOutOfRangeException. int.Parse, decimal.Parse and DateTime.Parse use
        /// the current culture, and an empty or malformed numeric or date column throws
        /// FormatException. P05_UrzadSkarbowyNazwa and P14_KrajNazwa stay null.
        /// </summary>
        public static PIT11_21 ParseCsv(string row)
        {
            var p = new PIT11_21();
            var w = row.Split(';');
            p.P01_Nip = w[0];
            p.P04_Rok = w[2];
            p.P05_UrzadSkarbowyKod = w[3];
            p.P06_Cel = int.Parse(w[4]);
            p.P07_RodzajPłatnika = int.Parse(w[5]);
            p.P08a_Nazwa = w[6];
            p.P08b_Regon = w[7];
            // The indices are crossed on purpose: column 8 holds the surname and column 9 the
            // first name, as ToCsvString writes them.
            p.P09a_Imie = w[9];
            p.P09b_Nazwisko = w[8];
            // Parsed whatever the payer type, so column 10 must hold a parseable date even when
            // P07_RodzajPłatnika is 1.
            p.P09c_DataUrodzenia = DateTime.Parse(w[10]);
            p.P10_Nip = w[11];
            p.P10_Pesel = w[12];
            p.P11_Nazwisko = w[13];
            p.P12_Imie = w[14];
            p.P13_DataUrodzenia = DateTime.Parse(w[15]);
            p.P14_KrajKod = w[16];
            p.P15_Wojewodztwo = w[17];
            p.P16_Powiat = w[18];
            p.P17_Gmina = w[19];
            p.P18_Ulica = w[20];
            p.P19_NrDomu = w[21];
            p.P20_NrLokalu = w[22];
            p.P21_Miejscowosc = w[23];
            p.P22_KodPocztowy = w[24];
            p.P23_Poczta = w[25];
            p.P24_Koszty = int.Parse(w[26]);
            p.P25 = decimal.Parse(w[27]);
            p.P26 = decimal.Parse(w[28]);
            p.P27 = decimal.Parse(w[29]);
            p.P28 = decimal.Parse(w[30]);
            p.P29 = decimal.Parse(w[31]);
            p.P30 = decimal.Parse(w[32]);
            p.P31 = decimal.Parse(w[33]);
            p.P32 = decimal.Parse(w[34]);
            p.P33 = decimal.Parse(w[35]);
            p.P34 = decimal.Parse(w[36]);
            p.P35 = decimal.Parse(w[37]);
            p.P36 = decimal.Parse(w[38]);
            p.P37 = decimal.Parse(w[39]);
            p.P38 = decimal.Parse(w[40]);
            p.P39 = decimal.Parse(w[41]);
            p.P40 = decimal.Parse(w[42]);
            p.P41 = decimal.Parse(w[43]);
            p.P42 = decimal.Parse(w[44]);
            p.P43 = decimal.Parse(w[45]);
            p.P44 = decimal.Parse(w[46]);
            p.P45 = decimal.Parse(w[47]);
            p.P46 = decimal.Parse(w[48]);
            p.P47 = decimal.Parse(w[49]);
            p.P48 = decimal.Parse(w[50]);
            p.P49 = decimal.Parse(w[51]);
            p.P50 = decimal.Parse(w[52]);
            p.P51 = decimal.Parse(w[53]);
            p.P52 = decimal.Parse(w[54]);
            p.P53 = decimal.Parse(w[55]);
            p.P54 = decimal.Parse(w[56]);
            p.P55 = decimal.Parse(w[57]);
            p.P56 = decimal.Parse(w[58]);
            p.P57 = decimal.Parse(w[59]);
            p.P58 = decimal.Parse(w[60]);
            p.P59 = decimal.Parse(w[61]);
            p.P60 = decimal.Parse(w[62]);
            p.P61 = decimal.Parse(w[63]);
            p.P62 = decimal.Parse(w[64]);
            p.P63 = decimal.Parse(w[65]);
            p.P64 = decimal.Parse(w[66]);
            p.P65 = decimal.Parse(w[67]);
            p.P66 = decimal.Parse(w[68]);
            p.P67 = decimal.Parse(w[69]);
            p.P68 = decimal.Parse(w[70]);
            p.P69 = decimal.Parse(w[71]);
            p.P70 = decimal.Parse(w[72]);
            p.P71 = decimal.Parse(w[73]);
            p.P72_PITR = int.Parse(w[74]);
            p.P73_Imie = w[75];
            p.P74_Nazwisko = w[76];
            return p;
        }
        /// <summary>
        /// Both this method and Parse below hand the XML text to FormBase.Parse&lt;PIT11_21&gt; and
        /// return its result unchanged.
        /// </summary>
        public static PIT11_21 ParseXml(string xml)
        {
            return FormBase.Parse<PIT11_21>(xml);
        }

        public static PIT11_21 Parse(string xml)
        {
            return FormBase.Parse<PIT11_21>(xml);
        }

        /// <summary>
        /// Creates a new PIT11_21 and copies every property from the PIT11_20 by name, including
        /// the office and country names that the XML and CSV paths do not carry. The source object
        /// is not modified. A null source throws NullReferenceException at the first property read.
        /// </summary>
        public static explicit operator PIT11_21(PIT11_20 s)
        {
            var p = new PIT11_21();
            p.P01_Nip = s.P01_Nip;
            p.P04_Rok = s.P04_Rok;
            p.P05_UrzadSkarbowyKod = s.P05_UrzadSkarbowyKod;
            p.P05_UrzadSkarbowyNazwa = s.P05_UrzadSkarbowyNazwa;
            p.P06_Cel = s.P06_Cel;
            p.P07_RodzajPłatnika = s.P07_RodzajPłatnika;
            p.P08a_Nazwa = s.P08a_Nazwa;
            p.P08b_Regon = s.P08b_Regon;
            p.P09a_Imie = s.P09a_Imie;
            p.P09b_Nazwisko = s.P09b_Nazwisko;
            p.P09c_DataUrodzenia = s.P09c_DataUrodzenia;
            p.P10_Nip = s.P10_Nip;
            p.P10_Pesel = s.P10_Pesel;
            p.P11_Nazwisko = s.P11_Nazwisko;
            p.P12_Imie = s.P12_Imie;
            p.P13_DataUrodzenia = s.P13_DataUrodzenia;
            p.P14_KrajKod = s.P14_KrajKod;
            p.P14_KrajNazwa = s.P14_KrajNazwa;
            p.P15_Wojewodztwo = s.P15_Wojewodztwo;
            p.P16_Powiat = s.P16_Powiat;
            p.P17_Gmina = s.P17_Gmina;
            p.P18_Ulica = s.P18_Ulica;
            p.P19_NrDomu = s.P19_NrDomu;
            p.P20_NrLokalu = s.P20_NrLokalu;
            p.P21_Miejscowosc = s.P21_Miejscowosc;
            p.P22_KodPocztowy = s.P22_KodPocztowy;
            p.P23_Poczta = s.P23_Poczta;
            p.P24_Koszty = s.P24_Koszty;
            p.P25 = s.P25;
            p.P26 = s.P26;
            p.P27 = s.P27;
            p.P28 = s.P28;
            p.P29 = s.P29;
            p.P30 = s.P30;
            p.P31 = s.P31;
            p.P32 = s.P32;
            p.P33 = s.P33;
            p.P34 = s.P34;
            p.P35 = s.P35;
            p.P36 = s.P36;
            p.P37 = s.P37;
            p.P38 = s.P38;
            p.P39 = s.P39;
            p.P40 = s.P40;
            p.P41 = s.P41;
            p.P42 = s.P42;
            p.P43 = s.P43;
            p.P44 = s.P44;
            p.P45 = s.P45;
            p.P46 = s.P46;
            p.P47 = s.P47;
            p.P48 = s.P48;
            p.P49 = s.P49;
            p.P50 = s.P50;
            p.P51 = s.P51;
            p.P52 = s.P52;
            p.P53 = s.P53;
            p.P54 = s.P54;
            p.P55 = s.P55;
            p.P56 = s.P56;
            p.P57 = s.P57;
            p.P58 = s.P58;
            p.P59 = s.P59;
            p.P60 = s.P60;
            p.P61 = s.P61;
            p.P62 = s.P62;
            p.P63 = s.P63;
            p.P64 = s.P64;
            p.P65 = s.P65;
            p.P66 = s.P66;
            p.P67 = s.P67;
            p.P68 = s.P68;
            p.P69 = s.P69;
            p.P70 = s.P70;
            p.P71 = s.P71;
            p.P72_PITR = s.P72_PITR;
            // The source property is named p73_Imie, with a lower-case p; its value goes into
            // P73_Imie.
            p.P73_Imie = s.p73_Imie;
            p.P74_Nazwisko = s.P74_Nazwisko;
            return p;
        }


    }

}
