// The engine stand-in is one process-wide frame loop: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
