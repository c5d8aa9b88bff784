/*
 * Command-line tool that converts each file matched by a wildcard path into the PIT11_27 form type
 * and writes the result, under its original file name, into a target folder. Main prints a banner
 * and has GetConfig parse the switches into static fields. It then checks that both folders exist,
 * and only then calls ConvertFiles. Any argument error becomes an exception whose message
 * PrintHelp shows above the syntax help. ConvertFiles reads each file's header to pick the
 * matching form class, steps the loaded form through each newer version type up to PIT11_27, saves
 * it, and counts found and converted files.
 */
using BrineNor.eDek.FormLib.Forms;
using BrineNor.eDek.FormLib.Utils;

namespace BrineNor.eDek.Converter
{
    class Program
    {
        /// <summary>
        /// Full path with a wildcard file name, e.g. C:\in\*.xml; split into folder and pattern in
        /// ConvertFiles.
        /// </summary>
        static string inFiles; // -i
        /// <summary>
        /// Target folder; each converted file keeps its source file name there.
        /// </summary>
        static string outFolder; // -o
        static string logFile;
        static string plikSchema;
        static bool verbose; // -v

        /// <summary>
        /// Stops early without converting anything when argument parsing fails or either folder is
        /// missing, so nothing is written in those cases.
        /// </summary>
        static void Main(string[] args)
        {
            System.Console.WriteLine();
            System.Console.WriteLine("Konwerter PIT-11(27)");
            System.Console.WriteLine("wersja 1.6.0");
            System.Console.WriteLine("Copyright (C) WORD Software 2022");
            System.Console.WriteLine("http://www.converter.example");
            System.Console.WriteLine();
            try
            {
                // GetConfig fills inFiles and outFolder; any exception it throws, including the
                // empty-message one for -?, ends the run here after PrintHelp.
                GetConfig(args);
            }
            catch (System.Exception e)
            {
                PrintHelp(e.Message);
                return;
            }
            // Checks only the folder part of -i; a file pattern that matches nothing still reaches
            // ConvertFiles and reports zero files.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(inFiles)))
            {
                // A -i value with no folder part, such as *.xml, gives an empty directory name,
                // which does not exist, so the run stops here.
                System.Console.WriteLine("Podany folder źródłowy \"{0}\" nie istnieje.", System.IO.Path.GetDirectoryName(inFiles));
                return;
            }
            // Unlike -i, the -o value is taken as a folder path as it stands, with no file part
            // split off.
            if (!System.IO.Directory.Exists(outFolder))
            {
                System.Console.WriteLine("Podany folder docelowy \"{0}\" nie istnieje.", outFolder);
                return;
            }
            ConvertFiles();
        }

