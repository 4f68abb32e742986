// Stands in for the maker's engine SEngine: its list of languages and the device's language.
using System.Globalization;

namespace SEngine.Localization
{
    public enum Language
    {
        English,
        French,
        Japanese
    }

    public static class SystemLanguage
    {
        /// <summary>
        /// One column name of the localization table per Language, in the enum's order.
        /// </summary>
        public static string[] LanguageToString = { "English", "French", "Japanese" };

        /// <summary>
        /// The machine's own UI culture (the game sets the thread's culture to invariant before it asks).
        /// Languages outside the list count as English.
        /// </summary>
        public static Language GetSystemLanguage()
        {
            switch (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName)
            {
                case "fr":
                    return Language.French;
                case "ja":
                    return Language.Japanese;
                default:
                    return Language.English;
            }
        }
    }
}
