using Xunit;

// The settings live in one registry key and the toolbar keeps its switches in statics, so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
