// Stands in for the maker's engine SEngine: its localization table (text by string id and language).
using System;
using System.IO;

namespace SEngine.Localization
{
    /// <summary>
    /// Reads one tab-separated UTF-8 table, Languages.tsv, in the root folder given to SetupLocalization.
    /// Its first row is the header: the key column "Enum", then one column per language name
    /// (the names in languageEnumToString). Row N after the header holds the text of string id N;
    /// its "Enum" cell names that id. An empty cell is a text the table lacks.
    /// </summary>
    public static class Localization
    {
        public const string TableFileName = "Languages.tsv";
        private const string mStringIDColumnName = "Enum";

        private static string[,] mTable = new string[0, 0];
        private static int mMaxStringIDs;
        private static int mMaxLanguages;
        private static string[] mLanguageToString = new string[0];
        private static string mRootPath;
        private static int mUserLanguage = (int)Language.English;
        private static bool mUsingLocalizedText;

        public static void SetUsingLocalizedText(bool inUsing)
        {
            mUsingLocalizedText = inUsing;
        }

        public static void SetUserLanguage(Language inLanguage)
        {
            mUserLanguage = (int)inLanguage;
        }

        /// <summary>
        /// Returns false, and leaves every text missing, when the table file is not there.
        /// A relative root is taken from the program's folder; either slash separates folders.
        /// </summary>
        public static bool SetupLocalization(int inMaxStringIDs, int inMaxLanguages, string[] inLanguageEnumToString, string inRootPath)
        {
            mMaxStringIDs = inMaxStringIDs;
            mMaxLanguages = inMaxLanguages;
            mLanguageToString = inLanguageEnumToString;
            mRootPath = inRootPath;
            return ReloadLocalization();
        }

        public static bool ReloadLocalization()
        {
            mTable = new string[mMaxStringIDs, mMaxLanguages];
            string root = mRootPath.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);
            string file = Path.Combine(AppContext.BaseDirectory, root, TableFileName);
            if (!File.Exists(file))
            {
                Logger.Print("Localization table not found: " + file);
                return false;
            }
            string[] rows = File.ReadAllLines(file);
            string[] header = rows[0].Split('\t');
            int[] columnLanguage = new int[header.Length];
            for (int c = 0; c < header.Length; c++)
            {
                columnLanguage[c] = Array.IndexOf(mLanguageToString, header[c].Trim());
                if (header[c].Trim() == mStringIDColumnName || columnLanguage[c] >= mMaxLanguages)
                {
                    columnLanguage[c] = -1;
                }
            }
            for (int id = 0; id < mMaxStringIDs && id + 1 < rows.Length; id++)
            {
                string[] cells = rows[id + 1].Split('\t');
                for (int c = 0; c < cells.Length && c < header.Length; c++)
                {
                    if (columnLanguage[c] >= 0 && cells[c].Length > 0)
                    {
                        mTable[id, columnLanguage[c]] = cells[c];
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The table's text of id in the user language, or inFallback when the table lacks it.
        /// </summary>
        public static string GetText(string inFallback, int inID)
        {
            return Lookup(inID, mUsingLocalizedText ? mUserLanguage : (int)Language.English) ?? inFallback;
        }

        /// <summary>
        /// The table's text of id in the user language, else in English, else empty.
        /// </summary>
        public static string GetText(int inID)
        {
            return GetText(Lookup(inID, (int)Language.English) ?? string.Empty, inID);
        }

        private static string Lookup(int inID, int inLanguage)
        {
            if (inID < 0 || inID >= mTable.GetLength(0) || inLanguage < 0 || inLanguage >= mTable.GetLength(1))
            {
                return null;
            }
            return mTable[inID, inLanguage];
        }
    }
}
