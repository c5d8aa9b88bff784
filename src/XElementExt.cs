/*
 * Extension helpers for reading typed values from XML. The GetElementAs methods never throw for a
 * missing child or unparsable text; they return 0, decimal zero, DateTime.MinValue or an empty
 * string instead.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace BrineNor.eDek.FormLib
{
    public static class XElementExt
    {
        /// <summary>
        /// Int32.Parse throws on empty or non-numeric text, unlike GetElementAsInt.
        /// </summary>
        public static int ToInt(this XElement xe)
        {
            return Int32.Parse(xe.Value);
        }
        public static string ToStr(this XElement xe)
        {
            return xe.Value;
        }
        public static bool HasElement(this XElement xe, XName xn)
        {
            if (xe.Element(xn) != null)
                return true;
            return false;
        }
        public static int GetElementAsInt(this XElement xe, XName xn)
        {
            int val;
            // A missing element and text such as abc both give 0, so neither can be told apart
            // from a stored zero.
            if (xe.Element(xn) != null && int.TryParse(xe.Element(xn).Value, out val))
                return val;
            return 0;
        }
        public static decimal GetElementAsDecimal(this XElement xe, XName xn)
        {
            // Uses a point decimal separator, and NumberStyles.Number also accepts the comma group
            // separator, e.g. 1,234.56 reads as 1234.56.
            NumberFormatInfo fi = new NumberFormatInfo() { NumberDecimalSeparator = "." };
            decimal val;
            if (xe.Element(xn) != null && decimal.TryParse(xe.Element(xn).Value, NumberStyles.Number, fi, out val))
                return val;
            return decimal.Zero;
        }
        public static DateTime GetElementAsDateTime(this XElement xe, XName xn)
        {
            // Parsed with the current culture; the MinValue fallback becomes an empty field when
            // CsvWriter writes it.
            if (xe.Element(xn) != null
                && DateTime.TryParse(xe.Element(xn).Value, out DateTime val))
                return val;
            else
                return DateTime.MinValue;
        }
        /// <summary>
        /// An empty element and a missing one both return an empty string.
        /// </summary>
        public static string GetElementAsString(this XElement xe, XName xn)
        {
            if (xe.Element(xn) != null)
                return xe.Element(xn).Value;
            else
                return "";
        }
        public static string GetAttributeAsString(this XElement xe, XName xn)
        {
            if (xe.Attribute(xn) != null)
                return xe.Attribute(xn).Value;
            else
                return "";
        }
    }
}
