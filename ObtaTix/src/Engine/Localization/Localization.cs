/*
 * Wraps SEngine.Localization.Localization in a static class. Each public method forwards its
 * arguments and returns the SEngine result unchanged. Also declares the Language enum, whose
 * values count up from English and end with the Language_MAX count.
 */
using SEngine.Localization;
using System;

namespace ObtaTix.Engine.Localization
{
    static class Localization
    {
        private static string setupError = "SETUP NOT COMPLETE";

        private static readonly string stringIDColumnName = "Enum";
        private static string[] stringConversionTable = new string[1];
        private static string[] stringConversionBackupTable = new string[1];
        private static string[] stringConversionStringIDTable = new string[1];
        private static string[] languageToString;
        private static string localizationRootFilePath = "Languages";

        private static int selectedLanguage = (int)Language.English;
        private static int stringIDCount = 0;
        private static int languageCount = 0;
        private static bool isSetup = false;
        private static bool usingLocalizedText = false;

        public static bool SetupLocalization(int maxStringIDs, int maxLanguages, string[] languageEnumToString, string localizationRootPath)
        {
            return SEngine.Localization.Localization.SetupLocalization(maxStringIDs, maxLanguages, languageEnumToString,localizationRootPath);
        }

        public static bool ReloadLocalization()
        {
            return SEngine.Localization.Localization.ReloadLocalization();
            
        }
        /// <summary>
        /// Takes the literal text alongside the numeric string id, as the credits back button does
        /// with "BACK" and StringID.Button_Back. SEngine decides which text comes back.
        /// </summary>
        public static string GetText(String str, int id)
        {
            return SEngine.Localization.Localization.GetText(str, id);
            
        }

    }
    /// <summary>
    /// Language_MAX must stay last because it equals the number of languages before it.
    /// </summary>
    public enum Language
    {
        English,
        French,
        Language_MAX
    }
}
