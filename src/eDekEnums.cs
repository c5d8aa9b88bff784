/*
 * Declares the read-only identity a form exposes, plus a two-value separator choice.
 */
namespace BrineNor.eDek.FormLib
{
    public interface IFormInfo
    {
        string Typ { get; }
        string Wersja { get; }
        string KodSystemowy { get; }
        string WersjaSchemy { get; }
    }

    public enum Separator
    {
        Tabulator = 0, Średnik = 1
    }
}
