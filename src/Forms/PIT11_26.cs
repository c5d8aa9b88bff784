/*
 * Holds the positions of one PIT-11 form (variant 26, schema 1-0E) as flat properties and moves
 * them between this object and three other shapes. GenXml walks the properties in a fixed order
 * and writes a Deklaracja tree through XWriter, skipping empty groups and optional positions by
 * zero or emptiness checks. ParseXml reads the same element names back into the properties.
 * ToCsvString flattens the positions into one CSV record, and the explicit conversion copies a
 * PIT11_25 field by field. The namespaces held in def and etd are shared by writer and reader, so
 * both sides must agree on them.
 */
using System;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
	//PIT-11(26) v1-0E
	public class PIT11_26
		: FormBase
		, IFormInfo
	{
		/// <summary>
		/// These four constants describe the form to callers through IFormInfo. GenXml writes the
		/// same kodSystemowy, wersjaSchemy and variant strings as literals in the header, so a
		/// change here has to be repeated there or the two will disagree.
		/// </summary>
		public string Typ { get { return "PIT-11"; } }
		public string Wersja { get { return "26"; } }
		public string KodSystemowy { get { return "PIT-11 (26)"; } }
		public string WersjaSchemy { get { return "1-0E"; } }

		/// <summary>
		/// P01_Nip and P01_Pesel identify the payer. For a payer of kind 2, GenXml writes only one
		/// of them and prefers PESEL; for kind 1, only P01_Nip is written.
		/// </summary>
		public string P01_Nip { get; set; }
		public string P01_Pesel { get; set; }
		public string P04_Rok { get; set; }
		/// <summary>
		/// Written as P_5 only when greater than zero, so leaving it at 0 drops the element from
		/// the XML.
		/// </summary>
		public int P05_NumerInformacji { get; set; }
		/// <summary>
		/// Only P06_UrzadSkarbowyKod reaches the XML, as KodUrzedu. The name is carried by the
		/// conversion from PIT11_25 but is not written, parsed or put into the CSV here.
		/// </summary>
		public string P06_UrzadSkarbowyNazwa { get; set; }
		public string P06_UrzadSkarbowyKod { get; set; }
		/// <summary>
		/// Written unchanged as CelZlozenia with a poz attribute of P_7, and read back as an int.
		/// </summary>
		public int P07_Cel { get; set; }
		/// <summary>
		/// Selects the payer element: 1 writes OsobaNiefizyczna, 2 writes OsobaFizyczna, and any
		/// other value leaves Podmiot1 with only its rola attribute. ParseXml sets it back to 1 or
		/// 2 from whichever element it finds.
		/// </summary>
		public int P08_RodzajPlatnika { get; set; }
		public string P09_Nazwa { get; set; }
		public string P10a_Imie { get; set; }
		public string P10b_Nazwisko { get; set; }
		/// <summary>
		/// Dates are written as yyyy-MM-dd, so an unset DateTime goes out as 0001-01-01 and only
		/// the date part survives a round trip through XML.
		/// </summary>
		public DateTime P10c_DataUrodzenia { get; set; }
		/// <summary>
		/// Always written as P_11, even when 0.
		/// </summary>
		public int P11_RodzajObowiazkuPodatkowego { get; set; }
		public string P12_Nip { get; set; }
		public string P12_Pesel { get; set; }
		/// <summary>
		/// P13 to P15 form a foreign identifier block. If any one of them is non-empty or non-zero,
		/// all three elements are written; setting only P14 to 2 still emits NrId and
		/// KodKrajuWydania with whatever P13 and P15 hold.
		/// </summary>
		public string P13_ZagranicznyNIP { get; set; }
		public int P14_RodzajZagranicznegoNIPu { get; set; }
		public string P15_KrajWydaniaZagranicznegoNIPu { get; set; }
		public string P16_Nazwisko { get; set; }
		public string P17_Imie { get; set; }
		public DateTime P18_DataUrodzenia { get; set; }
		/// <summary>
		/// P19_KrajKod is written as KodKraju whenever the address block appears. P19_KrajNazwa is
		/// not written or parsed; it is only carried over from PIT11_25.
		/// </summary>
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
		/// <summary>
		/// Only values 1 to 4 are written as P_28 and any other value is dropped. The P_29 to P_35
		/// group can still be written if one of its amounts is non-zero.
		/// </summary>
		public int P28_Koszty { get; set; }
		/// <summary>
		/// Amounts P29 to P88 are written in groups. A group appears only when at least one of its
		/// members is non-zero. Inside it, some positions are always written (possibly as 0) and
		/// others need their own non-zero check.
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
		/// <summary>
		/// P76, P78 and P80 are text positions paired with the amounts that follow them. A pair is
		/// written together when either half is set.
		/// </summary>
		public string P76 { get; set; }
		public decimal P77 { get; set; }
		public string P78 { get; set; }
		public decimal P79 { get; set; }
		public string P80 { get; set; }
		public decimal P81 { get; set; }
		public decimal P82 { get; set; }
		public decimal P83 { get; set; }
		public decimal P84 { get; set; }
		public decimal P85 { get; set; }
		public decimal P86 { get; set; }
		public decimal P87 { get; set; }
		public decimal P88 { get; set; }
		/// <summary>
		/// Always written as P_89, even when 0.
		/// </summary>
		public int P89_PITR { get; set; }
		/// <summary>
		/// The two signer blocks P90 and P91 appear only in the CSV record and in the PIT11_25
		/// conversion; GenXml and ParseXml do not touch them.
		/// </summary>
		public string P90_Imie { get; set; }
		public string P90_Nazwisko { get; set; }
		public string P90_Stanowisko { get; set; }
		public string P91_Imie { get; set; }
		public string P91_Nazwisko { get; set; }
		public string P91_Stanowisko { get; set; }

		/// <summary>
		/// Namespace of the form's own elements. Most elements that GenXml writes and ParseXml
		/// reads are qualified with it, so both methods change together if it does.
		/// </summary>
		XNamespace def = "http://crd.gov.pl/wzor/2020/11/13/10091/";
		/// <summary>
		/// Namespace for the person fields (PESEL, NIP, names, birth date) inside OsobaFizyczna.
		/// The root gets an xmlns:etd declaration so these elements use that prefix.
		/// </summary>
		XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/07/06/eD/DefinicjeTypy/";

		/// <summary>
		/// Builds the whole declaration top-down through one XWriter: header, payer, taxpayer with
		/// an optional address, the detailed positions, then Pouczenie. Each StartElement is paired
		/// with a CloseElement, and the order of calls is the element order in the output, so
		/// sibling writes must not be reordered.
		/// </summary>
		protected override XElement GenXml()
		{
			XWriter x = new XWriter();
		
			// The root is created first so it can take the namespace declaration before any child
			// is started.
			x.CreateDocument(def + "Deklaracja");
			x.AddAttribute(XNamespace.Xmlns + "etd", etd);
			
			x.StartElement(def + "Naglowek");
			x.StartElement(def + "KodFormularza");
			x.AddAttribute("kodPodatku", "PIT");
			// These literals mirror the KodSystemowy and WersjaSchemy properties, and the text
			// below mirrors Typ.
			x.AddAttribute("kodSystemowy", "PIT-11 (26)");
			x.AddAttribute("rodzajZobowiazania", "Z");
			x.AddAttribute("wersjaSchemy", "1-0E");
			x.AddText("PIT-11");
			x.CloseElement(); //KodFormularza
			// The variant literal mirrors the Wersja property.
			x.AddElement(def + "WariantFormularza", "26");
			x.AddElement(def + "CelZlozenia", new XAttribute("poz", "P_7"), P07_Cel);
			x.AddElement(def + "Rok", P04_Rok);
			x.AddElement(def + "KodUrzedu", P06_UrzadSkarbowyKod);
			x.CloseElement(); //Naglowek
			
			x.StartElement(def + "Podmiot1");
			x.AddAttribute("rola", "Płatnik/Składający");
			// Kind 1 qualifies NIP with the form namespace, while kind 2 below uses etd for NIP
			// and PESEL. ParseXml reads each with the matching namespace.
			if (P08_RodzajPlatnika == 1)
			{
				x.StartElement(def + "OsobaNiefizyczna");
				x.AddElement(def + "NIP", P01_Nip);
				x.AddElement(def + "PelnaNazwa", P09_Nazwa);
				x.CloseElement(); //OsobaNiefizyczna
			}
			else if (P08_RodzajPlatnika == 2)
			{
				x.StartElement(def + "OsobaFizyczna");
				// PESEL wins. If P01_Pesel is non-empty, NIP is skipped even when set; otherwise
				// NIP is written even if it is empty too.
				if (!P01_Pesel.IsNullOrEmpty()) { x.AddElement(etd + "PESEL", P01_Pesel); }
				else { x.AddElement(etd + "NIP", P01_Nip); }
				x.AddElement(etd + "ImiePierwsze", P10a_Imie);
				x.AddElement(etd + "Nazwisko", P10b_Nazwisko);
				// Example: a birth date of 7 March 1980 goes out as 1980-03-07.
				x.AddElement(etd + "DataUrodzenia", P10c_DataUrodzenia.ToString("yyyy-MM-dd"));
				x.CloseElement(); //OsobaFizyczna
			}
			x.CloseElement(); //Podmiot1
			
			// The taxpayer is always written as a natural person; there is no branch for other
			// kinds.
			x.StartElement(def + "Podmiot2");
			x.AddAttribute("rola", "Podatnik");
			x.StartElement(def + "OsobaFizyczna");
			// Same PESEL-first rule as for the payer.
			if (!P12_Pesel.IsNullOrEmpty()) { x.AddElement(etd + "PESEL", P12_Pesel); }
			else { x.AddElement(etd + "NIP", P12_Nip); }
			x.AddElement(etd + "ImiePierwsze", P17_Imie);
			x.AddElement(etd + "Nazwisko", P16_Nazwisko);
			x.AddElement(etd + "DataUrodzenia", P18_DataUrodzenia.ToString("yyyy-MM-dd"));
			// The foreign identifier elements sit inside OsobaFizyczna after the birth date, so
			// this block has to run before that element is closed.
			if (!P13_ZagranicznyNIP.IsNullOrEmpty() || P14_RodzajZagranicznegoNIPu != 0 || !P15_KrajWydaniaZagranicznegoNIPu.IsNullOrEmpty())
			{
				// Each element carries a poz attribute naming its form position; P15 is tagged
				// P_15A.
				x.AddElement(def + "NrId", new XAttribute("poz", "P_13"), P13_ZagranicznyNIP);
				x.AddElement(def + "RodzajNrId", new XAttribute("poz", "P_14"), P14_RodzajZagranicznegoNIPu);
				x.AddElement(def + "KodKrajuWydania", new XAttribute("poz", "P_15A"), P15_KrajWydaniaZagranicznegoNIPu);
			}
			x.CloseElement(); //OsobaFizyczna
			// The address block is written when any address field is set. Example: with only
			// P27_KodPocztowy set, the output is AdresZamieszkania holding KodKraju and
			// Miejscowosc with whatever their fields contain, plus KodPocztowy.
			if (!P19_KrajKod.IsNullOrEmpty() || !P20_Wojewodztwo.IsNullOrEmpty() || !P21_Powiat.IsNullOrEmpty() || !P22_Gmina.IsNullOrEmpty() || !P23_Ulica.IsNullOrEmpty() || !P24_NrDomu.IsNullOrEmpty() || !P25_NrLokalu.IsNullOrEmpty() || !P26_Miejscowosc.IsNullOrEmpty() || !P27_KodPocztowy.IsNullOrEmpty())
			{
				x.StartElement(def + "AdresZamieszkania");
				// rodzajAdresu is fixed at RAD for every address written here.
				x.AddAttribute("rodzajAdresu", "RAD");
				x.AddElement(def + "KodKraju", new XAttribute("poz", "P_19A"), P19_KrajKod);
				if (!P20_Wojewodztwo.IsNullOrEmpty()) { x.AddElement(def + "Wojewodztwo", P20_Wojewodztwo); }
				if (!P21_Powiat.IsNullOrEmpty()) { x.AddElement(def + "Powiat", P21_Powiat); }
				if (!P22_Gmina.IsNullOrEmpty()) { x.AddElement(def + "Gmina", P22_Gmina); }
				if (!P23_Ulica.IsNullOrEmpty()) { x.AddElement(def + "Ulica", new XAttribute("poz", "P_23"), P23_Ulica); }
				if (!P24_NrDomu.IsNullOrEmpty()) { x.AddElement(def + "NrDomu", new XAttribute("poz", "P_24"), P24_NrDomu); }
				if (!P25_NrLokalu.IsNullOrEmpty()) { x.AddElement(def + "NrLokalu", new XAttribute("poz", "P_25"), P25_NrLokalu); }
				// Miejscowosc, like KodKraju, has no emptiness check, so both are present whenever
				// the block is open.
				x.AddElement(def + "Miejscowosc", new XAttribute("poz", "P_26"), P26_Miejscowosc);
				if (!P27_KodPocztowy.IsNullOrEmpty()) { x.AddElement(def + "KodPocztowy", new XAttribute("poz", "P_27"), P27_KodPocztowy); }
				x.CloseElement(); //AdresZamieszkania
			}
			x.CloseElement(); //Podmiot2

			// Detailed positions are written in ascending position order.
			x.StartElement(def + "PozycjeSzczegolowe");
			if (P05_NumerInformacji > 0) { x.AddElement(def + "P_5", P05_NumerInformacji); }
			x.AddElement(def + "P_11", P11_RodzajObowiazkuPodatkowego);
			// Entered when P28 is 1 to 4 or any amount from P29 to P35 is non-zero. Example: P28 =
			// 0, P31 = 500 and the rest zero writes P_29 = 0, P_31 = 500 and P_33 = 0, and skips
			// P_28, P_30, P_32, P_34 and P_35.
			if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4 || P29 != decimal.Zero || P30 != decimal.Zero || P31 != decimal.Zero || P32 != decimal.Zero || P33 != decimal.Zero || P34 != decimal.Zero || P35 != decimal.Zero)
			{
				// The same 1 to 4 test as the group condition, so a P28 outside that range never
				// reaches the XML.
				if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4) { x.AddElement(def + "P_28", P28_Koszty); }
				x.AddElement(def + "P_29", P29);
				if (P30 != decimal.Zero) { x.AddElement(def + "P_30", P30); }
				x.AddElement(def + "P_31", P31);
				if (P32 != decimal.Zero) { x.AddElement(def + "P_32", P32); }
				x.AddElement(def + "P_33", P33);
				// P_34 and P_35 are written as a pair: P35 = 12 with P34 = 0 writes both, with
				// P_34 as 0.
				if (P34 != decimal.Zero || P35 != decimal.Zero)
				{
					x.AddElement(def + "P_34", P34);
					x.AddElement(def + "P_35", P35);
				}
			}
			// Once this group is entered, P_36, P_38 and P_40 are always written. P_37 and P_39
			// need their own non-zero value, and P_41 and P_42 form a pair.
			if (P36 != decimal.Zero || P37 != decimal.Zero || P38 != decimal.Zero || P39 != decimal.Zero || P40 != decimal.Zero || P41 != decimal.Zero || P42 != decimal.Zero)
			{
				x.AddElement(def + "P_36", P36);
				if (P37 != decimal.Zero) { x.AddElement(def + "P_37", P37); }
				x.AddElement(def + "P_38", P38);
				if (P39 != decimal.Zero) { x.AddElement(def + "P_39", P39); }
				x.AddElement(def + "P_40", P40);
				if (P41 != decimal.Zero || P42 != decimal.Zero)
				{
					x.AddElement(def + "P_41", P41);
					x.AddElement(def + "P_42", P42);
				}
			}
			// Here P_43, P_44 and P_46 are always written once the group opens; only P_45 is
			// checked on its own.
			if (P43 != decimal.Zero || P44 != decimal.Zero || P45 != decimal.Zero || P46 != decimal.Zero)
			{
				x.AddElement(def + "P_43", P43);
				x.AddElement(def + "P_44", P44);
				if (P45 != decimal.Zero) { x.AddElement(def + "P_45", P45); }
				x.AddElement(def + "P_46", P46);
			}
			// Groups P47 to P50, P51 to P54 and P55 to P58 follow one pattern. The second position
			// is optional, and the other three are always written once any of the four is
			// non-zero.
			if (P47 != decimal.Zero || P48 != decimal.Zero || P49 != decimal.Zero || P50 != decimal.Zero)
			{
				x.AddElement(def + "P_47", P47);
				if (P48 != decimal.Zero) { x.AddElement(def + "P_48", P48); }
				x.AddElement(def + "P_49", P49);
				x.AddElement(def + "P_50", P50);
			}
			if (P51 != decimal.Zero || P52 != decimal.Zero || P53 != decimal.Zero || P54 != decimal.Zero)
			{
				x.AddElement(def + "P_51", P51);
				if (P52 != decimal.Zero) { x.AddElement(def + "P_52", P52); }
				x.AddElement(def + "P_53", P53);
				x.AddElement(def + "P_54", P54);
			}
			if (P55 != decimal.Zero || P56 != decimal.Zero || P57 != decimal.Zero || P58 != decimal.Zero)
			{
				x.AddElement(def + "P_55", P55);
				if (P56 != decimal.Zero) { x.AddElement(def + "P_56", P56); }
				x.AddElement(def + "P_57", P57);
				x.AddElement(def + "P_58", P58);
			}
			// P_59 to P_61 are always written in this group, with P_62 and P_63 as an optional
			// pair.
			if (P59 != decimal.Zero || P60 != decimal.Zero || P61 != decimal.Zero || P62 != decimal.Zero || P63 != decimal.Zero)
			{
				x.AddElement(def + "P_59", P59);
				x.AddElement(def + "P_60", P60);
				x.AddElement(def + "P_61", P61);
				if (P62 != decimal.Zero || P63 != decimal.Zero)
				{
					x.AddElement(def + "P_62", P62);
					x.AddElement(def + "P_63", P63);
				}
			}
			// P_65 and P_67 are optional here; P_64, P_66 and P_68 are always written once the
			// group opens.
			if (P64 != decimal.Zero || P65 != decimal.Zero || P66 != decimal.Zero || P67 != decimal.Zero || P68 != decimal.Zero)
			{
				x.AddElement(def + "P_64", P64);
				if (P65 != decimal.Zero) { x.AddElement(def + "P_65", P65); }
				x.AddElement(def + "P_66", P66);
				if (P67 != decimal.Zero) { x.AddElement(def + "P_67", P67); }
				x.AddElement(def + "P_68", P68);
			}
			// Each position in this group has its own non-zero check, so only the non-zero ones
			// appear.
			if (P69 != decimal.Zero || P70 != decimal.Zero || P71 != decimal.Zero || P72 != decimal.Zero || P73 != decimal.Zero || P74 != decimal.Zero)
			{
				if (P69 != decimal.Zero) { x.AddElement(def + "P_69", P69); }
				if (P70 != decimal.Zero) { x.AddElement(def + "P_70", P70); }
				if (P71 != decimal.Zero) { x.AddElement(def + "P_71", P71); }
				if (P72 != decimal.Zero) { x.AddElement(def + "P_72", P72); }
				if (P73 != decimal.Zero) { x.AddElement(def + "P_73", P73); }
				if (P74 != decimal.Zero) { x.AddElement(def + "P_74", P74); }
			}
			// Entered when P75 or P82 is non-zero, or when any text/amount pair (P76/P77, P78/P79,
			// P80/P81) has either half set.
			if (P75 != decimal.Zero || !P76.IsNullOrEmpty() || P77 != decimal.Zero || !P78.IsNullOrEmpty() || P79 != decimal.Zero || !P80.IsNullOrEmpty() || P81 != decimal.Zero || P82 != decimal.Zero)
			{
				if (P75 != decimal.Zero) { x.AddElement(def + "P_75", P75); }
				// A text and its amount go out together: P76 set with P77 = 0 writes P_76 and P_77
				// = 0.
				if (!P76.IsNullOrEmpty() || P77 != decimal.Zero)
				{
					x.AddElement(def + "P_76", P76);
					x.AddElement(def + "P_77", P77);
				}
				if (!P78.IsNullOrEmpty() || P79 != decimal.Zero)
				{
					x.AddElement(def + "P_78", P78);
					x.AddElement(def + "P_79", P79);
				}
				if (!P80.IsNullOrEmpty() || P81 != decimal.Zero)
				{
					x.AddElement(def + "P_80", P80);
					x.AddElement(def + "P_81", P81);
				}
				// P_82 is written whenever this group is entered, even as 0.
				x.AddElement(def + "P_82", P82);
			}
			// P_83 to P_85 stand alone, each written only when non-zero.
			if (P83 != decimal.Zero) { x.AddElement(def + "P_83", P83); }
			if (P84 != decimal.Zero) { x.AddElement(def + "P_84", P84); }
			if (P85 != decimal.Zero) { x.AddElement(def + "P_85", P85); }
			// P_86 is written whenever any of P86 to P88 is non-zero; P_87 and P_88 are written
			// only when they are non-zero themselves.
			if (P86 != decimal.Zero || P87 != decimal.Zero || P88 != decimal.Zero)
			{
				x.AddElement(def + "P_86", P86);
				if (P87 != decimal.Zero) { x.AddElement(def + "P_87", P87); }
				if (P88 != decimal.Zero) { x.AddElement(def + "P_88", P88); }
			}
			x.AddElement(def + "P_89", P89_PITR);
			x.CloseElement(); //PozycjeSzczegolowe
			
			// Pouczenie is written with the constant 1 after the detailed positions close.
			x.AddElement(def + "Pouczenie", 1);

			return x.root;
		}

		/// <summary>
		/// Reads a document shaped like GenXml's output back into the properties, using the same
		/// def and etd names. Properties whose elements are not looked up here (the signer blocks,
		/// the office name and the country name) keep whatever values the object already had.
		/// </summary>
		protected override void ParseXml(XElement xdoc)
		{
			XElement d, p;
			// Only CelZlozenia, Rok and KodUrzedu are read from the header; the form code and
			// variant are not compared against this class.
			d = xdoc.Element(def + "Naglowek");
			P07_Cel = d.GetElementAsInt(def + "CelZlozenia");
			P04_Rok = d.GetElementAsString(def + "Rok");
			P06_UrzadSkarbowyKod = d.GetElementAsString(def + "KodUrzedu");
			p = xdoc.Element(def + "Podmiot1");
			// P08_RodzajPlatnika is set by which payer element exists. If neither exists, it and
			// the payer fields keep their prior values.
			if (p.HasElement(def + "OsobaNiefizyczna"))
			{
				p = p.Element(def + "OsobaNiefizyczna");
				P08_RodzajPlatnika = 1;
				P01_Nip = p.GetElementAsString(def + "NIP");
				P09_Nazwa = p.GetElementAsString(def + "PelnaNazwa");
			}
			else if (p.HasElement(def + "OsobaFizyczna"))
			{
				p = p.Element(def + "OsobaFizyczna");
				P08_RodzajPlatnika = 2;
				P10a_Imie = p.GetElementAsString(etd + "ImiePierwsze");
				P10b_Nazwisko = p.GetElementAsString(etd + "Nazwisko");
				P10c_DataUrodzenia = p.GetElementAsDateTime(etd + "DataUrodzenia");
				// Both NIP and PESEL are looked up even though GenXml writes only one of them. The
				// value for the absent one is whatever the helper yields for a missing element.
				P01_Nip = p.GetElementAsString(etd + "NIP");
				P01_Pesel = p.GetElementAsString(etd + "PESEL");
			}
			p = xdoc.Element(def + "Podmiot2");
			// The foreign identifier is read from inside OsobaFizyczna, matching where GenXml
			// places it.
			d = p.Element(def + "OsobaFizyczna");
			P12_Nip = d.GetElementAsString(etd + "NIP");
			P12_Pesel = d.GetElementAsString(etd + "PESEL");
			P13_ZagranicznyNIP = d.GetElementAsString(def + "NrId");
			P14_RodzajZagranicznegoNIPu = d.GetElementAsInt(def + "RodzajNrId");
			P15_KrajWydaniaZagranicznegoNIPu = d.GetElementAsString(def + "KodKrajuWydania");
			P16_Nazwisko = d.GetElementAsString(etd + "Nazwisko");
			P17_Imie = d.GetElementAsString(etd + "ImiePierwsze");
			P18_DataUrodzenia = d.GetElementAsDateTime(etd + "DataUrodzenia");
			d = p.Element(def + "AdresZamieszkania");
			// AdresZamieszkania is optional, so the address fields are assigned only when it is
			// present.
			if (d != null)
			{
				P19_KrajKod = d.GetElementAsString(def + "KodKraju");
				P20_Wojewodztwo = d.GetElementAsString(def + "Wojewodztwo");
				P21_Powiat = d.GetElementAsString(def + "Powiat");
				P22_Gmina = d.GetElementAsString(def + "Gmina");
				P23_Ulica = d.GetElementAsString(def + "Ulica");
				P24_NrDomu = d.GetElementAsString(def + "NrDomu");
				P25_NrLokalu = d.GetElementAsString(def + "NrLokalu");
				P26_Miejscowosc = d.GetElementAsString(def + "Miejscowosc");
				P27_KodPocztowy = d.GetElementAsString(def + "KodPocztowy");
			}

			p = xdoc.Element(def + "PozycjeSzczegolowe");
			// P_5 is written only when positive, so a missing element here is the normal case for
			// a zero number.
			P05_NumerInformacji = p.GetElementAsInt(def + "P_5");
			P11_RodzajObowiazkuPodatkowego = p.GetElementAsInt(def + "P_11");
			// Each detailed position is read unconditionally, whether or not GenXml wrote it. What
			// a skipped one becomes is decided by the GetElementAs helpers.
			P28_Koszty = p.GetElementAsInt(def + "P_28");
			P29 = p.GetElementAsDecimal(def + "P_29");
			P30 = p.GetElementAsDecimal(def + "P_30");
			P31 = p.GetElementAsDecimal(def + "P_31");
			P32 = p.GetElementAsDecimal(def + "P_32");
			P33 = p.GetElementAsDecimal(def + "P_33");
			P34 = p.GetElementAsDecimal(def + "P_34");
			P35 = p.GetElementAsDecimal(def + "P_35");
			P36 = p.GetElementAsDecimal(def + "P_36");
			P37 = p.GetElementAsDecimal(def + "P_37");
			P38 = p.GetElementAsDecimal(def + "P_38");
			P39 = p.GetElementAsDecimal(def + "P_39");
			P40 = p.GetElementAsDecimal(def + "P_40");
			P41 = p.GetElementAsDecimal(def + "P_41");
			P42 = p.GetElementAsDecimal(def + "P_42");
			P43 = p.GetElementAsDecimal(def + "P_43");
			P44 = p.GetElementAsDecimal(def + "P_44");
			P45 = p.GetElementAsDecimal(def + "P_45");
			P46 = p.GetElementAsDecimal(def + "P_46");
			P47 = p.GetElementAsDecimal(def + "P_47");
			P48 = p.GetElementAsDecimal(def + "P_48");
			P49 = p.GetElementAsDecimal(def + "P_49");
			P50 = p.GetElementAsDecimal(def + "P_50");
			P51 = p.GetElementAsDecimal(def + "P_51");
			P52 = p.GetElementAsDecimal(def + "P_52");
			P53 = p.GetElementAsDecimal(def + "P_53");
			P54 = p.GetElementAsDecimal(def + "P_54");
			P55 = p.GetElementAsDecimal(def + "P_55");
			P56 = p.GetElementAsDecimal(def + "P_56");
			P57 = p.GetElementAsDecimal(def + "P_57");
			P58 = p.GetElementAsDecimal(def + "P_58");
			P59 = p.GetElementAsDecimal(def + "P_59");
			P60 = p.GetElementAsDecimal(def + "P_60");
			P61 = p.GetElementAsDecimal(def + "P_61");
			P62 = p.GetElementAsDecimal(def + "P_62");
			P63 = p.GetElementAsDecimal(def + "P_63");
			P64 = p.GetElementAsDecimal(def + "P_64");
			P65 = p.GetElementAsDecimal(def + "P_65");
			P66 = p.GetElementAsDecimal(def + "P_66");
			P67 = p.GetElementAsDecimal(def + "P_67");
			P68 = p.GetElementAsDecimal(def + "P_68");
			P69 = p.GetElementAsDecimal(def + "P_69");
			P70 = p.GetElementAsDecimal(def + "P_70");
			P71 = p.GetElementAsDecimal(def + "P_71");
			P72 = p.GetElementAsDecimal(def + "P_72");
			P73 = p.GetElementAsDecimal(def + "P_73");
			P74 = p.GetElementAsDecimal(def + "P_74");
			P75 = p.GetElementAsDecimal(def + "P_75");
			// P76, P78 and P80 are the text positions, so they are read as strings.
			P76 = p.GetElementAsString(def + "P_76");
			P77 = p.GetElementAsDecimal(def + "P_77");
			P78 = p.GetElementAsString(def + "P_78");
			P79 = p.GetElementAsDecimal(def + "P_79");
			P80 = p.GetElementAsString(def + "P_80");
			P81 = p.GetElementAsDecimal(def + "P_81");
			P82 = p.GetElementAsDecimal(def + "P_82");
			P83 = p.GetElementAsDecimal(def + "P_83");
			P84 = p.GetElementAsDecimal(def + "P_84");
			P85 = p.GetElementAsDecimal(def + "P_85");
			P86 = p.GetElementAsDecimal(def + "P_86");
			P87 = p.GetElementAsDecimal(def + "P_87");
			P88 = p.GetElementAsDecimal(def + "P_88");
			P89_PITR = p.GetElementAsInt(def + "P_89");
		}

		/// <summary>
		/// Writes the form positions as one CSV record through CsvWriter. The order of calls is the
		/// column layout, so inserting or moving a call shifts every later column.
		/// </summary>
		public override string ToCsvString()
		{
			CsvWriter x = new CsvWriter();
			x.AppendField(P01_Nip);
			x.AppendField(P01_Pesel);
			x.AppendField(P04_Rok);
			x.AppendField(P05_NumerInformacji);
			x.AppendField(P06_UrzadSkarbowyKod);
			x.AppendField(P07_Cel);
			x.AppendField(P08_RodzajPlatnika);
			x.AppendField(P09_Nazwa);
			// The payer's surname column comes before the first name, and the taxpayer's P16
			// surname also precedes P17; keep this order when adding columns.
			x.AppendField(P10b_Nazwisko);
			x.AppendField(P10a_Imie);
			// Dates and numbers are passed as typed values, so their text form is left to the
			// AppendField overloads.
			x.AppendField(P10c_DataUrodzenia);
			x.AppendField(P11_RodzajObowiazkuPodatkowego);
			x.AppendField(P12_Nip);
			x.AppendField(P12_Pesel);
			x.AppendField(P13_ZagranicznyNIP);
			x.AppendField(P14_RodzajZagranicznegoNIPu);
			x.AppendField(P15_KrajWydaniaZagranicznegoNIPu);
			x.AppendField(P16_Nazwisko);
			x.AppendField(P17_Imie);
			x.AppendField(P18_DataUrodzenia);
			x.AppendField(P19_KrajKod);
			x.AppendField(P20_Wojewodztwo);
			x.AppendField(P21_Powiat);
			x.AppendField(P22_Gmina);
			x.AppendField(P23_Ulica);
			x.AppendField(P24_NrDomu);
			x.AppendField(P25_NrLokalu);
			x.AppendField(P26_Miejscowosc);
			x.AppendField(P27_KodPocztowy);
			x.AppendField(P28_Koszty);
			x.AppendField(P29);
			x.AppendField(P30);
			x.AppendField(P31);
			x.AppendField(P32);
			x.AppendField(P33);
			x.AppendField(P34);
			x.AppendField(P35);
			x.AppendField(P36);
			x.AppendField(P37);
			x.AppendField(P38);
			x.AppendField(P39);
			x.AppendField(P40);
			x.AppendField(P41);
			x.AppendField(P42);
			x.AppendField(P43);
			x.AppendField(P44);
			x.AppendField(P45);
			x.AppendField(P46);
			x.AppendField(P47);
			x.AppendField(P48);
			x.AppendField(P49);
			x.AppendField(P50);
			x.AppendField(P51);
			x.AppendField(P52);
			x.AppendField(P53);
			x.AppendField(P54);
			x.AppendField(P55);
			x.AppendField(P56);
			x.AppendField(P57);
			x.AppendField(P58);
			x.AppendField(P59);
			x.AppendField(P60);
			x.AppendField(P61);
			x.AppendField(P62);
			x.AppendField(P63);
			x.AppendField(P64);
			x.AppendField(P65);
			x.AppendField(P66);
			x.AppendField(P67);
			x.AppendField(P68);
			x.AppendField(P69);
			x.AppendField(P70);
			x.AppendField(P71);
			x.AppendField(P72);
			x.AppendField(P73);
			x.AppendField(P74);
			x.AppendField(P75);
			x.AppendField(P76);
			x.AppendField(P77);
			x.AppendField(P78);
			x.AppendField(P79);
			x.AppendField(P80);
			x.AppendField(P81);
			x.AppendField(P82);
			x.AppendField(P83);
			x.AppendField(P84);
			x.AppendField(P85);
			x.AppendField(P86);
			x.AppendField(P87);
			x.AppendField(P88);
			x.AppendField(P89_PITR);
			// The six signer fields are the last columns of the record.
			x.AppendField(P90_Imie);
			x.AppendField(P90_Nazwisko);
			x.AppendField(P90_Stanowisko);
			x.AppendField(P91_Imie);
			x.AppendField(P91_Nazwisko);
			x.AppendField(P91_Stanowisko);
			return x.ToString();
		}

		/// <summary>
		/// Turns XML text into a PIT11_26 through the base class's generic Parse for this type.
		/// </summary>
		public static PIT11_26 Parse(string xml)
		{
			return Parse<PIT11_26>(xml);
		}

		/// <summary>
		/// Builds a new PIT11_26 by copying each position declared here from the PIT11_25 property
		/// of the same name, including the office name, the country name and both signer blocks. A
		/// null source throws NullReferenceException at the first read.
		/// </summary>
		public static explicit operator PIT11_26(PIT11_25 s)
		{
			PIT11_26 d = new PIT11_26();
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
			d.P64 = s.P64;
			d.P65 = s.P65;
			d.P66 = s.P66;
			d.P67 = s.P67;
			d.P68 = s.P68;
			d.P69 = s.P69;
			d.P70 = s.P70;
			d.P71 = s.P71;
			d.P72 = s.P72;
			d.P73 = s.P73;
			d.P74 = s.P74;
			d.P75 = s.P75;
			d.P76 = s.P76;
			d.P77 = s.P77;
			d.P78 = s.P78;
			d.P79 = s.P79;
			d.P80 = s.P80;
			d.P81 = s.P81;
			d.P82 = s.P82;
			d.P83 = s.P83;
			d.P84 = s.P84;
			d.P85 = s.P85;
			d.P86 = s.P86;
			d.P87 = s.P87;
			d.P88 = s.P88;
			d.P89_PITR = s.P89_PITR;
			d.P90_Imie = s.P90_Imie;
			d.P90_Nazwisko = s.P90_Nazwisko;
			d.P90_Stanowisko = s.P90_Stanowisko;
			d.P91_Imie = s.P91_Imie;
			d.P91_Nazwisko = s.P91_Nazwisko;
			d.P91_Stanowisko = s.P91_Stanowisko;
			return d;
		}
	}
}
