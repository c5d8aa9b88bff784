/*
 * Checks PIT-11 variants 20 to 27: XML round trips through a file, Parse and LoadXml, dropping
 * REGON, reading the earlier schema of variant 25, CSV column positions, conversion casts from
 * older to newer variants, and reading a CSV row back. Forms are filled by Fill.Pit, called
 * through reflection, so one test body serves every variant type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using BrineNor.eDek.FormLib;
using BrineNor.eDek.FormLib.Forms;
using Xunit;

namespace BrineNor.eDek.Tests
{
    public class Pit11Tests
    {
        /// <summary>
        /// Variants in order from 20 to 27, so Skip(3) below starts at PIT11_23.
        /// </summary>
        static readonly Type[] warianty = { typeof(PIT11_20), typeof(PIT11_21), typeof(PIT11_22), typeof(PIT11_23),
            typeof(PIT11_24), typeof(PIT11_25), typeof(PIT11_26), typeof(PIT11_27) };

        /// <summary>
        /// Each variant gives four cases: payer kinds 1 and 2, each with a Polish and a foreign
        /// address. Variants 23 to 27 add one case with no address, for 37 cases in all.
        /// </summary>
        public static IEnumerable<object[]> Przypadki()
        {
            foreach (var t in warianty)
                foreach (int rodzaj in new[] { 1, 2 })
                {
                    yield return new object[] { t, rodzaj, "PL" };
                    yield return new object[] { t, rodzaj, "DE" };
                }
            // From variant 23 on, the address block is left out when no address field is set.
            foreach (var t in warianty.Skip(3))
                yield return new object[] { t, 2, null };
        }

        static FormBase Wypelniony(Type t, int rodzaj, string kraj)
        {
            // Fill.Pit is generic, so it is closed over the runtime type. Invoke needs a value for
            // every parameter, including the optional start.
            var m = typeof(Fill).GetMethod("Pit").MakeGenericMethod(t);
            return (FormBase)m.Invoke(null, new object[] { Activator.CreateInstance(t), rodzaj, kraj, 0 });
        }

        // Job 5: what a form writes, it reads back; writing the read form gives the same XML.
        [Theory]
        [MemberData(nameof(Przypadki))]
        public void XmlWrittenIsReadBack(Type t, int rodzaj, string kraj)
        {
            var form = Wypelniony(t, rodzaj, kraj);
            string xml = form.ToXmlString();
            string file = Path.GetTempFileName();
            try
            {
                form.SaveAs(file);
                var loaded = (FormBase)Activator.CreateInstance(t);
                loaded.LoadFile(file);
                // The text written after loading the saved file must match the original exactly.
                Assert.Equal(xml, loaded.ToXmlString());
            }
            finally
            {
                File.Delete(file);
            }
            // The static Parse(string) of each variant is found by reflection.
            var parsed = (FormBase)t.GetMethod("Parse", new[] { typeof(string) }).Invoke(null, new object[] { xml });
            Assert.Equal(xml, parsed.ToXmlString());
            var fromString = (FormBase)Activator.CreateInstance(t);
            fromString.LoadXml(xml);
            Assert.Equal(xml, fromString.ToXmlString());
            // Every date of birth, the payer's and the taxpayer's, is written as a plain date.
            var daty = XElement.Parse(xml).Descendants().Where(e => e.Name.LocalName == "DataUrodzenia").ToList();
            // Every case, including the no-address one, must write at least one date of birth.
            Assert.NotEmpty(daty);
            Assert.All(daty, e => Assert.Matches(@"^\d{4}-\d{2}-\d{2}$", e.Value));
        }

        // A non-natural payer without a REGON gets no REGON element.
        [Theory]
        [InlineData(typeof(PIT11_20), null)]
        [InlineData(typeof(PIT11_21), null)]
        [InlineData(typeof(PIT11_24), "")]
        public void PayerWithoutRegonWritesNoRegon(Type t, string regon)
        {
            var form = Wypelniony(t, 1, "PL");
            t.GetProperty("P08b_Regon").SetValue(form, regon);
            // Both null and an empty REGON must leave the string "REGON" out of the whole
            // document.
            Assert.DoesNotContain("REGON", form.ToXmlString());
        }

        // PIT11_25 reads a document of schema 1-0E, whose root is in the earlier namespace.
        [Fact]
        public void Pit25ReadsEarlierSchema()
        {
            string xml = Wypelniony(typeof(PIT11_25), 2, "PL").ToXmlString();
            // Swapping the namespace and the wersjaSchemy attribute turns the 1-1E document into a
            // 1-0E one. Parsing it must give back the original 1-1E XML.
            string xml10E = xml.Replace("http://crd.gov.pl/wzor/2020/07/10/9720/", "http://crd.gov.pl/wzor/2019/12/19/0000/")
                .Replace("wersjaSchemy=\"1-1E\"", "wersjaSchemy=\"1-0E\"");
            Assert.NotEqual(xml, xml10E);
            Assert.Equal(xml, PIT11_25.Parse(xml10E).ToXmlString());
        }

        // Job 6: one CSV row a variant; PIT11_22 takes FormBase's row of all its properties.
        [Theory]
        [InlineData(typeof(PIT11_20), 27, "P25")]
        [InlineData(typeof(PIT11_21), 27, "P25")]
        [InlineData(typeof(PIT11_22), 32, "P29")]
        [InlineData(typeof(PIT11_22), 2, "P05_UrzadSkarbowyNazwa")]
        [InlineData(typeof(PIT11_23), 30, "P29")]
        [InlineData(typeof(PIT11_24), 31, "P29")]
        [InlineData(typeof(PIT11_25), 30, "P29")]
        [InlineData(typeof(PIT11_26), 30, "P29")]
        [InlineData(typeof(PIT11_27), 30, "P29")]
        public void CsvRowPlacesColumns(Type t, int kolumna, string pole)
        {
            var form = Wypelniony(t, 1, "PL");
            object v = t.GetProperty(pole).GetValue(form);
            // Decimals are written with two places and a comma, so 12.25 becomes "12,25". Strings
            // are compared as they are.
            string expected = v is decimal d ? d.ToString("F2", new NumberFormatInfo { NumberDecimalSeparator = "," }) : (string)v;
            string row = form.ToCsvString();
            Assert.EndsWith(Environment.NewLine, row);
            // TrimEnd removes the trailing newline, and the column index counts from zero.
            Assert.Equal(expected, row.TrimEnd().Split(';')[kolumna]);
        }

        // Job 7: the chain of casts carries every value that both ends hold.
        [Fact]
        public void CastsLiftPit20ToPit27()
        {
            var s = Fill.Pit(new PIT11_20(), 1, "PL");
            // Each cast lifts a form by one variant. The checks follow properties whose names or
            // numbers change along the way.
            var d = (PIT11_27)(PIT11_26)(PIT11_25)(PIT11_24)(PIT11_23)(PIT11_22)(PIT11_21)s;
            Assert.Equal(s.P01_Nip, d.P01_Nip);
            Assert.Equal(s.P08a_Nazwa, d.P09_Nazwa);
            Assert.Equal(s.P10_Pesel, d.P12_Pesel);
            Assert.Equal(s.P11_Nazwisko, d.P16_Nazwisko);
            Assert.Equal(s.P13_DataUrodzenia, d.P18_DataUrodzenia);
            Assert.Equal(s.P20_NrLokalu, d.P25_NrLokalu);
            Assert.Equal(s.P21_Miejscowosc, d.P26_Miejscowosc);
            Assert.Equal(s.P25, d.P29);
            Assert.Equal(s.P35, d.P43);
            Assert.Equal(s.P72_PITR, d.P96_PITR);
        }

        [Fact]
        public void CastsLiftPit23ToPit27()
        {
            var s = Fill.Pit(new PIT11_23(), 2, "PL");
            var p24 = (PIT11_24)s;
            // Variant 23's P77_Imie and P78_Nazwisko land in P86_Imie and P86_Nazwisko, and
            // P87_Nazwisko stays null.
            Assert.Equal(s.P77_Imie, p24.P86_Imie);
            Assert.Equal(s.P78_Nazwisko, p24.P86_Nazwisko);
            Assert.Null(p24.P87_Nazwisko);
            // A PESEL set on the variant 24 form must survive the casts up to variant 27.
            p24.P01_Pesel = "85010112345";
            var d = (PIT11_27)(PIT11_26)(PIT11_25)p24;
            Assert.Equal("85010112345", d.P01_Pesel);
            Assert.Equal(s.P78_Nazwisko, d.P97_Nazwisko);
            // P70, P72 and P74 of variant 27 are each the sum of five variant 23 amounts.
            Assert.Equal(s.P36 + s.P43 + s.P46 + s.P62 + s.P66, d.P70);
            Assert.Equal(s.P37 + s.P44 + s.P47 + s.P64 + s.P67, d.P72);
            Assert.Equal(s.P38 + s.P45 + s.P48 + s.P65 + s.P69, d.P74);
        }

        // Job 8: ParseCsv reads back every field of the row ToCsvString writes.
        [Fact]
        public void Pit21CsvRowIsReadBack()
        {
            var culture = CultureInfo.CurrentCulture;
            // Under pl-PL, decimals use a comma both when written and when parsed. The finally
            // block restores the culture so later tests on this thread are not affected.
            CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                var s = Fill.Pit(new PIT11_21(), 2, "PL");
                // Only the first line is parsed, without the trailing newline.
                string row = s.ToCsvString().Split(Environment.NewLine)[0];
                var r = PIT11_21.ParseCsv(row);
                // Only writable properties are compared, and these two names are left out of the
                // comparison.
                foreach (var p in typeof(PIT11_21).GetProperties().Where(p => p.CanWrite
                    && p.Name != "P05_UrzadSkarbowyNazwa" && p.Name != "P14_KrajNazwa"))
                    Assert.True(Equals(p.GetValue(s), p.GetValue(r)), p.Name);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
