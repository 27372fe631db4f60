/*
 * Tests the game clock against HTTP servers on this machine. Each test gets its own temporary
 * folder as Resources.root, holding an InternetTimeUtility.json that points the internet probe and
 * the time servers at one loopback URL. LocalServer answers each connection with a fixed reply on
 * a background task and counts the requests. Tests hook TimeManager's static events and unhook
 * them in finally blocks, so one test's handlers never count another's events. Frames advance with
 * Engine.Step or RunFor, or with RunWhile when real time must pass for replies to arrive.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    // An HTTP server on 127.0.0.1 that answers every request with the given status line and headers.
    sealed class LocalServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; the port property reads back the one it chose.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Written by the accept task and read by the test thread, hence Interlocked and Volatile.
        /// </summary>
        int requests;

        public LocalServer(string answer)
        {
            listener.Start();
            // Content-Length 0 and Connection: close end the reply after the headers. For example,
            // "HTTP/1.1 503 Service Unavailable" becomes a full reply with no body.
            byte[] bytes = Encoding.ASCII.GetBytes(answer + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            Task.Run(async () =>
            {
                while (true)
                {
                    using TcpClient client = await listener.AcceptTcpClientAsync();
                    Interlocked.Increment(ref requests);
                    NetworkStream stream = client.GetStream();
                    // The request is read once and never parsed, so every request gets the same
                    // reply.
                    await stream.ReadAsync(new byte[4096]);
                    await stream.WriteAsync(bytes);
                }
            });
        }

        public int port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
        public int Requests { get { return Volatile.Read(ref requests); } }
        public void Dispose() { listener.Stop(); }
    }

    public class ClockTests : EngineTest
    {
        /// <summary>
        /// Kept so Dispose can restore the shared root.
        /// </summary>
        readonly string resourcesRoot = Resources.root;
        /// <summary>
        /// The GUID keeps each test's folder apart.
        /// </summary>
        readonly string settingsRoot = Path.Combine(Path.GetTempPath(), "security-resources-" + Guid.NewGuid().ToString("N"));

        // The internet probe and the time servers point at this machine: at a closed port unless a test serves one.
        public ClockTests()
        {
            Directory.CreateDirectory(settingsRoot);
            Resources.root = settingsRoot;
            // A port that was free is opened and closed again, so nothing listens there and
            // connections to it are refused.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            PointInternetAt(((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();
        }

        void PointInternetAt(int port)
        {
            string url = "http://127.0.0.1:" + port + "/";
            // Writing the file again after the constructor replaces the refused port with the
            // given one. The probe and the single time server share the URL.
            File.WriteAllText(Path.Combine(settingsRoot, "InternetTimeUtility.json"), "{\"internetRequestServer\":\"" + url + "\",\"timeServers\":[\"" + url + "\"]}");
        }

        public override void Dispose()
        {
            // Restored before the base disposal and before the folder is deleted.
            Resources.root = resourcesRoot;
            base.Dispose();
            Directory.Delete(settingsRoot, true);
        }

        static TimeManagerImpl NewClock()
        {
            var clock = new GameObject("TimeManager").AddComponent<TimeManagerImpl>();
            // The test relies on adding TimeManagerImpl also putting an InternetTimeUtility on the
            // same object.
            clock.internetTimeUtiliy = clock.GetComponent<InternetTimeUtility>();
            return clock;
        }

        // Frames with real time between them, for the requests to be answered.
        static void RunWhile(Func<bool> condition, float seconds)
        {
            // Real time bounds the loop, so a condition that never turns false still ends. The
            // sleep gives the server task time to answer.
            float end = Time.realtimeSinceStartup + seconds;
            while (condition() && Time.realtimeSinceStartup < end)
            {
                Engine.Step();
                Thread.Sleep(1);
            }
        }

        [Fact]
        public void TheSavedClockRunsOnAndRaisesTheNewDayAtMidnight()
        {
            // The save starts at 23:59:58. After 1.5 s it is 23:59:59.5, still January 1. After 3
            // s it is 00:00:01 on January 2, so one new day and three elapsed-time events are
            // expected.
            new ApplicationData_Persistent { applicationDataDAO = new DAO_ApplicationData { currentDateTime = new DateTime(2030, 1, 1, 23, 59, 58) } }.SetDataToFileAndCloud();
            int newDays = 0, elapsed = 0;
            Action onNewDay = () => newDays++;
            Action<float> onElapsed = seconds => elapsed++;
            TimeManager.OnNewDay += onNewDay;
            TimeManager.OnElapsedTime += onElapsed;
            try
            {
                TimeManagerImpl clock = NewClock();
                Engine.RunFor(1.5f);
                Assert.Equal((0, new DateTime(2030, 1, 1)), (newDays, clock.currentDateTime.Date));
                Engine.RunFor(1.5f);
                Assert.Equal((1, new DateTime(2030, 1, 2)), (newDays, clock.currentDateTime.Date));
                Assert.Equal(3, elapsed);
            }
            finally
            {
                TimeManager.OnNewDay -= onNewDay;
                TimeManager.OnElapsedTime -= onElapsed;
            }

            // A new clock after the reset must read January 2 from the save on its first frame.
            // This shows that the running clock saved its advanced date.
            Engine.Reset();
            TimeManagerImpl next = NewClock();
            Engine.Step();
            Assert.Equal(new DateTime(2030, 1, 2), next.currentDateTime.Date);
        }

        [Fact]
        public void WithNothingSavedTheClockTakesTheTimeOfTheInternetServer()
        {
            using var server = new LocalServer("HTTP/1.1 200 OK\r\nDate: Wed, 02 Jan 2030 03:04:05 GMT");
            PointInternetAt(server.port);
            bool? internet = null;
            Action<bool> onInternet = state => internet = state;
            TimeManager.OnInternetStateChanged += onInternet;
            try
            {
                TimeManagerImpl clock = NewClock();
                RunWhile(() => !clock.internetTimeUtiliy.HasTimeFromInternet(), 5f);
                Assert.True(internet);
                Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc), clock.internetTimeUtiliy.GetTimeFromInternet());
                Engine.RunFor(1.1f);
                Assert.InRange(clock.currentDateTime, new DateTime(2030, 1, 2, 3, 4, 5), new DateTime(2030, 1, 2, 3, 4, 7));
                // Two requests: one from the internet probe and one for the time, both sent to
                // this server.
                Assert.Equal(2, server.Requests);
            }
            finally
            {
                TimeManager.OnInternetStateChanged -= onInternet;
            }
        }

        [Fact]
        public void TheInternetTimeOfANewDateSetsTheSavedClockAndLaunchesTheNewDayOnce()
        {
            int newDays = 0;
            Action onNewDay = () => newDays++;
            TimeManager.OnNewDay += onNewDay;
            try
            {
                // Three rounds share one save. January 2 raises the first new day, January 3 the
                // second, and January 3 again raises none, because the saved date already matches.
                foreach (var (date, expectedNewDays) in new[] { ("Wed, 02 Jan 2030", 1), ("Thu, 03 Jan 2030", 2), ("Thu, 03 Jan 2030", 2) })
                {
                    using var server = new LocalServer("HTTP/1.1 200 OK\r\nDate: " + date + " 10:00:00 GMT");
                    PointInternetAt(server.port);
                    Engine.Reset();
                    TimeManagerImpl clock = NewClock();
                    RunWhile(() => !clock.internetTimeUtiliy.HasTimeFromInternet(), 5f);
                    Engine.RunFor(1.1f);
                    Assert.Equal((expectedNewDays, DateTime.Parse(date).Date), (newDays, clock.currentDateTime.Date));
                }
            }
            finally
            {
                TimeManager.OnNewDay -= onNewDay;
            }
        }

        [Fact]
        public void AMalformedDateAnswerLeavesTheNextServerToBeTried()
        {
            using var malformed = new LocalServer("HTTP/1.1 200 OK\r\nDate: not a date");
            using var server = new LocalServer("HTTP/1.1 200 OK\r\nDate: Wed, 02 Jan 2030 03:04:05 GMT");
            PointInternetAt(malformed.port);
            TimeManagerImpl clock = NewClock();
            // Two requests mean both the probe and the time request reached the bad server. Only
            // then is the time server swapped for the good one.
            RunWhile(() => malformed.Requests < 2, 5f);
            clock.internetTimeUtiliy.SetTimeServers(new[] { "http://127.0.0.1:" + server.port + "/" });
            RunWhile(() => !clock.internetTimeUtiliy.HasTimeFromInternet(), 5f);
            Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc), clock.internetTimeUtiliy.GetTimeFromInternet());
        }

        [Fact]
        public void WithoutInternetTimeAndNothingSavedTheClockWaits()
        {
            int elapsed = 0;
            Action<float> onElapsed = seconds => elapsed++;
            TimeManager.OnElapsedTime += onElapsed;
            try
            {
                TimeManagerImpl clock = NewClock();
                // With only the refused port, the clock keeps its default date and sends no
                // elapsed-time event.
                RunWhile(() => true, 2f);
                Assert.False(clock.internetTimeUtiliy.currentInternetState);
                Assert.Equal(DateTimeKind.Utc, clock.internetTimeUtiliy.GetTimeFromInternet().Kind);
                Assert.Equal((default(DateTime), 0), (clock.currentDateTime, elapsed));
            }
            finally
            {
                TimeManager.OnElapsedTime -= onElapsed;
            }
        }

        [Fact]
        public void AFailingTimeServerIsTriedForThreeSecondsThenAgainOnlyAfterTheWait()
        {
            // A 503 still answers the probe, so the internet counts as up but gives no time. Over
            // 8 s the range of requests allows for frame timing.
            using var server = new LocalServer("HTTP/1.1 503 Service Unavailable");
            PointInternetAt(server.port);
            TimeManagerImpl clock = NewClock();
            RunWhile(() => true, 8f);
            Assert.True(clock.internetTimeUtiliy.currentInternetState);
            Assert.False(clock.internetTimeUtiliy.HasTimeFromInternet());
            Assert.InRange(server.Requests, 4, 6);
        }
    }
}
