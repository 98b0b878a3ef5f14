using Xunit;

// One browser module per thread and one settings store (the registry) for the whole run: the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
