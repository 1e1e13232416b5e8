using System;
using System.Runtime.Remoting.Channels;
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

        // Another user's copy holds the port named after the process alone, with its own URI.
        // A start in WTS mode must still become the first copy for this user and session.
        [Fact]
        public void WtsStartIsNotBlockedByAnotherUsersCopy()
        {
            string name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            var other = AppDomain.CreateDomain("other user", null, AppDomain.CurrentDomain.SetupInformation);
            other.SetData("name", name);
            other.DoCallBack(() => { string n = (string)AppDomain.CurrentDomain.GetData("name"); new StartServiceUtil(n, n + "-other-1.rem").Start(); });
            var mine = AppDomain.CreateDomain("this user", null, AppDomain.CurrentDomain.SetupInformation);
            mine.DoCallBack(() => AppDomain.CurrentDomain.SetData("started", new StartServiceUtil(true).Start()));
            bool started = (bool)mine.GetData("started");
            foreach (var domain in new[] { other, mine }) // closes the ports, which removes their sockets
                domain.DoCallBack(() => { foreach (var c in ChannelServices.RegisteredChannels) ChannelServices.UnregisterChannel(c); });
            Assert.True(started);
        }
    }
}
