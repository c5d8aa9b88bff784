using System;
using System.Linq;

namespace BrineNor.eDek.Tests
{
    /// <summary>
    /// Fills every public read/write property of a PIT-11 form with a distinct value, so that a
    /// value read into the wrong property or not read at all shows up.
    /// </summary>
    static class Fill
    {
        static readonly string[] adres = { "KrajKod", "KrajNazwa", "Wojewodztwo", "Powiat", "Gmina", "Ulica",
            "NrDomu", "NrLokalu", "Miejscowosc", "KodPocztowy", "Poczta" };

        /// <param name="rodzajPlatnika">1 for a non-natural person payer, 2 for a natural person.</param>
        /// <param name="kraj">"PL" for a Polish address, another code for a foreign one without a
        /// postal code, null for no address at all.</param>
        public static T Pit<T>(T form, int rodzajPlatnika, string kraj, int start = 0)
        {
            int n = start;
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite))
            {
                n++;
                string a = adres.FirstOrDefault(x => p.Name.EndsWith(x));
                if (p.PropertyType == typeof(string))
                {
                    if (a != null && (kraj == null || (kraj != "PL" && a == "KodPocztowy")))
                        continue;
                    p.SetValue(form, a == "KrajKod" ? kraj : "v" + n);
                }
                else if (p.PropertyType == typeof(int))
                    p.SetValue(form, p.Name.Contains("Rodzaj") && p.Name.Contains("atnika") ? rodzajPlatnika
                        : p.Name.EndsWith("Koszty") ? 2 : n);
                else if (p.PropertyType == typeof(decimal))
                    p.SetValue(form, n + 0.25m);
                else if (p.PropertyType == typeof(DateTime))
                    p.SetValue(form, new DateTime(1950, 1, 1).AddDays(n * 7));
            }
            return form;
        }
    }
}
