using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace GLViewer.Tests
{
    // Runs every test on one thread that pumps messages, as the program runs every window on its one
    // UI thread under Application.Run. Mono's WindowsFormsSynchronizationContext posts every callback
    // (a BackgroundWorker's RunWorkerCompleted, for one) to the thread that made the first one, here
    // this thread. On the runner's pool threads that was the thread of the first window test, and a
    // later test on another thread waited on a dialog for a post that was never run.
    public class UiThreadTestFramework : XunitTestFramework
    {
        public UiThreadTestFramework(IMessageSink messageSink) : base(messageSink) { }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName)
        {
            return new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);
        }

        class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink) { }

            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                Thread thread = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    Run(testCases, executionMessageSink, executionOptions);
                    Application.Run();
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }

            async void Run(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                using (XunitTestAssemblyRunner runner = new XunitTestAssemblyRunner(TestAssembly, testCases, DiagnosticMessageSink, executionMessageSink, executionOptions))
                {
                    await runner.RunAsync();
                }
                Application.ExitThread();
            }
        }
    }
}
