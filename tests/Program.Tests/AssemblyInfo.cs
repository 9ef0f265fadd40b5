// WinForms under Mono runs on one UI thread: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
