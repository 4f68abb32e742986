namespace ObtaTix
{
    /// <summary>
    /// Values of Game1.LevelActiveWonOrFailed: 0 while no result, 1 when won (Game1.Droid.cs),
    /// 4 when lost by running out of time (Game1.GameLoopUpdate.cs), the only loss the game sets.
    /// </summary>
    static class Gamestates
    {
        public const int NoLevelActive = 0;
        public const int LevelWon = 1;
        public const int LevelLostVictory = 4;
    }
}
