using Xunit;

// shared/NOTES.md: Form tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
