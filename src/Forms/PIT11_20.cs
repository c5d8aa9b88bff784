/*
 * Maps a PIT-11 form, variant 20, between flat properties, an XML declaration and a CSV row.
 * GenXml builds a fixed header and empty party and item containers in one expression. It then
 * fills them in separate passes, choosing sub-elements from P07_RodzajPłatnika, P14_KrajKod and
 * which amounts are non-zero. ParseXml walks the same element names back into the properties, so
 * anything GenXml leaves out stays at its current value after parsing. ToCsvString writes the
 * properties in a fixed column order that ignores those XML rules. The def and etd namespace
 * fields are used in both XML directions, and documents only round-trip while both directions use
 * the same values.
 */
using System;
using System.Xml.Linq;
namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// Each property mirrors one numbered form position. The protected overrides convert the
    /// properties to and from XML. The IFormInfo members are implemented explicitly, so they can
    /// only be reached through an IFormInfo reference.
    /// </summary>
    public class PIT11_20: FormBase, IFormInfo
    {
        /// <summary>
        /// Namespace of the form's own elements (Deklaracja, Naglowek, the P_ items). ParseXml
        /// looks elements up with this exact namespace, so a document in any other namespace yields
        /// null lookups and then exceptions.
        /// </summary>
        XNamespace def = "http://crd.gov.pl/wzor/2013/10/11/1327/";
        /// <summary>
        /// Namespace of the shared party and address types such as OsobaFizyczna and AdresPol.
        /// GenXml declares it on the root under the prefix etd.
        /// </summary>
        XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2011/06/21/eD/DefinicjeTypy/";
        /// <summary>
        /// These four values are repeated as literals inside GenXml, so changing one here does not
        /// change the XML it produces.
        /// </summary>
        string IFormInfo.Typ => "PIT-11";
        string IFormInfo.Wersja => "20";
        string IFormInfo.KodSystemowy => "PIT-11 (20)";
        string IFormInfo.WersjaSchemy => "1-0E";
        public string P01_Nip { get; set;}
        public string P04_Rok { get; set;}
        public string P05_UrzadSkarbowyNazwa{ get; set;}
        public string P05_UrzadSkarbowyKod{ get; set;}
        /// <summary>
        /// Written as the CelZlozenia value and read back with an int cast, so non-numeric text in
        /// a parsed document throws FormatException.
        /// </summary>
        public int P06_Cel{ get; set;}
        /// <summary>
        /// Selects the payer shape in GenXml: 1 emits OsobaNiefizyczna, 2 emits OsobaFizyczna, and
        /// any other value leaves Podmiot1 with only its rola attribute. ParseXml sets it back to 1
        /// or 2 from whichever element it finds.
        /// </summary>
        public int P07_RodzajPłatnika{ get; set;}
        public string P08a_Nazwa{ get; set;}
        public string P08b_Regon{ get; set;}
        public string P09a_Imie{ get; set;}
        public string P09b_Nazwisko{ get; set;}
        /// <summary>
        /// Used only when the payer is of kind 2, where it is written with the pattern yyyy-MM-dd.
        /// </summary>
        public DateTime  P09c_DataUrodzenia{ get; set;}
        public string P10_Nip{ get; set;}
        /// <summary>
        /// Goes into the taxpayer's PESEL element. GenXml writes no taxpayer NIP element, although
        /// ParseXml will read one if it is present.
        /// </summary>
        public string P10_Pesel{ get; set;}
        public string P11_Nazwisko{ get; set;}
        public string P12_Imie{ get; set;}
        public DateTime P13_DataUrodzenia{ get; set;}
        public string P14_KrajNazwa{ get; set;}
        /// <summary>
        /// Only the exact, case-sensitive value PL selects the domestic address shape. Anything
        /// else, including null or lower-case pl, selects the foreign shape.
        /// </summary>
        public string P14_KrajKod{ get; set;}
        public string P15_Wojewodztwo{ get; set;}
        public string P16_Powiat{ get; set;}
        public string P17_Gmina{ get; set;}
        public string P18_Ulica{ get; set;}
        public string P19_NrDomu{ get; set;}
        public string P20_NrLokalu{ get; set;}
        public string P21_Miejscowosc{ get; set;}
        public string P22_KodPocztowy{ get; set;}
        public string P23_Poczta{ get; set;}
        /// <summary>
        /// Only the values 1 to 4 are written as P_24. Any value in that range also forces the
        /// P_25–P_31 block to be emitted, even when all the amounts are 0.
        /// </summary>
        public int P24_Koszty{ get; set;}
        public decimal P25{ get; set;}
        public decimal P26{ get; set;}
        public decimal P27{ get; set;}
        public decimal P28{ get; set;}
        /// <summary>
        /// Unlike its neighbours this item is an int and is read back with an int cast, so a
        /// fractional P_29 in a parsed document throws FormatException.
        /// </summary>
        public int P29{ get; set;}
        public decimal P30{ get; set;}
        public decimal P31{ get; set;}
        public decimal P32{ get; set;}
        public decimal P33{ get; set;}
        public decimal P34{ get; set;}
        public decimal P35{ get; set;}
        public decimal P36{ get; set;}
        public decimal P37{ get; set;}
        public decimal P38{ get; set;}
        public decimal P39{ get; set;}
        public decimal P40{ get; set;}
        public decimal P41{ get; set;}
        public decimal P42{ get; set;}
        public decimal P43{ get; set;}
        public decimal P44{ get; set;}
        public decimal P45{ get; set;}
        public decimal P46{ get; set;}
        public decimal P47{ get; set;}
        public decimal P48{ get; set;}
        public decimal P49{ get; set;}
        public decimal P50{ get; set;}
        public decimal P51{ get; set;}
        public decimal P52{ get; set;}
        public decimal P53{ get; set;}
        public decimal P54{ get; set;}
        public decimal P55{ get; set;}
        public decimal P56{ get; set;}
        public decimal P57{ get; set;}
        public decimal P58{ get; set;}
        public decimal P59{ get; set;}
        public decimal P60{ get; set;}
        public decimal P61{ get; set;}
        public decimal P62{ get; set;}
        public decimal P63{ get; set;}
        public decimal P64{ get; set;}
        public decimal P65{ get; set;}
        public decimal P66{ get; set;}
        public decimal P67{ get; set;}
        public decimal P68{ get; set;}
        public decimal P69{ get; set;}
        public decimal P70{ get; set;}
        public decimal P71{ get; set;}
        /// <summary>
        /// Always written as P_72 and read without a presence check, so it is the one detail item
        /// that ParseXml requires.
        /// </summary>
        public int P72_PITR{ get; set;}
        /// <summary>
        /// These last two values appear only in the CSV row; neither GenXml nor ParseXml touches
        /// them.
        /// </summary>
        public string p73_Imie{ get; set;}
        public string P74_Nazwisko{get; set;}

        /// <summary>
        /// The root is built in one expression with empty Podmiot1, AdresZamieszkania and
        /// PozycjeSzczegolowe elements. Those are then looked up again by name and children are
        /// appended, so output order follows the order of the Add calls below.
        /// </summary>
        protected override XElement GenXml()
        {
            // Header attributes and the variant are literals. P06_Cel, P04_Rok and
            // P05_UrzadSkarbowyKod are the only header data taken from properties. Null string
            // properties produce empty elements rather than being omitted.
            XElement xdoc = new XElement(def + "Deklaracja",
                new XAttribute(XNamespace.Xmlns + "etd", etd),
                new XElement(def + "Naglowek",
                    new XElement(def + "KodFormularza", 
                        new XAttribute("wersjaSchemy", "1-0E"),
                        new XAttribute("rodzajZobowiazania", "Z"),
                        new XAttribute("kodPodatku","PIT"),
                        new XAttribute("kodSystemowy","PIT-11 (20)"),
                        "PIT-11"),
                    new XElement(def + "WariantFormularza","20"),
                    new XElement(def + "CelZlozenia",new XAttribute("poz","P_6"),P06_Cel),
                    new XElement(def + "Rok",P04_Rok),
                    new XElement(def + "KodUrzedu",P05_UrzadSkarbowyKod)),
                new XElement(def + "Podmiot1",new XAttribute("rola","Płatnik")),
                new XElement(def + "Podmiot2",
                    new XAttribute("poz","P_10A"), 
                    new XAttribute("rola","Podatnik"),
                    new XElement(etd + "OsobaFizyczna",
                        new XElement(etd + "PESEL",P10_Pesel),
                        new XElement(etd + "ImiePierwsze",P12_Imie),
                        new XElement(etd + "Nazwisko",P11_Nazwisko),
                        new XElement(etd + "DataUrodzenia",P13_DataUrodzenia.ToString("yyyy-MM-dd"))
                        ),
                    new XElement(etd + "AdresZamieszkania", new XAttribute("rodzajAdresu","RAD"))
                ),
                new XElement(def+ "PozycjeSzczegolowe"),
                new XElement(def + "Pouczenie", "Za uchybienie obowiązkom płatnika grozi odpowiedzialność przewidziana w Kodeksie karnym skarbowym."
                    
                ));
            // The lookup cannot return null here, because Podmiot1 was created in the expression
            // just above.
            XElement podmiot = xdoc.Element(def+"Podmiot1");
            if(P07_RodzajPłatnika == 1)
            {
                // A null operand of the conditional adds nothing, because LINQ to XML ignores null
                // content. So REGON appears only when IsNullOrEmpty reports false for P08b_Regon.
                podmiot.Add(new XElement(etd + "OsobaNiefizyczna",
                    new XElement(etd + "NIP", P01_Nip),
                    new XElement(etd + "PelnaNazwa", P08a_Nazwa),
                    !P08b_Regon.IsNullOrEmpty() ? new XElement(etd + "REGON", P08b_Regon) : null));
            }
            else if(P07_RodzajPłatnika == 2)
            {
                // The NIP is shared with the kind-1 branch, while the name and birth date come
                // from the P09 fields rather than P08a.
                podmiot.Add(new XElement(etd + "OsobaFizyczna",
                    new XElement(etd + "NIP", P01_Nip),
                    new XElement(etd + "ImiePierwsze", P09a_Imie),
                    new XElement(etd + "Nazwisko", P09b_Nazwisko),
                    new XElement(etd + "DataUrodzenia", P09c_DataUrodzenia.ToString("yyyy-MM-dd"))));
            }
            // The same local is reused for each target in turn; here it points at the address
            // container nested under Podmiot2.
            podmiot = xdoc.Element(def + "Podmiot2").Element(etd+"AdresZamieszkania");
            if(P14_KrajKod == "PL")
            {
                // Domestic shape: Ulica and NrLokalu are optional. The rest are always written,
                // even when null, which gives an empty element.
                podmiot.Add(new XElement(etd + "AdresPol",
                    new XElement(etd + "KodKraju",P14_KrajKod),
                    new XElement(etd + "Wojewodztwo", P15_Wojewodztwo),
                    new XElement(etd + "Powiat", P16_Powiat),
                    new XElement(etd + "Gmina", P17_Gmina),
                    !P18_Ulica.IsNullOrEmpty() ? new XElement(etd + "Ulica", P18_Ulica) : null,
                    new XElement(etd + "NrDomu", P19_NrDomu),
                    !P20_NrLokalu.IsNullOrEmpty() ? new XElement(etd + "NrLokalu", P20_NrLokalu) : null,
                    new XElement(etd + "Miejscowosc", P21_Miejscowosc),
                    new XElement(etd + "KodPocztowy", P22_KodPocztowy),
                    new XElement(etd + "Poczta", P23_Poczta)));
            }
            else
            {
                // Foreign shape: only KodKraju and Miejscowosc are unconditional. Wojewodztwo,
                // Powiat, Gmina and Poczta are not written. ParseXml reads by name, so the postal
                // code coming before the town here does not affect it.
                podmiot.Add(new XElement(etd + "AdresZagr",
                    new XElement(etd + "KodKraju", P14_KrajKod),
                    !P22_KodPocztowy.IsNullOrEmpty() ? new XElement(etd + "KodPocztowy",P22_KodPocztowy) : null,
                    new XElement(etd + "Miejscowosc",P21_Miejscowosc),
                    !P18_Ulica.IsNullOrEmpty() ? new XElement(etd+ "Ulica",P18_Ulica) : null,
                    !P19_NrDomu.IsNullOrEmpty() ? new XElement(etd+"NrDomu",P19_NrDomu) : null,
                    !P20_NrLokalu.IsNullOrEmpty() ? new XElement(etd + "NrLokalu",P20_NrLokalu) : null));
            }

            // Every remaining item goes into PozycjeSzczegolowe. The items are grouped. A group is
            // emitted only when one of its values is non-zero; inside it, some items are always
            // written (possibly as 0) and others only when non-zero.
            podmiot = xdoc.Element(def + "PozycjeSzczegolowe");
            // Example: with P24_Koszty = 0, P25 = 500 and every other value 0, the block is
            // entered and writes P_25 = 500, P_27 = 0 and P_29 = 0. P_24, P_26, P_28, P_30 and
            // P_31 are skipped.
            if (P24_Koszty == 1 || P24_Koszty == 2 || P24_Koszty == 3 | P24_Koszty == 4
                || P25 != 0 || P26 != 0 || P27 != 0 || P28 != 0 || P29 != 0 || P30 != 0 || P31 != 0)
            {
                
                if (P24_Koszty == 1 || P24_Koszty == 2 || P24_Koszty == 3 | P24_Koszty == 4)
                    podmiot.Add(new XElement(def + "P_24", P24_Koszty));
                // SetElementValue adds P_25 because no child of that name exists yet. A decimal is
                // never null, so the element is written even as 0.
                podmiot.SetElementValue(def + "P_25", P25);
                if (P26 != 0)
                    podmiot.Add(new XElement(def + "P_26", P26));
                podmiot.Add(new XElement(def + "P_27", P27));
                if (P28 != 0)
                    podmiot.Add(new XElement(def + "P_28", P28));
                podmiot.Add(new XElement(def + "P_29", P29));
                // P_30 and P_31 travel as a pair: either both are written or neither is.
                if (P30 != 0 || P31 != 0)
                {
                    podmiot.Add(new XElement(def + "P_30", P30));
                    podmiot.Add(new XElement(def + "P_31", P31));
                }
            }

            // Example: P32 = 100 with P33 and P34 at 0 writes all three elements, the two zeros
            // included.
            if (P32 != 0 || P33 != 0 || P34 != 0)
            {
                podmiot.Add(new XElement(def + "P_32", P32));
                podmiot.Add(new XElement(def + "P_33", P33));
                podmiot.Add(new XElement(def + "P_34", P34));
            }
            // P_37 is the only optional item here. A group entered only because P37 is non-zero
            // still writes P_35, P_36 and P_38 as 0.
            if (P35 != 0 || P36 != 0 || P37 != 0 || P38 != 0)
            {
                podmiot.Add(new XElement(def + "P_35", P35));
                podmiot.Add(new XElement(def + "P_36", P36));
                if (P37 != 0)
                    podmiot.Add(new XElement(def + "P_37", P37));
                podmiot.Add(new XElement(def + "P_38", P38));
            }
            if (P39 != 0 || P40 != 0 || P41 != 0)
            {
                podmiot.Add(new XElement(def + "P_39", P39));
                podmiot.Add(new XElement(def + "P_40", P40));
                podmiot.Add(new XElement(def + "P_41", P41));
            }
            if (P42 != 0 || P43 != 0 || P44 != 0)
            {
                podmiot.Add(new XElement(def + "P_42", P42));
                podmiot.Add(new XElement(def + "P_43", P43));
                podmiot.Add(new XElement(def + "P_44", P44));
            }
            // P_46 is optional; the other three are written whenever any of the four is non-zero.
            if (P45 != 0 || P46 != 0 || P47 != 0 || P48 != 0)
            {
                podmiot.Add(new XElement(def + "P_45", P45));
                if (P46 != 0)
                    podmiot.Add(new XElement(def + "P_46", P46));
                podmiot.Add(new XElement(def + "P_47", P47));
                podmiot.Add(new XElement(def + "P_48", P48));
            }
            // Same pattern as the previous group, with P_50 as the optional item.
            if (P49 != 0 || P50 != 0 || P51 != 0 || P52 != 0)
            {
                podmiot.Add(new XElement(def + "P_49", P49));
                if (P50 != 0)
                    podmiot.Add(new XElement(def + "P_50", P50));
                podmiot.Add(new XElement(def + "P_51", P51));
                podmiot.Add(new XElement(def + "P_52", P52));
            }
            // P_56 and P_57 form a pair inside this group. Because the outer test includes them, a
            // non-zero P56 alone still writes P_53 to P_55 as 0.
            if (P53 != 0 || P54 != 0 || P55 != 0 || P56 != 0 || P57 != 0)
            {
                podmiot.Add(new XElement(def + "P_53", P53));
                podmiot.Add(new XElement(def + "P_54", P54));
                podmiot.Add(new XElement(def + "P_55", P55));
                if (P56 != 0 || P57 != 0)
                {
                    podmiot.Add(new XElement(def + "P_56", P56));
                    podmiot.Add(new XElement(def + "P_57", P57));
                }
            }
            // P_59 is optional; P_58, P_60 and P_61 are written together.
            if (P58 != 0 || P59 != 0 || P60 != 0 || P61 != 0)
            {
                podmiot.Add(new XElement(def + "P_58", P58));
                if (P59 != 0)
                    podmiot.Add(new XElement(def + "P_59", P59));
                podmiot.Add(new XElement(def + "P_60", P60));
                podmiot.Add(new XElement(def + "P_61", P61));
            }
            // P_64 is optional; P_62, P_63 and P_65 are written together.
            if (P62 != 0 || P63 != 0 || P64 != 0 || P65 != 0)
            {
                podmiot.Add(new XElement(def + "P_62", P62));
                podmiot.Add(new XElement(def + "P_63", P63));
                if (P64 != 0)
                    podmiot.Add(new XElement(def + "P_64", P64));
                podmiot.Add(new XElement(def + "P_65", P65));
            }
            // P_66 is written whenever either value is non-zero; P_67 only when it is non-zero
            // itself.
            if (P66 != 0 || P67 != 0)
            {
                podmiot.Add(new XElement(def + "P_66", P66));
                if (P67 != 0)
                    podmiot.Add(new XElement(def + "P_67", P67));
            }
            if (P68 != 0 || P69 != 0)
            {
                podmiot.Add(new XElement(def + "P_68", P68));
                if (P69 != 0)
                    podmiot.Add(new XElement(def + "P_69", P69));
            }
            // P_70 and P_71 stand alone and are omitted when 0.
            if (P70 != 0)
                podmiot.Add(new XElement(def + "P_70", P70));
            if (P71 != 0)
                podmiot.Add(new XElement(def + "P_71", P71));
            // Written unconditionally and last, so P_72 is always present, even as 0.
            podmiot.Add(new XElement(def+"P_72",P72_PITR));
            return xdoc;
        }

        /// <summary>
        /// Reads elements by name, so sibling order does not matter. Required elements are read
        /// with .Value or a non-nullable cast, which throws NullReferenceException or
        /// ArgumentNullException when they are absent. Optional elements are null-checked first;
        /// when one is missing, its property keeps its prior value instead of being reset.
        /// </summary>
        protected override void ParseXml(XElement xdoc)
        {
            XElement xe2 = xdoc.Element(def+"Naglowek");
            
            // The explicit int conversion parses the element text as an integer.
            P06_Cel = (int)xe2.Element(def+"CelZlozenia");
            this.P04_Rok = xe2.Element(def + "Rok").Value;
            this.P05_UrzadSkarbowyKod = xe2.Element(def + "KodUrzedu").Value;

            xe2 = xdoc.Element(def + "Podmiot1");
            // OsobaNiefizyczna is tested first, so if both payer shapes were present only that one
            // would be read. If neither is present, P07_RodzajPłatnika and the payer fields keep
            // their prior values.
            if (xe2.Element(etd + "OsobaNiefizyczna") != null)
            {
                xe2 = xe2.Element(etd + "OsobaNiefizyczna");
                this.P07_RodzajPłatnika = 1;
                this.P01_Nip = xe2.Element(etd + "NIP").Value;
                this.P08a_Nazwa = xe2.Element(etd + "PelnaNazwa").Value;
                if (xe2.Element(etd + "REGON") != null)
                    this.P08b_Regon = xe2.Element(etd + "REGON").Value;
                
            }
            else if (xe2.Element(etd + "OsobaFizyczna") != null)
            {
                xe2 = xe2.Element(etd + "OsobaFizyczna");
                this.P07_RodzajPłatnika = 2;
                this.P01_Nip = xe2.Element(etd + "NIP").Value;
                this.P09b_Nazwisko = xe2.Element(etd + "Nazwisko").Value;
                this.P09a_Imie = xe2.Element(etd + "ImiePierwsze").Value;
                    // The explicit DateTime conversion parses XML date text, which accepts the
                    // yyyy-MM-dd form that GenXml writes.
                    this.P09c_DataUrodzenia = (DateTime)xe2.Element(etd + "DataUrodzenia");
                    
            }


            // The taxpayer must be an OsobaFizyczna; without it, the NIP lookup below throws
            // NullReferenceException. NIP and PESEL are each optional here, while the name and
            // birth date are required.
            xe2 = xdoc.Element(def + "Podmiot2").Element(etd + "OsobaFizyczna");
            if (xe2.Element(etd + "NIP") != null)
                this.P10_Nip = xe2.Element(etd + "NIP").Value;
            if (xe2.Element(etd + "PESEL") != null)
                this.P10_Pesel = xe2.Element(etd + "PESEL").Value;
            this.P12_Imie = xe2.Element(etd + "ImiePierwsze").Value;
            this.P11_Nazwisko = xe2.Element(etd + "Nazwisko").Value;
            this.P13_DataUrodzenia = (DateTime)xe2.Element(etd + "DataUrodzenia");


            // If neither address shape is found, all address properties keep their prior values.
            xe2 = xdoc.Element(def + "Podmiot2").Element(etd+"AdresZamieszkania");
            if (xe2.Element(etd + "AdresPol") != null)
            {
                xe2 = xe2.Element(etd + "AdresPol");
                P14_KrajKod = xe2.Element(etd + "KodKraju").Value;
                P15_Wojewodztwo = xe2.Element(etd + "Wojewodztwo").Value;
                P16_Powiat = xe2.Element(etd + "Powiat").Value;
                P17_Gmina = xe2.Element(etd + "Gmina").Value;
                if (xe2.Element(etd + "Ulica") != null)
                    P18_Ulica = xe2.Element(etd + "Ulica").Value;
                P19_NrDomu = xe2.Element(etd + "NrDomu").Value;
                if (xe2.Element(etd + "NrLokalu") != null)
                    P20_NrLokalu = xe2.Element(etd + "NrLokalu").Value;
                P21_Miejscowosc = xe2.Element(etd + "Miejscowosc").Value;
                P22_KodPocztowy = xe2.Element(etd + "KodPocztowy").Value;
                P23_Poczta = xe2.Element(etd + "Poczta").Value;
            }
            else if (xe2.Element(etd + "AdresZagr") != null)
            {
                // A foreign address carries no Wojewodztwo, Powiat, Gmina or Poczta, so those
                // properties are left as they were.
                xe2 = xe2.Element(etd + "AdresZagr");
                P14_KrajKod = xe2.Element(etd+"KodKraju").Value;
                if (xe2.Element(etd + "Ulica") != null)
                    P18_Ulica = xe2.Element(etd + "Ulica").Value;
                if (xe2.Element(etd + "NrDomu") != null)
                    P19_NrDomu = xe2.Element(etd + "NrDomu").Value;
                if (xe2.Element(etd + "NrLokalu") != null)
                    P20_NrLokalu = xe2.Element(etd + "NrLokalu").Value;
                P21_Miejscowosc = xe2.Element(etd + "Miejscowosc").Value;
                if (xe2.Element(etd + "KodPocztowy") != null)
                    P22_KodPocztowy = xe2.Element(etd + "KodPocztowy").Value;
            }


            // Every item up to P_71 is optional. An absent element leaves its property unchanged,
            // which for a freshly constructed object means 0. This mirrors GenXml dropping zero
            // items.
            xe2 = xdoc.Element(def + "PozycjeSzczegolowe");
            if (xe2.Element(def + "P_24") != null)
                P24_Koszty = (int)xe2.Element(def + "P_24");
            if (xe2.Element(def + "P_25") != null)
                P25 = (decimal)xe2.Element(def + "P_25");
            if (xe2.Element(def + "P_26") != null)
                P26 = (decimal)xe2.Element(def + "P_26");
            if (xe2.Element(def + "P_27") != null)
                P27 = (decimal)xe2.Element(def + "P_27");
            if (xe2.Element(def + "P_28") != null)
                P28 = (decimal)xe2.Element(def + "P_28");
            // P_29 is cast to int, in line with its property type.
            if (xe2.Element(def + "P_29") != null)
                P29 = (int)xe2.Element(def + "P_29");
            if (xe2.Element(def + "P_30") != null)
                P30 = (decimal)xe2.Element(def + "P_30");
            if (xe2.Element(def + "P_31") != null)
                P31 = (decimal)xe2.Element(def + "P_31");
            if (xe2.Element(def + "P_32") != null)
                P32 = (decimal)xe2.Element(def + "P_32");
            if (xe2.Element(def + "P_33") != null)
                P33 = (decimal)xe2.Element(def + "P_33");
            if (xe2.Element(def + "P_34") != null)
                P34 = (decimal)xe2.Element(def + "P_34");
            if (xe2.Element(def + "P_35") != null)
                P35 = (decimal)xe2.Element(def + "P_35");
            if (xe2.Element(def + "P_36") != null)
                P36 = (decimal)xe2.Element(def + "P_36");
            if (xe2.Element(def + "P_37") != null)
                P37 = (decimal)xe2.Element(def + "P_37");
            if (xe2.Element(def + "P_38") != null)
                P38 = (decimal)xe2.Element(def + "P_38");
            if (xe2.Element(def + "P_39") != null)
                P39 = (decimal)xe2.Element(def + "P_39");
            if (xe2.Element(def + "P_40") != null)
                P40 = (decimal)xe2.Element(def + "P_40");
            if (xe2.Element(def + "P_41") != null)
                P41 = (decimal)xe2.Element(def + "P_41");
            if (xe2.Element(def + "P_42") != null)
                P42 = (decimal)xe2.Element(def + "P_42");
            if (xe2.Element(def + "P_43") != null)
                P43 = (decimal)xe2.Element(def + "P_43");
            if (xe2.Element(def + "P_44") != null)
                P44 = (decimal)xe2.Element(def + "P_44");
            if (xe2.Element(def + "P_45") != null)
                P45 = (decimal)xe2.Element(def + "P_45");
            if (xe2.Element(def + "P_46") != null)
                P46 = (decimal)xe2.Element(def + "P_46");
            if (xe2.Element(def + "P_47") != null)
                P47 = (decimal)xe2.Element(def + "P_47");
            if (xe2.Element(def + "P_48") != null)
                P48 = (decimal)xe2.Element(def + "P_48");
            if (xe2.Element(def + "P_49") != null)
                P49 = (decimal)xe2.Element(def + "P_49");
            if (xe2.Element(def + "P_50") != null)
                P50 = (decimal)xe2.Element(def + "P_50");
            if (xe2.Element(def + "P_51") != null)
                P51 = (decimal)xe2.Element(def + "P_51");
            if (xe2.Element(def + "P_52") != null)
                P52 = (decimal)xe2.Element(def + "P_52");
            if (xe2.Element(def + "P_53") != null)
                P53 = (decimal)xe2.Element(def + "P_53");
            if (xe2.Element(def + "P_54") != null)
                P54 = (decimal)xe2.Element(def + "P_54");
            if (xe2.Element(def + "P_55") != null)
                P55 = (decimal)xe2.Element(def + "P_55");
            if (xe2.Element(def + "P_56") != null)
                P56 = (decimal)xe2.Element(def + "P_56");
            if (xe2.Element(def + "P_57") != null)
                P57 = (decimal)xe2.Element(def + "P_57");
            if (xe2.Element(def + "P_58") != null)
                P58 = (decimal)xe2.Element(def + "P_58");
            if (xe2.Element(def + "P_59") != null)
                P59 = (decimal)xe2.Element(def + "P_59");
            if (xe2.Element(def + "P_60") != null)
                P60 = (decimal)xe2.Element(def + "P_60");
            if (xe2.Element(def + "P_61") != null)
                P61 = (decimal)xe2.Element(def + "P_61");
            if (xe2.Element(def + "P_62") != null)
                P62 = (decimal)xe2.Element(def + "P_62");
            if (xe2.Element(def + "P_63") != null)
                P63 = (decimal)xe2.Element(def + "P_63");
            if (xe2.Element(def + "P_64") != null)
                P64 = (decimal)xe2.Element(def + "P_64");
            if (xe2.Element(def + "P_65") != null)
                P65 = (decimal)xe2.Element(def + "P_65");
            if (xe2.Element(def + "P_66") != null)
                P66 = (decimal)xe2.Element(def + "P_66");
            if (xe2.Element(def + "P_67") != null)
                P67 = (decimal)xe2.Element(def + "P_67");
            if (xe2.Element(def + "P_68") != null)
                P68 = (decimal)xe2.Element(def + "P_68");
            if (xe2.Element(def + "P_69") != null)
                P69 = (decimal)xe2.Element(def + "P_69");
            if (xe2.Element(def + "P_70") != null)
                P70 = (decimal)xe2.Element(def + "P_70");
            if (xe2.Element(def + "P_71") != null)
                P71 = (decimal)xe2.Element(def + "P_71");
            
            // No null check here: a document without P_72 throws ArgumentNullException from the
            // cast.
            P72_PITR = (int)xe2.Element(def+"P_72");
        }


        /// <summary>
        /// Writes one row in a fixed column order, including zeros, null texts and default DateTime
        /// values that GenXml would omit. Inserting or reordering a call shifts every later column
        /// for whatever reads the row.
        /// </summary>
        public override string ToCsvString()
        {
            CsvWriter w = new CsvWriter();
            w.AppendField(P01_Nip);
            // An empty placeholder column sits between the NIP and the year; removing it shifts
            // all later columns.
            w.AppendField();
            w.AppendField(P04_Rok);
            w.AppendField(P05_UrzadSkarbowyKod);
            w.AppendField(P06_Cel);
            w.AppendField(this.P07_RodzajPłatnika);
            w.AppendField(this.P08a_Nazwa);
            w.AppendField(this.P08b_Regon);
            // Surname comes before first name for the payer, the same order used for the taxpayer
            // a few columns later.
            w.AppendField(this.P09b_Nazwisko);
            w.AppendField(this.P09a_Imie);
            w.AppendField(this.P09c_DataUrodzenia);
            w.AppendField(this.P10_Nip);
            w.AppendField(this.P10_Pesel);
            w.AppendField(this.P11_Nazwisko);
            w.AppendField(this.P12_Imie);
            w.AppendField(this.P13_DataUrodzenia);
            // Only the country code gets a column. The country name and P05_UrzadSkarbowyNazwa
            // have none.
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
            w.AppendField(this.P72_PITR);
            // The final two columns come from p73_Imie and P74_Nazwisko, which no XML path sets.
            w.AppendField(p73_Imie);
            w.AppendField(this.P74_Nazwisko);
            return w.ToString();

        }
        /// <summary>
        /// The new modifier hides the inherited Parse with a typed wrapper, so callers get a
        /// PIT11_20 directly. The work is delegated to the generic FormBase.Parse.
        /// </summary>
        new public static PIT11_20 Parse(string xml) => FormBase.Parse<PIT11_20>(xml);

    }
}
