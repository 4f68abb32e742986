/*
 * Gathers the leaderboard id strings as constants, so code refers to each board by name rather
 * than by repeating its literal.
 */
namespace ObtaTix
{
    /// <summary>
    /// Leaderboard ids, each the dotted lower-case form of its name.
    /// </summary>
    static class Constants
    {
        public const string COM_ALDEZO_OBBENEXRUSH_PROGRESSIONRANKS = "com.aldezo.obbenexrush.progressionranks";
        public const string COM_ALDEZO_OBBENEXRUSH_HIGHSCORES = "com.aldezo.obbenexrush.highscores";
        public const string COM_ALDEZO_OBBENEXRUSH_LOSINGRANKS = "com.aldezo.obbenexrush.losingranks";
        public const string COM_ALDEZO_OBBENEXRUSH_COMPLETEDLEVELS = "com.aldezo.obbenexrush.completedlevels";
        /// <summary>
        /// The inverted and survival ids add one more dotted segment to a base id, so each stays
        /// distinct from the id it extends.
        /// </summary>
        public const string COM_ALDEZO_OBBENEXRUSH_COMPLETEDLEVELS_INVERTED = "com.aldezo.obbenexrush.completedlevels.inverted";
        public const string COM_ALDEZO_OBBENEXRUST_COMPLETEDLEVELS_SURVIVAL = "com.aldezo.obbenexrust.completedlevels.survival";
        public const string COM_ALDEZO_OBBENEXRUSH_HIGHSCORES_INVERTED = "com.aldezo.obbenexrush.highscores.inverted";
    }
}
