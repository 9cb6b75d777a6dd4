namespace LanraVex.Modules.LanraVexGallery.Common
{
    using System.Text.RegularExpressions;

    public static class StringHelpers
    {
        /// <summary>
        /// Tells whether a query key or value carries markup or script.
        /// </summary>
        public static bool IsXSSAttack(string value)
        {
            // Null counts as harmless. The match ignores case, so "JavaScript:" and "ONCLICK ="
            // both count.
            return value != null && Regex.IsMatch(value, @"[<>]|javascript:|vbscript:|\bon\w+\s*=", RegexOptions.IgnoreCase);
        }
    }
}
