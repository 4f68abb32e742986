/*
 * Language names listed in the same order as the Language enum.
 */
namespace ObtaTix.Engine.Localization
{
    class LocalizationHelpers
    {

        public static string[] LanguageToString = { "English", "French",};

    }
    
}
