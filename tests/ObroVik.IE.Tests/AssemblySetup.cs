using Xunit;

// The framework keeps one module per thread in a static table and the registry is shared, so
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
