/*
 * Exposes string.IsNullOrEmpty as an extension, so s.IsNullOrEmpty() also works when s is null.
 */
using System;

namespace BrineNor.eDek.FormLib
{
    public static class StringExt
    {
        public static bool IsNullOrEmpty(this string s)
        {
            return String.IsNullOrEmpty(s);
        }

    }
}
