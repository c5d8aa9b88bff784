/*
 * Builds one CSV row. Each AppendField call writes a value followed by the field separator, and
 * ToString strips the trailing separators and ends the row with a newline.
 */
using System;
using System.Text;
using System.Globalization;

namespace BrineNor.eDek.FormLib
{
    public class CsvWriter
    {
        StringBuilder sb = new StringBuilder();
        readonly char fieldSeparator = ';';
        readonly string rowSeparator = Environment.NewLine;
        readonly NumberFormatInfo fi = null;
        public CsvWriter()
        {
            // Both constructors set a comma decimal format, e.g. 12.5m becomes "12,50".
            fi = new NumberFormatInfo() { NumberDecimalSeparator = "," };
        }
        /// <summary>
        /// Tabulator gives tab-separated fields; any other Separator value keeps the semicolon.
        /// </summary>
        public CsvWriter(Separator sep) : this()
        {
            if (sep == Separator.Tabulator)
                fieldSeparator = '\t';
            else if (sep == Separator.Średnik)
                fieldSeparator = ';';
        }
        public void AppendField()
        {
            sb.AppendFormat("{0}", fieldSeparator);
        }
        public void AppendField(string f)
        {
            sb.AppendFormat("{0}{1}", f, fieldSeparator);
        }
        /// <summary>
        /// DateTime.MinValue stands for no date and yields an empty field.
        /// </summary>
        public void AppendField(DateTime f)
        {
            if (f == DateTime.MinValue)
                sb.AppendFormat("{0}", fieldSeparator);
            else
                sb.AppendFormat("{0:yyy-MM-dd}{1}", f, fieldSeparator);
        }
        public void AppendField(decimal f)
        {
            sb.AppendFormat(fi, "{0:F2}{1}", f, fieldSeparator);
        }
        public void AppendField(int f)
        {
            sb.AppendFormat("{0}{1}", f, fieldSeparator);
        }
        /// <summary>
        /// TrimEnd removes every trailing separator, so trailing empty fields vanish too:
        /// AppendField("a") followed by two empty AppendField calls builds a;;; which becomes just
        /// a.
        /// </summary>
        public override string ToString()
        {
            return sb.ToString().TrimEnd(fieldSeparator) + rowSeparator;
        }
    }
}
