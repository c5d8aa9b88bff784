/*
 * Checks that FormInfo reads the type and version header of a saved PIT-11 and of a JPK string,
 * and rejects a document without such a header. Also checks that UPO_05 writes XML, reads it back
 * and exports CSV through FormBase.
 */
using System;
using System.IO;
using System.Xml.Linq;
using BrineNor.eDek.FormLib.Forms;
using BrineNor.eDek.FormLib.Utils;
using Xunit;

namespace BrineNor.eDek.Tests
{
    public class LibraryTests
    {
        // Job 4: FormInfo tells a form file's type and version from its header.
        [Fact]
        public void FormInfoReadsHeader()
        {
            // GetTempFileName creates an empty file. The finally block deletes it even when an
            // assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                Fill.Pit(new PIT11_26(), 1, "PL").SaveAs(file);
                var fi = new FormInfo();
                fi.LoadFile(file);
                Assert.Equal(new[] { "PIT-11", "26", "PIT-11 (26)", "1-0E" }, new[] { fi.Typ, fi.Wersja, fi.KodSystemowy, fi.WersjaSchemy });
            }
            finally
            {
                File.Delete(file);
            }
            var jpk = new FormInfo();
            // An empty JPKV7M_01 still writes its header, which LoadXml reads from the string.
            jpk.LoadXml(new JPKV7M_01().ToXmlString());
            Assert.Equal(new[] { "JPK_VAT", "1", "JPK_V7M (1)", "1-2E" }, new[] { jpk.Typ, jpk.Wersja, jpk.KodSystemowy, jpk.WersjaSchemy });
            // Any exception type passes, as long as this header-less document is rejected.
            Assert.ThrowsAny<Exception>(() => new FormInfo().LoadXml("<Deklaracja><Podmiot1/></Deklaracja>"));
        }

        // Job 11: a form without its own mapping writes, reads and exports its properties
        // through FormBase.
        [Fact]
        public void UpoMapsPropertiesThroughFormBase()
        {
            var upo = new UPO_05
            {
                P01_NazwaPodmiotu = "Urząd",
                P02_IdentyfikatorDokumentu = "ID-7",
                P03_DataWpłynięcia = new DateTime(2021, 3, 4, 10, 20, 30),
                P07_Nip1 = "1234563218",
                P10_StempelCzasu = "2021-03-04T10:20:31",
                P11_DataWystawienia = new DateTime(2021, 3, 5),
            };
            string xml = upo.ToXmlString();
            var x = XElement.Parse(xml);
            // The root is named after the class and each element after its property, with no
            // namespace.
            Assert.Equal("UPO_05", x.Name.LocalName);
            Assert.Equal("ID-7", (string)x.Element("P02_IdentyfikatorDokumentu"));
            // Unset properties write no element, so P04 stays null after reading back.
            Assert.Null(x.Element("P04_SkrótDokumentu"));
            Assert.Null(x.Element("KodSystemowy"));

            var read = new UPO_05();
            read.LoadXml(xml);
            Assert.Equal(upo.P01_NazwaPodmiotu, read.P01_NazwaPodmiotu);
            Assert.Equal(upo.P03_DataWpłynięcia, read.P03_DataWpłynięcia);
            Assert.Equal(upo.P10_StempelCzasu, read.P10_StempelCzasu);
            Assert.Equal(upo.P11_DataWystawienia, read.P11_DataWystawienia);
            Assert.Null(read.P04_SkrótDokumentu);

            // The CSV has one column per property, in order, joined by ";" and ending in a
            // newline; unset properties are empty. DateTime values lose their time, so 10:20:30
            // becomes "2021-03-04", while the string time stamp is written unchanged.
            Assert.Equal("Urząd;ID-7;2021-03-04;;;;1234563218;;;2021-03-04T10:20:31;2021-03-05" + Environment.NewLine, upo.ToCsvString());
        }
    }
}
