using System;
using System.IO;
using SEngine.Localization;
using Xunit;

namespace ObtaTix.Tests.Game
{
    /// <summary>
    /// The engine's localization as the game sets it up (Game1.2.cs): a root under the program's
    /// folder written with a backslash, the engine's language names, 441 ids, 10 languages.
    /// </summary>
    [Collection("Game")]
    public class LocalizationTests
    {
        [Fact]
        public void TextIsTheUserLanguagesWhenTheTableHasItAndTheFallbackWhenItLacksIt()
        {
            string folder = "LocalizationTest" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, folder, "Languages"));
            File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, folder, "Languages", SEngine.Localization.Localization.TableFileName), new[]
            {
                "Enum\tEnglish\tFrench",
                "WorldTitle\tWorlds\tMondes",
                "WorldTitle_Organism\tOrganism\t",
            });
            try
            {
                Assert.True(SEngine.Localization.Localization.SetupLocalization(441, 10, SystemLanguage.LanguageToString, folder + "\\Languages"));
                SEngine.Localization.Localization.SetUsingLocalizedText(true);
                SEngine.Localization.Localization.SetUserLanguage(Language.French);
                Assert.Equal("Mondes", SEngine.Localization.Localization.GetText("fallback", 0));
                Assert.Equal("Mondes", SEngine.Localization.Localization.GetText(0));
                // The French cell of id 1 is empty and id 2 has no row.
                Assert.Equal("fallback", SEngine.Localization.Localization.GetText("fallback", 1));
                Assert.Equal("fallback", SEngine.Localization.Localization.GetText("fallback", 2));
                Assert.Equal("Organism", SEngine.Localization.Localization.GetText(1));
                Assert.Equal("", SEngine.Localization.Localization.GetText(2));
                SEngine.Localization.Localization.SetUserLanguage(Language.English);
                Assert.Equal("Organism", SEngine.Localization.Localization.GetText("fallback", 1));
            }
            finally
            {
                Directory.Delete(Path.Combine(AppContext.BaseDirectory, folder), true);
            }
        }

        [Fact]
        public void WithoutATableSetupFailsAndEveryTextIsTheFallback()
        {
            Assert.False(SEngine.Localization.Localization.SetupLocalization(441, 10, SystemLanguage.LanguageToString, "NoSuchFolder/Languages"));
            SEngine.Localization.Localization.SetUsingLocalizedText(true);
            SEngine.Localization.Localization.SetUserLanguage(Language.French);
            Assert.Equal("fallback", SEngine.Localization.Localization.GetText("fallback", 0));
        }
    }
}
