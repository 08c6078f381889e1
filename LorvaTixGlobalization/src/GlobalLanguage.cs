/*
 * Holds process-wide language state: a default culture code that falls back to "zh-CN" when unset
 * or empty, and the active library.
 */
namespace LorvaTix.Globalization
{
    public class GlobalLanguage
    {

        private static string _DefaultLanguage;

        public static string DefaultLanguage
        {
            get { return !string.IsNullOrEmpty(_DefaultLanguage) ? _DefaultLanguage : "zh-CN"; }
            set { _DefaultLanguage = value; }
        }

        public static LanguageLibrary LanguageLibrary { get; set; }

    }
}
