using System;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
    /// <summary>
    /// PIT-11
    /// </summary>
    public class PIT11_23 : FormBase, IFormInfo
    {
        #region Metadata
        string IFormInfo.Typ { get { return "PIT-11"; } }
        string IFormInfo.Wersja { get { return "23"; } }
        string IFormInfo.KodSystemowy { get { return "PIT-11 (23)"; } }
        string IFormInfo.WersjaSchemy { get { return "1-0E"; } }
        XNamespace def = "http://crd.gov.pl/wzor/2016/01/11/3066/";
        XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2011/06/21/eD/DefinicjeTypy/";
        #endregion

        #region Properties
        /// <summary>
        /// płatnik.NIP
        /// </summary>
        public string P01_Nip { get; set; }
        /// <summary>
        /// Rok
        /// </summary>
        public string P04_Rok { get; set; }
        /// <summary>
        /// Urząd Skarbowy
        /// </summary>
        public string P05_UrzadSkarbowyNazwa { get; set; }
        /// <summary>
        /// Urząd Skarbowy
        /// </summary>
        public string P05_UrzadSkarbowyKod { get; set; }
        /// <summary>
        /// Cel złożenia
        /// </summary>
        public int P06_Cel { get; set; }
        /// <summary>
        /// 1 - Osoba niefizyczna (np. urząd); 2 - Osoba fizyczna (np. przedsiębiorstwo)
        /// </summary>
        public int P07_RodzajPlatnika { get; set; }
        /// <summary>
        /// Pełna nazwa
        /// </summary>
        public string P08a_Nazwa { get; set; }
        /// <summary>
        /// płatnik.podmiot2.REGON
        /// </summary>
        public string P08b_Regon { get; set; }
        /// <summary>
        /// Imię pierwsze
        /// </summary>
        public string P09a_Imie { get; set; }
        /// <summary>
        /// Nazwisko
        /// </summary>
        public string P09b_Nazwisko { get; set; }
        /// <summary>
        /// Data urodzenia
        /// </summary>
        public DateTime P09c_DataUrodzenia { get; set; }
        /// <summary>
        /// Rodzaj obowiązku podatkowego
        /// </summary>
        public int P10_RodzajObowiazkuPodatkowego { get; set; }
        /// <summary>
        /// Identyfikator podatkowy NIP (dotyczy podatnika będącego osobą fizyczną). Jeżeli podatnik nie posiada NIP, należy wypełnić P_11.
        /// </summary>
        public string P11_Nip { get; set; }
        /// <summary>
        /// Identyfikator podatkowy NIP (dotyczy podatnika będącego osobą fizyczną). Jeżeli podatnik nie posiada NIP, należy wypełnić P_11.
        /// </summary>
        public string P11_Pesel { get; set; }
        /// <summary>
        /// Numer identyfikacyjny, o którym mowa w art. 41 ust. 1 ustawy z dnia 9 listopada 2000 r. o utworzeniu Polskiej Agencji Rozwoju Przedsiębiorczości (tekst jedn.: Dz. U. z 2006 r. Nr 163, poz. 1158 z późn. zm.), nadany podatnikowi przez kraj wymieniony w P_14A
        /// </summary>
        public string P12_ZagranicznyNIP { get; set; }
        /// <summary>
        /// płatnik.osoba.podatnik.osobaFizyczna.NrIdOsFiz.RodzajNrId.RodzajNrId_
        /// </summary>
        public int P13_RodzajZagranicznegoNIPu { get; set; }
        /// <summary>
        /// Kraj wydania zagranicznego identyfikatora podatkowego 
        /// </summary>
        public string P14_KrajWydaniaZagranicznegoNIPu { get; set; }
        /// <summary>
        /// Nazwisko
        /// </summary>
        public string P15_Nazwisko { get; set; }
        /// <summary>
        /// Imię pierwsze
        /// </summary>
        public string P16_Imie { get; set; }
        /// <summary>
        /// Data urodzenia
        /// </summary>
        public DateTime P17_DataUrodzenia { get; set; }
        /// <summary>
        /// Kraj
        /// </summary>
        public string P18_KrajNazwa { get; set; }
        /// <summary>
        /// Kraj
        /// </summary>
        public string P18_KrajKod { get; set; }
        /// <summary>
        /// Województwo
        /// </summary>
        public string P19_Wojewodztwo { get; set; }
        /// <summary>
        /// Powiat
        /// </summary>
        public string P20_Powiat { get; set; }
        /// <summary>
        /// Gmina
        /// </summary>
        public string P21_Gmina { get; set; }
        /// <summary>
        /// Ulica
        /// </summary>
        public string P22_Ulica { get; set; }
        /// <summary>
        /// Numer domu
        /// </summary>
        public string P23_NrDomu { get; set; }
        /// <summary>
        /// Numer lokalu
        /// </summary>
        public string P24_NrLokalu { get; set; }
        /// <summary>
        /// Miejscowość
        /// </summary>
        public string P25_Miejscowosc { get; set; }
        /// <summary>
        /// Kod pocztowy
        /// </summary>
        public string P26_KodPocztowy { get; set; }
        /// <summary>
        /// Poczta
        /// </summary>
        public string P27_Poczta { get; set; }
        /// <summary>
        /// Rodzaj kosztów uzyskania przychodów:
        /// </summary>
        public int P28_Koszty { get; set; }
        /// <summary>
        /// Przychód ogółem
        /// </summary>
        public decimal P29 { get; set; }
        /// <summary>
        /// Z ogólnej kwoty przychodu: z tytułu stosunku służbowego, stosunku pracy oraz z tytułu pobierania nauki w szkole dla dorosłych lub uczelni bez obowiązku łączenia się z danym zakładem pracy (jeżeli wynagrodzenie pobiera się z przerwami, należy wykazać przychody osiągnięte od początku roku i podać liczbę dni niepobierania wynagrodzenia zasadniczego z tytułu przerw w wykonywaniu pracy łącznie - w pozycji 31)
        /// </summary>
        public decimal P30 { get; set; }
        /// <summary>
        /// płatnik.podatnik.zal1
        /// </summary>
        public decimal P31 { get; set; }
        /// <summary>
        /// Z ogólnej kwoty przychodu: z tytułu odpłatnego zbycia nieruchomości, ich części lub udziału w nieruchomości oraz spadkobrania wkładu budowlanego lub mieszkaniowego
        /// </summary>
        public decimal P32 { get; set; }
        /// <summary>
        /// płatnik.podatnik.zal2
        /// </summary>
        public decimal P33 { get; set; }
        /// <summary>
        /// Składka na ubezpieczenie emerytalne
        /// </summary>
        public decimal P34 { get; set; }
        /// <summary>
        /// Składka na ubezpieczenie rentowe
        /// </summary>
        public decimal P35 { get; set; }
        /// <summary>
        /// Składka na ubezpieczenie chorobowe
        /// </summary>
        public decimal P36 { get; set; }
        /// <summary>
        /// Składka na ubezpieczenie zdrowotne obliczona od przychodów wskazanych w P_32
        /// </summary>
        public decimal P37 { get; set; }
        /// <summary>
        /// Składka na ubezpieczenie zdrowotne odliczona od przychodów wskazanych w P_29
        /// </summary>
        public decimal P38 { get; set; }
        /// <summary>
        /// Składka na ubezpieczenie zdrowotne zapłacona w roku podatkowym
        /// </summary>
        public decimal P39 { get; set; }
        /// <summary>
        /// Składki na ubezpieczenie społeczne odprowadzone w roku podatkowym
        /// </summary>
        public decimal P40 { get; set; }
        /// <summary>
        /// Składki na ubezpieczenie społeczne pracownicze opłacane w roku podatkowym
        /// </summary>
        public decimal P41 { get; set; }
        /// <summary>
        /// Potrącone koszty uzyskania przychodu
        /// </summary>
        public decimal P42 { get; set; }
        /// <summary>
        /// Przychód
        /// </summary>
        public decimal P43 { get; set; }
        /// <summary>
        /// Koszty uzyskania przychodów
        /// </summary>
        public decimal P44 { get; set; }
        /// <summary>
        /// Dochód
        /// </summary>
        public decimal P45 { get; set; }
        /// <summary>
        /// Przychód
        /// </summary>
        public decimal P46 { get; set; }
        /// <summary>
        /// Koszty uzyskania przychodów
        /// </summary>
        public decimal P47 { get; set; }
        /// <summary>
        /// Dochód
        /// </summary>
        public decimal P48 { get; set; }
        /// <summary>
        /// Z tytułu prowadzenia badań i prac rozwojowych w przypadku przewoźnika drogowego
        /// </summary>
        public decimal P49 { get; set; }
        /// <summary>
        /// Koszty prowadzenia badań i prac rozwojowych w przypadku przewoźnika drogowego wymienione w art. 26 ust. 1 pkt 1 ustawy, uzyskane w danym roku podatkowym
        /// </summary>
        public decimal P50 { get; set; }
        /// <summary>
        /// Różnica między przychodem (P_53) a prowadzenia badań i prac rozwojowych (P_49)
        /// </summary>
        public decimal P51 { get; set; }
        /// <summary>
        /// Dochód
        /// </summary>
        public decimal P52 { get; set; }
        /// <summary>
        /// Suma przychodów wykazanych w P_29, P_32, P_43 i P_46
        /// </summary>
        public decimal P53 { get; set; }
        /// <summary>
        /// Suma kosztów uzyskania przychodów w przypadkach określonych w art. 22 ust. 9 ustawy i koszty prowadzenia badań i prac rozwojowych w przypadku przewoźnika drogowego - wymienione w art. 26 ust. 1 pkt 1 ustawy, wykazane odpowiednio w P_30, P_31, P_47 i P_50
        /// </summary>
        public decimal P54 { get; set; }
        /// <summary>
        /// Suma dochodów - różnica wartości wykazanych w P_53 i P_54
        /// </summary>
        public decimal P55 { get; set; }
        /// <summary>
        /// Kwota ulgi
        /// </summary>
        public decimal P56 { get; set; }
        /// <summary>
        /// Odpisy od przychodów zlikwidowanego zakładu pracy chronionej
        /// </summary>
        public decimal P57 { get; set; }
        /// <summary>
        /// Poniesione straty zaliczone do kosztów uzyskania przychodów
        /// </summary>
        public decimal P58 { get; set; }
        /// <summary>
        /// Koszty finansowania działalności twórczej artysty
        /// </summary>
        public decimal P59 { get; set; }
        /// <summary>
        /// Z tytułu prowadzenia badań i prac rozwojowych w przypadku przewoźnika drogowego
        /// </summary>
        public decimal P60 { get; set; }
        /// <summary>
        /// Koszty prowadzenia badań i prac rozwojowych w przypadku przewoźnika drogowego wymienione w art. 26 ust. 1 pkt 1 ustawy, uzyskane w danym roku podatkowym
        /// </summary>
        public decimal P61 { get; set; }
        /// <summary>
        /// Różnica między przychodami (P_60) a kosztami prowadzenia badań i prac rozwojowych (P_49)
        /// </summary>
        public decimal P62 { get; set; }
        /// <summary>
        /// Dochód
        /// </summary>
        public decimal P63 { get; set; }
        /// <summary>
        /// Suma przychodów wykazanych w P_29, P_32, P_43 i P_46
        /// </summary>
        public decimal P64 { get; set; }
        /// <summary>
        /// Suma kosztów uzyskania przychodów w przypadkach określonych w art. 22 ust. 9 ustawy i koszty prowadzenia badań i prac rozwojowych w przypadku przewoźnika drogowego - wymienione w art. 26 ust. 1 pkt 1 ustawy, wykazane odpowiednio w P_30, P_31, P_47 i P_61
        /// </summary>
        public decimal P65 { get; set; }
        /// <summary>
        /// Suma dochodów - różnica wartości wykazanych w P_64 i P_65
        /// </summary>
        public decimal P66 { get; set; }
        /// <summary>
        /// Odpisy od przychodów zlikwidowanego zakładu pracy chronionej
        /// </summary>
        public decimal P67 { get; set; }
        /// <summary>
        /// Poniesione straty zaliczone do kosztów uzyskania przychodów
        /// </summary>
        public decimal P68 { get; set; }
        /// <summary>
        /// Koszty finansowania działalności twórczej artysty
        /// </summary>
        public decimal P69 { get; set; }
        /// <summary>
        /// Suma dochodów zwolnionych
        /// </summary>
        public decimal P70 { get; set; }
        /// <summary>
        /// Suma ulg w podatku w podatku
        /// </summary>
        public decimal P71 { get; set; }
        /// <summary>
        /// płatnik.podatnik.zal7
        /// </summary>
        public decimal P72 { get; set; }
        /// <summary>
        /// Kwota zmniejszająca podstawę obliczenia podatku
        /// </summary>
        public decimal P73 { get; set; }
        /// <summary>
        /// Kwota do potrącenia
        /// </summary>
        public decimal P74 { get; set; }
        /// <summary>
        /// płatnik.podatnik.zal8
        /// </summary>
        public decimal P75 { get; set; }
        /// <summary>
        /// Prawo do zwrotu kwoty stanowiącej różnicę między kwotą określoną w P_72 a sumą trzech kolejnych rat, z uwzględnieniem kwoty zmniejszającej podstawę obliczenia podatku (P_73) i kwoty do potrącenia z kolejnych rat miesięcznych (P_74). Jeżeli nie dotyczy, należy wpisać 3 ();  W przypadku kwot wyrażonych w walutach obcych należy je przeliczyć na złote po średnim kursie NBP obowiązującym w dniu 31 grudnia roku podatkowego, zgodnie z art. 11a ust. 1 ustawy o zmianie ustawy o podatku dochodowym od osób fizycznych, niektórych innych ustaw oraz uchyleniu niektórych ustaw (Dz.U. nr 249, poz. 1664).
        /// </summary>
        public int P76_PITR { get; set; }

        /// <summary>
        /// Imię pierwsze
        /// </summary>
        public string P77_Imie { get; set; }
        /// <summary>
        /// Nazwisko
        /// </summary>
        public string P78_Nazwisko { get; set; }
        #endregion

        /// <summary>
        /// Builds the declaration with XWriter, where the position of each StartElement and
        /// CloseElement decides the nesting. Every StartElement must be matched by one CloseElement
        /// before the next sibling section opens, or the later sections end up inside the earlier
        /// ones.
        /// </summary>
        protected override XElement GenXml()
        {
            var ew = new XWriter();
            ew.CreateDocument(def + "Deklaracja");
            ew.AddAttribute(XNamespace.Xmlns + "etd", etd);
            ew.StartElement(def + "Naglowek");
            ew.StartElement(def + "KodFormularza");
            ew.AddAttribute("kodPodatku", "PIT");
            ew.AddAttribute("kodSystemowy", "PIT-11 (23)");
            ew.AddAttribute("rodzajZobowiazania", "Z");
            ew.AddAttribute("wersjaSchemy", "1-0E");
            ew.AddText("PIT-11");
            ew.CloseElement(); // 2
            ew.AddElement(def + "WariantFormularza", "23");
            ew.AddElement(def + "CelZlozenia", new XAttribute("poz", "P_6"), P06_Cel);
            ew.AddElement(def + "Rok", P04_Rok);
            ew.AddElement(def + "KodUrzedu", P05_UrzadSkarbowyKod);
            ew.CloseElement(); //1

            //PODMIOT 1
            ew.StartElement(def + "Podmiot1");
            ew.AddAttribute("rola", "Płatnik");
            // P07 picks which payer structure is written: 1 gives OsobaNiefizyczna and 2 gives
            // OsobaFizyczna. Any other value leaves Podmiot1 with only its rola attribute and no
            // payer data.
            if (P07_RodzajPlatnika == 1)
            {
                // A non-natural-person payer takes its NIP, name and REGON from the etd namespace.
                // A natural-person payer, in the branch below, takes its elements from def. ParseXml
                // reads them back from the same namespaces.
                ew.StartElement(def + "OsobaNiefizyczna");
                ew.AddElement(etd + "NIP", P01_Nip);
                ew.AddElement(etd + "PelnaNazwa", P08a_Nazwa);
                // REGON is left out when it is null or empty. The element is never written empty.
                if (!P08b_Regon.IsNullOrEmpty()) ew.AddElement(etd + "REGON", P08b_Regon);
                ew.CloseElement();
            }
            else if (P07_RodzajPlatnika == 2)
            {
                ew.StartElement(def + "OsobaFizyczna");
                ew.AddElement(def + "NIP", P01_Nip);
                ew.AddElement(def + "ImiePierwsze", P09a_Imie);
                ew.AddElement(def + "Nazwisko", P09b_Nazwisko);
                // Dates are written as yyyy-MM-dd. A default DateTime comes out as 0001-01-01.
                ew.AddElement(def + "DataUrodzenia", P09c_DataUrodzenia.ToString("yyyy-MM-dd"));
                ew.CloseElement();
            }
            ew.CloseElement(); //1

            //PODMIOT 2
            /* P12, P13 i P14 wymagane tylko dla osób zagranicznych */
            ew.StartElement(def + "Podmiot2");
            ew.AddAttribute("rola", "Podatnik");
            ew.StartElement(def + "OsobaFizyczna");
            // NIP wins over PESEL: when both are set, only NIP is written and PESEL is dropped
            // from the output. When neither is set, a PESEL element is still written, carrying
            // whatever P11_Pesel holds.
            if (!P11_Nip.IsNullOrEmpty())
                ew.AddElement(def + "NIP", P11_Nip);
            else ew.AddElement(def + "PESEL", P11_Pesel);
            ew.AddElement(def + "ImiePierwsze", P16_Imie);
            ew.AddElement(def + "Nazwisko", P15_Nazwisko);
            ew.AddElement(def + "DataUrodzenia", P17_DataUrodzenia.ToString("yyyy-MM-dd"));
            // If any one of P12, P13 or P14 is set, all three are written together, so a filled-in
            // country with no number still produces NrId and RodzajNrId elements. P13 counts as
            // set when it is not 0.
            if (!P12_ZagranicznyNIP.IsNullOrEmpty() || P13_RodzajZagranicznegoNIPu != 0 ||
                !P14_KrajWydaniaZagranicznegoNIPu.IsNullOrEmpty())
            {
                ew.AddElement(def + "NrId", new XAttribute("poz", "P_12"),
                    P12_ZagranicznyNIP);
                ew.AddElement(def + "RodzajNrId", new XAttribute("poz", "P_13"),
                    P13_RodzajZagranicznegoNIPu);
                ew.AddElement(def + "KodKrajuWydania", new XAttribute("poz", "P_14A"),
                    P14_KrajWydaniaZagranicznegoNIPu);
            }
            // This closes OsobaFizyczna only. Podmiot2 stays open so that AdresZamieszkania
            // becomes its child, and the CloseElement after the address closes Podmiot2.
            ew.CloseElement();

            // The address block is written only when at least one address field is filled.
            // P18_KrajNazwa is not checked because only the country code goes into the XML.
            if (!P18_KrajKod.IsNullOrEmpty() || !P19_Wojewodztwo.IsNullOrEmpty() || !P20_Powiat.IsNullOrEmpty() ||
                !P21_Gmina.IsNullOrEmpty() || !P22_Ulica.IsNullOrEmpty() || !P23_NrDomu.IsNullOrEmpty() ||
                !P24_NrLokalu.IsNullOrEmpty() || !P25_Miejscowosc.IsNullOrEmpty() || !P26_KodPocztowy.IsNullOrEmpty() ||
                !P27_Poczta.IsNullOrEmpty())
            {
                ew.StartElement(def + "AdresZamieszkania");
                ew.AddAttribute("rodzajAdresu", "RAD");
                // KodKraju and Miejscowosc are written even when they are empty,
                // because the block was opened on the strength of another field. Every other
                // address element is written only when it has a value.
                ew.AddElement(def + "KodKraju", new XAttribute("poz", "P_18A"), P18_KrajKod);
                if (!P19_Wojewodztwo.IsNullOrEmpty())
                    ew.AddElement(def + "Wojewodztwo", P19_Wojewodztwo);
                if (!P20_Powiat.IsNullOrEmpty())
                    ew.AddElement(def + "Powiat", P20_Powiat);
                if (!P21_Gmina.IsNullOrEmpty())
                    ew.AddElement(def + "Gmina", P21_Gmina);
                if (!P22_Ulica.IsNullOrEmpty())
                    ew.AddElement(def + "Ulica", new XAttribute("poz", "P_22"), P22_Ulica);
                if (!P23_NrDomu.IsNullOrEmpty())
                    ew.AddElement(def + "NrDomu", new XAttribute("poz", "P_23"), P23_NrDomu);
                if (!P24_NrLokalu.IsNullOrEmpty())
                    ew.AddElement(def + "NrLokalu", new XAttribute("poz", "P_24"), P24_NrLokalu);
                ew.AddElement(def + "Miejscowosc", new XAttribute("poz", "P_25"), P25_Miejscowosc);
                if (!P26_KodPocztowy.IsNullOrEmpty())
                    ew.AddElement(def + "KodPocztowy", new XAttribute("poz", "P_26"), P26_KodPocztowy);
                if (!P27_Poczta.IsNullOrEmpty())
                    ew.AddElement(def + "Poczta", P27_Poczta);
                ew.CloseElement();
            }
            ew.CloseElement(); //1

            //Pozycje szczegolowe
            ew.StartElement(def + "PozycjeSzczegolowe");
            ew.AddElement(def + "P_10", P10_RodzajObowiazkuPodatkowego);
            // P_28 to P_35 form one group that is emitted only when a cost type from 1 to 4 is set
            // or one of the amounts P29 to P35 is nonzero. For example, P28 = 0 with P29 = 0 and
            // all the others 0 writes nothing from this group.
            if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4 ||
                P29 != 0 || P30 != 0 || P31 != 0 || P32 != 0 || P33 != 0 || P34 != 0 || P35 != 0)
            {
                // P_28 is written only for the values 1 to 4. Any other value, 0 included, is left
                // out even when the amounts force the group to be written.
                if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4)
                    ew.AddElement(def + "P_28", P28_Koszty);
                // Inside a group, some positions are always written, even as 0, while others such
                // as P_30 and P_32 appear only when nonzero. Each group below follows its own
                // fixed mix of these two rules.
                ew.AddElement(def + "P_29", P29);
                if (P30 != 0) ew.AddElement(def + "P_30", P30);
                ew.AddElement(def + "P_31", P31);
                if (P32 != 0) ew.AddElement(def + "P_32", P32);
                ew.AddElement(def + "P_33", P33);
                // P_34 and P_35 always go out as a pair. For example, P34 = 0 with P35 = 12.50
                // writes both elements, P_34 as 0.
                if (P34 != 0 || P35 != 0)
                {
                    ew.AddElement(def + "P_34", P34);
                    ew.AddElement(def + "P_35", P35);
                }
            }
            // Each group below is triggered when any of its members is nonzero, and the positions
            // are written in ascending order. Keeping that order matters because the output
            // follows the form's position sequence.
            if (P36 != 0 || P37 != 0 || P38 != 0)
            {
                ew.AddElement(def + "P_36", P36);
                ew.AddElement(def + "P_37", P37);
                ew.AddElement(def + "P_38", P38);
            }
            if (P39 != 0 || P40 != 0 || P41 != 0 || P42 != 0)
            {
                ew.AddElement(def + "P_39", P39);
                ew.AddElement(def + "P_40", P40);
                if (P41 != 0) ew.AddElement(def + "P_41", P41);
                ew.AddElement(def + "P_42", P42);
            }
            if (P43 != 0 || P44 != 0 || P45 != 0)
            {
                ew.AddElement(def + "P_43", P43);
                ew.AddElement(def + "P_44", P44);
                ew.AddElement(def + "P_45", P45);
            }
            if (P46 != 0 || P47 != 0 || P48 != 0)
            {
                ew.AddElement(def + "P_46", P46);
                ew.AddElement(def + "P_47", P47);
                ew.AddElement(def + "P_48", P48);
            }
            if (P49 != 0 || P50 != 0 || P51 != 0 || P52 != 0)
            {
                ew.AddElement(def + "P_49", P49);
                if (P50 != 0) ew.AddElement(def + "P_50", P50);
                ew.AddElement(def + "P_51", P51);
                ew.AddElement(def + "P_52", P52);
            }
            if (P53 != 0 || P54 != 0 || P55 != 0 || P56 != 0)
            {
                ew.AddElement(def + "P_53", P53);
                if (P54 != 0) ew.AddElement(def + "P_54", P54);
                ew.AddElement(def + "P_55", P55);
                ew.AddElement(def + "P_56", P56);
            }
            // P_60 and P_61 belong to the P_57 group. They are written only inside it, and only as
            // a pair.
            if (P57 != 0 || P58 != 0 || P59 != 0 || P60 != 0 || P61 != 0)
            {
                ew.AddElement(def + "P_57", P57);
                ew.AddElement(def + "P_58", P58);
                ew.AddElement(def + "P_59", P59);
                if (P60 != 0 || P61 != 0)
                {
                    ew.AddElement(def + "P_60", P60);
                    ew.AddElement(def + "P_61", P61);
                }
            }
            if (P62 != 0 || P63 != 0 || P64 != 0 || P65 != 0)
            {
                ew.AddElement(def + "P_62", P62);
                if (P63 != 0) ew.AddElement(def + "P_63", P63);
                ew.AddElement(def + "P_64", P64);
                ew.AddElement(def + "P_65", P65);
            }
            if (P66 != 0 || P67 != 0 || P68 != 0 || P69 != 0)
            {
                ew.AddElement(def + "P_66", P66);
                ew.AddElement(def + "P_67", P67);
                if (P68 != 0) ew.AddElement(def + "P_68", P68);
                ew.AddElement(def + "P_69", P69);
            }
            if (P70 != 0 || P71 != 0)
            {
                ew.AddElement(def + "P_70", P70);
                if (P71 != 0) ew.AddElement(def + "P_71", P71);
            }
            if (P72 != 0 || P73 != 0)
            {
                ew.AddElement(def + "P_72", P72);
                if (P73 != 0) ew.AddElement(def + "P_73", P73);
            }
            // P_74 and P_75 have no group and are left out when they are 0.
            if (P74 != 0) ew.AddElement(def + "P_74", P74);
            if (P75 != 0) ew.AddElement(def + "P_75", P75);
            // P_76 is always written, so a 0 is emitted when the field was never set.
            ew.AddElement(def + "P_76", P76_PITR);
            ew.CloseElement();
            // The fixed notice text closes the document after PozycjeSzczegolowe.
            ew.AddElement(def + "Pouczenie", "Za uchybienie obowiązkom płatnika grozi odpowiedzialność przewidziana w Kodeksie karnym skarbowym.");
            // ew.root holds the document element created by CreateDocument, with all the sections
            // above as its children.
            return ew.root;
        }

        #region Old XML Gen
        /// <summary>
        /// This builds the same declaration with nested XElement constructors, then appends the
        /// foreign-ID, address and position elements afterwards. Nothing in this class calls it.
        /// </summary>
        protected XElement GenXml_Old()
        {
        var deklaracja = new XElement(def + "Deklaracja",
            new XAttribute(XNamespace.Xmlns + "etd", etd),
            new XElement(def + "Naglowek", /*1*/
                new XElement(def + "KodFormularza", /*2*/
                    new XAttribute("kodPodatku", "PIT"),
                    new XAttribute("kodSystemowy", "PIT-11 (23)"),
                    new XAttribute("rodzajZobowiazania", "Z"),
                    new XAttribute("wersjaSchemy", "1-0E"),
                    "PIT-11"
                ),
                new XElement(def + "WariantFormularza", "23"),
                new XElement(def + "CelZlozenia",
                    new XAttribute("poz", "P_6"),
                    P06_Cel
                ),
                new XElement(def + "Rok", P04_Rok),
                new XElement(def + "KodUrzedu", P05_UrzadSkarbowyKod)
            ),
            new XElement(def + "Podmiot1",
                new XAttribute("rola", "Płatnik"),
                P07_RodzajPlatnika == 1 ?
                    new XElement (def + "OsobaNiefizyczna",
                        new XElement(etd + "NIP", P01_Nip),
                        new XElement(etd + "PelnaNazwa", P08a_Nazwa),
                        P08b_Regon != "" ? new XElement(etd + "REGON", P08b_Regon) : null
                    ) :
                    new XElement(def + "OsobaFizyczna",
                        new XElement(def + "NIP", P01_Nip),
                        new XElement(def + "ImiePierwsze", P09a_Imie),
                        new XElement(def + "Nazwisko", P09b_Nazwisko),
                        new XElement(def + "DataUrodzenia", P09c_DataUrodzenia.ToString("yyyy-MM-dd"))
                    )
            ),
            new XElement(def + "Podmiot2",
                new XAttribute("rola", "Podatnik"),
                new XElement(def + "OsobaFizyczna",
                    !P11_Pesel.IsNullOrEmpty() ? new XElement(def + "PESEL", P11_Pesel) : null,
                    !P11_Nip.IsNullOrEmpty() ? new XElement(def + "NIP", P11_Nip) : null,
                    new XElement(def + "ImiePierwsze", P16_Imie),
                    new XElement(def + "Nazwisko", P15_Nazwisko),
                    new XElement(def + "DataUrodzenia", P17_DataUrodzenia.ToString("yyyy-MM-dd")) 
                )
            ),
            /* P12, P13 i P14 wymagane tylko dla osób zagranicznych */
            new XElement(def + "PozycjeSzczegolowe",
                new XElement(def + "P_10", P10_RodzajObowiazkuPodatkowego)
            ),
            new XElement(def + "Pouczenie", "Za uchybienie obowiązkom płatnika grozi odpowiedzialność przewidziana w Kodeksie karnym skarbowym.")
        );
            if (!P12_ZagranicznyNIP.IsNullOrEmpty() || P13_RodzajZagranicznegoNIPu != 0 ||
                    !P14_KrajWydaniaZagranicznegoNIPu.IsNullOrEmpty())
            {
                // The foreign-ID elements are added after DataUrodzenia, so they keep the same
                // position as in GenXml.
                var osoba = deklaracja.Element(def + "Podmiot2").Element(def + "OsobaFizyczna");
                osoba.Add(new XElement(def + "NrId",
                        new XAttribute("poz", "P_12"),
                        P12_ZagranicznyNIP
                    ));
                osoba.Add(new XElement(def + "RodzajNrId",
                        new XAttribute("poz", "P_13"),
                        P13_RodzajZagranicznegoNIPu
                    ));
                osoba.Add(new XElement(def + "KodKrajuWydania",
                        new XAttribute("poz", "P_14A"),
                        P14_KrajWydaniaZagranicznegoNIPu
                    ));
            }
            var podmiot2 = deklaracja.Element(def + "Podmiot2");
            // In this builder the address block is always added, whether or not any address field
            // is set.
            podmiot2.Add(new XElement(def + "AdresZamieszkania",
                    new XAttribute("rodzajAdresu", "RAD"),
                    new XElement(def + "KodKraju",
                        new XAttribute("poz", "P_18A"),
                        P18_KrajKod
                    ),
                    !P19_Wojewodztwo.IsNullOrEmpty() ? new XElement(def + "Wojewodztwo", P19_Wojewodztwo) : null,
                    !P20_Powiat.IsNullOrEmpty() ? new XElement(def + "Powiat", P20_Powiat) : null,
                    !P21_Gmina.IsNullOrEmpty() ? new XElement(def + "Gmina", P21_Gmina) : null,
                    !P22_Ulica.IsNullOrEmpty() ? new XElement(def + "Ulica",
                        new XAttribute("poz", "P_22"),
                        P22_Ulica
                    ) : null,
                    !P23_NrDomu.IsNullOrEmpty() ? new XElement(def + "NrDomu",
                        new XAttribute("poz", "P_23"),
                        P23_NrDomu
                    ) : null,
                    !P24_NrLokalu.IsNullOrEmpty() ? new XElement(def + "NrLokalu",
                        new XAttribute("poz", "P_24"),
                        P24_NrLokalu
                    ) : null,
                    new XElement(def + "Miejscowosc",
                        new XAttribute("poz", "P_25"),
                        P25_Miejscowosc
                    ),
                    !P26_KodPocztowy.IsNullOrEmpty() ? new XElement(def + "KodPocztowy",
                        new XAttribute("poz", "P_26"),
                        P26_KodPocztowy
                    ) : null,
                    !P27_Poczta.IsNullOrEmpty() ? new XElement(def + "Poczta", P27_Poczta) : null
                )
            );
            var pozycje = deklaracja.Element(def + "PozycjeSzczegolowe");
            if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4 ||
                P29 != 0 || P30 != 0 || P31 != 0 || P32 != 0 || P33 != 0 || P34 != 0 || P35 != 0)
            {
                if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4)
                    pozycje.Add(new XElement(def+"P_28",P28_Koszty));
                pozycje.Add(new XElement(def + "P_29", P29));
                if (P30 != 0) pozycje.Add(new XElement(def + "P_30", P30));
                pozycje.Add(new XElement(def + "P_31", P31));
                if (P32 != 0) pozycje.Add(new XElement(def + "P_32", P32));
                pozycje.Add(new XElement(def + "P_33", P33));
                if (P34 != 0 || P35 != 0)
                {
                    pozycje.Add(new XElement(def + "P_34", P34));
                    pozycje.Add(new XElement(def + "P_35", P35));
                }
            }

            if (P36 != 0 || P37 != 0 || P38 != 0)
            {
                pozycje.Add(new XElement(def + "P_36", P36));
                pozycje.Add(new XElement(def + "P_37", P37));
                pozycje.Add(new XElement(def + "P_38", P38));
            }
            if (P39 != 0 || P40 != 0 || P41 != 0 || P42 != 0)
            {
                pozycje.Add(new XElement(def + "P_39", P39));
                pozycje.Add(new XElement(def + "P_40", P40));
                if (P41 != 0) pozycje.Add(new XElement(def + "P_41", P41));
                pozycje.Add(new XElement(def + "P_42", P42));
            }
            if (P43 != 0 || P44 != 0 || P45 != 0)
            {
                pozycje.Add(new XElement(def + "P_43", P43));
                pozycje.Add(new XElement(def + "P_44", P44));
                pozycje.Add(new XElement(def + "P_45", P45));
            }
            if (P46 != 0 || P47 != 0 || P48 != 0)
            {
                pozycje.Add(new XElement(def + "P_46", P46));
                pozycje.Add(new XElement(def + "P_47", P47));
                pozycje.Add(new XElement(def + "P_48", P48));
            }
            if (P49 != 0 || P50 != 0 || P51 != 0 || P52 != 0)
            {
                pozycje.Add(new XElement(def + "P_49", P49));
                if (P50 != 0) pozycje.Add(new XElement(def + "P_50", P50));
                pozycje.Add(new XElement(def + "P_51", P51));
                pozycje.Add(new XElement(def + "P_52", P52));
            }
            if (P53 != 0 || P54 != 0 || P55 != 0 || P56 != 0)
            {
                pozycje.Add(new XElement(def + "P_53", P53));
                if (P54 != 0) pozycje.Add(new XElement(def + "P_54", P54));
                pozycje.Add(new XElement(def + "P_55", P55));
                pozycje.Add(new XElement(def + "P_56", P56));
            }
            if (P57 != 0 || P58 != 0 || P59 != 0 || P60 != 0 || P61 != 0)
            {
                pozycje.Add(new XElement(def + "P_57", P57));
                pozycje.Add(new XElement(def + "P_58", P58));
                pozycje.Add(new XElement(def + "P_59", P59));
                if (P60 != 0 || P61 != 0)
                {
                    pozycje.Add(new XElement(def + "P_60", P60));
                    pozycje.Add(new XElement(def + "P_61", P61));
                }
            }
            if (P62 != 0 || P63 != 0 || P64 != 0 || P65 != 0)
            {
                pozycje.Add(new XElement(def + "P_62", P62));
                if (P63 != 0) pozycje.Add(new XElement(def + "P_63", P63));
                pozycje.Add(new XElement(def + "P_64", P64));
                pozycje.Add(new XElement(def + "P_65", P65));
            }
            if (P66 != 0 || P67 != 0 || P68 != 0 || P69 != 0)
            {
                pozycje.Add(new XElement(def + "P_66", P66));
                pozycje.Add(new XElement(def + "P_67", P67));
                if (P68 != 0) pozycje.Add(new XElement(def + "P_68", P68));
                pozycje.Add(new XElement(def + "P_69", P69));
            }
            if (P70 != 0 || P71 != 0)
            {
                pozycje.Add(new XElement(def + "P_70", P70));
                if (P71 != 0) pozycje.Add(new XElement(def + "P_71", P71));
            }
            if (P72 != 0 || P73 != 0)
            {
                pozycje.Add(new XElement(def + "P_72", P72));
                if (P73 != 0) pozycje.Add(new XElement(def + "P_73", P73));
            }
            if (P74 != 0) pozycje.Add(new XElement(def + "P_74", P74));
            if (P75 != 0) pozycje.Add(new XElement(def + "P_75", P75));
            pozycje.Add(new XElement(def + "P_76", P76_PITR));
            return deklaracja;
        }
        #endregion

        /// <summary>
        /// Reads a declaration back into the properties, using the same def and etd namespaces as
        /// GenXml. Positions that GenXml leaves out come back as whatever the GetElementAs helpers
        /// return for a missing element.
        /// </summary>
        protected override void ParseXml(XElement xdoc)
        {
            var node = xdoc.Element(def + "Naglowek");
            P06_Cel = node.GetElementAsInt(def + "CelZlozenia");
            P04_Rok = node.GetElementAsString(def + "Rok");
            P05_UrzadSkarbowyKod = node.GetElementAsString(def + "KodUrzedu");
            // Exactly one payer branch is taken. If Podmiot1 has neither child, P07 and the payer
            // fields keep their previous values.
            node = xdoc.Element(def + "Podmiot1");
            if (node.HasElement(def + "OsobaNiefizyczna"))
            {
                node = node.Element(def + "OsobaNiefizyczna");
                P07_RodzajPlatnika = 1;
                // The payer NIP is read from etd under OsobaNiefizyczna and from def
                // under OsobaFizyczna, matching the namespaces used when writing.
                P01_Nip = node.GetElementAsString(etd + "NIP");
                P08a_Nazwa = node.GetElementAsString(etd + "PelnaNazwa");
                P08b_Regon = node.GetElementAsString(etd + "REGON");
            }
            else if (node.HasElement(def + "OsobaFizyczna"))
            {
                node = node.Element(def + "OsobaFizyczna");
                P07_RodzajPlatnika = 2;
                P01_Nip = node.GetElementAsString(def + "NIP");
                P09a_Imie = node.GetElementAsString(def + "ImiePierwsze");
                P09b_Nazwisko = node.GetElementAsString(def + "Nazwisko");
                P09c_DataUrodzenia = node.GetElementAsDateTime(def + "DataUrodzenia");
            }
            // This assumes Podmiot2 and its OsobaFizyczna are present in the document.
            node = xdoc.Element(def + "Podmiot2").Element(def + "OsobaFizyczna");
            P11_Nip = node.GetElementAsString(def + "NIP");
            P11_Pesel = node.GetElementAsString(def + "PESEL");
            P16_Imie = node.GetElementAsString(def + "ImiePierwsze");
            P15_Nazwisko = node.GetElementAsString(def + "Nazwisko");
            P17_DataUrodzenia = node.GetElementAsDateTime(def + "DataUrodzenia");
            P12_ZagranicznyNIP = node.GetElementAsString(def + "NrId");
            P13_RodzajZagranicznegoNIPu = node.GetElementAsInt(def + "RodzajNrId");
            P14_KrajWydaniaZagranicznegoNIPu = node.GetElementAsString(def + "KodKrajuWydania");
            // AdresZamieszkania is optional in GenXml output, so it is read only when present.
            node = xdoc.Element(def + "Podmiot2").Element(def + "AdresZamieszkania");
            if (node != null)
            {
                // Only the country code is read back, so P18_KrajNazwa and P05_UrzadSkarbowyNazwa stay
                // unset after parsing.
                P18_KrajKod = node.GetElementAsString(def + "KodKraju");
                P19_Wojewodztwo = node.GetElementAsString(def + "Wojewodztwo");
                P20_Powiat = node.GetElementAsString(def + "Powiat");
                P21_Gmina = node.GetElementAsString(def + "Gmina");
                P22_Ulica = node.GetElementAsString(def + "Ulica");
                P23_NrDomu = node.GetElementAsString(def + "NrDomu");
                P24_NrLokalu = node.GetElementAsString(def + "NrLokalu");
                P25_Miejscowosc = node.GetElementAsString(def + "Miejscowosc");
                P26_KodPocztowy = node.GetElementAsString(def + "KodPocztowy");
                P27_Poczta = node.GetElementAsString(def + "Poczta");
            }
            node = xdoc.Element(def + "PozycjeSzczegolowe");
            // P77_Imie and P78_Nazwisko are not part of the XML and are not read here.
            P10_RodzajObowiazkuPodatkowego = node.GetElementAsInt(def + "P_10");
            P28_Koszty = node.GetElementAsInt(def + "P_28");
            P29 = node.GetElementAsDecimal(def + "P_29");
            P30 = node.GetElementAsDecimal(def + "P_30");
            P31 = node.GetElementAsDecimal(def + "P_31");
            P32 = node.GetElementAsDecimal(def + "P_32");
            P33 = node.GetElementAsDecimal(def + "P_33");
            P34 = node.GetElementAsDecimal(def + "P_34");
            P35 = node.GetElementAsDecimal(def + "P_35");
            P36 = node.GetElementAsDecimal(def + "P_36");
            P37 = node.GetElementAsDecimal(def + "P_37");
            P38 = node.GetElementAsDecimal(def + "P_38");
            P39 = node.GetElementAsDecimal(def + "P_39");
            P40 = node.GetElementAsDecimal(def + "P_40");
            P41 = node.GetElementAsDecimal(def + "P_41");
            P42 = node.GetElementAsDecimal(def + "P_42");
            P43 = node.GetElementAsDecimal(def + "P_43");
            P44 = node.GetElementAsDecimal(def + "P_44");
            P45 = node.GetElementAsDecimal(def + "P_45");
            P46 = node.GetElementAsDecimal(def + "P_46");
            P47 = node.GetElementAsDecimal(def + "P_47");
            P48 = node.GetElementAsDecimal(def + "P_48");
            P49 = node.GetElementAsDecimal(def + "P_49");
            P50 = node.GetElementAsDecimal(def + "P_50");
            P51 = node.GetElementAsDecimal(def + "P_51");
            P52 = node.GetElementAsDecimal(def + "P_52");
            P53 = node.GetElementAsDecimal(def + "P_53");
            P54 = node.GetElementAsDecimal(def + "P_54");
            P55 = node.GetElementAsDecimal(def + "P_55");
            P56 = node.GetElementAsDecimal(def + "P_56");
            P57 = node.GetElementAsDecimal(def + "P_57");
            P58 = node.GetElementAsDecimal(def + "P_58");
            P59 = node.GetElementAsDecimal(def + "P_59");
            P60 = node.GetElementAsDecimal(def + "P_60");
            P61 = node.GetElementAsDecimal(def + "P_61");
            P62 = node.GetElementAsDecimal(def + "P_62");
            P63 = node.GetElementAsDecimal(def + "P_63");
            P64 = node.GetElementAsDecimal(def + "P_64");
            P65 = node.GetElementAsDecimal(def + "P_65");
            P66 = node.GetElementAsDecimal(def + "P_66");
            P67 = node.GetElementAsDecimal(def + "P_67");
            P68 = node.GetElementAsDecimal(def + "P_68");
            P69 = node.GetElementAsDecimal(def + "P_69");
            P70 = node.GetElementAsDecimal(def + "P_70");
            P71 = node.GetElementAsDecimal(def + "P_71");
            P72 = node.GetElementAsDecimal(def + "P_72");
            P73 = node.GetElementAsDecimal(def + "P_73");
            P74 = node.GetElementAsDecimal(def + "P_74");
            P75 = node.GetElementAsDecimal(def + "P_75");
            P76_PITR = node.GetElementAsInt(def + "P_76");
        }

        /// <summary>
        /// Writes one CSV row with the fields in a fixed order from P01 to P78. Both the CSV header
        /// and any reader depend on this order, so a column can only be inserted or moved in step
        /// with them.
        /// </summary>
        public override string ToCsvString()
        {
            var csv = new CsvWriter();
            csv.AppendField(P01_Nip);
            csv.AppendField(P04_Rok);
            // Only the tax office code is exported, not its name, and the same holds for the
            // country, exported by its code P18_KrajKod.
            csv.AppendField(P05_UrzadSkarbowyKod);
            csv.AppendField(P06_Cel);
            csv.AppendField(P07_RodzajPlatnika);
            csv.AppendField(P08a_Nazwa);
            csv.AppendField(P08b_Regon);
            csv.AppendField(P09a_Imie);
            csv.AppendField(P09b_Nazwisko);
            // The date is passed as a DateTime, so its text form is up to CsvWriter.
            csv.AppendField(P09c_DataUrodzenia);
            csv.AppendField(P10_RodzajObowiazkuPodatkowego);
            csv.AppendField(P11_Nip);
            csv.AppendField(P11_Pesel);
            csv.AppendField(P12_ZagranicznyNIP);
            csv.AppendField(P13_RodzajZagranicznegoNIPu);
            csv.AppendField(P14_KrajWydaniaZagranicznegoNIPu);
            csv.AppendField(P15_Nazwisko);
            csv.AppendField(P16_Imie);
            csv.AppendField(P17_DataUrodzenia);
            csv.AppendField(P18_KrajKod);
            csv.AppendField(P19_Wojewodztwo);
            csv.AppendField(P20_Powiat);
            csv.AppendField(P21_Gmina);
            csv.AppendField(P22_Ulica);
            csv.AppendField(P23_NrDomu);
            csv.AppendField(P24_NrLokalu);
            csv.AppendField(P25_Miejscowosc);
            csv.AppendField(P26_KodPocztowy);
            csv.AppendField(P27_Poczta);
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
            csv.AppendField(P76_PITR);
            csv.AppendField(P77_Imie);
            csv.AppendField(P78_Nazwisko);
            return csv.ToString();
        }

        /// <summary>
        /// Hides the inherited Parse so that it returns a PIT11_23 typed instance.
        /// </summary>
        public static new PIT11_23 Parse(string xml)
        {
            return FormBase.Parse<PIT11_23>(xml);
        }

        /// <summary>
        /// Copies every field from the previous form version one to one. The field names and
        /// numbering are the same in both versions, so no values are recalculated or remapped.
        /// </summary>
        public static explicit operator PIT11_23(PIT11_22 s)
        {
            var formularz = new PIT11_23();
            formularz.P01_Nip = s.P01_Nip;
            formularz.P04_Rok = s.P04_Rok;
            formularz.P05_UrzadSkarbowyKod = s.P05_UrzadSkarbowyKod;
            // The office and country names are carried over too, even though they appear only in
            // CSV exports or UI state and never in the XML.
            formularz.P05_UrzadSkarbowyNazwa = s.P05_UrzadSkarbowyNazwa;
            formularz.P06_Cel = s.P06_Cel;
            formularz.P07_RodzajPlatnika = s.P07_RodzajPlatnika;
            formularz.P08a_Nazwa = s.P08a_Nazwa;
            formularz.P08b_Regon = s.P08b_Regon;
            formularz.P09a_Imie = s.P09a_Imie;
            formularz.P09b_Nazwisko = s.P09b_Nazwisko;
            formularz.P09c_DataUrodzenia = s.P09c_DataUrodzenia;
            formularz.P10_RodzajObowiazkuPodatkowego = s.P10_RodzajObowiazkuPodatkowego;
            formularz.P11_Nip = s.P11_Nip;
            formularz.P11_Pesel = s.P11_Pesel;
            formularz.P12_ZagranicznyNIP = s.P12_ZagranicznyNIP;
            formularz.P13_RodzajZagranicznegoNIPu = s.P13_RodzajZagranicznegoNIPu;
            formularz.P14_KrajWydaniaZagranicznegoNIPu = s.P14_KrajWydaniaZagranicznegoNIPu;
            formularz.P15_Nazwisko = s.P15_Nazwisko;
            formularz.P16_Imie = s.P16_Imie;
            formularz.P17_DataUrodzenia = s.P17_DataUrodzenia;
            formularz.P18_KrajKod = s.P18_KrajKod;
            formularz.P18_KrajNazwa = s.P18_KrajNazwa;
            formularz.P19_Wojewodztwo = s.P19_Wojewodztwo;
            formularz.P20_Powiat = s.P20_Powiat;
            formularz.P21_Gmina = s.P21_Gmina;
            formularz.P22_Ulica = s.P22_Ulica;
            formularz.P23_NrDomu = s.P23_NrDomu;
            formularz.P24_NrLokalu = s.P24_NrLokalu;
            formularz.P25_Miejscowosc = s.P25_Miejscowosc;
            formularz.P26_KodPocztowy = s.P26_KodPocztowy;
            formularz.P27_Poczta = s.P27_Poczta;
            formularz.P28_Koszty = s.P28_Koszty;
            formularz.P29 = s.P29;
            formularz.P30 = s.P30;
            formularz.P31 = s.P31;
            formularz.P32 = s.P32;
            formularz.P33 = s.P33;
            formularz.P34 = s.P34;
            formularz.P35 = s.P35;
            formularz.P36 = s.P36;
            formularz.P37 = s.P37;
            formularz.P38 = s.P38;
            formularz.P39 = s.P39;
            formularz.P40 = s.P40;
            formularz.P41 = s.P41;
            formularz.P42 = s.P42;
            formularz.P43 = s.P43;
            formularz.P44 = s.P44;
            formularz.P45 = s.P45;
            formularz.P46 = s.P46;
            formularz.P47 = s.P47;
            formularz.P48 = s.P48;
            formularz.P49 = s.P49;
            formularz.P50 = s.P50;
            formularz.P51 = s.P51;
            formularz.P52 = s.P52;
            formularz.P53 = s.P53;
            formularz.P54 = s.P54;
            formularz.P55 = s.P55;
            formularz.P56 = s.P56;
            formularz.P57 = s.P57;
            formularz.P58 = s.P58;
            formularz.P59 = s.P59;
            formularz.P60 = s.P60;
            formularz.P61 = s.P61;
            formularz.P62 = s.P62;
            formularz.P63 = s.P63;
            formularz.P64 = s.P64;
            formularz.P65 = s.P65;
            formularz.P66 = s.P66;
            formularz.P67 = s.P67;
            formularz.P68 = s.P68;
            formularz.P69 = s.P69;
            formularz.P70 = s.P70;
            formularz.P71 = s.P71;
            formularz.P72 = s.P72;
            formularz.P73 = s.P73;
            formularz.P74 = s.P74;
            formularz.P75 = s.P75;
            formularz.P76_PITR = s.P76_PITR;
            // P77 and P78 are copied so that the CSV export keeps its last two columns after
            // conversion.
            formularz.P77_Imie = s.P77_Imie;
            formularz.P78_Nazwisko = s.P78_Nazwisko;
            return formularz;
        }

    }
}
