using Xunit;

// The framework keeps one module per thread and the toolbar's settings live in the shared
// registry, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
