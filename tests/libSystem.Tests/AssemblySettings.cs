using Xunit;

// CExceptionsDrain keeps one static handler for the process, and many library calls report to it,
// so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
