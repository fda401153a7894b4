// The game keeps its state in statics, as one process would: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
