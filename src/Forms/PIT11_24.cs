/*
 * Holds the position values of the PIT-11 form, variant 24, and moves them between three shapes.
 * GenXml builds a Deklaracja XML tree from the properties, ParseXml fills the properties back from
 * such a tree, and ToCsvString flattens them into one CSV row. Parse is a typed entry point over
 * the generic Parse<T>, and the explicit operator builds an instance from a PIT11_23 by copying
 * positions, renumbering the last few. GenXml leaves out many zero or empty positions, and it does
 * not write the signer fields P86 and P87 at all.
 */
using System;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib.Forms
{
	public class PIT11_24 : FormBase, IFormInfo
	{
		/// <summary>
		/// These explicit IFormInfo values are visible only through the interface. GenXml writes
		/// the same type text, system code, variant and schema version as literals rather than
		/// reading them here, so a change to one must be repeated in the other.
		/// </summary>
		string IFormInfo.Typ => "PIT-11";
		string IFormInfo.Wersja => "24";
		string IFormInfo.KodSystemowy => "PIT-11 (24)";
		string IFormInfo.WersjaSchemy => "1-0E";
		/// <summary>
		/// Namespace for the root, the header, the address and every P_ position. Identity elements
		/// inside OsobaFizyczna and OsobaNiefizyczna use etd instead, which GenXml declares on the
		/// root under the etd prefix.
		/// </summary>
		XNamespace def = "http://crd.gov.pl/wzor/2018/12/06/6319/";
		XNamespace etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2018/08/24/eD/DefinicjeTypy/";

		/// <summary>
		/// Payer identifier. GenXml writes it as NIP for a non-physical payer, and for a physical
		/// payer only when P01_Pesel is empty.
		/// </summary>
		public string P01_Nip { get; set; }
		public string P01_Pesel { get; set; }
		public string P04_Rok { get; set; }
		public string P05_UrzadSkarbowyNazwa { get; set; }
		public string P05_UrzadSkarbowyKod { get; set; }
		/// <summary>
		/// Emitted in the header as CelZlozenia with poz="P_6"; ParseXml reads it back as an int.
		/// </summary>
		public int P06_Cel { get; set; }
		/// <summary>
		/// Chooses the Podmiot1 shape: 1 writes OsobaNiefizyczna, 2 writes OsobaFizyczna, and any
		/// other value leaves Podmiot1 with only its rola attribute. ParseXml sets it to 1 or 2
		/// from whichever child it finds.
		/// </summary>
		public int P07_RodzajPlatnika { get; set; }
		public string P08a_Nazwa { get; set; }
		public string P08b_Regon { get; set; }
		public string P09a_Imie { get; set; }
		public string P09b_Nazwisko { get; set; }
		/// <summary>
		/// Written with the format yyyy-MM-dd, so time of day is dropped; an unset DateTime
		/// serializes as 0001-01-01.
		/// </summary>
		public DateTime P09c_DataUrodzenia { get; set; }
		/// <summary>
		/// Written unconditionally as P_10, the first element of PozycjeSzczegolowe.
		/// </summary>
		public int P10_RodzajObowiazkuPodatkowego { get; set; }
		public string P11_Nip { get; set; }
		/// <summary>
		/// Follows the payer's rule: a non-empty P11_Pesel is written and P11_Nip is then left out.
		/// </summary>
		public string P11_Pesel { get; set; }
		public string P12_ZagranicznyNIP { get; set; }
		/// <summary>
		/// Zero means no foreign-id kind. The three fields P12–P14 are written together as soon as
		/// any one of them is set.
		/// </summary>
		public int P13_RodzajZagranicznegoNIPu { get; set; }
		public string P14_KrajWydaniaZagranicznegoNIPu { get; set; }
		public string P15_Nazwisko { get; set; }
		public string P16_Imie { get; set; }
		public DateTime P17_DataUrodzenia { get; set; }
		public string P18_KrajNazwa { get; set; }
		public string P18_KrajKod { get; set; }
		public string P19_Wojewodztwo { get; set; }
		public string P20_Powiat { get; set; }
		public string P21_Gmina { get; set; }
		public string P22_Ulica { get; set; }
		public string P23_NrDomu { get; set; }
		public string P24_NrLokalu { get; set; }
		public string P25_Miejscowosc { get; set; }
		public string P26_KodPocztowy { get; set; }
		public string P27_Poczta { get; set; }
		/// <summary>
		/// Only the values 1 to 4 are written as P_28, and any other value is dropped from the XML.
		/// A non-zero amount in P29–P35 still opens that group without it.
		/// </summary>
		public int P28_Koszty { get; set; }
		/// <summary>
		/// GenXml writes amounts P29–P84 in groups and treats zero as absent when deciding whether
		/// a group appears. ParseXml reads each one back on its own.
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
		/// <summary>
		/// P75, P77 and P79 are text paired with the decimals P76, P78 and P80; each pair is
		/// written together when either half is set.
		/// </summary>
		public string P75 { get; set; }
		public decimal P76 { get; set; }
		public string P77 { get; set; }
		public decimal P78 { get; set; }
		public string P79 { get; set; }
		public decimal P80 { get; set; }
		public decimal P81 { get; set; }
		public decimal P82 { get; set; }
		public decimal P83 { get; set; }
		public decimal P84 { get; set; }
		/// <summary>
		/// Written unconditionally as P_85, even when zero.
		/// </summary>
		public int P85_PITR { get; set; }
		/// <summary>
		/// The signer fields P86 and P87 appear in the CSV output, and the conversion from PIT11_23
		/// fills the P86 first and last names. GenXml and ParseXml do not touch them.
		/// </summary>
		public string P86_Imie { get; set; }
		public string P86_Nazwisko { get; set; }
		public string P86_Stanowisko { get; set; }
		public string P87_Imie { get; set; }
		public string P87_Nazwisko { get; set; }
		public string P87_Stanowisko { get; set; }

		protected override XElement GenXml()
		{
			// XWriter is used as a cursor. StartElement descends into a new child, and
			// CloseElement returns to the parent. AddElement, AddAttribute and AddText act on the
			// element currently open, so every StartElement below is matched by exactly one
			// CloseElement.
			XWriter doc = new XWriter();

			// Declaring the etd prefix on the root lets every etd element below serialize with
			// that prefix instead of a local declaration.
			doc.CreateDocument(def + "Deklaracja");
			doc.AddAttribute(XNamespace.Xmlns + "etd", etd);

			#region Naglowek

			doc.StartElement(def + "Naglowek");
			// KodFormularza carries four fixed attributes plus its text, and is closed before the
			// sibling elements of the header are added.
			doc.StartElement(def + "KodFormularza");
			doc.AddAttribute("kodPodatku", "PIT");
			doc.AddAttribute("kodSystemowy", "PIT-11 (24)");
			doc.AddAttribute("rodzajZobowiazania", "Z");
			doc.AddAttribute("wersjaSchemy", "1-0E");
			doc.AddText("PIT-11");
			doc.CloseElement();
			doc.AddElement(def + "WariantFormularza", "24");
			doc.AddElement(def + "CelZlozenia", new XAttribute("poz", "P_6"), P06_Cel);
			doc.AddElement(def + "Rok", P04_Rok);
			doc.AddElement(def + "KodUrzedu", P05_UrzadSkarbowyKod);
			doc.CloseElement();

			#endregion

			#region Podmiot 1

			doc.StartElement(def + "Podmiot1");
			doc.AddAttribute("rola", "Płatnik/Składający");

			// Payer kinds other than 1 and 2 fall through both branches, so Podmiot1 is closed
			// empty apart from rola.
			if (P07_RodzajPlatnika == 1) // Niefizyczna
			{
				doc.StartElement(etd + "OsobaNiefizyczna");
				doc.AddElement(etd + "NIP", P01_Nip);
				doc.AddElement(etd + "PelnaNazwa", P08a_Nazwa);

				// REGON is optional, so the element is left out rather than written empty.
				if (!StringExt.IsNullOrEmpty(P08b_Regon))
					doc.AddElement(etd + "REGON", P08b_Regon);

				doc.CloseElement();
			}
			else if (P07_RodzajPlatnika == 2) // Fizyczna
			{
				doc.StartElement(etd + "OsobaFizyczna");

				// PESEL takes priority. NIP is written only when PESEL is empty, even if NIP is
				// empty too, which yields an empty NIP element.
				if (!StringExt.IsNullOrEmpty(P01_Pesel))
					doc.AddElement(etd + "PESEL", P01_Pesel);
				else
					doc.AddElement(etd + "NIP", P01_Nip);

				doc.AddElement(etd + "ImiePierwsze", P09a_Imie);
				doc.AddElement(etd + "Nazwisko", P09b_Nazwisko);
				doc.AddElement(etd + "DataUrodzenia", P09c_DataUrodzenia.ToString("yyyy-MM-dd"));
				doc.CloseElement();
			}

			doc.CloseElement();

			#endregion

			#region Podmiot 2

			doc.StartElement(def + "Podmiot2");
			doc.AddAttribute("rola", "Podatnik");
			// OsobaFizyczna itself is in the def namespace, while its identity children are etd;
			// ParseXml looks it up the same way.
			doc.StartElement(def + "OsobaFizyczna");

			if (!StringExt.IsNullOrEmpty(P11_Pesel))
				doc.AddElement(etd + "PESEL", P11_Pesel);
			else
				doc.AddElement(etd + "NIP", P11_Nip);

			doc.AddElement(etd + "ImiePierwsze", P16_Imie);
			doc.AddElement(etd + "Nazwisko", P15_Nazwisko);
			doc.AddElement(etd + "DataUrodzenia", P17_DataUrodzenia.ToString("yyyy-MM-dd"));

			// If any one of the three foreign-id values is set, all three elements are written.
			// For example, P12 "X1" with P13 0 and P14 empty gives NrId X1, RodzajNrId 0 and an
			// empty KodKrajuWydania.
			if (!StringExt.IsNullOrEmpty(P12_ZagranicznyNIP) || P13_RodzajZagranicznegoNIPu != 0 || !StringExt.IsNullOrEmpty(P14_KrajWydaniaZagranicznegoNIPu))
			{
				doc.AddElement(def + "NrId", new XAttribute("poz", "P_12"), P12_ZagranicznyNIP);
				doc.AddElement(def + "RodzajNrId", new XAttribute("poz", "P_13"), P13_RodzajZagranicznegoNIPu);
				doc.AddElement(def + "KodKrajuWydania", new XAttribute("poz", "P_14A"), P14_KrajWydaniaZagranicznegoNIPu);
			}

			// Closes OsobaFizyczna; the address that follows is its sibling inside Podmiot2.
			doc.CloseElement();

			// The whole address block is skipped only when all ten text fields are empty.
			// P18_KrajNazwa is not part of the test or the output.
			if (!StringExt.IsNullOrEmpty(P18_KrajKod) || !StringExt.IsNullOrEmpty(P19_Wojewodztwo) || !StringExt.IsNullOrEmpty(P20_Powiat) || !StringExt.IsNullOrEmpty(P21_Gmina) ||
				!StringExt.IsNullOrEmpty(P22_Ulica) || !StringExt.IsNullOrEmpty(P23_NrDomu) || !StringExt.IsNullOrEmpty(P24_NrLokalu) || !StringExt.IsNullOrEmpty(P25_Miejscowosc) ||
				!StringExt.IsNullOrEmpty(P26_KodPocztowy) || !StringExt.IsNullOrEmpty(P27_Poczta))
			{
				doc.StartElement(def + "AdresZamieszkania");
				doc.AddAttribute("rodzajAdresu", "RAD");
				// KodKraju and, below, Miejscowosc are written even when empty once the block is
				// open; the other parts appear only when non-empty.
				doc.AddElement(def + "KodKraju", new XAttribute("poz", "P_18A"), P18_KrajKod);

				if (!StringExt.IsNullOrEmpty(P19_Wojewodztwo))
					doc.AddElement(def + "Wojewodztwo", P19_Wojewodztwo);
				if (!StringExt.IsNullOrEmpty(P20_Powiat))
					doc.AddElement(def + "Powiat", P20_Powiat);
				if (!StringExt.IsNullOrEmpty(P21_Gmina))
					doc.AddElement(def + "Gmina", P21_Gmina);
				if (!StringExt.IsNullOrEmpty(P22_Ulica))
					doc.AddElement(def + "Ulica", new XAttribute("poz", "P_22"), P22_Ulica);
				if (!StringExt.IsNullOrEmpty(P23_NrDomu))
					doc.AddElement(def + "NrDomu", new XAttribute("poz", "P_23"), P23_NrDomu);
				if (!StringExt.IsNullOrEmpty(P24_NrLokalu))
					doc.AddElement(def + "NrLokalu", new XAttribute("poz", "P_24"), P24_NrLokalu);
				doc.AddElement(def + "Miejscowosc", new XAttribute("poz", "P_25"), P25_Miejscowosc);
				if (!StringExt.IsNullOrEmpty(P26_KodPocztowy))
					doc.AddElement(def + "KodPocztowy", new XAttribute("poz", "P_26"), P26_KodPocztowy);
				if (!StringExt.IsNullOrEmpty(P27_Poczta))
					doc.AddElement(def + "Poczta", P27_Poczta);

				doc.CloseElement();
			}

			// Closes Podmiot2. Address or not, Podmiot2 holds OsobaFizyczna first.
			doc.CloseElement();

			#endregion

			#region Pozycje

			doc.StartElement(def + "PozycjeSzczegolowe");
			doc.AddElement(def + "P_10", P10_RodzajObowiazkuPodatkowego);

			// The group appears when P28_Koszty is 1–4 or any of P29–P35 is non-zero. Inside it
			// P_29, P_31 and P_33 are written even when zero. For example, P28_Koszty 2 with all
			// amounts zero emits P_28, P_29, P_31 and P_33 with zeros, while P28_Koszty 5 with all
			// zeros emits nothing.
			if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4 ||
				P29 != 0 || P30 != 0 || P31 != 0 || P32 != 0 || P33 != 0 || P34 != 0 || P35 != 0)
			{
				if (P28_Koszty == 1 || P28_Koszty == 2 || P28_Koszty == 3 || P28_Koszty == 4)
					doc.AddElement(def + "P_28", P28_Koszty);
				doc.AddElement(def + "P_29", P29);
				if (P30 != 0)
					doc.AddElement(def + "P_30", P30);
				doc.AddElement(def + "P_31", P31);
				if (P32 != 0)
					doc.AddElement(def + "P_32", P32);
				doc.AddElement(def + "P_33", P33);
				// P_34 and P_35 come as a pair: a non-zero value in either writes both.
				if (P34 != 0 || P35 != 0)
				{
					doc.AddElement(def + "P_34", P34);
					doc.AddElement(def + "P_35", P35);
				}
			}

			// The groups below share one pattern. The group is written when any member is
			// non-zero, and members not wrapped in their own != 0 test are then written even as
			// zero. The order of the calls fixes the order of elements in the output.
			if (P36 != 0 || P37 != 0 || P38 != 0)
			{
				doc.AddElement(def + "P_36", P36);
				doc.AddElement(def + "P_37", P37);
				doc.AddElement(def + "P_38", P38);
			}
			// P_41 is the only optional member of this group. For example, P39 10 with P40, P41
			// and P42 all zero writes P_39, P_40 and P_42.
			if (P39 != 0 || P40 != 0 || P41 != 0 || P42 != 0)
			{
				doc.AddElement(def + "P_39", P39);
				doc.AddElement(def + "P_40", P40);
				if (P41 != 0)
					doc.AddElement(def + "P_41", P41);
				doc.AddElement(def + "P_42", P42);
			}

			if (P43 != 0 || P44 != 0 || P45 != 0)
			{
				doc.AddElement(def + "P_43", P43);
				doc.AddElement(def + "P_44", P44);
				doc.AddElement(def + "P_45", P45);
			}
			if (P46 != 0 || P47 != 0 || P48 != 0)
			{
				doc.AddElement(def + "P_46", P46);
				doc.AddElement(def + "P_47", P47);
				doc.AddElement(def + "P_48", P48);
			}

			if (P49 != 0 || P50 != 0 || P51 != 0 || P52 != 0)
			{
				doc.AddElement(def + "P_49", P49);
				if (P50 != 0)
					doc.AddElement(def + "P_50", P50);
				doc.AddElement(def + "P_51", P51);
				doc.AddElement(def + "P_52", P52);
			}
			if (P53 != 0 || P54 != 0 || P55 != 0 || P56 != 0)
			{
				doc.AddElement(def + "P_53", P53);
				if (P54 != 0)
					doc.AddElement(def + "P_54", P54);
				doc.AddElement(def + "P_55", P55);
				doc.AddElement(def + "P_56", P56);
			}

			// P_60 and P_61 form a nested pair inside the P57–P61 group, written only when one of
			// the two is non-zero.
			if (P57 != 0 || P58 != 0 || P59 != 0 || P60 != 0 || P61 != 0)
			{
				doc.AddElement(def + "P_57", P57);
				doc.AddElement(def + "P_58", P58);
				doc.AddElement(def + "P_59", P59);
				if (P60 != 0 || P61 != 0)
				{
					doc.AddElement(def + "P_60", P60);
					doc.AddElement(def + "P_61", P61);
				}
			}

			if (P62 != 0 || P63 != 0 || P64 != 0 || P65 != 0)
			{
				doc.AddElement(def + "P_62", P62);
				if (P63 != 0)
					doc.AddElement(def + "P_63", P63);
				doc.AddElement(def + "P_64", P64);
				doc.AddElement(def + "P_65", P65);
			}
			if (P66 != 0 || P67 != 0 || P68 != 0 || P69 != 0)
			{
				doc.AddElement(def + "P_66", P66);
				doc.AddElement(def + "P_67", P67);
				if (P68 != 0)
					doc.AddElement(def + "P_68", P68);
				doc.AddElement(def + "P_69", P69);
			}
			// In the two-member groups P70/P71 and P72/P73, the first is written whenever the
			// group opens and the second only when non-zero.
			if (P70 != 0 || P71 != 0)
			{
				doc.AddElement(def + "P_70", P70);
				if (P71 != 0)
					doc.AddElement(def + "P_71", P71);
			}
			if (P72 != 0 || P73 != 0)
			{
				doc.AddElement(def + "P_72", P72);
				if (P73 != 0)
					doc.AddElement(def + "P_73", P73);
			}

			// The last group opens on any non-zero amount or non-empty text among P74–P81. P_74 is
			// optional, each text/amount pair is written whole, and P_81 is written whenever the
			// group opens.
			if (P74 != 0 || !StringExt.IsNullOrEmpty(P75) || P76 != 0 || !StringExt.IsNullOrEmpty(P77) || P78 != 0 || !StringExt.IsNullOrEmpty(P79) || P80 != 0 || P81 != 0)
			{
				if (P74 != 0)
					doc.AddElement(def + "P_74", P74);
				if (!StringExt.IsNullOrEmpty(P75) || P76 != 0)
				{
					doc.AddElement(def + "P_75", P75);
					doc.AddElement(def + "P_76", P76);
				}
				if (!StringExt.IsNullOrEmpty(P77) || P78 != 0)
				{
					doc.AddElement(def + "P_77", P77);
					doc.AddElement(def + "P_78", P78);
				}
				if (!StringExt.IsNullOrEmpty(P79) || P80 != 0)
				{
					doc.AddElement(def + "P_79", P79);
					doc.AddElement(def + "P_80", P80);
				}
				doc.AddElement(def + "P_81", P81);
			}

			// P82, P83 and P84 are independent: each is written only when non-zero.
			if (P82 != 0)
				doc.AddElement(def + "P_82", P82);
			if (P83 != 0)
				doc.AddElement(def + "P_83", P83);
			if (P84 != 0)
				doc.AddElement(def + "P_84", P84);

			doc.AddElement(def + "P_85", P85_PITR);

			doc.CloseElement();
			#endregion

			#region Pouczenie

			// Pouczenie is written with the fixed value 1 as the last child of the root, after
			// PozycjeSzczegolowe.
			doc.AddElement(def + "Pouczenie", 1);

			#endregion

			// The root holds, in order, Naglowek, Podmiot1, Podmiot2, PozycjeSzczegolowe and
			// Pouczenie.
			return doc.root;
		}

		/// <summary>
		/// Fills the properties from a Deklaracja tree and expects the same element layout GenXml
		/// writes. Properties whose elements are not read, such as P86 and P87 and the office name,
		/// keep whatever value they had.
		/// </summary>
		protected override void ParseXml(XElement xdoc)
		{
			// temp2 starts at Naglowek and is reused for Podmiot1; temp is the cursor into the
			// current section.
			XElement temp, temp2 = xdoc.Element(def + "Naglowek");

			#region Naglowek

			// Only the purpose, year and office code are read from the header. KodFormularza and
			// WariantFormularza are not checked.
			P06_Cel = temp2.GetElementAsInt(def + "CelZlozenia");
			P04_Rok = temp2.GetElementAsString(def + "Rok");
			P05_UrzadSkarbowyKod = temp2.GetElementAsString(def + "KodUrzedu");

			#endregion

			#region Podmiot 1

			// temp and temp2 both start at Podmiot1; temp is then moved down to whichever payer
			// child is found.
			temp = temp2 = xdoc.Element(def + "Podmiot1");

			// OsobaNiefizyczna is tested first. If neither child exists, P07_RodzajPlatnika and
			// the payer fields keep their previous values.
			if (temp2.HasElement(etd + "OsobaNiefizyczna"))
			{
				temp = temp.Element(etd + "OsobaNiefizyczna");
				P07_RodzajPlatnika = 1;
				P01_Nip = temp.GetElementAsString(etd + "NIP");
				P08a_Nazwa = temp.GetElementAsString(etd + "PelnaNazwa");
				// Without a REGON element, P08b_Regon is left as it was rather than cleared.
				if (temp.HasElement(etd + "REGON"))
					P08b_Regon = temp.GetElementAsString(etd + "REGON");
			}
			else if (temp2.HasElement(etd + "OsobaFizyczna"))
			{
				temp = temp.Element(etd + "OsobaFizyczna");
				P07_RodzajPlatnika = 2;
				// Both NIP and PESEL are read, although GenXml writes only one of them for a
				// physical payer.
				P01_Nip = temp.GetElementAsString(etd + "NIP");
				P01_Pesel = temp.GetElementAsString(etd + "PESEL");
				P09a_Imie = temp.GetElementAsString(etd + "ImiePierwsze");
				P09b_Nazwisko = temp.GetElementAsString(etd + "Nazwisko");
				P09c_DataUrodzenia = temp.GetElementAsDateTime(etd + "DataUrodzenia");
			}

			#endregion

			#region Podmiot 2

			// Podmiot2 must be present: Element is called directly on the result of the first
			// lookup, so a missing Podmiot2 throws NullReferenceException.
			temp = xdoc.Element(def + "Podmiot2").Element(def + "OsobaFizyczna");

			P11_Nip = temp.GetElementAsString(etd + "NIP");
			P11_Pesel = temp.GetElementAsString(etd + "PESEL");
			P16_Imie = temp.GetElementAsString(etd + "ImiePierwsze");
			P15_Nazwisko = temp.GetElementAsString(etd + "Nazwisko");
			P17_DataUrodzenia = temp.GetElementAsDateTime(etd + "DataUrodzenia");

			// The foreign-id elements are read from inside OsobaFizyczna, matching where GenXml
			// places them.
			P12_ZagranicznyNIP = temp.GetElementAsString(def + "NrId");
			P13_RodzajZagranicznegoNIPu = temp.GetElementAsInt(def + "RodzajNrId");
			P14_KrajWydaniaZagranicznegoNIPu = temp.GetElementAsString(def + "KodKrajuWydania");

			// The address is optional. When it is absent, P18–P27 keep their previous values
			// instead of being cleared.
			temp = xdoc.Element(def + "Podmiot2").Element(def + "AdresZamieszkania");

			if (temp != null)
			{
				P18_KrajKod = temp.GetElementAsString(def + "KodKraju");
				P19_Wojewodztwo = temp.GetElementAsString(def + "Wojewodztwo");
				P20_Powiat = temp.GetElementAsString(def + "Powiat");
				P21_Gmina = temp.GetElementAsString(def + "Gmina");
				P22_Ulica = temp.GetElementAsString(def + "Ulica");
				P23_NrDomu = temp.GetElementAsString(def + "NrDomu");
				P24_NrLokalu = temp.GetElementAsString(def + "NrLokalu");
				P25_Miejscowosc = temp.GetElementAsString(def + "Miejscowosc");
				P26_KodPocztowy = temp.GetElementAsString(def + "KodPocztowy");
				P27_Poczta = temp.GetElementAsString(def + "Poczta");
			}

			#endregion

			#region Pola

			// Every position is read without a presence check, including those GenXml omits when
			// zero. What a missing element turns into depends on the GetElementAs helpers.
			temp = xdoc.Element(def + "PozycjeSzczegolowe");

			P10_RodzajObowiazkuPodatkowego = temp.GetElementAsInt(def + "P_10");
			P28_Koszty = temp.GetElementAsInt(def + "P_28");
			P29 = temp.GetElementAsDecimal(def + "P_29");
			P30 = temp.GetElementAsDecimal(def + "P_30");
			P31 = temp.GetElementAsDecimal(def + "P_31");
			P32 = temp.GetElementAsDecimal(def + "P_32");
			P33 = temp.GetElementAsDecimal(def + "P_33");
			P34 = temp.GetElementAsDecimal(def + "P_34");
			P35 = temp.GetElementAsDecimal(def + "P_35");
			P36 = temp.GetElementAsDecimal(def + "P_36");
			P37 = temp.GetElementAsDecimal(def + "P_37");
			P38 = temp.GetElementAsDecimal(def + "P_38");
			P39 = temp.GetElementAsDecimal(def + "P_39");
			P40 = temp.GetElementAsDecimal(def + "P_40");
			P41 = temp.GetElementAsDecimal(def + "P_41");
			P42 = temp.GetElementAsDecimal(def + "P_42");
			P43 = temp.GetElementAsDecimal(def + "P_43");
			P44 = temp.GetElementAsDecimal(def + "P_44");
			P45 = temp.GetElementAsDecimal(def + "P_45");
			P46 = temp.GetElementAsDecimal(def + "P_46");
			P47 = temp.GetElementAsDecimal(def + "P_47");
			P48 = temp.GetElementAsDecimal(def + "P_48");
			P49 = temp.GetElementAsDecimal(def + "P_49");
			P50 = temp.GetElementAsDecimal(def + "P_50");
			P51 = temp.GetElementAsDecimal(def + "P_51");
			P52 = temp.GetElementAsDecimal(def + "P_52");
			P53 = temp.GetElementAsDecimal(def + "P_53");
			P54 = temp.GetElementAsDecimal(def + "P_54");
			P55 = temp.GetElementAsDecimal(def + "P_55");
			P56 = temp.GetElementAsDecimal(def + "P_56");
			P57 = temp.GetElementAsDecimal(def + "P_57");
			P58 = temp.GetElementAsDecimal(def + "P_58");
			P59 = temp.GetElementAsDecimal(def + "P_59");
			P60 = temp.GetElementAsDecimal(def + "P_60");
			P61 = temp.GetElementAsDecimal(def + "P_61");
			P62 = temp.GetElementAsDecimal(def + "P_62");
			P63 = temp.GetElementAsDecimal(def + "P_63");
			P64 = temp.GetElementAsDecimal(def + "P_64");
			P65 = temp.GetElementAsDecimal(def + "P_65");
			P66 = temp.GetElementAsDecimal(def + "P_66");
			P67 = temp.GetElementAsDecimal(def + "P_67");
			P68 = temp.GetElementAsDecimal(def + "P_68");
			P69 = temp.GetElementAsDecimal(def + "P_69");
			P70 = temp.GetElementAsDecimal(def + "P_70");
			P71 = temp.GetElementAsDecimal(def + "P_71");
			P72 = temp.GetElementAsDecimal(def + "P_72");
			P73 = temp.GetElementAsDecimal(def + "P_73");
			P74 = temp.GetElementAsDecimal(def + "P_74");
			// The paired positions P75, P77 and P79 are read as text, their partners as decimals,
			// mirroring GenXml.
			P75 = temp.GetElementAsString(def + "P_75");
			P76 = temp.GetElementAsDecimal(def + "P_76");
			P77 = temp.GetElementAsString(def + "P_77");
			P78 = temp.GetElementAsDecimal(def + "P_78");
			P79 = temp.GetElementAsString(def + "P_79");
			P80 = temp.GetElementAsDecimal(def + "P_80");
			P81 = temp.GetElementAsDecimal(def + "P_81");
			P82 = temp.GetElementAsDecimal(def + "P_82");
			P83 = temp.GetElementAsDecimal(def + "P_83");
			P84 = temp.GetElementAsDecimal(def + "P_84");
			P85_PITR = temp.GetElementAsInt(def + "P_85");

			#endregion
		}

		/// <summary>
		/// Writes every property except the office name and P18_KrajNazwa as one CSV row. The
		/// column index is the order of the AppendField calls below, so inserting, removing or
		/// moving a call shifts every later column.
		/// </summary>
		public override string ToCsvString()
		{
			CsvWriter csv = new CsvWriter();

			csv.AppendField(P01_Nip);
			csv.AppendField(P01_Pesel);
			csv.AppendField(P04_Rok);
			csv.AppendField(P05_UrzadSkarbowyKod);
			csv.AppendField(P06_Cel);
			csv.AppendField(P07_RodzajPlatnika);
			csv.AppendField(P08a_Nazwa);
			csv.AppendField(P08b_Regon);
			csv.AppendField(P09a_Imie);
			csv.AppendField(P09b_Nazwisko);
			// Dates and numbers are passed as typed values; their text form is decided by the
			// matching CsvWriter overloads.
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
			csv.AppendField(P76);
			csv.AppendField(P77);
			csv.AppendField(P78);
			csv.AppendField(P79);
			csv.AppendField(P80);
			csv.AppendField(P81);
			csv.AppendField(P82);
			csv.AppendField(P83);
			csv.AppendField(P84);
			csv.AppendField(P85_PITR);
			// P86 and P87 close the row and are the only outlet for these fields besides the
			// conversion operator.
			csv.AppendField(P86_Imie);
			csv.AppendField(P86_Nazwisko);
			csv.AppendField(P86_Stanowisko);
			csv.AppendField(P87_Imie);
			csv.AppendField(P87_Nazwisko);
			csv.AppendField(P87_Stanowisko);

			return csv.ToString();
		}

		/// <summary>
		/// Typed shortcut that delegates to the generic Parse&lt;T&gt; with this class as the type
		/// argument.
		/// </summary>
		public static PIT11_24 Parse(string xml)
		{
			return Parse<PIT11_24>(xml);
		}

		/// <summary>
		/// Builds a variant-24 form from a variant-23 one. Positions P01 to P73 carry over under
		/// the same names, and the source's last positions are renumbered into P83–P86.
		/// </summary>
		public static explicit operator PIT11_24(PIT11_23 s)
		{
			// Properties not assigned below stay at their defaults. P74–P82 are zero or null,
			// P86_Stanowisko and all P87 fields are null, so GenXml skips those amount groups.
			PIT11_24 r = new PIT11_24();
			r.P01_Nip = s.P01_Nip;
			r.P04_Rok = s.P04_Rok;
			r.P05_UrzadSkarbowyKod = s.P05_UrzadSkarbowyKod;
			r.P05_UrzadSkarbowyNazwa = s.P05_UrzadSkarbowyNazwa;
			r.P06_Cel = s.P06_Cel;
			r.P07_RodzajPlatnika = s.P07_RodzajPlatnika;
			r.P08a_Nazwa = s.P08a_Nazwa;
			r.P08b_Regon = s.P08b_Regon;
			r.P09a_Imie = s.P09a_Imie;
			r.P09b_Nazwisko = s.P09b_Nazwisko;
			r.P09c_DataUrodzenia = s.P09c_DataUrodzenia;
			r.P10_RodzajObowiazkuPodatkowego = s.P10_RodzajObowiazkuPodatkowego;
			r.P11_Nip = s.P11_Nip;
			r.P11_Pesel = s.P11_Pesel;
			r.P12_ZagranicznyNIP = s.P12_ZagranicznyNIP;
			r.P13_RodzajZagranicznegoNIPu = s.P13_RodzajZagranicznegoNIPu;
			r.P14_KrajWydaniaZagranicznegoNIPu = s.P14_KrajWydaniaZagranicznegoNIPu;
			r.P15_Nazwisko = s.P15_Nazwisko;
			r.P16_Imie = s.P16_Imie;
			r.P17_DataUrodzenia = s.P17_DataUrodzenia;
			r.P18_KrajKod = s.P18_KrajKod;
			r.P18_KrajNazwa = s.P18_KrajNazwa;
			r.P19_Wojewodztwo = s.P19_Wojewodztwo;
			r.P20_Powiat = s.P20_Powiat;
			r.P21_Gmina = s.P21_Gmina;
			r.P22_Ulica = s.P22_Ulica;
			r.P23_NrDomu = s.P23_NrDomu;
			r.P24_NrLokalu = s.P24_NrLokalu;
			r.P25_Miejscowosc = s.P25_Miejscowosc;
			r.P26_KodPocztowy = s.P26_KodPocztowy;
			r.P27_Poczta = s.P27_Poczta;
			r.P28_Koszty = s.P28_Koszty;
			r.P29 = s.P29;
			r.P30 = s.P30;
			r.P31 = s.P31;
			r.P32 = s.P32;
			r.P33 = s.P33;
			r.P34 = s.P34;
			r.P35 = s.P35;
			r.P36 = s.P36;
			r.P37 = s.P37;
			r.P38 = s.P38;
			r.P39 = s.P39;
			r.P40 = s.P40;
			r.P41 = s.P41;
			r.P42 = s.P42;
			r.P43 = s.P43;
			r.P44 = s.P44;
			r.P45 = s.P45;
			r.P46 = s.P46;
			r.P47 = s.P47;
			r.P48 = s.P48;
			r.P49 = s.P49;
			r.P50 = s.P50;
			r.P51 = s.P51;
			r.P52 = s.P52;
			r.P53 = s.P53;
			r.P54 = s.P54;
			r.P55 = s.P55;
			r.P56 = s.P56;
			r.P57 = s.P57;
			r.P58 = s.P58;
			r.P59 = s.P59;
			r.P60 = s.P60;
			r.P61 = s.P61;
			r.P62 = s.P62;
			r.P63 = s.P63;
			r.P64 = s.P64;
			r.P65 = s.P65;
			r.P66 = s.P66;
			r.P67 = s.P67;
			r.P68 = s.P68;
			r.P69 = s.P69;
			r.P70 = s.P70;
			r.P71 = s.P71;
			r.P72 = s.P72;
			r.P73 = s.P73;
			// The renumbering shifts the tail forward. For example, s.P74 of 100 becomes r.P83 =
			// 100, s.P75 becomes r.P84, and s.P76_PITR becomes r.P85_PITR, while r.P74 stays 0.
			r.P83 = s.P74;
			r.P84 = s.P75;
			r.P85_PITR = s.P76_PITR;
			// The source's signer name fields land in the first signer slot, P86.
			r.P86_Imie = s.P77_Imie;
			r.P86_Nazwisko = s.P78_Nazwisko;

			return r;
		}
	}
}
