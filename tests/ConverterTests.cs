/*
 * Runs the built eDekConverter end to end in a child process and checks the lines it prints and
 * the files it writes. Each test instance gets a fresh temporary folder with "in" and "out"
 * subfolders, made in the constructor and deleted with everything in it by Dispose. The folder
 * test fills "in" with seven convertible PIT-11 forms, one PIT-11 (27) and a text file, runs the
 * converter once, then reads every output back as PIT11_27. The argument test feeds bad command
 * lines and checks that nothing gets converted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using BrineNor.eDek.FormLib;
using BrineNor.eDek.FormLib.Forms;
using Xunit;

namespace BrineNor.eDek.Tests
{
    /// <summary>
    /// Runs the built eDekConverter as its user does, one process a run, since Program keeps its
    /// arguments in static fields.
    /// </summary>
    public class ConverterTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format gives each test instance its own folder, so tests running in
        /// parallel do not see each other's files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "edek-" + Guid.NewGuid().ToString("N"));
        readonly string wej, wyj;

        public ConverterTests()
        {
            wej = Directory.CreateDirectory(Path.Combine(dir, "in")).FullName;
            wyj = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
        }

        /// <summary>
        /// The recursive delete also removes whatever the converter wrote into "out".
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        static string Run(params string[] args)
        {
            // When DOTNET_HOST_PATH is absent, "dotnet" is looked up on the PATH. Output is
            // decoded as UTF-8 so Polish messages such as "błąd" compare correctly.
            // UseShellExecute must be false for the redirect to work.
            var psi = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
            {
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
                UseShellExecute = false,
            };
            // ArgumentList passes each argument as its own item, so folder paths containing spaces
            // arrive intact.
            psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "eDekConverter.dll"));
            foreach (var a in args)
                psi.ArgumentList.Add(a);
            using var p = Process.Start(psi);
            // All output is read before WaitForExit, so a child that fills the pipe buffer cannot
            // block while the test waits for it.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        void Save(FormBase form, string name) => form.SaveAs(Path.Combine(wej, name));

        // Job 1 and 2: each PIT-11 of variants 20 to 26 becomes a PIT-11 (27) with its data; a
        // PIT-11 (27) and a file that is not XML each give an error line and stop nothing.
        [Fact]
        public void ConvertsFolderAndReportsEachFile()
        {
            // The NIP, surname and first amount are taken from each variant's own property names
            // (P11/P15/P16, P25/P29), because these names differ between variants. Start values
            // 2000 to 2600 keep every file's values distinct, so data from the wrong file would
            // show.
            var zrodla = new (FormBase form, string nip, string nazwisko, decimal kwota)[7];
            var p20 = Fill.Pit(new PIT11_20(), 1, "PL", 2000); zrodla[0] = (p20, p20.P01_Nip, p20.P11_Nazwisko, p20.P25);
            var p21 = Fill.Pit(new PIT11_21(), 1, "PL", 2100); zrodla[1] = (p21, p21.P01_Nip, p21.P11_Nazwisko, p21.P25);
            var p22 = Fill.Pit(new PIT11_22(), 1, "PL", 2200); zrodla[2] = (p22, p22.P01_Nip, p22.P15_Nazwisko, p22.P29);
            var p23 = Fill.Pit(new PIT11_23(), 1, "PL", 2300); zrodla[3] = (p23, p23.P01_Nip, p23.P15_Nazwisko, p23.P29);
            var p24 = Fill.Pit(new PIT11_24(), 1, "PL", 2400); zrodla[4] = (p24, p24.P01_Nip, p24.P15_Nazwisko, p24.P29);
            // The "DE" address leaves the postal code unset for variant 25.
            var p25 = Fill.Pit(new PIT11_25(), 1, "DE", 2500); zrodla[5] = (p25, p25.P01_Nip, p25.P16_Nazwisko, p25.P29);
            var p26 = Fill.Pit(new PIT11_26(), 1, "PL", 2600); zrodla[6] = (p26, p26.P01_Nip, p26.P16_Nazwisko, p26.P29);
            // Index 0 saves "pit20.xml", index 6 saves "pit26.xml".
            for (int i = 0; i < zrodla.Length; i++)
                Save(zrodla[i].form, "pit" + (20 + i) + ".xml");
            Save(Fill.Pit(new PIT11_27(), 1, "PL"), "pit27.xml");
            File.WriteAllText(Path.Combine(wej, "notatka.xml"), "to nie jest XML");

            string output = Run("-i:" + Path.Combine(wej, "*.xml"), "-o:" + wyj);

            // Trimming '\r' makes the lines compare the same whether the child ends them with
            // "\r\n" or "\n".
            var lines = output.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            for (int i = 0; i < zrodla.Length; i++)
            {
                string name = "pit" + (20 + i) + ".xml";
                // For example, the pit20.xml line must name "PIT-11 (20)" and end with " - ok".
                Assert.Contains(lines, l => l.StartsWith(name) && l.Contains("PIT-11 (" + (20 + i) + ")") && l.EndsWith(" - ok"));
                var pit = new PIT11_27();
                // Each output keeps the name of its input file.
                pit.LoadFile(Path.Combine(wyj, name));
                Assert.Equal(zrodla[i].nip, pit.P01_Nip);
                Assert.Equal(zrodla[i].nazwisko, pit.P16_Nazwisko);
                Assert.Equal(zrodla[i].kwota, pit.P29);
            }
            Assert.Contains(lines, l => l.StartsWith("pit27.xml") && l.Contains(" - błąd: Niewłaściwy typ formularza"));
            Assert.Contains(lines, l => l.StartsWith("notatka.xml") && l.Contains(" - błąd: "));
            // Nine files were found: seven sources, pit27.xml and notatka.xml. Only seven files
            // are in "out", so the two failures write nothing.
            Assert.Equal(7, lines.Count(l => l.EndsWith(" - ok")));
            Assert.Contains("Znaleziono plików: 9", lines);
            Assert.Contains("Przekonwertowano:  7", lines);
            Assert.Equal(7, Directory.GetFiles(wyj).Length);
        }

        // Job 3: help, wrong or missing arguments and missing folders each print their message
        // and stop before any file is read.
        [Theory]
        [InlineData("-?", "Składnia polecenia:")]
        [InlineData("", "Brak wymaganych argumentów polecenia.")]
        [InlineData("-x", "Niewłaściwe argumenty.")]
        [InlineData("-i:IN/*.xml", "Brak argumentu -o:<folder docelowy>")]
        [InlineData("-o:OUT", "Brak argumentu -i:<pliki źródłowe>")]
        [InlineData("-i:IN/brak/*.xml -o:OUT", "Podany folder źródłowy")]
        [InlineData("-i:IN/*.xml -o:OUT/brak", "Podany folder docelowy")]
        public void ArgumentsAreChecked(string args, string message)
        {
            // A valid file sits in "in", so a run that got past the argument checks would find it
            // and print "Znaleziono"; that makes the checks below meaningful.
            Save(Fill.Pit(new PIT11_26(), 1, "PL"), "pit26.xml");
            // IN and OUT become the real folders. The empty case splits into no arguments at all.
            string[] a = args.Replace("IN", wej).Replace("OUT", wyj).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string output = Run(a);
            Assert.Contains(message, output);
            Assert.DoesNotContain("Znaleziono", output);
            Assert.Empty(Directory.GetFiles(wyj));
        }
    }
}
