// WinForms under Mono is not thread-safe: the test classes run one after another, on one UI thread.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestFramework("GLViewer.Tests.UiThreadTestFramework", "GLViewer.Tests")]