        /// <summary>
        /// Each file is handled in its own try block, so a bad file is reported and skipped while
        /// the rest continue, and the final counts compare matched files against saved ones.
        /// </summary>
        private static void ConvertFiles()
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(inFiles));
            string pattern = System.IO.Path.GetFileName(inFiles);
            // The pattern is applied to this folder only, not to its subfolders, and files are
            // enumerated as the loop runs.
            System.Collections.Generic.IEnumerable<System.IO.FileInfo> fiLst = di.EnumerateFiles(pattern);
            // One FormInfo is reused for every file; each successful LoadFile overwrites all four
            // of its header properties.
            FormInfo fi = new FormInfo();
            int fileCnt = 0;
            int convertedCnt = 0;
            foreach (var fileInfo in fiLst)
            {
                fileCnt++;
                string fileName = fileInfo.FullName;
                // Starts empty so that a file whose header cannot be read is reported with a blank
                // form code.
                string kodFormularza = "";
                try
                {
                    // The file is read twice: here only for its header, then in full by the
                    // version-specific class below.
                    fi.LoadFile(fileName);
                    // Captured before the version check so the error line also names a form code
                    // that has no branch.
                    kodFormularza = fi.KodSystemowy;
                    PIT11_27 pit; // najwyżej wersja 27, potem reszta
                    // The header's kodSystemowy attribute picks the class; each branch loads the
                    // file into that version and casts it through every newer version type in
                    // turn, e.g. version 24 goes to 25, then 26, then 27.
                    if (fi.KodSystemowy == "PIT-11 (26)")
                    {
                        var pit26 = new PIT11_26();
                        pit26.LoadFile(fileName);
                        pit = (PIT11_27)pit26;
                    }
                    else if (fi.KodSystemowy == "PIT-11 (25)")
                    {
                        var pit25 = new PIT11_25();
                        pit25.LoadFile(fileName);
                        pit = (PIT11_27)(PIT11_26)pit25;
                    }
                    else if (fi.KodSystemowy == "PIT-11 (24)")
                    {
                        var pit24 = new PIT11_24();
                        pit24.LoadFile(fileName);
                        pit = (PIT11_27)(PIT11_26)(PIT11_25)pit24;
                    }
                    else if (fi.KodSystemowy == "PIT-11 (23)")
                    {
                        var pit23 = new PIT11_23();
                        pit23.LoadFile(fileName);
                        pit = (PIT11_27)(PIT11_26)(PIT11_25)(PIT11_24)pit23;
                    }
                    else if (fi.KodSystemowy == "PIT-11 (22)")
                    {
                        var pit22 = new PIT11_22();
                        pit22.LoadFile(fileName);
                        pit = (PIT11_27)(PIT11_26)(PIT11_25)(PIT11_24)(PIT11_23)pit22;
                    }
                    else if (fi.KodSystemowy == "PIT-11 (21)")
                    {
                        var pit21 = new PIT11_21();
                        pit21.LoadFile(fileName);
                        pit = (PIT11_27)(PIT11_26)(PIT11_25)(PIT11_24)(PIT11_23)(PIT11_22)pit21;
                    }
                    else if (fi.KodSystemowy == "PIT-11 (20)")
                    {
                        var pit20 = new PIT11_20();
                        pit20.LoadFile(fileName);
                        pit = (PIT11_27)(PIT11_26)(PIT11_25)(PIT11_24)(PIT11_23)(PIT11_22)(PIT11_21)pit20;
                    }
                    else
                        throw new System.Exception("Niewłaściwy typ formularza");
                    // The output keeps the source file name, so saving replaces any file of that
                    // name already in outFolder.
                    pit.SaveAs(System.IO.Path.Combine(outFolder, System.IO.Path.GetFileName(fileName)));
                    System.Console.WriteLine("{0,-25}{1,-15} - ok", System.IO.Path.GetFileName(fileName), kodFormularza);
                    // Incremented only after SaveAs returns, so a failed save counts as found but
                    // not converted.
                    convertedCnt++;
                }
                catch (System.Exception e)
                {
                    // Failures in header reading, the version check, loading, a cast or saving all
                    // land here; the message is printed and the loop moves on to the next file.
                    System.Console.WriteLine("{0,-25}{1,-15} - błąd: {2}", System.IO.Path.GetFileName(fileName), kodFormularza, e.Message);
                }
            }
            System.Console.WriteLine();
            // With three matched files, one of them with an unknown code, this prints 3 found and
            // 2 converted.
            System.Console.WriteLine("Znaleziono plików: {0}", fileCnt);
            System.Console.WriteLine("Przekonwertowano:  {0}", convertedCnt);
        }

        /// <summary>
        /// A null or empty message, as thrown for -?, prints only the syntax help.
        /// </summary>
        private static void PrintHelp(string p)
        {
            if (!string.IsNullOrEmpty(p))
            {
                System.Console.WriteLine(p);
                System.Console.WriteLine();
            }
            System.Console.WriteLine("Składnia polecenia:");
            System.Console.WriteLine();
            System.Console.WriteLine("eDekConverter -i:<pliki źródłowe> -o:<folder docelowy>");
            System.Console.WriteLine();
            System.Console.WriteLine("Argumenty:");
            System.Console.WriteLine("-i  - pliki źródłowe (dopuszcza się znaki wieloznaczne)");
            System.Console.WriteLine("-o  - folder docelowy");
            System.Console.WriteLine("-?  - ten komunikat");
            System.Console.WriteLine();
            System.Console.WriteLine("Przykład:");
            System.Console.WriteLine("eDekConverter -i:\"C:\\PIT-11\\stare\\*.*\" -o:\"C:\\PIT-11\\nowe\\\"");
            System.Console.WriteLine();
        }

        /// <summary>
        /// Arguments are read left to right, and the first invalid one stops parsing. A repeated -i
        /// or -o keeps its last value, and both - and / prefixes are accepted.
        /// </summary>
        static void GetConfig(string[] args)
        {
            if (args.Length == 0)
                throw new System.Exception("Brak wymaganych argumentów polecenia.");

            foreach (string arg in args)
            {
                // -? is raised with an empty message so Main shows the help without an error line;
                // an invalid argument placed before it is reported instead.
                if (arg == "-?" | arg == "/?")
                    throw new System.Exception("");
                // Remove(0, 3) drops the three-character switch, e.g. -i:C:\in\*.xml leaves
                // C:\in\*.xml.
                if (arg.StartsWith("-i:") | arg.StartsWith("/i:"))
                    inFiles = arg.Remove(0, 3);
                else if (arg.StartsWith("-o:") | arg.StartsWith("/o:"))
                    outFolder = arg.Remove(0, 3);
                else if (arg == "-v" | arg == "/v")
                    verbose = true;
                else
                    throw new System.Exception("Niewłaściwe argumenty.");
            }
            // Checked after the loop so the switches may come in any order.
            if (inFiles == null) throw new System.Exception("Brak argumentu -i:<pliki źródłowe>");
            if (outFolder == null) throw new System.Exception("Brak argumentu -o:<folder docelowy>");
        }

    }
}
