/*
 * End-to-end xUnit tests that drive a real Form1 over UDP on the loopback interface. FormFixture
 * writes data.json with two clients, points the settings at free ports, starts the form on an STA
 * thread and waits until it is shown; every test then touches the form's controls only through
 * Invoke. The tests act as the agent by sending heartbeat datagrams to the listen port, and as the
 * clients by binding receivers on their ports and on port 9, where magic packets arrive. All tests
 * share one fixture, so each sees the form as earlier tests left it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RenderDogController.Tests
{
    // One Form1 for all the tests, running under Application.Run on its own STA thread as Program runs it:
    // it keeps its UDP socket for the life of the process.
    public class FormFixture
    {
        public Form1 Form;
        /// <summary>
        /// Each port comes from FreePort, so parallel runs and local services are unlikely to
        /// collide with the test sockets.
        /// </summary>
        public int ListenPort = FreePort();
        public int AutoPort = FreePort();
        public int OtherPort = FreePort();

        public FormFixture()
        {
            // The two clients differ in MAC form (upper-case ':' against lower-case '-') and in
            // AutoShutdownGroup, so the tests cover both; the doubled braces are escapes inside
            // the interpolated verbatim string.
            File.WriteAllText("data.json", $@"[
  {{ ""Hostname"": ""auto"", ""Ip"": ""127.0.0.1"", ""Port"": {AutoPort}, ""MacAddress"": ""0A:00:00:00:00:01"", ""RemoteInstallPath"": ""C:\\RenderDog"", ""AutoShutdownGroup"": true, ""IsTapin"": true }},
  {{ ""Hostname"": ""other"", ""Ip"": ""127.0.0.1"", ""Port"": {OtherPort}, ""MacAddress"": ""0a-00-00-00-00-02"", ""RemoteInstallPath"": """", ""AutoShutdownGroup"": false, ""IsTapin"": false }}
]");
            // Wake-on-LAN goes to 127.0.0.1 here, never to the broadcast address; the form reloads the settings every 3 s.
            Properties.Settings.Default.SettingsLoaded += (sender, e) => Properties.Settings.Default["wakeOnLanAddress"] = "127.0.0.1";
            // Saved before the form is created; both schedules start off so nothing fires until a
            // test enables it.
            Properties.Settings.Default.listenPort = ListenPort;
            Properties.Settings.Default.turnOffAt = false;
            Properties.Settings.Default.turnOnAt = false;
            Properties.Settings.Default.Save();

            var shown = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (sender, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            shown.Wait(TimeSpan.FromSeconds(30));
            // Removed only after the wait, so the form has had the file during its start-up.
            File.Delete("data.json");
        }

        /// <summary>
        /// Binding port 0 lets the OS pick a free port; the socket is then closed, so the port is
        /// only likely, not certain, to be free when used.
        /// </summary>
        public static int FreePort()
        {
            using (var udpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                return ((IPEndPoint)udpClient.Client.LocalEndPoint).Port;
            }
        }
    }

    public class Form1Tests : IClassFixture<FormFixture>
    {
        /// <summary>
        /// Expected packets for the two MACs written to data.json.
        /// </summary>
        static readonly byte[] AutoMagicPacket = MagicPacket(0x0A, 0, 0, 0, 0, 1);
        static readonly byte[] OtherMagicPacket = MagicPacket(0x0A, 0, 0, 0, 0, 2);

        FormFixture _fixture;

        public Form1Tests(FormFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void ClientsInDataJsonAreShownAtStart()
        {
            var auto = Clients().Single(c => c.Hostname == "auto");

            Assert.Equal(("127.0.0.1", _fixture.AutoPort, "0A:00:00:00:00:01"), (auto.Ip, auto.Port, auto.MacAddress));
            Assert.Equal(("C:\\RenderDog", true, true), (auto.RemoteInstallPath, auto.AutoShutdownGroup, auto.IsTapin));
            Assert.Contains(Clients(), c => c.Hostname == "other" && !c.AutoShutdownGroup);
        }

        [Fact]
        public void HeartbeatOnListenPortAddsOneControlForItsClient()
        {
            Assert.NotEqual(7778, _fixture.ListenPort);

            // Heartbeats are "MAC,hostname,ip:port". The cases are an out-of-range port, a non-hex
            // 'G', and a hostname containing a comma sent twice; "last" goes last as the marker
            // Heartbeats waits for. Single below requires the duplicate to add no second control
            // and the hostname to be everything between the first and last comma.
            Heartbeats("last",
                "0B:00:00:00:00:01,bad-port,127.0.0.1:65536",
                "0B:00:00:00:0G:01,bad-mac,127.0.0.1:9000",
                "0B:00:00:00:00:01,render,hb,127.0.0.1:9000",
                "0B:00:00:00:00:01,render,hb,127.0.0.1:9000",
                "0B:00:00:00:00:02,last,127.0.0.1:9001");

            var clients = Clients();
            var client = clients.Single(c => c.Hostname == "render,hb");
            Assert.Equal(("0B:00:00:00:00:01", "127.0.0.1", 9000), (client.MacAddress, client.Ip, client.Port));
            Assert.DoesNotContain(clients, c => c.Hostname == "bad-port" || c.Hostname == "bad-mac");
        }

        [Fact]
        public void WakeShutdownAndRestartSendToTheirClient()
        {
            using (var wol = Receiver(9))
            using (var auto = Receiver(_fixture.AutoPort))
            {
                ClickOnControl("auto", "SendWol");
                Assert.Equal(AutoMagicPacket, Receive(wol));

                ClickOnControl("auto", "Shutdown");
                Assert.Equal("shutdown", Encoding.UTF8.GetString(Receive(auto)));

                ClickOnControl("auto", "Restart");
                Assert.Equal("restart", Encoding.UTF8.GetString(Receive(auto)));
            }
        }

        [Fact]
        public void WakeAllReachesEveryClient()
        {
            using (var wol = Receiver(9))
            {
                Click("WakeAll");

                var packets = new List<byte[]>();
                // Reads only datagrams already queued when the click returns.
                while (wol.Available > 0)
                {
                    packets.Add(Receive(wol));
                }

                // Compared with the current client list, which may include clients added by other
                // tests.
                Assert.Equal(Clients().Count, packets.Count);
                Assert.Contains(AutoMagicPacket, packets);
                Assert.Contains(OtherMagicPacket, packets);
            }
        }

        [Fact]
        public void TurnOffAllAndRestartAllReachOnlyTheAutoShutdownGroup()
        {
            var markedPort = FormFixture.FreePort();
            // A third client joins the group only through its checkbox, showing that the group
            // follows the checkbox and not only data.json.
            Heartbeats("marked", $"0C:00:00:00:00:01,marked,127.0.0.1:{markedPort}");
            OnForm(() => ((CheckBox)Controls().Single(c => c.GetClientData().Hostname == "marked").Controls["AutoShutdownGroup"]).Checked = true);

            using (var auto = Receiver(_fixture.AutoPort))
            using (var marked = Receiver(markedPort))
            using (var other = Receiver(_fixture.OtherPort))
            {
                Click("TurnOffAll");
                Assert.Equal("shutdown", Encoding.UTF8.GetString(Receive(auto)));
                Assert.Equal("shutdown", Encoding.UTF8.GetString(Receive(marked)));

                Click("RestartAll");
                Assert.Equal("restart", Encoding.UTF8.GetString(Receive(auto)));
                Assert.Equal("restart", Encoding.UTF8.GetString(Receive(marked)));
                // Checked after both restarts arrived, by which time a datagram sent to "other"
                // would also have been queued.
                Assert.Equal(0, other.Available);
            }
        }

        [Fact]
        public void TurnOffAtAndTurnOnAtActThroughTheTimerWhenTheirTimeComes()
        {
            using (var wol = Receiver(9))
            using (var auto = Receiver(_fixture.AutoPort))
            {
                // The picker is set to now before the box is ticked, so the timer's due time has
                // already come; unticking afterwards stops further sends.
                Schedule("TurnOffAt", "offTime", true);
                Assert.Equal("shutdown", Encoding.UTF8.GetString(Receive(auto)));
                Schedule("TurnOffAt", "offTime", false);

                Schedule("TurnOnAt", "OnTime", true);
                byte[] packet;
                // Wake packets for other clients may arrive first; each Receive still fails after
                // 10 s of silence.
                do
                {
                    packet = Receive(wol);
                }
                while (!packet.SequenceEqual(AutoMagicPacket));
                Schedule("TurnOnAt", "OnTime", false);
            }
        }

        /// <summary>
        /// Sends every heartbeat, then polls every 50 ms for up to 10 s until lastHostname is
        /// shown; it does not fail on timeout, so the caller's asserts report it.
        /// </summary>
        void Heartbeats(string lastHostname, params string[] heartbeats)
        {
            using (var agent = new UdpClient())
            {
                foreach (var heartbeat in heartbeats)
                {
                    var datagram = Encoding.UTF8.GetBytes(heartbeat);
                    agent.Send(datagram, datagram.Length, "127.0.0.1", _fixture.ListenPort);
                }
            }

            var deadline = DateTime.Now.AddSeconds(10);
            while (!Clients().Any(c => c.Hostname == lastHostname) && DateTime.Now < deadline)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Form controls are looked up by their Name, such as "TurnOffAt" and "offTime".
        /// </summary>
        void Schedule(string checkBox, string picker, bool on)
        {
            OnForm(() =>
            {
                ((DateTimePicker)_fixture.Form.Controls[picker]).Value = DateTime.Now;
                ((CheckBox)_fixture.Form.Controls[checkBox]).Checked = on;
            });
        }

        void Click(string button)
        {
            OnForm(() => ((Button)_fixture.Form.Controls[button]).PerformClick());
        }

        void ClickOnControl(string hostname, string button)
        {
            OnForm(() => ((Button)Controls().Single(c => c.GetClientData().Hostname == hostname).Controls[button]).PerformClick());
        }

        List<RenderDogClientData> Clients()
        {
            var clients = new List<RenderDogClientData>();
            OnForm(() => clients.AddRange(Controls().Select(c => c.GetClientData())));
            return clients;
        }

        IEnumerable<RenderDogControl> Controls()
        {
            // Client rows are the RenderDogControl children of the container named "ControlGroup".
            return _fixture.Form.Controls["ControlGroup"].Controls.OfType<RenderDogControl>();
        }

        void OnForm(Action action)
        {
            // Invoke runs the action on the UI thread and blocks until it finishes, so Clients can
            // return a list that is already filled.
            _fixture.Form.Invoke(action);
        }

        static UdpClient Receiver(int port)
        {
            // Tests bind the receiver before clicking so that the datagram is not dropped for lack
            // of a listener.
            return new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        }

        static byte[] Receive(UdpClient udpClient)
        {
            var receive = udpClient.ReceiveAsync();
            // Fails the test with a message instead of hanging if nothing arrives within 10 s.
            Assert.True(receive.Wait(10000), "nothing was received");
            return receive.Result.Buffer;
        }

        static byte[] MagicPacket(params byte[] macAddress)
        {
            // Same layout as the control builds: 6 × 0xFF followed by the MAC 16 times.
            return Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(macAddress, 16).SelectMany(b => b)).ToArray();
        }
    }
}
