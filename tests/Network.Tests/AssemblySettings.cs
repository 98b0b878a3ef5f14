using Xunit;

// The tests share one stand-in and CExceptionsDrain's one static handler, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
