namespace ObtaTix
{
    /// <summary>
    /// Values of ControllerNavigationMatrix.RetrySelection on the results screen: 0 the shop
    /// (unlock) button, 1 Retry, 2 Next. PlayGame focuses Next, the one button a won level shows.
    /// </summary>
    static class XYButtonSelection
    {
        public const int LevelFilters = 0;
        public const int LevelResults = 1;
        public const int PlayGame = 2;
    }
}
