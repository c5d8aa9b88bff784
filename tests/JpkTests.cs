/*
 * Checks that the JPK_V7M and JPK_VAT forms write their rows, header and control blocks to XML,
 * and that Parse reads that XML back into equal fields and rows. Pola fills public fields by
 * reflection. V7M and Vat each build a form with two sale rows and two purchase rows, where the
 * second row of each has zeros or DateTime.MinValue to exercise left-out elements. SameFields and
 * SameRows compare the objects field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BrineNor.eDek.FormLib.Forms;
using Xunit;

namespace BrineNor.eDek.Tests
{
    public class JpkTests
    {
        /// <summary>
        /// Elements are looked up with these namespaces. A lookup in any other namespace returns
        /// null.
        /// </summary>
        static readonly XNamespace v7m = "http://crd.gov.pl/wzor/2020/05/08/9393/";
        static readonly XNamespace vat = "http://jpk.mf.gov.pl/wzor/2017/11/13/1113/";

        /// <summary>Sets the public fields named, each to a distinct value of its type.</summary>
        static T Pola<T>(T o, params string[] pomin)
        {
            // n follows the reflection order of the fields. The field in position n gets its name
            // plus n if it is a string, n if an int, n + 0.5 if a decimal, true if a bool at an
            // even n, and 2020-10-01 plus n days if a date. Skipped names do not advance n. Fields
            // of other types keep their defaults.
            int n = 0;
            foreach (var f in typeof(T).GetFields().Where(f => !pomin.Contains(f.Name)))
            {
                n++;
                if (f.FieldType == typeof(string)) f.SetValue(o, f.Name + n);
                else if (f.FieldType == typeof(int)) f.SetValue(o, n);
                else if (f.FieldType == typeof(decimal)) f.SetValue(o, n + 0.5m);
                else if (f.FieldType == typeof(bool)) f.SetValue(o, n % 2 == 0);
                else if (f.FieldType == typeof(DateTime)) f.SetValue(o, new DateTime(2020, 10, 1).AddDays(n));
            }
            return o;
        }

        /// <summary>
        /// Equals compares the boxed values by value. The assertion message names the first field
        /// that differs.
        /// </summary>
        static void SameFields<T>(T a, T b)
        {
            foreach (var f in typeof(T).GetFields())
                Assert.True(Equals(f.GetValue(a), f.GetValue(b)), typeof(T).Name + "." + f.Name);
        }

        /// <summary>
        /// The read-back list must hold exactly the two rows the builders add; rows are then paired
        /// by position.
        /// </summary>
        static void SameRows<T>(List<T> a, List<T> b)
        {
            Assert.Equal(2, b.Count);
            for (int i = 0; i < a.Count; i++)
                SameFields(a[i], b[i]);
        }

        static JPKV7M_01 V7M()
        {
            var j = Pola(new JPKV7M_01(), "P07_ImiePierwsze", "P07_Nazwisko", "P07_DataUrodzenia");
            // The time has a seconds part, so the written "2020-11-05T14:03:07" can be checked
            // exactly.
            j.P01_DataWytworzeniaJPK = new DateTime(2020, 11, 5, 14, 3, 7);
            var s1 = Pola(new JPKV7M_01.SprzedazWiersz());
            var s2 = Pola(new JPKV7M_01.SprzedazWiersz());
            // These zeros and the MinValue date let the test check that K_10, K_19 and
            // DataSprzedazy are left out of the second row.
            s2.P07_DataSprzedazy = DateTime.MinValue;
            s2.P36_K10 = 0;
            s2.P45_K19 = s2.P46_K20 = 0;
            j.SprzedazList.Add(s1);
            j.SprzedazList.Add(s2);
            j.ZakupList.Add(Pola(new JPKV7M_01.ZakupWiersz()));
            var z2 = Pola(new JPKV7M_01.ZakupWiersz());
            // A MinValue date of receipt tests the same leaving-out on a purchase row.
            z2.P07_DataWplywu = DateTime.MinValue;
            z2.P17_K46 = 4.6m;
            j.ZakupList.Add(z2);
            return j;
        }

        static JPKVAT_03 Vat()
        {
            var j = Pola(new JPKVAT_03());
            j.P02_DataWytworzeniaJPK = new DateTime(2020, 11, 5, 14, 3, 7);
            j.SprzedazList.Add(Pola(new JPKVAT_03.SprzedazWiersz()));
            var s2 = Pola(new JPKVAT_03.SprzedazWiersz());
            s2.P08_K10 = 0;
            s2.P07_DataSprzedazy = DateTime.MinValue;
            j.SprzedazList.Add(s2);
            j.ZakupList.Add(Pola(new JPKVAT_03.ZakupWiersz()));
            var z2 = Pola(new JPKVAT_03.ZakupWiersz());
            z2.P07_DataWplywu = DateTime.MinValue;
            j.ZakupList.Add(z2);
            return j;
        }

        // Job 9: the JPK XML holds the rows, leaves zero amounts out and counts and sums them.
        [Fact]
        public void V7MWritesRowsAndControlBlocks()
        {
            var j = V7M();
            // The XML is parsed so elements can be found by namespace and name.
            var x = XElement.Parse(j.ToXmlString());
            var ew = x.Element(v7m + "Ewidencja");
            var rows = ew.Elements(v7m + "SprzedazWiersz").ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal(j.SprzedazList[0].P04_NazwaKontrahenta, (string)rows[0].Element(v7m + "NazwaKontrahenta"));
            // DataWystawienia holds Pola's date of 2020-10-01 plus the field's position, written
            // with no time part.
            Assert.Equal("2020-10-07", (string)rows[0].Element(v7m + "DataWystawienia"));
            Assert.NotNull(rows[0].Element(v7m + "K_10"));
            // K_10 was set to 0 in the second row, so the element is absent.
            Assert.Null(rows[1].Element(v7m + "K_10"));
            Assert.Null(rows[1].Element(v7m + "K_19"));
            Assert.Null(rows[1].Element(v7m + "DataSprzedazy"));
            Assert.Equal(j.SprzedazList[0].P62_K36, (decimal)rows[0].Element(v7m + "K_36"));
            Assert.Equal(j.SprzedazList[0].P63_SprzedazVAT_Marza, (decimal)rows[0].Element(v7m + "SprzedazVAT_Marza"));
            Assert.Equal("2020-11-05T14:03:07", (string)x.Element(v7m + "Naglowek").Element(v7m + "DataWytworzeniaJPK"));
            Assert.Equal(j.P69, (decimal)x.Element(v7m + "Deklaracja").Element(v7m + "PozycjeSzczegolowe").Element(v7m + "P_69"));
            // The row count in the control block counts every row, including the one with zeros.
            Assert.Equal(2, (int)ew.Element(v7m + "SprzedazCtrl").Element(v7m + "LiczbaWierszySprzedazy"));
            // Tax due adds every tax amount of the rows, less K_35 and K_36; deductible tax adds
            // K_41 and K_43 to K_47.
            Assert.Equal(j.SprzedazList.Sum(s => s.P42_K16 + s.P44_K18 + s.P46_K20 + s.P50_K24 + s.P52_K26 + s.P54_K28
                + s.P56_K30 + s.P58_K32 + s.P59_K33 + s.P60_K34 - s.P61_K35 - s.P62_K36),
                (decimal)ew.Element(v7m + "SprzedazCtrl").Element(v7m + "PodatekNalezny"));
            Assert.Equal(2, (int)ew.Element(v7m + "ZakupCtrl").Element(v7m + "LiczbaWierszyZakupow"));
            Assert.Equal(j.ZakupList.Sum(z => z.P12_K41 + z.P14_K43 + z.P15_K44 + z.P16_K45 + z.P17_K46 + z.P18_K47),
                (decimal)ew.Element(v7m + "ZakupCtrl").Element(v7m + "PodatekNaliczony"));
        }

        /// <summary>
        /// The same checks for JPK_VAT. Here the rows and control blocks sit directly under the
        /// root, not under Ewidencja, and the sums use that form's K numbers.
        /// </summary>
        [Fact]
        public void VatWritesRowsAndControlBlocks()
        {
            var j = Vat();
            var x = XElement.Parse(j.ToXmlString());
            var rows = x.Elements(vat + "SprzedazWiersz").ToList();
            Assert.Equal(2, rows.Count);
            Assert.Equal(j.SprzedazList[0].P04_AdresKontrahenta, (string)rows[0].Element(vat + "AdresKontrahenta"));
            Assert.NotNull(rows[0].Element(vat + "K_10"));
            Assert.Null(rows[1].Element(vat + "K_10"));
            Assert.Null(rows[1].Element(vat + "DataSprzedazy"));
            Assert.Equal(j.SprzedazList[0].P37_K39, (decimal)rows[0].Element(vat + "K_39"));
            Assert.Equal(2, (int)x.Element(vat + "SprzedazCtrl").Element(vat + "LiczbaWierszySprzedazy"));
            Assert.Equal(j.SprzedazList.Sum(s => s.P14_K16 + s.P16_K18 + s.P18_K20 + s.P22_K24 + s.P24_K26 + s.P26_K28
                + s.P28_K30 + s.P31_K33 + s.P33_K35 + s.P34_K36 + s.P35_K37 - s.P36_K38 - s.P37_K39),
                (decimal)x.Element(vat + "SprzedazCtrl").Element(vat + "PodatekNalezny"));
            Assert.Equal(2, (int)x.Element(vat + "ZakupCtrl").Element(vat + "LiczbaWierszyZakupow"));
            Assert.Equal(j.ZakupList.Sum(z => z.P09_K44 + z.P11_K46 + z.P12_K47 + z.P13_K48 + z.P14_K49 + z.P15_K50),
                (decimal)x.Element(vat + "ZakupCtrl").Element(vat + "PodatekNaliczony"));
        }

        // Job 10: Parse reads such a document back into the fields and rows.
        [Fact]
        public void V7MParseReadsBackFieldsAndRows()
        {
            var j = V7M();
            // Writing and then parsing must restore every field of the form and of each row.
            var r = JPKV7M_01.Parse(j.ToXmlString());
            SameFields(j, r);
            SameRows(j.SprzedazList, r.SprzedazList);
            SameRows(j.ZakupList, r.ZakupList);
        }

        [Fact]
        public void VatParseReadsBackFieldsAndRows()
        {
            var j = Vat();
            var r = JPKVAT_03.Parse(j.ToXmlString());
            // The same round trip for JPK_VAT.
            SameFields(j, r);
            SameRows(j.SprzedazList, r.SprzedazList);
            SameRows(j.ZakupList, r.ZakupList);
        }
    }
}
