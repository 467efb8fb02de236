using Xunit;

// The engine is one global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
