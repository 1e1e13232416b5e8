using System;
using System.Threading;
using GalleRex.Elvivia.StartServices;
using Xunit;

namespace GLViewer.Tests
{
    public class StartServicesTests
    {
        static readonly string Port = "GLViewerTest" + System.Diagnostics.Process.GetCurrentProcess().Id;

        // The second start runs in its own application domain, which has its own remoting channels,
        // as a second process would.
        static void SecondStart()
        {
            var second = new StartServiceUtil(Port, "GLViewer.rem") { Args = new[] { "/tmp/data.csv" } };
            AppDomain.CurrentDomain.SetData("started", second.Start());
        }

        [Fact]
        public void SecondStartHandsItsArgumentsToTheFirst()
        {
            string[] received = null;
            var done = new ManualResetEvent(false);
            StartServiceCtrl.GetInstance().SetControl(null); // a main frame of another test may have set it
            StartServiceCtrl.GetInstance().StartServiceEvent += (s, e) => { received = e.Args; done.Set(); };
            Assert.True(new StartServiceUtil(Port, "GLViewer.rem").Start());

            var domain = AppDomain.CreateDomain("second start", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(SecondStart);
            Assert.False((bool)domain.GetData("started"));
            Assert.True(done.WaitOne(5000));
            Assert.Equal(new[] { "/tmp/data.csv" }, received);
        }
    }
}
