// Mono's WinForms driver is shared by every thread: tests that make controls run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
