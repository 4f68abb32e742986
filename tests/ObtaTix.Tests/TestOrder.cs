using Xunit;

// The game, the social layer's platform managers and SpringCommManager.Singleton are process-wide: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
