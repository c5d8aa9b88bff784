using System;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Forms {

	/// <summary>
	/// PIT-11(25) - w stanie na dzień 10 lipca 2020 r.
	/// </summary>
	public class PIT11_25 : FormBase, IFormInfo {
		XNamespace def = "http://crd.gov.pl/wzor/2020/07/10/9720/";
		XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/07/06/eD/DefinicjeTypy/";

		#region IFormInfo

		public string Typ { get { return "PIT-11"; } }
		public string Wersja { get { return "25"; } }
		public string KodSystemowy { get { return "PIT-11 (25)"; } }
		public string WersjaSchemy { get { return "1-1E"; } }

		#endregion

		public string P01_Nip { get; set; }

		public string P01_Pesel { get; set; }

		public string P04_Rok { get; set; }

		public int P05_NumerInformacji { get; set; }

		public string P06_UrzadSkarbowyNazwa { get; set; }

		public string P06_UrzadSkarbowyKod { get; set; }

		public int P07_Cel { get; set; }

		public int P08_RodzajPlatnika { get; set; }

		public string P09_Nazwa { get; set; }

		public string P10a_Imie { get; set; }

		public string P10b_Nazwisko { get; set; }

		public DateTime P10c_DataUrodzenia { get; set; }

		public int P11_RodzajObowiazkuPodatkowego { get; set; }

		public string P12_Nip { get; set; }

		public string P12_Pesel { get; set; }

		public string P13_ZagranicznyNIP { get; set; }

		public int P14_RodzajZagranicznegoNIPu { get; set; }

		public string P15_KrajWydaniaZagranicznegoNIPu { get; set; }

		public string P16_Nazwisko { get; set; }

		public string P17_Imie { get; set; }

		public DateTime P18_DataUrodzenia { get; set; }

		public string P19_KrajNazwa { get; set; }

		public string P19_KrajKod { get; set; }

		public string P20_Wojewodztwo { get; set; }

		public string P21_Powiat { get; set; }

		public string P22_Gmina { get; set; }

		public string P23_Ulica { get; set; }

		public string P24_NrDomu { get; set; }

		public string P25_NrLokalu { get; set; }

		public string P26_Miejscowosc { get; set; }

		public string P27_KodPocztowy { get; set; }

		public int P28_Koszty { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Składki na obowiązkowe ubezpieczenia emerytalne i rentowe (o którychmowa w art. 83 ust. 1 pkt 11 lit. a ustawy) niezliczone od dochodów (przychodów) - 20 proc. kwot zaewidencjonowanych w tym miesiącu
		/// </summary>
		public decimal P29 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Składki na obowiązkowe ubezpieczenia emerytalne i rentowe (o którychmowa w art. 83 ust. 1 pkt 11 lit. a ustawy) niezliczone od dochodów (przychodów) - 20 proc. kwot zaewidencjonowanych w poprzednich miesiącach
		/// </summary>
		public decimal P30 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Składki na obowiązkowe ubezpieczenia emerytalne i rentowe (o którychmowa w art. 83 ust. 1 pkt 11 lit. a ustawy) niezliczone od dochodów (przychodów) - 20 proc. kwot zaewidencjonowanych w tym miesiącu
		/// </summary>
		public decimal P31 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Składki na obowiązkowe ubezpieczenia emerytalne i rentowe (o którychmowa w art. 83 ust. 1 pkt 11 lit. a ustawy) niezliczone od dochodów (przychodów) - 20 proc. kwot zaewidencjonowanych w poprzednich miesiącach
		/// </summary>
		public decimal P32 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Składki na obowiązkowe ubezpieczenia emerytalne i rentowe (o którychmowa w art. 83 ust. 1 pkt 11 lit. a ustawy) niezliczone od dochodów (przychodów) - 20 proc. kwot zaewidencjonowanych w tym miesiącu
		/// </summary>
		public decimal P33 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Składki na obowiązkowe ubezpieczenia emerytalne i rentowe (o którychmowa w art. 83 ust. 1 pkt 11 lit. a ustawy) niezliczone od dochodów (przychodów) - 20 proc. kwot zaewidencjonowanych w poprzednich miesiącach
		/// </summary>
		public decimal P34 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Składki na obowiązkowe ubezpieczenia emerytalne i rentowe (o którychmowa w art. 83 ust. 1 pkt 11 lit. a ustawy) niezliczone od dochodów (przychodów) - 20 proc. kwot zaewidencjonowanych w tym miesiącu
		/// </summary>
		public decimal P35 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane na ratowanie dóbr kultury polskiej będącej zabytkiem w rozumieniu art. 3 pkt 1 ustawy z dnia 23 lipca 2003 r. o ochronie zabytków i opiece nad zabytkami (Dz.U. z 2002 r. Nr 75, poz. 687, z późn. zm.1)), wpisanych do rejestru zabytków w tym miesiącu
		/// </summary>
		public decimal P36 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane na ratowanie dóbr kultury polskiej będącej zabytkiem w rozumieniu art. 3 pkt 1 ustawy z dnia 23 lipca 2003 r. o ochronie zabytków i opiece nad zabytkami (Dz.U. z 2002 r. Nr 75, poz. 687, z późn. zm.1)), wpisanych do rejestru zabytków w poprzednich miesiącach
		/// </summary>
		public decimal P37 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane na ratowanie dóbr kultury polskiej będącej zabytkiem w rozumieniu art. 3 pkt 1 ustawy z dnia 23 lipca 2003 r. o ochronie zabytków i opiece nad zabytkami (Dz.U. z 2002 r. Nr 75, poz. 687, z późn. zm.1)), wpisanych do rejestru zabytków w tym miesiącu
		/// </summary>
		public decimal P38 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane na ratowanie dóbr kultury polskiej będącej zabytkiem w rozumieniu art. 3 pkt 1 ustawy z dnia 23 lipca 2003 r. o ochronie zabytków i opiece nad zabytkami (Dz.U. z 2002 r. Nr 75, poz. 687, z późn. zm.1)), wpisanych do rejestru zabytków w poprzednich miesiącach
		/// </summary>
		public decimal P39 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane na ratowanie dóbr kultury polskiej będącej zabytkiem w rozumieniu art. 3 pkt 1 ustawy z dnia 23 lipca 2003 r. o ochronie zabytków i opiece nad zabytkami (Dz.U. z 2002 r. Nr 75, poz. 687, z późn. zm.1)), wpisanych do rejestru zabytków w tym miesiącu
		/// </summary>
		public decimal P40 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane na ratowanie dóbr kultury polskiej będącej zabytkiem w rozumieniu art. 3 pkt 1 ustawy z dnia 23 lipca 2003 r. o ochronie zabytków i opiece nad zabytkami (Dz.U. z 2002 r. Nr 75, poz. 687, z późn. zm.1)), wpisanych do rejestru zabytków w poprzednich miesiącach
		/// </summary>
		public decimal P41 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane na ratowanie dóbr kultury polskiej będącej zabytkiem w rozumieniu art. 3 pkt 1 ustawy z dnia 23 lipca 2003 r. o ochronie zabytków i opiece nad zabytkami (Dz.U. z 2002 r. Nr 75, poz. 687, z późn. zm.1)), wpisanych do rejestru zabytków w tym miesiącu
		/// </summary>
		public decimal P42 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane w związku z udzielaniem pomocy obywatelom Ukrainy w związku z konfliktem zbrojnym na terytorium tego państwa udokumentowane i rozliczane wzorem formularza PCC-3 - w tym miesiącu
		/// </summary>
		public decimal P43 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane w związku z udzielaniem pomocy obywatelom Ukrainy w związku z konfliktem zbrojnym na terytorium tego państwa udokumentowane i rozliczane wzorem formularza PCC-3 - w poprzednich miesiącach
		/// </summary>
		public decimal P44 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane w związku z udzielaniem pomocy obywatelom Ukrainy w związku z konfliktem zbrojnym na terytorium tego państwa udokumentowane i rozliczane wzorem formularza PCC-3 - w tym miesiącu
		/// </summary>
		public decimal P45 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Darowizny przekazane w związku z udzielaniem pomocy obywatelom Ukrainy w związku z konfliktem zbrojnym na terytorium tego państwa udokumentowane i rozliczane wzorem formularza PCC-3 - w poprzednich miesiącach
		/// </summary>
		public decimal P46 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Nieodpłatne świadczenia przekazane podmiotom, o którychmowa w art. 83 ust. 1 pkt 49 ustawy - udokumentowane i rozliczane wzorem formularza PCC-3 - w tym miesiącu
		/// </summary>
		public decimal P47 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Nieodpłatne świadczenia przekazane podmiotom, o którychmowa w art. 83 ust. 1 pkt 49 ustawy - udokumentowane i rozliczane wzorem formularza PCC-3 - w poprzednich miesiącach
		/// </summary>
		public decimal P48 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Nieodpłatne świadczenia przekazane podmiotom, o którychmowa w art. 83 ust. 1 pkt 50 ustawy - udokumentowane i rozliczane wzorem formularza PCC-3 - w tym miesiącu
		/// </summary>
		public decimal P49 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Nieodpłatne świadczenia przekazane podmiotom, o którychmowa w art. 83 ust. 1 pkt 50 ustawy - udokumentowane i rozliczane wzorem formularza PCC-3 - w poprzednich miesiącach
		/// </summary>
		public decimal P50 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Uzupełnienie dochodu z tyt. diet (dotyczy delegowania za granicę) - w tym miesiącu
		/// </summary>
		public decimal P51 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Uzupełnienie dochodu z tyt. diet (dotyczy delegowania za granicę) - w poprzednich miesiącach
		/// </summary>
		public decimal P52 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Uzupełnienie dochodu z tyt. diet krajowych - w tym miesiącu
		/// </summary>
		public decimal P53 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Uzupełnienie dochodu z tyt. diet krajowych - w poprzednich miesiącach
		/// </summary>
		public decimal P54 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Odliczenia od dochodu (dotyczy podatników korzystających z ulgi dla młodych) - w tym miesiącu
		/// </summary>
		public decimal P55 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Odliczenia od dochodu (dotyczy podatników korzystających z ulgi dla młodych) - w poprzednich miesiącach
		/// </summary>
		public decimal P56 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Nadpłata ubezpieczenia zdrowotnego z lat ubiegłych odliczona od dochodu - w tym miesiącu
		/// </summary>
		public decimal P57 { get; set; }

		/// <summary>
		/// Koszty uzyskania przychodów - Nadpłata ubezpieczenia zdrowotnego z lat ubiegłych odliczona od dochodu - w poprzednich miesiącach
		/// </summary>
		public decimal P58 { get; set; }

		/// <summary>
		/// Kwota przychodów, o których mowa w art. 21 ust. 3 pkt 2 i 3 ustawy uzyskanych do 31 grudnia 2021 r. - Uzyskane wynagrodzenie w tym miesiącu
		/// </summary>
		public decimal P59 { get; set; }

		/// <summary>
		/// Kwota przychodów, o których mowa w art. 21 ust. 3 pkt 2 i 3 ustawy uzyskanych do 31 grudnia 2021 r. - Uzyskane wynagrodzenie w poprzednich miesiącach
		/// </summary>
		public decimal P60 { get; set; }

		/// <summary>
		/// Kwota przychodów, o których mowa w art. 21 ust. 3 pkt 2 i 3 ustawy uzyskanych do 31 grudnia 2021 r. - z miesiąca powstania przychodu w tym miesiącu
		/// </summary>
		public decimal P61 { get; set; }

		/// <summary>
		/// Kwota przychodów, o których mowa w art. 21 ust. 3 pkt 2 i 3 ustawy uzyskanych do 31 grudnia 2021 r. - z miesiąca powstania przychodu w poprzednich miesiącach
		/// </summary>
		public decimal P62 { get; set; }

		/// <summary>
		/// Kwota przychodów, o których mowa w art. 21 ust. 3 pkt 2 i 3 ustawy uzyskanych do 31 grudnia 2021 r. - należny podatek w ostatnim miesiącu roku podatkowego
		/// </summary>
		public decimal P63 { get; set; }

		/// <summary>
		/// Zaliczki na podatek - Obliczone zaliczki, w tym nadpłata uwzględniona przy poborze zaliczki - w tym miesiącu
		/// </summary>
		public decimal P64 { get; set; }

		/// <summary>
		/// Zaliczki na podatek - Obliczone zaliczki, w tym nadpłata uwzględniona przy poborze zaliczki - w poprzednich miesiącach
		/// </summary>
		public decimal P65 { get; set; }

		/// <summary>
		/// Zaliczki na podatek - Pobrane zaliczki - w tym miesiącu
		/// </summary>
		public decimal P66 { get; set; }

		/// <summary>
		/// Zaliczki na podatek - Pobrane zaliczki - w poprzednich miesiącach
		/// </summary>
		public decimal P67 { get; set; }

		/// <summary>
		/// Zaliczki na podatek - Niepobrane zaliczki - w tym miesiącu
		/// </summary>
		public decimal P68 { get; set; }

		/// <summary>
		/// Zaliczki na podatek - Niepobrane zaliczki - w poprzednich miesiącach
		/// </summary>
		public decimal P69 { get; set; }

		/// <summary>
		/// Potrącenia razem - Wpłaty na Pracownicze Plany Kapitałowe - w miesiącu uzyskania ostatniego wynagrodzenia
		/// </summary>
		public decimal P70 { get; set; }

		/// <summary>
		/// Potrącenia razem - Wpłaty na Pracownicze Plany Kapitałowe - w poprzednich miesiącach
		/// </summary>
		public decimal P71 { get; set; }

		/// <summary>
		/// Potrącenia razem - Funduszu Emerytura Pomostowa - w miesiącu uzyskania ostatniego wynagrodzenia
		/// </summary>
		public decimal P72 { get; set; }

		/// <summary>
		/// Potrącenia razem - Funduszu Emerytura Pomostowa - w poprzednich miesiącach
		/// </summary>
		public decimal P73 { get; set; }

		/// <summary>
		/// Potrącenia razem - Emerytalno-kapitałowy pracownik medyczny - w miesiącu uzyskania ostatniego wynagrodzenia
		/// </summary>
		public decimal P74 { get; set; }

		/// <summary>
		/// Potrącenia razem - Emerytalno-kapitałowy pracownik medyczny - w poprzednich miesiącach
		/// </summary>
		public decimal P75 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie społeczne - Miesiąc, za który zapłacona została składka - w tym miesiącu
		/// </summary>
		public string P76 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie społeczne - Miesiąc, za który zapłacona została składka - w miesiącu uzyskania ostatniego wynagrodzenia
		/// </summary>
		public decimal P77 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie społeczne - Miesiąc, za który zapłacona została składka - w poprzednich miesiącach
		/// </summary>
		public string P78 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie społeczne - Miesiąc, za który zapłacona została składka - w miesiącu uzyskania ostatniego wynagrodzenia
		/// </summary>
		public decimal P79 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie społeczne - Miesiąc, za który zapłacona została składka - w poprzednich miesiącach
		/// </summary>
		public string P80 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie społeczne - Miesiąc, za który zapłacona została składka - w miesiącu uzyskania ostatniego wynagrodzenia
		/// </summary>
		public decimal P81 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie społeczne - Miesiąc, za który zapłacona została składka - w poprzednich miesiącach
		/// </summary>
		public decimal P82 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie zdrowotne przysługujące do odliczenia od podatku
		/// </summary>
		public decimal P83 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie zdrowotne przysługujące do odliczenia od dochodu
		/// </summary>
		public decimal P84 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie zdrowotne nieodliczone w roku ubiegłym a przysługujące do odliczenia od podatku - w tym miesiącu
		/// </summary>
		public decimal P85 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie zdrowotne nieodliczone w roku ubiegłym a przysługujące do odliczenia od podatku - w poprzednich miesiącach
		/// </summary>
		public decimal P86 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie zdrowotne nieodliczone w roku ubiegłym a przysługujące do odliczenia od dochodu - w tym miesiącu
		/// </summary>
		public decimal P87 { get; set; }

		/// <summary>
		/// Składki na ubezpieczenie zdrowotne nieodliczone w roku ubiegłym a przysługujące do odliczenia od dochodu - w poprzednich miesiącach
		/// </summary>
		public decimal P88 { get; set; }

		public int P89_PITR { get; set; }

		public string P90_Imie { get; set; }

		public string P90_Nazwisko { get; set; }

		public string P90_Stanowisko { get; set; }

		public string P91_Imie { get; set; }

		public string P91_Nazwisko { get; set; }

		public string P91_Stanowisko { get; set; }



		/// <summary>
		/// Builds the filing XML. Element order follows the schema sequence, so inserting or
		/// reordering AddElement calls can make the document fail validation. Many groups are
		/// written only when at least one of their amounts is non-zero.
		/// </summary>
		protected override XElement GenXml() {
			XWriter doc = new XWriter();
			doc.CreateDocument(def+"Deklaracja");
			// This declares the etd prefix on the root. Person elements below use the etd
			// namespace, while everything else uses def.
			doc.AddAttribute(XNamespace.Xmlns + "etd", etd);



			doc.StartElement(def + "Naglowek");

			doc.StartElement(def + "KodFormularza");
			doc.AddAttribute("kodPodatku", "PIT");
			// This repeats KodSystemowy as a literal. Both must change together.
			doc.AddAttribute("kodSystemowy", "PIT-11 (25)");
			doc.AddAttribute("rodzajZobowiazania", "Z");
			doc.AddAttribute("wersjaSchemy", WersjaSchemy);

			doc.AddText("PIT-11");
			doc.CloseElement(); //KodFormularza

			doc.AddElement(def + "WariantFormularza", "25");

			doc.AddElement(def + "CelZlozenia", new XAttribute("poz", "P_7"), P07_Cel);

			doc.AddElement(def + "Rok", P04_Rok);

			doc.AddElement(def + "KodUrzedu", P06_UrzadSkarbowyKod);

			doc.CloseElement(); //Naglowek



			doc.StartElement(def + "Podmiot1");
			doc.AddAttribute("rola", "Płatnik/Składający");


			// For any value other than 1 or 2, Podmiot1 is written with no child elements.
			if (P08_RodzajPlatnika == 1) {
				//osoba niefizyczna
				doc.StartElement(def + "OsobaNiefizyczna");

				doc.AddElement(def + "NIP", P01_Nip);

				doc.AddElement(def + "PelnaNazwa", P09_Nazwa);

				doc.CloseElement(); //OsobaNiefizyczna
			}
			else if (P08_RodzajPlatnika == 2) {
				//osoba fizyczna
				doc.StartElement(def + "OsobaFizyczna");

				//NIP podatnika
				if (!String.IsNullOrEmpty(P01_Pesel)) {
					doc.AddElement(etd + "PESEL", P01_Pesel);
				}
				else {
					doc.AddElement(etd + "NIP", P01_Nip);
				}

				//ImiePierwsze
				doc.AddElement(etd + "ImiePierwsze", P10a_Imie);

				//NazwaPodatnika
				doc.AddElement(etd + "Nazwisko", P10b_Nazwisko);

				doc.AddElement(etd + "DataUrodzenia", P10c_DataUrodzenia.ToString("yyyy-MM-dd"));

				doc.CloseElement();//OsobaFizyczna
			}

			doc.CloseElement();//Podmiot1

			doc.StartElement(def + "Podmiot2");
			doc.AddAttribute("rola", "Podatnik");

			doc.StartElement(def + "OsobaFizyczna");

			//NIP podatnika
			if (!String.IsNullOrEmpty(P12_Pesel)) {
				doc.AddElement(etd + "PESEL", P12_Pesel);
			}
			else {
				doc.AddElement(etd + "NIP", P12_Nip);
			}

			//ImiePierwsze
			doc.AddElement(etd + "ImiePierwsze", P17_Imie);

			//NazwaPodatnika
			doc.AddElement(etd + "Nazwisko", P16_Nazwisko);

			doc.AddElement(etd + "DataUrodzenia", P18_DataUrodzenia.ToString("yyyy-MM-dd"));

			// The foreign identifier trio is written as a unit whenever any one of the three is
			// set. Unset members are then emitted empty, or as 0 for the kind.
			if (String.IsNullOrEmpty(P13_ZagranicznyNIP) == false ||
				P14_RodzajZagranicznegoNIPu != 0 ||
				String.IsNullOrEmpty(P15_KrajWydaniaZagranicznegoNIPu) == false) {

				doc.AddElement(def + "NrId", new XAttribute("poz", "P_13"), P13_ZagranicznyNIP);
				doc.AddElement(def + "RodzajNrId", new XAttribute("poz", "P_14"), P14_RodzajZagranicznegoNIPu);
				doc.AddElement(def + "KodKrajuWydania", new XAttribute("poz", "P_15A"), P15_KrajWydaniaZagranicznegoNIPu);

			}

			doc.CloseElement();//OsobaFizyczna

			// The address block is written if any address field is set. KodKraju and Miejscowosc
			// are then always emitted, even when they are empty.
			if (String.IsNullOrEmpty(P19_KrajKod) == false ||
				String.IsNullOrEmpty(P20_Wojewodztwo) == false ||
				String.IsNullOrEmpty(P21_Powiat) == false ||
				String.IsNullOrEmpty(P22_Gmina) == false ||
				String.IsNullOrEmpty(P23_Ulica) == false ||
				String.IsNullOrEmpty(P24_NrDomu) == false ||
				String.IsNullOrEmpty(P25_NrLokalu) == false ||
				String.IsNullOrEmpty(P26_Miejscowosc) == false ||
				String.IsNullOrEmpty(P27_KodPocztowy) == false) {

				//AdresZamieszkania

				doc.StartElement(def + "AdresZamieszkania");
				doc.AddAttribute("rodzajAdresu", "RAD");

				doc.AddElement(def + "KodKraju", new XAttribute("poz", "P_19A"), P19_KrajKod);
				if (String.IsNullOrEmpty(P20_Wojewodztwo) == false) doc.AddElement(def + "Wojewodztwo", P20_Wojewodztwo);
				if (String.IsNullOrEmpty(P21_Powiat) == false) doc.AddElement(def + "Powiat", P21_Powiat);
				if (String.IsNullOrEmpty(P22_Gmina) == false) doc.AddElement(def + "Gmina", P22_Gmina);
				if (String.IsNullOrEmpty(P23_Ulica) == false) doc.AddElement(def + "Ulica", new XAttribute("poz", "P_23"), P23_Ulica);
				if (String.IsNullOrEmpty(P24_NrDomu) == false) doc.AddElement(def + "NrDomu", new XAttribute("poz", "P_24"), P24_NrDomu);
				if (String.IsNullOrEmpty(P25_NrLokalu) == false) doc.AddElement(def + "NrLokalu", new XAttribute("poz", "P_25"), P25_NrLokalu);
				doc.AddElement(def + "Miejscowosc", new XAttribute("poz", "P_26"), P26_Miejscowosc);
				if (String.IsNullOrEmpty(P27_KodPocztowy) == false) doc.AddElement(def + "KodPocztowy", new XAttribute("poz", "P_27"), P27_KodPocztowy);

				doc.CloseElement();//AdresZamieszkania

			}


			doc.CloseElement(); //Podmiot2



			doc.StartElement(def + "PozycjeSzczegolowe");

			// P_5 is omitted for zero or negative values. On parse, a missing P_5 reads back as
			// whatever GetElementAsInt returns for an absent element.
			if (P05_NumerInformacji > 0) doc.AddElement(def + "P_5", P05_NumerInformacji);

			doc.AddElement(def + "P_11", P11_RodzajObowiazkuPodatkowego);


			// This group is skipped only when P28 is outside 1–4 and P29–P35 are all zero. P_28
			// itself is written only for values 1–4.
			if (P28_Koszty != 1 && P28_Koszty != 2 && P28_Koszty != 3 && P28_Koszty != 4 &&
			P29 == Decimal.Zero && P30 == Decimal.Zero && P31 == Decimal.Zero && P32 == Decimal.Zero &&
			P33 == Decimal.Zero && P34 == Decimal.Zero && P35 == Decimal.Zero) {

				//jeżeli nie ma żadnych danych o kosztach
			}
			else {
				if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4)
					doc.AddElement(def + "P_28", P28_Koszty);

				doc.AddElement(def + "P_29", P29);
				if (P30 != Decimal.Zero) doc.AddElement(def + "P_30", P30);
				doc.AddElement(def + "P_31", P31);
				if (P32 != Decimal.Zero) doc.AddElement(def + "P_32", P32);
				doc.AddElement(def + "P_33", P33);
				// P_34 and P_35 are written as a pair when either is non-zero. The same paired
				// pattern is used for P_41/P_42, P_62/P_63 and P_76–P_81 below.
				if (P34 != Decimal.Zero || P35 != Decimal.Zero) {
					doc.AddElement(def + "P_34", P34);
					doc.AddElement(def + "P_35", P35);
				}
			}

			if (P36 == Decimal.Zero && P37 == Decimal.Zero && P38 == Decimal.Zero && P39 == Decimal.Zero &&
				P40 == Decimal.Zero && P41 == Decimal.Zero && P42 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o darowiznach
			}
			else {
				doc.AddElement(def + "P_36", P36);
				if (P37 != Decimal.Zero) doc.AddElement(def + "P_37", P37);
				doc.AddElement(def + "P_38", P38);
				if (P39 != Decimal.Zero) doc.AddElement(def + "P_39", P39);
				doc.AddElement(def + "P_40", P40);
				if (P41 != Decimal.Zero || P42 != Decimal.Zero) {
					doc.AddElement(def + "P_41", P41);
					doc.AddElement(def + "P_42", P42);
				}
			}

			// Within this group, P_43, P_44 and P_46 are written even when zero. Only P_45 is
			// dropped when it is zero.
			if (P43 == Decimal.Zero && P44 == Decimal.Zero && P45 == Decimal.Zero && P46 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o darowiznach
			}
			else {
				doc.AddElement(def + "P_43", P43);
				doc.AddElement(def + "P_44", P44);
				if (P45 != Decimal.Zero) doc.AddElement(def + "P_45", P45);
				doc.AddElement(def + "P_46", P46);
			}

			if (P47 == Decimal.Zero && P48 == Decimal.Zero && P49 == Decimal.Zero && P50 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o nieodpłatnych świadczeniach
			}
			else {
				doc.AddElement(def + "P_47", P47);
				if (P48 != Decimal.Zero) doc.AddElement(def + "P_48", P48);
				doc.AddElement(def + "P_49", P49);
				doc.AddElement(def + "P_50", P50);
			}

			if (P51 == Decimal.Zero && P52 == Decimal.Zero && P53 == Decimal.Zero && P54 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o dietach
			}
			else {
				doc.AddElement(def + "P_51", P51);
				if (P52 != Decimal.Zero) doc.AddElement(def + "P_52", P52);
				doc.AddElement(def + "P_53", P53);
				doc.AddElement(def + "P_54", P54);
			}

			if (P55 == Decimal.Zero && P56 == Decimal.Zero && P57 == Decimal.Zero && P58 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o odliczeniach
			}
			else {
				doc.AddElement(def + "P_55", P55);
				if (P56 != Decimal.Zero) doc.AddElement(def + "P_56", P56);
				doc.AddElement(def + "P_57", P57);
				doc.AddElement(def + "P_58", P58);
			}

			if (P59 == Decimal.Zero && P60 == Decimal.Zero && P61 == Decimal.Zero && P62 == Decimal.Zero && P63 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o przychodach
			}
			else {
				doc.AddElement(def + "P_59", P59);
				doc.AddElement(def + "P_60", P60);
				doc.AddElement(def + "P_61", P61);
				if (P62 != Decimal.Zero || P63 != Decimal.Zero) {
					doc.AddElement(def + "P_62", P62);
					doc.AddElement(def + "P_63", P63);
				}
			}

			if (P64 == Decimal.Zero && P65 == Decimal.Zero && P66 == Decimal.Zero && P67 == Decimal.Zero && P68 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o zaliczkach
			}
			else {
				doc.AddElement(def + "P_64", P64);
				if (P65 != Decimal.Zero) doc.AddElement(def + "P_65", P65);
				doc.AddElement(def + "P_66", P66);
				if (P67 != Decimal.Zero) doc.AddElement(def + "P_67", P67);
				doc.AddElement(def + "P_68", P68);
			}

			// This guard tests P69–P74, but P75 belongs to the next group and is checked there.
			// P_69 is also handled here rather than with the advance group above.
			if (P69 == Decimal.Zero && P70 == Decimal.Zero && P71 == Decimal.Zero && P72 == Decimal.Zero && P73 == Decimal.Zero && P74 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o potrąceniach
			}
			else {
				if (P69 != Decimal.Zero) doc.AddElement(def + "P_69", P69);
				if (P70 != Decimal.Zero) doc.AddElement(def + "P_70", P70);
				if (P71 != Decimal.Zero) doc.AddElement(def + "P_71", P71);
				if (P72 != Decimal.Zero) doc.AddElement(def + "P_72", P72);
				if (P73 != Decimal.Zero) doc.AddElement(def + "P_73", P73);
				if (P74 != Decimal.Zero) doc.AddElement(def + "P_74", P74);
			}

			// Each month string is paired with an amount. The pair is written when either of them
			// is set, so an empty month string can be emitted next to a non-zero amount.
			if (P75 == Decimal.Zero && String.IsNullOrEmpty(P76) && P77 == Decimal.Zero && String.IsNullOrEmpty(P78)
			&& P79 == Decimal.Zero && String.IsNullOrEmpty(P80) && P81 == Decimal.Zero && P82 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o składkach
			}
			else {
				if (P75 != Decimal.Zero) doc.AddElement(def + "P_75", P75);
				if (String.IsNullOrEmpty(P76) == false || P77 != Decimal.Zero) {
					doc.AddElement(def + "P_76", P76);
					doc.AddElement(def + "P_77", P77);
				}
				if (String.IsNullOrEmpty(P78) == false || P79 != Decimal.Zero) {
					doc.AddElement(def + "P_78", P78);
					doc.AddElement(def + "P_79", P79);
				}
				if (String.IsNullOrEmpty(P80) == false || P81 != Decimal.Zero) {
					doc.AddElement(def + "P_80", P80);
					doc.AddElement(def + "P_81", P81);
				}
				doc.AddElement(def + "P_82", P82);
			}

			// P_83 to P_85 stand alone and are each written only when non-zero.
			if (P83 != Decimal.Zero) doc.AddElement(def + "P_83", P83);
			if (P84 != Decimal.Zero) doc.AddElement(def + "P_84", P84);
			if (P85 != Decimal.Zero) doc.AddElement(def + "P_85", P85);
			if (P86 == Decimal.Zero && P87 == Decimal.Zero && P88 == Decimal.Zero) {
				//jeżeli nie ma żadnych danych o składkach
			}
			else {
				doc.AddElement(def + "P_86", P86);
				if (P87 != Decimal.Zero) doc.AddElement(def + "P_87", P87);
				if (P88 != Decimal.Zero) doc.AddElement(def + "P_88", P88);
			}

			// P_89 is always written, including 0.
			doc.AddElement(def + "P_89", P89_PITR);

			doc.CloseElement();//PozycjeSzczegolowe

			// Pouczenie is always written with the value 1.
			doc.AddElement(def + "Pouczenie", 1);

			return doc.root;
		}



		/// <summary>
		/// Reads fields back from filing XML. Only schema versions 1-0E and 1-1E are accepted;
		/// anything else throws before any field is assigned.
		/// </summary>
		protected override void ParseXml(XElement xdoc) {

			// Every lookup uses the document's own namespace, so both schema versions are read.
			XNamespace ns = xdoc.Name.Namespace, def = ns;

			// This throws a NullReferenceException if Naglowek, KodFormularza or the wersjaSchemy
			// attribute is absent.
			string wsch = xdoc.Element(ns + "Naglowek").Element(ns + "KodFormularza").Attribute("wersjaSchemy").Value;

			//obsługiwane wersje: 1-0E z dnia 2019-12-19 oraz 1-1E z dnia 2020-07-10
			if (wsch != "1-0E" && wsch != "1-1E") {
				throw new Exception("Nieobsługivana wersja schemy: " + wsch);
			}

			XElement el = xdoc.Element(def + "Naglowek");
			P07_Cel = el.GetElementAsInt(def + "CelZlozenia");
			P04_Rok = el.GetElementAsString(def + "Rok");
			P06_UrzadSkarbowyKod = el.GetElementAsString(def + "KodUrzedu");


			el = xdoc.Element(def + "Podmiot1");

			// If Podmiot1 has neither child, the payer kind and its fields are left at their
			// current values.
			if (el.HasElement(def + "OsobaNiefizyczna")) {
				el = el.Element(def + "OsobaNiefizyczna");

				P08_RodzajPlatnika = 1;
				P01_Nip = el.GetElementAsString(def + "NIP");
				P09_Nazwa = el.GetElementAsString(def + "PelnaNazwa");
			}
			else if (el.HasElement(def + "OsobaFizyczna")) {
				el = el.Element(def + "OsobaFizyczna");

				P08_RodzajPlatnika = 2;
				P01_Nip = el.GetElementAsString(etd + "NIP");
				P01_Pesel = el.GetElementAsString(etd + "PESEL");
				P10a_Imie = el.GetElementAsString(etd + "ImiePierwsze");
				P10b_Nazwisko = el.GetElementAsString(etd + "Nazwisko");
				P10c_DataUrodzenia = el.GetElementAsDateTime(etd + "DataUrodzenia");
			}


			// Both NIP and PESEL are read here. Whichever is absent receives the helper's
			// missing-element result.
			el = xdoc.Element(def + "Podmiot2").Element(def + "OsobaFizyczna");

			P12_Nip = el.GetElementAsString(etd + "NIP");
			P12_Pesel = el.GetElementAsString(etd + "PESEL");
			P13_ZagranicznyNIP = el.GetElementAsString(def + "NrId");
			P14_RodzajZagranicznegoNIPu = el.GetElementAsInt(def + "RodzajNrId");
			P15_KrajWydaniaZagranicznegoNIPu = el.GetElementAsString(def + "KodKrajuWydania");

			P16_Nazwisko = el.GetElementAsString(etd + "Nazwisko");
			P17_Imie = el.GetElementAsString(etd + "ImiePierwsze");
			P18_DataUrodzenia = el.GetElementAsDateTime(etd + "DataUrodzenia");


			// The address is optional. When it is absent, the address fields keep their prior
			// values.
			el = xdoc.Element(def + "Podmiot2").Element(def + "AdresZamieszkania");
			if (el != null) {
				P19_KrajKod = el.GetElementAsString(def + "KodKraju");
				P20_Wojewodztwo = el.GetElementAsString(def + "Wojewodztwo");
				P21_Powiat = el.GetElementAsString(def + "Powiat");
				P22_Gmina = el.GetElementAsString(def + "Gmina");
				P23_Ulica = el.GetElementAsString(def + "Ulica");
				P24_NrDomu = el.GetElementAsString(def + "NrDomu");
				P25_NrLokalu = el.GetElementAsString(def + "NrLokalu");
				P26_Miejscowosc = el.GetElementAsString(def + "Miejscowosc");
				P27_KodPocztowy = el.GetElementAsString(def + "KodPocztowy");
			}


			el = xdoc.Element(def + "PozycjeSzczegolowe");
			P05_NumerInformacji = el.GetElementAsInt(def + "P_5");
			P11_RodzajObowiazkuPodatkowego = el.GetElementAsInt(def + "P_11");

			P28_Koszty = el.GetElementAsInt(def + "P_28");

			P29 = el.GetElementAsDecimal(def + "P_29");
			P30 = el.GetElementAsDecimal(def + "P_30");
			P31 = el.GetElementAsDecimal(def + "P_31");
			P32 = el.GetElementAsDecimal(def + "P_32");
			P33 = el.GetElementAsDecimal(def + "P_33");
			P34 = el.GetElementAsDecimal(def + "P_34");
			P35 = el.GetElementAsDecimal(def + "P_35");

			P36 = el.GetElementAsDecimal(def + "P_36");
			P37 = el.GetElementAsDecimal(def + "P_37");
			P38 = el.GetElementAsDecimal(def + "P_38");
			P39 = el.GetElementAsDecimal(def + "P_39");
			P40 = el.GetElementAsDecimal(def + "P_40");
			P41 = el.GetElementAsDecimal(def + "P_41");
			P42 = el.GetElementAsDecimal(def + "P_42");

			P43 = el.GetElementAsDecimal(def + "P_43");
			P44 = el.GetElementAsDecimal(def + "P_44");
			P45 = el.GetElementAsDecimal(def + "P_45");
			P46 = el.GetElementAsDecimal(def + "P_46");

			P47 = el.GetElementAsDecimal(def + "P_47");
			P48 = el.GetElementAsDecimal(def + "P_48");
			P49 = el.GetElementAsDecimal(def + "P_49");
			P50 = el.GetElementAsDecimal(def + "P_50");

			P51 = el.GetElementAsDecimal(def + "P_51");
			P52 = el.GetElementAsDecimal(def + "P_52");
			P53 = el.GetElementAsDecimal(def + "P_53");
			P54 = el.GetElementAsDecimal(def + "P_54");

			P55 = el.GetElementAsDecimal(def + "P_55");
			P56 = el.GetElementAsDecimal(def + "P_56");
			P57 = el.GetElementAsDecimal(def + "P_57");
			P58 = el.GetElementAsDecimal(def + "P_58");

			P59 = el.GetElementAsDecimal(def + "P_59");
			P60 = el.GetElementAsDecimal(def + "P_60");
			P61 = el.GetElementAsDecimal(def + "P_61");
			P62 = el.GetElementAsDecimal(def + "P_62");
			P63 = el.GetElementAsDecimal(def + "P_63");

			P64 = el.GetElementAsDecimal(def + "P_64");
			P65 = el.GetElementAsDecimal(def + "P_65");
			P66 = el.GetElementAsDecimal(def + "P_66");
			P67 = el.GetElementAsDecimal(def + "P_67");
			P68 = el.GetElementAsDecimal(def + "P_68");

			P69 = el.GetElementAsDecimal(def + "P_69");
			P70 = el.GetElementAsDecimal(def + "P_70");
			P71 = el.GetElementAsDecimal(def + "P_71");
			P72 = el.GetElementAsDecimal(def + "P_72");
			P73 = el.GetElementAsDecimal(def + "P_73");
			P74 = el.GetElementAsDecimal(def + "P_74");

			P75 = el.GetElementAsDecimal(def + "P_75");
			P76 = el.GetElementAsString(def + "P_76");
			P77 = el.GetElementAsDecimal(def + "P_77");
			P78 = el.GetElementAsString(def + "P_78");
			P79 = el.GetElementAsDecimal(def + "P_79");
			P80 = el.GetElementAsString(def + "P_80");
			P81 = el.GetElementAsDecimal(def + "P_81");
			P82 = el.GetElementAsDecimal(def + "P_82");

			P83 = el.GetElementAsDecimal(def + "P_83");
			P84 = el.GetElementAsDecimal(def + "P_84");
			P85 = el.GetElementAsDecimal(def + "P_85");
			P86 = el.GetElementAsDecimal(def + "P_86");
			P87 = el.GetElementAsDecimal(def + "P_87");
			P88 = el.GetElementAsDecimal(def + "P_88");

			P89_PITR = el.GetElementAsInt(def + "P_89");
		}



		/// <summary>
		/// Writes one CSV row. Field order is the column order, so inserting or moving a field
		/// shifts every column after it for consumers of the row. P10b is written before P10a,
		/// giving surname before first name. P06 and P19 names are not exported.
		/// </summary>
		public override string ToCsvString() {
			CsvWriter csv = new CsvWriter();

			csv.AppendField(P01_Nip);
			csv.AppendField(P01_Pesel);
			csv.AppendField(P04_Rok);
			csv.AppendField(P05_NumerInformacji);
			csv.AppendField(P06_UrzadSkarbowyKod);
			csv.AppendField(P07_Cel);
			csv.AppendField(P08_RodzajPlatnika);
			csv.AppendField(P09_Nazwa);
			csv.AppendField(P10b_Nazwisko);
			csv.AppendField(P10a_Imie);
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
			csv.AppendField(P89_PITR);
			csv.AppendField(P90_Imie);
			csv.AppendField(P90_Nazwisko);
			csv.AppendField(P90_Stanowisko);
			csv.AppendField(P91_Imie);
			csv.AppendField(P91_Nazwisko);
			csv.AppendField(P91_Stanowisko);

			return csv.ToString();
		}


		/// <summary>
		/// Hides the base Parse so callers get the concrete type back.
		/// </summary>
		public static new PIT11_25 Parse(string xml) {
			return FormBase.Parse<PIT11_25>(xml);
		}

		/// <summary>
		/// Converts a previous-version form. Positions shift by one in most sections, so the field
		/// numbers differ between the two classes. Fields with no source in the old form are set to
		/// zero; zero also keeps their whole group out of the XML produced by GenXml.
		/// </summary>
		public static explicit operator PIT11_25(PIT11_24 s) {
			PIT11_25 d = new PIT11_25();

			d.P01_Nip = s.P01_Nip;
			d.P01_Pesel = s.P01_Pesel;
			d.P04_Rok = s.P04_Rok;
			// The information number is always set to 1 here, whatever the source holds, so GenXml
			// will write P_5 for every converted form.
			d.P05_NumerInformacji = 1;
			d.P06_UrzadSkarbowyKod = s.P05_UrzadSkarbowyKod;
			d.P06_UrzadSkarbowyNazwa = s.P05_UrzadSkarbowyNazwa;
			d.P07_Cel = s.P06_Cel;

			d.P08_RodzajPlatnika = s.P07_RodzajPlatnika;
			d.P09_Nazwa = s.P08a_Nazwa;
			d.P10a_Imie = s.P09a_Imie;
			d.P10b_Nazwisko = s.P09b_Nazwisko;
			d.P10c_DataUrodzenia = s.P09c_DataUrodzenia;

			d.P11_RodzajObowiazkuPodatkowego = s.P10_RodzajObowiazkuPodatkowego;
			d.P12_Nip = s.P11_Nip;
			d.P12_Pesel = s.P11_Pesel;
			d.P13_ZagranicznyNIP = s.P12_ZagranicznyNIP;
			d.P14_RodzajZagranicznegoNIPu = s.P13_RodzajZagranicznegoNIPu;
			d.P15_KrajWydaniaZagranicznegoNIPu = s.P14_KrajWydaniaZagranicznegoNIPu;
			d.P16_Nazwisko = s.P15_Nazwisko;
			d.P17_Imie = s.P16_Imie;
			d.P18_DataUrodzenia = s.P17_DataUrodzenia;

			d.P19_KrajKod = s.P18_KrajKod;
			d.P19_KrajNazwa = s.P18_KrajNazwa;
			d.P20_Wojewodztwo = s.P19_Wojewodztwo;
			d.P21_Powiat = s.P20_Powiat;
			d.P22_Gmina = s.P21_Gmina;
			d.P23_Ulica = s.P22_Ulica;
			d.P24_NrDomu = s.P23_NrDomu;
			d.P25_NrLokalu = s.P24_NrLokalu;
			d.P26_Miejscowosc = s.P25_Miejscowosc;
			d.P27_KodPocztowy = s.P26_KodPocztowy;

			d.P28_Koszty = s.P28_Koszty;
			d.P29 = s.P29;
			d.P30 = s.P30;
			d.P31 = s.P31;
			d.P32 = s.P32;
			d.P33 = s.P33;
			d.P34 = s.P34;
			d.P35 = s.P35;

			// The old form has no source for the P36–P42 group. Zeroing it means GenXml skips that
			// block entirely.
			d.P36 = Decimal.Zero;
			d.P37 = Decimal.Zero;
			d.P38 = Decimal.Zero;
			d.P39 = Decimal.Zero;
			d.P40 = Decimal.Zero;
			d.P41 = Decimal.Zero;
			d.P42 = Decimal.Zero;

			d.P43 = s.P39;
			d.P44 = s.P40;
			d.P45 = s.P41;
			d.P46 = s.P42;

			// Two old position groups are merged into one by summing them pairwise. For example,
			// s.P49 = 100 and s.P53 = 50 give d.P47 = 150. The per-group breakdown cannot be
			// recovered afterwards.
			d.P47 = s.P49 + s.P53;
			d.P48 = s.P50 + s.P54;
			d.P49 = s.P51 + s.P55;
			d.P50 = s.P52 + s.P56;

			d.P51 = Decimal.Zero;
			d.P52 = Decimal.Zero;
			d.P53 = Decimal.Zero;
			d.P54 = Decimal.Zero;
			d.P55 = Decimal.Zero;
			d.P56 = Decimal.Zero;
			d.P57 = Decimal.Zero;
			d.P58 = Decimal.Zero;

			d.P59 = s.P57;
			d.P60 = s.P58;
			d.P61 = s.P59;
			d.P62 = s.P60;
			d.P63 = s.P61;

			// Each advance total is the sum of five old positions. Changing the pairing here
			// changes the filed amounts.
			d.P64 = s.P36 + s.P43 + s.P46 + s.P62 + s.P66;
			d.P65 = s.P63;
			d.P66 = s.P37 + s.P44 + s.P47 + s.P64 + s.P67;
			d.P67 = s.P68;
			d.P68 = s.P38 + s.P45 + s.P48 + s.P65 + s.P69;
			d.P69 = s.P70;

			// Only P72 and P75 carry values over in this block. The other deduction fields start
			// at zero and are omitted from the XML unless they are set later.
			d.P70 = Decimal.Zero;
			d.P71 = Decimal.Zero;
			d.P72 = s.P72;
			d.P73 = Decimal.Zero;
			d.P74 = Decimal.Zero;
			d.P75 = s.P74;

			d.P76 = s.P75;
			d.P77 = s.P76;
			d.P78 = s.P77;
			d.P79 = s.P78;
			d.P80 = s.P79;
			d.P81 = s.P80;
			d.P82 = s.P81;
			d.P83 = s.P82;
			d.P84 = s.P83;
			d.P85 = s.P84;
			d.P86 = Decimal.Zero;
			d.P87 = Decimal.Zero;
			d.P88 = Decimal.Zero;

			// The signatory blocks (P90, P91) are copied over but never written by GenXml. They
			// appear only in the CSV.
			d.P89_PITR = s.P85_PITR;

			d.P90_Imie = s.P86_Imie;
			d.P90_Nazwisko = s.P86_Nazwisko;
			d.P90_Stanowisko = s.P86_Stanowisko;

			d.P91_Imie = s.P87_Imie;
			d.P91_Nazwisko = s.P87_Nazwisko;
			d.P91_Stanowisko = s.P87_Stanowisko;

			return d;
		}
	}

}
