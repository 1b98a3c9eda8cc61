using System;

namespace DA_CharGenMorphCompiler.Static_Extens
{
    public static class String_Extensions
    {
        /// <summary>
        ///     String.Contains with a choice of comparison, which .NET Framework lacks.
        /// </summary>
        public static bool Contains(this String source, String value, StringComparison comparison)
        {
            return source.IndexOf(value, comparison) >= 0;
        }
    }
}
