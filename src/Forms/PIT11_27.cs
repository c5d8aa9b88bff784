/*
 * Models one PIT-11 declaration of form variant 27 as a flat set of properties and moves it
 * between three shapes: XML built by GenXml, XML read back by ParseXml, and a single CSV row from
 * ToCsvString. GenXml and ParseXml walk the same element layout (Naglowek, Podmiot1, Podmiot2,
 * PozycjeSzczegolowe) in the two namespaces held in def and etd, so renaming an element or moving
 * it to the other namespace must be done in both. GenXml leaves out many amount positions when
 * they and their neighbours are zero, so which elements appear depends on which values are set,
 * not only on their totals. The explicit conversion from PIT11_26 maps an older instance onto this
 * layout, shifting most of its later positions up by six.
 */
using System;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// Overrides GenXml and ParseXml of FormBase; because every property is a plain auto-property,
    /// a fresh instance starts with null strings, zero ints and decimals, and DateTime.MinValue
    /// dates until something assigns them.
    /// </summary>
    public class PIT11_27 : FormBase, IFormInfo
    {

        /// <summary>
        /// Namespace of the form-specific elements: the root, the header, the section wrappers, the
        /// OsobaNiefizyczna payer and its children, the address, the NrId group and every P_
        /// position.
        /// </summary>
        XNamespace def = "http://crd.gov.pl/wzor/2021/03/04/10477/";
        /// <summary>
        /// Namespace used only for the identity children of OsobaFizyczna (PESEL, NIP,
        /// ImiePierwsze, Nazwisko, DataUrodzenia), in both GenXml and ParseXml; writing any of
        /// these under def instead would make ParseXml fail to find them.
        /// </summary>
        XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/07/06/eD/DefinicjeTypy/";

        /// <summary>
        /// Part of IFormInfo; GenXml does not write it, while the literal "PIT-11" text of
        /// KodFormularza is set separately.
        /// </summary>
        public string Typ => "PIT-11";

        /// <summary>
        /// Written as the text of WariantFormularza in the header.
        /// </summary>
        public string Wersja => "27";

        /// <summary>
        /// Written as the kodSystemowy attribute of KodFormularza.
        /// </summary>
        public string KodSystemowy => "PIT-11 (27)";

        /// <summary>
        /// Written as the wersjaSchemy attribute of KodFormularza.
        /// </summary>
        public string WersjaSchemy => "1-0E";

        #region Fields

        /// <summary>
        /// Payer identifier written in Podmiot1; when P08 is 1 it is the only identifier written,
        /// and when P08 is 2 it is written only if P01_Pesel is empty.
        /// </summary>
        public string P01_Nip { get; set; }

        /// <summary>
        /// Takes precedence over P01_Nip when P08 is 2: if non-empty, no payer NIP element is
        /// written at all.
        /// </summary>
        public string P01_Pesel { get; set; }

        /// <summary>
        /// Written as Rok in the header as-is; no format or range check happens here.
        /// </summary>
        public string P04_Rok { get; set; }

        /// <summary>
        /// Written as P_5 only when greater than zero, so zero or a negative value leaves the
        /// element out of the XML.
        /// </summary>
        public int P05_NumerInformacji { get; set; }

        public string P06_UrzadSkarbowyNazwa { get; set; }

        /// <summary>
        /// Written as KodUrzedu in the header.
        /// </summary>
        public string P06_UrzadSkarbowyKod { get; set; }

        /// <summary>
        /// Written as CelZlozenia with attribute poz="P_7"; ParseXml reads it back as an int.
        /// </summary>
        public int P07_Cel { get; set; }

        /// <summary>
        /// Chooses the Podmiot1 shape: 1 writes OsobaNiefizyczna, 2 writes OsobaFizyczna, and any
        /// other value leaves Podmiot1 with only its rola attribute. ParseXml sets it back to 1 or
        /// 2 from whichever child element is present.
        /// </summary>
        public int P08_RodzajPlatnika { get; set; }

        public string P09_Nazwa { get; set; }

        public string P10a_Imie { get; set; }

        public string P10b_Nazwisko { get; set; }

        /// <summary>
        /// Formatted as yyyy-MM-dd and written only when P08 is 2.
        /// </summary>
        public DateTime P10c_DataUrodzenia { get; set; }

        /// <summary>
        /// Written as P_11 always, even when zero.
        /// </summary>
        public int P11_RodzajObowiazkuPodatkowego { get; set; }

        /// <summary>
        /// Taxpayer identifier used only when P12_Pesel is empty, the same rule as the payer pair.
        /// </summary>
        public string P12_Nip { get; set; }

        /// <summary>
        /// When non-empty it is written instead of P12_Nip.
        /// </summary>
        public string P12_Pesel { get; set; }

        /// <summary>
        /// P13, P14 and P15 are written together or not at all; the condition is in GenXml's
        /// Podmiot2 section.
        /// </summary>
        public string P13_ZagranicznyNIP { get; set; }

        /// <summary>
        /// An int, so an unset value is 0, which GenXml treats as not given when deciding whether
        /// to write the NrId group.
        /// </summary>
        public int P14_RodzajZagranicznegoNIPu { get; set; }

        public string P15_KrajWydaniaZagranicznegoNIPu { get; set; }

        public string P16_Nazwisko { get; set; }

        public string P17_Imie { get; set; }

        /// <summary>
        /// Formatted as yyyy-MM-dd; left unset it is written as 0001-01-01.
        /// </summary>
        public DateTime P18_DataUrodzenia { get; set; }

        public string P19_KrajNazwa { get; set; }

        /// <summary>
        /// Written as KodKraju whenever the address block exists, even if this field itself is
        /// empty.
        /// </summary>
        public string P19_KrajKod { get; set; }

        public string P20_Wojewodztwo { get; set; }

        public string P21_Powiat { get; set; }

        public string P22_Gmina { get; set; }

        public string P23_Ulica { get; set; }

        public string P24_NrDomu { get; set; }

        public string P25_NrLokalu { get; set; }

        /// <summary>
        /// Like KodKraju, written whenever the address block exists, whatever its own value.
        /// </summary>
        public string P26_Miejscowosc { get; set; }

        public string P27_KodPocztowy { get; set; }

        /// <summary>
        /// Only the values 1 to 4 are written as P_28, and only they can make the P_28 to P_35
        /// group appear on their own; any other value, 0 included, counts as absent.
        /// </summary>
        public int P28_Koszty { get; set; }

        /// <summary>
        /// P29 to P95 are amounts written in fixed groups; for each group GenXml decides whether to
        /// write it at all and which positions inside may be left out when zero.
        /// </summary>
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

        public decimal P72 { get; set; }

        public decimal P73 { get; set; }

        public decimal P74 { get; set; }

        public decimal P75 { get; set; }

        public decimal P76 { get; set; }

        public decimal P77 { get; set; }

        public decimal P78 { get; set; }

        public decimal P79 { get; set; }

        public decimal P80 { get; set; }

        public decimal P81 { get; set; }

        /// <summary>
        /// P82, P84 and P86 are text positions, each paired with the decimal after it; GenXml
        /// writes a pair when either half is set.
        /// </summary>
        public string P82 { get; set; }

        public decimal P83 { get; set; }

        public string P84 { get; set; }

        public decimal P85 { get; set; }

        public string P86 { get; set; }

        public decimal P87 { get; set; }

        public decimal P88 { get; set; }

        public decimal P89 { get; set; }

        public decimal P90 { get; set; }

        public decimal P91 { get; set; }

        public decimal P92 { get; set; }

        public decimal P93 { get; set; }

        public decimal P94 { get; set; }

        public decimal P95 { get; set; }

        /// <summary>
        /// Written as P_96 always, including 0.
        /// </summary>
        public int P96_PITR { get; set; }

        // Pouczenia

        public string P97_Imie { get; set; }

        /// <summary>
        /// P97 and P98 hold two name-and-position sets; they travel through ToCsvString and the
        /// conversion from PIT11_26.
        /// </summary>
        public string P97_Nazwisko { get; set; }

        public string P97_Stanowisko { get; set; }

        public string P98_Imie { get; set; }

        public string P98_Nazwisko { get; set; }

        public string P98_Stanowisko { get; set; }

        #endregion

        /// <summary>
        /// Builds the declaration top-down with one XWriter; the nesting follows the order of
        /// StartElement, AddElement and CloseElement calls, so each StartElement must be matched by
        /// a CloseElement before the next sibling section starts. Naglowek, Podmiot1, Podmiot2 and
        /// PozycjeSzczegolowe are opened and closed in turn under the root, and Pouczenie is added
        /// last directly under the root.
        /// </summary>
        protected override XElement GenXml()
        {
            XWriter doc = new XWriter();

            // Creates the Deklaracja root; everything after this call is nested under it.
            doc.CreateDocument(def + "Deklaracja");

            // Declares the etd prefix on the root so the etd-qualified children further down
            // serialise with that prefix instead of each carrying its own namespace declaration.
            doc.AddAttribute(XNamespace.Xmlns + "etd", etd);

            #region Header

            doc.StartElement(def + "Naglowek");

            // KodFormularza gets fixed attributes and text plus KodSystemowy and WersjaSchemy; it
            // must be closed before WariantFormularza is added so the latter becomes its sibling,
            // not its child.
            doc.StartElement(def + "KodFormularza");
            doc.AddAttribute("kodPodatku", "PIT");
            doc.AddAttribute("kodSystemowy", KodSystemowy);
            doc.AddAttribute("rodzajZobowiazania", "Z");
            doc.AddAttribute("wersjaSchemy", WersjaSchemy);
            doc.AddText("PIT-11");
            doc.CloseElement();

            doc.AddElement(def + "WariantFormularza", Wersja);

            // The poz attribute ties the element to form position P_7.
            doc.AddElement(def + "CelZlozenia", new XAttribute("poz", "P_7"), P07_Cel);
            doc.AddElement(def + "Rok", P04_Rok);
            doc.AddElement(def + "KodUrzedu", P06_UrzadSkarbowyKod);

            doc.CloseElement(); // Header

            #endregion

            #region Podmiot1 - Płatnik/Składający

            doc.StartElement(def + "Podmiot1");
            doc.AddAttribute("rola", "Płatnik/Składający");

            // P08 equal to 1 writes OsobaNiefizyczna with NIP in the def namespace, unlike the etd
            // NIP of the OsobaFizyczna branch; ParseXml reads each with the matching namespace.
            if (P08_RodzajPlatnika == 1)
            {
                doc.StartElement(def + "OsobaNiefizyczna");
                doc.AddElement(def + "NIP", P01_Nip);
                doc.AddElement(def + "PelnaNazwa", P09_Nazwa);
                doc.CloseElement(); // OsobaNiefizyczna
            }
            else if (P08_RodzajPlatnika == 2)
            {
                doc.StartElement(def + "OsobaFizyczna");
                // Exactly one identifier is written: PESEL when non-empty, otherwise NIP, even
                // when NIP is empty as well.
                if (!StringExt.IsNullOrEmpty(P01_Pesel))
                {
                    doc.AddElement(etd + "PESEL", P01_Pesel);
                }
                else
                {
                    doc.AddElement(etd + "NIP", P01_Nip);
                }
                doc.AddElement(etd + "ImiePierwsze", P10a_Imie);
                doc.AddElement(etd + "Nazwisko", P10b_Nazwisko);
                // A DataUrodzenia that was never set is written as 0001-01-01, the text of
                // DateTime.MinValue in this format.
                doc.AddElement(etd + "DataUrodzenia", P10c_DataUrodzenia.ToString("yyyy-MM-dd"));
                doc.CloseElement(); // OsobaFizyczna
            }

            // Closes Podmiot1 in every case, including when neither branch above ran.
            doc.CloseElement(); // Podmiot1

            #endregion

            #region Podmiot2 - Podatnik

            doc.StartElement(def + "Podmiot2");
            doc.AddAttribute("rola", "Podatnik");

            // The taxpayer's identity follows the same PESEL-over-NIP rule as the payer.
            doc.StartElement(def + "OsobaFizyczna");

            if (!StringExt.IsNullOrEmpty(P12_Pesel))
            {
                doc.AddElement(etd + "PESEL", P12_Pesel);
            }
            else
            {
                doc.AddElement(etd + "NIP", P12_Nip);
            }

            doc.AddElement(etd + "ImiePierwsze", P17_Imie);
            doc.AddElement(etd + "Nazwisko", P16_Nazwisko);
            doc.AddElement(etd + "DataUrodzenia", P18_DataUrodzenia.ToString("yyyy-MM-dd"));

            // By De Morgan the test is: P13 non-empty, or P14 non-zero, or P15 non-empty. For
            // example, P13 empty, P14 = 0 and P15 = "DE" still writes all three elements, taking
            // the empty P13 and the 0 of P14 as they are. These three are def-qualified although
            // they sit inside the same OsobaFizyczna as the etd fields.
            if (!(StringExt.IsNullOrEmpty(P13_ZagranicznyNIP) && P14_RodzajZagranicznegoNIPu == 0)
                || !StringExt.IsNullOrEmpty(P15_KrajWydaniaZagranicznegoNIPu))
            {
                doc.AddElement(def + "NrId", new XAttribute("poz", "P_13"), P13_ZagranicznyNIP);
                doc.AddElement(def + "RodzajNrId", new XAttribute("poz", "P_14"), P14_RodzajZagranicznegoNIPu);
                doc.AddElement(def + "KodKrajuWydania", new XAttribute("poz", "P_15A"), P15_KrajWydaniaZagranicznegoNIPu);
            }

            // Closes OsobaFizyczna, so the address that follows is its sibling inside Podmiot2.
            doc.CloseElement();

            // The address block appears when any one of these nine fields is non-empty;
            // P19_KrajNazwa plays no part in the test.
            if (!StringExt.IsNullOrEmpty(P19_KrajKod)
                || !StringExt.IsNullOrEmpty(P20_Wojewodztwo)
                || !StringExt.IsNullOrEmpty(P21_Powiat)
                || !StringExt.IsNullOrEmpty(P22_Gmina)
                || !StringExt.IsNullOrEmpty(P23_Ulica)
                || !StringExt.IsNullOrEmpty(P24_NrDomu)
                || !StringExt.IsNullOrEmpty(P25_NrLokalu)
                || !StringExt.IsNullOrEmpty(P26_Miejscowosc)
                || !StringExt.IsNullOrEmpty(P27_KodPocztowy))
            {

                doc.StartElement(def + "AdresZamieszkania");

                doc.AddAttribute("rodzajAdresu", "RAD");

                // KodKraju and Miejscowosc are written unconditionally inside the block, so a
                // block triggered only by, say, P23_Ulica still carries both, with whatever values
                // they hold; the other seven are written only when non-empty.
                doc.AddElement(def + "KodKraju", new XAttribute("poz", "P_19A"), P19_KrajKod);
                if (!StringExt.IsNullOrEmpty(P20_Wojewodztwo)) doc.AddElement(def + "Wojewodztwo", P20_Wojewodztwo);
                if (!StringExt.IsNullOrEmpty(P21_Powiat)) doc.AddElement(def + "Powiat", P21_Powiat);
                if (!StringExt.IsNullOrEmpty(P22_Gmina)) doc.AddElement(def + "Gmina", P22_Gmina);
                if (!StringExt.IsNullOrEmpty(P23_Ulica)) doc.AddElement(def + "Ulica", new XAttribute("poz", "P_23"), P23_Ulica);
                if (!StringExt.IsNullOrEmpty(P24_NrDomu)) doc.AddElement(def + "NrDomu", new XAttribute("poz", "P_24"), P24_NrDomu);
                if (!StringExt.IsNullOrEmpty(P25_NrLokalu)) doc.AddElement(def + "NrLokalu", new XAttribute("poz", "P_25"), P25_NrLokalu);
                doc.AddElement(def + "Miejscowosc", new XAttribute("poz", "P_26"), P26_Miejscowosc);
                if (!StringExt.IsNullOrEmpty(P27_KodPocztowy)) doc.AddElement(def + "KodPocztowy", new XAttribute("poz", "P_27"), P27_KodPocztowy);

                doc.CloseElement();
            }


            doc.CloseElement(); // Podmiot2

            #endregion

            #region Body

            doc.StartElement(def + "PozycjeSzczegolowe");

            if (P05_NumerInformacji > 0) doc.AddElement(def + "P_5", P05_NumerInformacji);

            doc.AddElement(def + "P_11", P11_RodzajObowiazkuPodatkowego);

            // Reduced, the test is: P28 is 1 to 4, or any of P29 to P35 is non-zero. Example: P28
            // = 0 and P30 = 120 writes P_29 = 0, P_30 = 120, P_31 = 0 and P_33 = 0, with no P_28,
            // P_32, P_34 or P_35.
            if (
                !(
                    P28_Koszty != 1
                    && P28_Koszty != 2
                    && P28_Koszty != 3
                    && P28_Koszty != 4
                    && P29 == 0
                    && P30 == 0
                    && P31 == 0
                    && P32 == 0
                    && P33 == 0
                    && P34 == 0
                )

                ||

                P35 != 0)
            {
                // Only the codes 1 to 4 are written, so the group can still appear without P_28
                // when amounts alone triggered it.
                if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4)
                {
                    doc.AddElement(def + "P_28", P28_Koszty);
                }
                // P_29, P_31 and P_33 are always present once the group is written; P_30 and P_32
                // only when non-zero.
                doc.AddElement(def + "P_29", P29);
                if (P30 != 0) doc.AddElement(def + "P_30", P30);
                doc.AddElement(def + "P_31", P31);
                if (P32 != 0) doc.AddElement(def + "P_32", P32);
                doc.AddElement(def + "P_33", P33);

                // P_34 and P_35 go out as a pair: if either is non-zero both are written, so P34 =
                // 0 with P35 = 50 writes P_34 = 0 and P_35 = 50.
                if (P34 != 0 || P35 != 0)
                {
                    doc.AddElement(def + "P_34", P34);
                    doc.AddElement(def + "P_35", P35);
                }
            }

            // Same shape for P36 to P42: any non-zero value among them writes the group; P_36,
            // P_38 and P_40 always, P_37 and P_39 only when non-zero, and P_41 with P_42 as a
            // pair.
            if (!(P36 == 0 && P37 == 0 && P38 == 0 && P39 == 0 && P40 == 0 && P41 == 0) || P42 != 0)
            {
                doc.AddElement(def + "P_36", P36);

                if (P37 != 0) doc.AddElement(def + "P_37", P37);

                doc.AddElement(def + "P_38", P38);

                if (P39 != 0) doc.AddElement(def + "P_39", P39);

                doc.AddElement(def + "P_40", P40);

                if (P41 != 0 || P42 != 0)
                {
                    doc.AddElement(def + "P_41", P41);
                    doc.AddElement(def + "P_42", P42);
                }
            }

            // Group P43 to P46: once any of the four is non-zero, P_43, P_44 and P_46 are always
            // written and only P_45 may be dropped.
            if (!(P43 == 0 && P44 == 0 && P45 == 0) || P46 != 0)
            {
                doc.AddElement(def + "P_43", P43);

                doc.AddElement(def + "P_44", P44);

                if (P45 != 0) doc.AddElement(def + "P_45", P45);

                doc.AddElement(def + "P_46", P46);

            }

            // This and the next two groups share one shape: any non-zero value writes the group,
            // the second position only when non-zero and the other three always. For P47 to P50,
            // P49 = 10 alone writes P_47 = 0, P_49 = 10 and P_50 = 0.
            if (!(P47 == 0 && P48 == 0 && P49 == 0) || P50 != 0)
            {
                doc.AddElement(def + "P_47", P47);

                if (P48 != 0) doc.AddElement(def + "P_48", P48);

                doc.AddElement(def + "P_49", P49);

                doc.AddElement(def + "P_50", P50);

            }

            // P51 to P54 follow the same shape as P47 to P50.
            if (!(P51 == 0 && P52 == 0 && P53 == 0) || P54 != 0)
            {
                doc.AddElement(def + "P_51", P51);

                if (P52 != 0) doc.AddElement(def + "P_52", P52);

                doc.AddElement(def + "P_53", P53);

                doc.AddElement(def + "P_54", P54);

            }

            // P55 to P58 follow the same shape as P47 to P50.
            if (!(P55 == 0 && P56 == 0 && P57 == 0) || P58 != 0)
            {
                doc.AddElement(def + "P_55", P55);

                if (P56 != 0) doc.AddElement(def + "P_56", P56);

                doc.AddElement(def + "P_57", P57);

                doc.AddElement(def + "P_58", P58);

            }

            // Once triggered, P_59, P_60 and P_61 are always written, and P_62 with P_63 as a pair
            // if either is non-zero.
            if (!(P59 == 0 && P60 == 0 && P61 == 0 && P62 == 0) || P63 != 0)
            {
                doc.AddElement(def + "P_59", P59);

                doc.AddElement(def + "P_60", P60);

                doc.AddElement(def + "P_61", P61);

                if (P62 != 0 || P63 != 0)
                {
                    doc.AddElement(def + "P_62", P62);
                    doc.AddElement(def + "P_63", P63);
                }

            }

            // All three of P_64 to P_66 are written when any of them is non-zero; the conversion
            // from PIT11_26 sets these to 0, so a converted form writes none of them unless they
            // are set afterwards.
            if (!(P64 == 0 && P65 == 0) || P66 != 0)
            {
                doc.AddElement(def + "P_64", P64);

                doc.AddElement(def + "P_65", P65);

                doc.AddElement(def + "P_66", P66);

            }

            // P_67 to P_69 behave the same way and are likewise zeroed by the conversion.
            if (!(P67 == 0 && P68 == 0) || P69 != 0)
            {
                doc.AddElement(def + "P_67", P67);

                doc.AddElement(def + "P_68", P68);

                doc.AddElement(def + "P_69", P69);

            }

            // Once triggered, P_70, P_72 and P_74 are always written; P_71 and P_73 only when
            // non-zero.
            if (!(P70 == 0 && P71 == 0 && P72 == 0 && P73 == 0) || P74 != 0)
            {
                doc.AddElement(def + "P_70", P70);

                if (P71 != 0) doc.AddElement(def + "P_71", P71);

                doc.AddElement(def + "P_72", P72);

                if (P73 != 0) doc.AddElement(def + "P_73", P73);

                doc.AddElement(def + "P_74", P74);

            }

            // Every position here is written only when non-zero, so the result is the same as
            // testing each one on its own; the outer test only skips the six inner checks when all
            // are zero.
            if (!(P75 == 0 && P76 == 0 && P77 == 0 && P78 == 0 && P79 == 0) || P80 != 0)
            {

                if (P75 != 0) doc.AddElement(def + "P_75", P75);

                if (P76 != 0) doc.AddElement(def + "P_76", P76);

                if (P77 != 0) doc.AddElement(def + "P_77", P77);

                if (P78 != 0) doc.AddElement(def + "P_78", P78);

                if (P79 != 0) doc.AddElement(def + "P_79", P79);

                if (P80 != 0) doc.AddElement(def + "P_80", P80);

            }

            // Triggered by any non-zero amount or non-empty text among P81 to P88. Inside, P_81
            // appears only when non-zero, each text-and-amount pair when either half is set, and
            // P_88 always. Example: only P84 = "X" writes P_84 = X, P_85 = 0 and P_88 = 0.
            if (!(P81 == 0 && StringExt.IsNullOrEmpty(P82) && P83 == 0 && StringExt.IsNullOrEmpty(P84) && P85 == 0 &&
                 StringExt.IsNullOrEmpty(P86) && P87 == 0) || P88 != 0)
            {
                if (P81 != 0) doc.AddElement(def + "P_81", P81);

                if (!StringExt.IsNullOrEmpty(P82) || P83 != 0)
                {
                    doc.AddElement(def + "P_82", P82);
                    doc.AddElement(def + "P_83", P83);
                }

                if (!StringExt.IsNullOrEmpty(P84) || P85 != 0)
                {
                    doc.AddElement(def + "P_84", P84);
                    doc.AddElement(def + "P_85", P85);
                }
                if (!StringExt.IsNullOrEmpty(P86) || P87 != 0)
                {
                    doc.AddElement(def + "P_86", P86);
                    doc.AddElement(def + "P_87", P87);
                }

                doc.AddElement(def + "P_88", P88);

            }

            // P_89 to P_91 stand alone, each written only when non-zero.
            if (P89 != 0) doc.AddElement(def + "P_89", P89);
            if (P90 != 0) doc.AddElement(def + "P_90", P90);
            if (P91 != 0) doc.AddElement(def + "P_91", P91);

            // Once triggered, P_92 is always written; P_93 to P_95 only when non-zero.
            if (!(P92 == 0 && P93 == 0 && P94 == 0) || P95 != 0)
            {
                doc.AddElement(def + "P_92", P92);

                if (P93 != 0) doc.AddElement(def + "P_93", P93);
                if (P94 != 0) doc.AddElement(def + "P_94", P94);
                if (P95 != 0) doc.AddElement(def + "P_95", P95);
            }

            // Written unconditionally as the last position of PozycjeSzczegolowe.
            doc.AddElement(def + "P_96", P96_PITR);

            // Closes PozycjeSzczegolowe before the fixed Pouczenie value of 1 is added directly
            // under the root.
            doc.CloseElement(); // PozycjeSzczegolowe

            #endregion

            #region Footer

            // Pouczenie
            doc.AddElement(def + "Pouczenie", 1);

            #endregion

            return doc.root;
        }

        /// <summary>
        /// Reads the layout GenXml writes back into the properties. It expects Naglowek, Podmiot1,
        /// Podmiot2 with its OsobaFizyczna, and PozycjeSzczegolowe to be present; only
        /// AdresZamieszkania is treated as optional. Positions that GenXml leaves out when zero
        /// come back as whatever the XElementExt getters return for a missing element.
        /// </summary>
        protected override void ParseXml(XElement xdoc)
        {
            // pole is reused as the cursor for each section in turn, so each read below uses the
            // element assigned to it most recently.
            XElement pole;

            XElement naglowek = xdoc.Element(def + "Naglowek");

            P07_Cel = XElementExt.GetElementAsInt(naglowek, def + "CelZlozenia");
            P04_Rok = XElementExt.GetElementAsString(naglowek, def + "Rok");
            P06_UrzadSkarbowyKod = XElementExt.GetElementAsString(naglowek, def + "KodUrzedu");

            pole = xdoc.Element(def + "Podmiot1");
            // The payer kind is inferred from which child exists, OsobaNiefizyczna first; if
            // neither exists, P08 and the payer fields keep the values they had before the call.
            if (XElementExt.HasElement(pole, def + "OsobaNiefizyczna"))
            {
                pole = pole.Element(def + "OsobaNiefizyczna");


                P08_RodzajPlatnika = 1;
                // NIP is read from the def namespace here, matching GenXml's OsobaNiefizyczna
                // branch.
                P01_Nip = XElementExt.GetElementAsString(pole, def + "NIP");
                P09_Nazwa = XElementExt.GetElementAsString(pole, def + "PelnaNazwa");
            }
            else if (XElementExt.HasElement(pole, def + "OsobaFizyczna"))
            {
                pole = pole.Element(def + "OsobaFizyczna");

                P08_RodzajPlatnika = 2;
                // Both NIP and PESEL are read, though GenXml writes only one of them, so after a
                // round trip the other one holds whatever the getter returns for an absent
                // element.
                P01_Nip = XElementExt.GetElementAsString(pole, etd + "NIP");
                P01_Pesel = XElementExt.GetElementAsString(pole, etd + "PESEL");
                P10a_Imie = XElementExt.GetElementAsString(pole, etd + "ImiePierwsze");
                P10b_Nazwisko = XElementExt.GetElementAsString(pole, etd + "Nazwisko");
                P10c_DataUrodzenia = XElementExt.GetElementAsDateTime(pole, etd + "DataUrodzenia");
            }

            XElement podmiot2 = xdoc.Element(def + "Podmiot2");

            pole = podmiot2.Element(def + "OsobaFizyczna");

            P12_Nip = XElementExt.GetElementAsString(pole, etd + "NIP");
            P12_Pesel = XElementExt.GetElementAsString(pole, etd + "PESEL");
            // NrId, RodzajNrId and KodKrajuWydania are def-qualified children of the same
            // OsobaFizyczna element as the etd identity fields.
            P13_ZagranicznyNIP = XElementExt.GetElementAsString(pole, def + "NrId");
            P14_RodzajZagranicznegoNIPu = XElementExt.GetElementAsInt(pole, def + "RodzajNrId");
            P15_KrajWydaniaZagranicznegoNIPu = XElementExt.GetElementAsString(pole, def + "KodKrajuWydania");
            P16_Nazwisko = XElementExt.GetElementAsString(pole, etd + "Nazwisko");
            P17_Imie = XElementExt.GetElementAsString(pole, etd + "ImiePierwsze");
            P18_DataUrodzenia = XElementExt.GetElementAsDateTime(pole, etd + "DataUrodzenia");

            // The address is optional, matching GenXml, which writes it only when some address
            // field is set; when absent, the address properties keep their prior values.
            pole = podmiot2.Element(def + "AdresZamieszkania");

            if (pole != null)
            {
                P19_KrajKod = XElementExt.GetElementAsString(pole, def + "KodKraju");
                P20_Wojewodztwo = XElementExt.GetElementAsString(pole, def + "Wojewodztwo");
                P21_Powiat = XElementExt.GetElementAsString(pole, def + "Powiat");
                P22_Gmina = XElementExt.GetElementAsString(pole, def + "Gmina");
                P23_Ulica = XElementExt.GetElementAsString(pole, def + "Ulica");
                P24_NrDomu = XElementExt.GetElementAsString(pole, def + "NrDomu");
                P25_NrLokalu = XElementExt.GetElementAsString(pole, def + "NrLokalu");
                P26_Miejscowosc = XElementExt.GetElementAsString(pole, def + "Miejscowosc");
                P27_KodPocztowy = XElementExt.GetElementAsString(pole, def + "KodPocztowy");
            }

            // Every position from P_5 to P_96 is read here, including those that GenXml omits when
            // zero.
            pole = xdoc.Element(def + "PozycjeSzczegolowe");

            P05_NumerInformacji= XElementExt.GetElementAsInt(pole, def + "P_5");
            P11_RodzajObowiazkuPodatkowego= XElementExt.GetElementAsInt(pole, def + "P_11");
            P28_Koszty= XElementExt.GetElementAsInt(pole, def + "P_28");
            P29= XElementExt.GetElementAsDecimal(pole, def + "P_29");
            P30= XElementExt.GetElementAsDecimal(pole, def + "P_30");
            P31= XElementExt.GetElementAsDecimal(pole, def + "P_31");
            P32= XElementExt.GetElementAsDecimal(pole, def + "P_32");
            P33= XElementExt.GetElementAsDecimal(pole, def + "P_33");
            P34= XElementExt.GetElementAsDecimal(pole, def + "P_34");
            P35= XElementExt.GetElementAsDecimal(pole, def + "P_35");
            P36= XElementExt.GetElementAsDecimal(pole, def + "P_36");
            P37= XElementExt.GetElementAsDecimal(pole, def + "P_37");
            P38= XElementExt.GetElementAsDecimal(pole, def + "P_38");
            P39= XElementExt.GetElementAsDecimal(pole, def + "P_39");
            P40= XElementExt.GetElementAsDecimal(pole, def + "P_40");
            P41= XElementExt.GetElementAsDecimal(pole, def + "P_41");
            P42= XElementExt.GetElementAsDecimal(pole, def + "P_42");
            P43= XElementExt.GetElementAsDecimal(pole, def + "P_43");
            P44= XElementExt.GetElementAsDecimal(pole, def + "P_44");
            P45= XElementExt.GetElementAsDecimal(pole, def + "P_45");
            P46= XElementExt.GetElementAsDecimal(pole, def + "P_46");
            P47= XElementExt.GetElementAsDecimal(pole, def + "P_47");
            P48= XElementExt.GetElementAsDecimal(pole, def + "P_48");
            P49= XElementExt.GetElementAsDecimal(pole, def + "P_49");
            P50= XElementExt.GetElementAsDecimal(pole, def + "P_50");
            P51= XElementExt.GetElementAsDecimal(pole, def + "P_51");
            P52= XElementExt.GetElementAsDecimal(pole, def + "P_52");
            P53= XElementExt.GetElementAsDecimal(pole, def + "P_53");
            P54= XElementExt.GetElementAsDecimal(pole, def + "P_54");
            P55= XElementExt.GetElementAsDecimal(pole, def + "P_55");
            P56= XElementExt.GetElementAsDecimal(pole, def + "P_56");
            P57= XElementExt.GetElementAsDecimal(pole, def + "P_57");
            P58= XElementExt.GetElementAsDecimal(pole, def + "P_58");
            P59= XElementExt.GetElementAsDecimal(pole, def + "P_59");
            P60= XElementExt.GetElementAsDecimal(pole, def + "P_60");
            P61= XElementExt.GetElementAsDecimal(pole, def + "P_61");
            P62= XElementExt.GetElementAsDecimal(pole, def + "P_62");
            P63= XElementExt.GetElementAsDecimal(pole, def + "P_63");
            P64= XElementExt.GetElementAsDecimal(pole, def + "P_64");
            P65= XElementExt.GetElementAsDecimal(pole, def + "P_65");
            P66= XElementExt.GetElementAsDecimal(pole, def + "P_66");
            P67= XElementExt.GetElementAsDecimal(pole, def + "P_67");
            P68= XElementExt.GetElementAsDecimal(pole, def + "P_68");
            P69= XElementExt.GetElementAsDecimal(pole, def + "P_69");
            P70= XElementExt.GetElementAsDecimal(pole, def + "P_70");
            P71= XElementExt.GetElementAsDecimal(pole, def + "P_71");
            P72= XElementExt.GetElementAsDecimal(pole, def + "P_72");
            P73= XElementExt.GetElementAsDecimal(pole, def + "P_73");
            P74= XElementExt.GetElementAsDecimal(pole, def + "P_74");
            P75= XElementExt.GetElementAsDecimal(pole, def + "P_75");
            P76= XElementExt.GetElementAsDecimal(pole, def + "P_76");
            P77= XElementExt.GetElementAsDecimal(pole, def + "P_77");
            P78= XElementExt.GetElementAsDecimal(pole, def + "P_78");
            P79= XElementExt.GetElementAsDecimal(pole, def + "P_79");
            P80= XElementExt.GetElementAsDecimal(pole, def + "P_80");
            P81= XElementExt.GetElementAsDecimal(pole, def + "P_81");
            // P_82, P_84 and P_86 are read as strings, matching their property types.
            P82= XElementExt.GetElementAsString(pole, def + "P_82");
            P83= XElementExt.GetElementAsDecimal(pole, def + "P_83");
            P84= XElementExt.GetElementAsString(pole, def + "P_84");
            P85= XElementExt.GetElementAsDecimal(pole, def + "P_85");
            P86= XElementExt.GetElementAsString(pole, def + "P_86");
            P87= XElementExt.GetElementAsDecimal(pole, def + "P_87");
            P88= XElementExt.GetElementAsDecimal(pole, def + "P_88");
            P89= XElementExt.GetElementAsDecimal(pole, def + "P_89");
            P90= XElementExt.GetElementAsDecimal(pole, def + "P_90");
            P91= XElementExt.GetElementAsDecimal(pole, def + "P_91");
            P92= XElementExt.GetElementAsDecimal(pole, def + "P_92");
            P93= XElementExt.GetElementAsDecimal(pole, def + "P_93");
            P94= XElementExt.GetElementAsDecimal(pole, def + "P_94");
            P95= XElementExt.GetElementAsDecimal(pole, def + "P_95");
            P96_PITR = XElementExt.GetElementAsInt(pole, def + "P_96");

        }

        /// <summary>
        /// Emits one CSV record whose column order is the only thing that identifies each value, so
        /// inserting or reordering a call shifts every later column.
        /// </summary>
        public override string ToCsvString()
        {
            CsvWriter csv = new CsvWriter();
            csv.AppendField(P01_Nip);
            csv.AppendField(P01_Pesel);
            csv.AppendField(P04_Rok);
            csv.AppendField(P05_NumerInformacji);
            csv.AppendField(P06_UrzadSkarbowyKod);
            csv.AppendField(P07_Cel);
            csv.AppendField(P08_RodzajPlatnika);
            csv.AppendField(P09_Nazwa);
            // For the payer the surname comes before the first name, reversing the P10a/P10b
            // order, while the taxpayer's P16 surname and P17 first name keep numeric order.
            csv.AppendField(P10b_Nazwisko);
            csv.AppendField(P10a_Imie);
            // The DateTime is handed to CsvWriter as is, so its text form is decided there, not by
            // the yyyy-MM-dd format GenXml uses.
            csv.AppendField(P10c_DataUrodzenia);
            csv.AppendField(P11_RodzajObowiazkuPodatkowego);
            csv.AppendField(P12_Nip);
            csv.AppendField(P12_Pesel);
            csv.AppendField(P13_ZagranicznyNIP);
            csv.AppendField(P14_RodzajZagranicznegoNIPu);
            csv.AppendField(P15_KrajWydaniaZagranicznegoNIPu);
            csv.AppendField(P16_Nazwisko);
            csv.AppendField(P17_Imie);
            csv.AppendField(P18_DataUrodzenia);
            csv.AppendField(P19_KrajKod);
            csv.AppendField(P20_Wojewodztwo);
            csv.AppendField(P21_Powiat);
            csv.AppendField(P22_Gmina);
            csv.AppendField(P23_Ulica);
            csv.AppendField(P24_NrDomu);
            csv.AppendField(P25_NrLokalu);
            csv.AppendField(P26_Miejscowosc);
            csv.AppendField(P27_KodPocztowy);
            csv.AppendField(P28_Koszty);
            csv.AppendField(P29);
            csv.AppendField(P30);
            csv.AppendField(P31);
            csv.AppendField(P32);
            csv.AppendField(P33);
            csv.AppendField(P34);
            csv.AppendField(P35);
            csv.AppendField(P36);
            csv.AppendField(P37);
            csv.AppendField(P38);
            csv.AppendField(P39);
            csv.AppendField(P40);
            csv.AppendField(P41);
            csv.AppendField(P42);
            csv.AppendField(P43);
            csv.AppendField(P44);
            csv.AppendField(P45);
            csv.AppendField(P46);
            csv.AppendField(P47);
            csv.AppendField(P48);
            csv.AppendField(P49);
            csv.AppendField(P50);
            csv.AppendField(P51);
            csv.AppendField(P52);
            csv.AppendField(P53);
            csv.AppendField(P54);
            csv.AppendField(P55);
            csv.AppendField(P56);
            csv.AppendField(P57);
            csv.AppendField(P58);
            csv.AppendField(P59);
            csv.AppendField(P60);
            csv.AppendField(P61);
            csv.AppendField(P62);
            csv.AppendField(P63);
            csv.AppendField(P64);
            csv.AppendField(P65);
            csv.AppendField(P66);
            csv.AppendField(P67);
            csv.AppendField(P68);
            csv.AppendField(P69);
            csv.AppendField(P70);
            csv.AppendField(P71);
            csv.AppendField(P72);
            csv.AppendField(P73);
            csv.AppendField(P74);
            csv.AppendField(P75);
            csv.AppendField(P76);
            csv.AppendField(P77);
            csv.AppendField(P78);
            csv.AppendField(P79);
            csv.AppendField(P80);
            csv.AppendField(P81);
            csv.AppendField(P82);
            csv.AppendField(P83);
            csv.AppendField(P84);
            csv.AppendField(P85);
            csv.AppendField(P86);
            csv.AppendField(P87);
            csv.AppendField(P88);
            csv.AppendField(P89);
            csv.AppendField(P90);
            csv.AppendField(P91);
            csv.AppendField(P92);
            csv.AppendField(P93);
            csv.AppendField(P94);
            csv.AppendField(P95);
            csv.AppendField(P96_PITR);
            // The P97 and P98 name-and-position fields fill the last six columns.
            csv.AppendField(P97_Imie);
            csv.AppendField(P97_Nazwisko);
            csv.AppendField(P97_Stanowisko);
            csv.AppendField(P98_Imie);
            csv.AppendField(P98_Nazwisko);
            csv.AppendField(P98_Stanowisko);
            return csv.ToString();
        }

        /// <summary>
        /// Typed shortcut over the base class's generic Parse, fixed to this form type.
        /// </summary>
        public static PIT11_27 Parse(string xml)
        {
            return Parse<PIT11_27>(xml);
        }

        /// <summary>
        /// Maps a PIT11_26 onto this variant. The identity and address fields and positions up to
        /// P63 copy across by name. P64 to P69 and P95, which get no source value here, are set to
        /// 0, and the old P64 to P88 move up six places: old P64 becomes P70, old P76 becomes the
        /// text position P82, old P88 becomes P94.
        /// </summary>
        public static explicit operator PIT11_27(PIT11_26 s)
        {
            // A new instance leaves every property not assigned below at its default.
            PIT11_27 d = new PIT11_27();

            d.P01_Nip = s.P01_Nip;
            d.P01_Pesel = s.P01_Pesel;
            d.P04_Rok = s.P04_Rok;
            d.P05_NumerInformacji = s.P05_NumerInformacji;
            d.P06_UrzadSkarbowyKod = s.P06_UrzadSkarbowyKod;
            d.P06_UrzadSkarbowyNazwa = s.P06_UrzadSkarbowyNazwa;
            d.P07_Cel = s.P07_Cel;
            d.P08_RodzajPlatnika = s.P08_RodzajPlatnika;
            d.P09_Nazwa = s.P09_Nazwa;
            d.P10a_Imie = s.P10a_Imie;
            d.P10b_Nazwisko = s.P10b_Nazwisko;
            d.P10c_DataUrodzenia = s.P10c_DataUrodzenia;
            d.P11_RodzajObowiazkuPodatkowego = s.P11_RodzajObowiazkuPodatkowego;
            d.P12_Nip = s.P12_Nip;
            d.P12_Pesel = s.P12_Pesel;
            d.P13_ZagranicznyNIP = s.P13_ZagranicznyNIP;
            d.P14_RodzajZagranicznegoNIPu = s.P14_RodzajZagranicznegoNIPu;
            d.P15_KrajWydaniaZagranicznegoNIPu = s.P15_KrajWydaniaZagranicznegoNIPu;
            d.P16_Nazwisko = s.P16_Nazwisko;
            d.P17_Imie = s.P17_Imie;
            d.P18_DataUrodzenia = s.P18_DataUrodzenia;
            d.P19_KrajKod = s.P19_KrajKod;
            d.P19_KrajNazwa = s.P19_KrajNazwa;
            d.P20_Wojewodztwo = s.P20_Wojewodztwo;
            d.P21_Powiat = s.P21_Powiat;
            d.P22_Gmina = s.P22_Gmina;
            d.P23_Ulica = s.P23_Ulica;
            d.P24_NrDomu = s.P24_NrDomu;
            d.P25_NrLokalu = s.P25_NrLokalu;
            d.P26_Miejscowosc = s.P26_Miejscowosc;
            d.P27_KodPocztowy = s.P27_KodPocztowy;
            d.P28_Koszty = s.P28_Koszty;
            d.P29 = s.P29;
            d.P30 = s.P30;
            d.P31 = s.P31;
            d.P32 = s.P32;
            d.P33 = s.P33;
            d.P34 = s.P34;
            d.P35 = s.P35;
            d.P36 = s.P36;
            d.P37 = s.P37;
            d.P38 = s.P38;
            d.P39 = s.P39;
            d.P40 = s.P40;
            d.P41 = s.P41;
            d.P42 = s.P42;
            d.P43 = s.P43;
            d.P44 = s.P44;
            d.P45 = s.P45;
            d.P46 = s.P46;
            d.P47 = s.P47;
            d.P48 = s.P48;
            d.P49 = s.P49;
            d.P50 = s.P50;
            d.P51 = s.P51;
            d.P52 = s.P52;
            d.P53 = s.P53;
            d.P54 = s.P54;
            d.P55 = s.P55;
            d.P56 = s.P56;
            d.P57 = s.P57;
            d.P58 = s.P58;
            d.P59 = s.P59;
            d.P60 = s.P60;
            d.P61 = s.P61;
            d.P62 = s.P62;
            d.P63 = s.P63;
            // Zeroing P64 to P69 also means GenXml writes neither of the groups built from them
            // for a converted form.
            d.P64 = 0;
            d.P65 = 0;
            d.P66 = 0;
            d.P67 = 0;
            d.P68 = 0;
            d.P69 = 0;
            // Offset of six: d.P(n+6) receives s.P(n) for every n from 64 to 88.
            d.P70 = s.P64;
            d.P71 = s.P65;
            d.P72 = s.P66;
            d.P73 = s.P67;
            d.P74 = s.P68;
            d.P75 = s.P69;
            d.P76 = s.P70;
            d.P77 = s.P71;
            d.P78 = s.P72;
            d.P79 = s.P73;
            d.P80 = s.P74;
            d.P81 = s.P75;
            // Old P76, P78 and P80 feed the string positions P82, P84 and P86, so those source
            // members must stay assignable to string.
            d.P82 = s.P76;
            d.P83 = s.P77;
            d.P84 = s.P78;
            d.P85 = s.P79;
            d.P86 = s.P80;
            d.P87 = s.P81;
            d.P88 = s.P82;
            d.P89 = s.P83;
            d.P90 = s.P84;
            d.P91 = s.P85;
            d.P92 = s.P86;
            d.P93 = s.P87;
            d.P94 = s.P88;
            // P95 gets no source value and stays 0, so GenXml writes it only if it is set after
            // the conversion.
            d.P95 = 0;
            // P96_PITR and the two name-and-position sets shift by seven instead of six: 89 to 96,
            // 90 to 97 and 91 to 98.
            d.P96_PITR = s.P89_PITR;
            d.P97_Imie = s.P90_Imie;
            d.P97_Nazwisko = s.P90_Nazwisko;
            d.P97_Stanowisko = s.P90_Stanowisko;
            d.P98_Imie = s.P91_Imie;
            d.P98_Nazwisko = s.P91_Nazwisko;
            d.P98_Stanowisko = s.P91_Stanowisko;
            return d;
        }
    }
}
