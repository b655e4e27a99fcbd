/*
 * Keeps a panel of controls for machines that announce themselves in UDP datagrams, one control
 * per distinct hostname, IP and port. Datagrams are received asynchronously and parsed on the
 * receive thread. They are then handed to the UI thread through Invoke, where a control is created
 * or an existing one gets a heartbeat. The client list is loaded from data.json at startup and
 * written back from each control's current data when closing is confirmed. A 3-second timer saves
 * the schedule settings and, just after the chosen off or on time, runs the same bulk shutdown or
 * wake as the buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace RenderDogController
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Lookups match on hostname, IP and port only (see GetHashCode), so a known host reuses
        /// its control even if its MAC changes.
        /// </summary>
        Dictionary<RenderDogClientData, RenderDogControl> _lut = new Dictionary<RenderDogClientData, RenderDogControl>();
        UdpClient _udpClient;
        /// <summary>
        /// Lets OnReceive hand a parsed client to UpdateRenderdogControl through Invoke, since
        /// WinForms controls belong to the UI thread.
        /// </summary>
        delegate void UpdateRenderdogControlCallback(RenderDogClientData clientData);

        public Form1()
        {
            InitializeComponent();

            if (File.Exists("data.json"))
            {
                var initialClients = JsonConvert.DeserializeObject<List<RenderDogClientData>>(File.ReadAllText("data.json"));
                foreach (var client in initialClients)
                {
                    UpdateRenderdogControl(client);
                }
            }

            ListenPort.Value = Properties.Settings.Default.listenPort;
            // Attached after the stored value is applied, so loading it does not count as a
            // change.
            ListenPort.ValueChanged += OnListenPortChanged;

            // Bound once; a port changed later is saved by the timer and takes effect on the next
            // start.
            _udpClient = new UdpClient(Properties.Settings.Default.listenPort);
            FormClosing += Form1_Closing;
            try
            {
                _udpClient.BeginReceive(OnReceive, null);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            Properties.Settings.Default.Reload();

            TurnOnAt.Checked = Properties.Settings.Default.turnOnAt;
            TurnOffAt.Checked = Properties.Settings.Default.turnOffAt;

            // Exceptions from assigning the stored times are swallowed, leaving the pickers at
            // their defaults.
            try
            {
                offTime.Value = Properties.Settings.Default.turnOffAtTime;
                OnTime.Value = Properties.Settings.Default.turnOnAtTime;
            }
            catch
            {
            }

            // Elapsed fires every 3000 ms on a thread-pool thread, not the UI thread.
            var t = new System.Timers.Timer();
            t.Interval = 3000;
            t.Elapsed += OnTimer;
            t.Start();
        }

        private void OnTimer(object sender, ElapsedEventArgs e)
        {
            // Only times of day are compared, so the schedule repeats daily; e.g. off at 22:00:00
            // and now 22:00:02.5 gives 2.5 s.
            var timeRemaining = DateTime.Now.TimeOfDay - offTime.Value.TimeOfDay;

            Properties.Settings.Default.turnOffAt = TurnOffAt.Checked;
            Properties.Settings.Default.turnOnAt = TurnOnAt.Checked;
            Properties.Settings.Default.turnOffAtTime = offTime.Value;
            Properties.Settings.Default.turnOnAtTime = OnTime.Value;

            // Saving every tick is what persists the checkboxes, times and listen port.
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();

            // The open window of 0 to 4 s is wider than the 3 s interval, so at least one tick
            // lands in it; two can.
            if (timeRemaining.TotalSeconds < 4 && timeRemaining.TotalSeconds > 0)
            {
                if (TurnOffAt.Checked)
                {
                    TurnOffAll_Click(null, null);
                }
            }

            timeRemaining = DateTime.Now.TimeOfDay - OnTime.Value.TimeOfDay;

            if (timeRemaining.TotalSeconds < 4 && timeRemaining.TotalSeconds > 0)
            {
                if (TurnOnAt.Checked)
                {
                    WakeAll_Click(null, null); 
                }
            }

        }

        private void OnListenPortChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.listenPort = (int)ListenPort.Value;
        }

        private void Form1_Closing(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to Exit?", "Quit", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
            else
            {
                // Saves what each control reports now rather than the dictionary key, to data.json
                // in the working directory.
                var controls = _lut.Values.ToList();
                var clientsToSave = new List<RenderDogClientData>();
                foreach (var control in controls)
                {
                    clientsToSave.Add(control.GetClientData());
                }

                string output = JsonConvert.SerializeObject(clientsToSave, Formatting.Indented);

                File.WriteAllText("data.json", output);
            }
        }

        public void UpdateRenderdogControl(RenderDogClientData clientData)
        {
            // A new client is added to the panel once; later datagrams only refresh its heartbeat.
            if (!_lut.ContainsKey(clientData))
            {
                _lut.Add(clientData, new RenderDogControl(clientData));
                ControlGroup.Controls.Add(_lut[clientData]);
            }

            _lut[clientData].UpdateHeartbeat();
        }

        private void OnReceive(IAsyncResult ar)
        {
            IPEndPoint endpoint = new IPEndPoint(IPAddress.Any, 0);
            byte[] receiveBytes = _udpClient.EndReceive(ar, ref endpoint);
            string receiveString = Encoding.UTF8.GetString(receiveBytes);

            // Expects MAC,hostname,IPv4:port: six hex pairs joined by : or -, any text, a dotted
            // address with octets 0 to 255, then decimal digits.
            String pattern = @"^([0-9A-Fa-f]{2}[:-]){5}([0-9A-Fa-f]{2}),.*,(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5]):[0-9]+$";

            if (Regex.IsMatch(receiveString,pattern)) {

                var data = receiveString.Split(',');

                var macAddress = data[0];
                var hostname = String.Join(",", data, 1, data.Length - 2);
                var ipPort = data[data.Length - 1].Split(':');
                var ip = ipPort[0];
                int port;

                // The regex allows any run of digits, so ports above 65535 or beyond int range are
                // dropped here.
                if (Int32.TryParse(ipPort[1], out port) && port >= IPEndPoint.MinPort && port <= IPEndPoint.MaxPort)
                {
                    var clientData = new RenderDogClientData(macAddress, hostname, ip, port);

                    var d = new UpdateRenderdogControlCallback(UpdateRenderdogControl);
                    // Blocks this receive thread until the UI thread has handled the client.
                    Invoke(d, new object[] { clientData });
                }

            }


            // Re-armed after each datagram, including ones that do not match, so listening
            // continues.
            _udpClient.BeginReceive(OnReceive, null);
        }

        private void WakeAll_Click(object sender, EventArgs e)
        {
            // Wake goes to every client; shutdown and restart below only to those whose current
            // data has AutoShutdownGroup set.
            var clientData = _lut.Keys;
            foreach (var client in clientData)
            {
                _lut[client].SendWol_Click(null, null);
            }
        }

        private void TurnOffAll_Click(object sender, EventArgs e)
        {
            var clientData = _lut.Keys;

            foreach (var client in clientData)
            {
                if (_lut[client].GetClientData().AutoShutdownGroup)
                    _lut[client].Shutdown_Click(null, null);
            }
        }

        private void RestartAll_Click(object sender, EventArgs e)
        {
            var clientData = _lut.Keys;

            foreach (var client in clientData)
            {
                if (_lut[client].GetClientData().AutoShutdownGroup)
                    _lut[client].Restart_Click(null, null);
            }
        }
    }

    public struct RenderDogClientData
    {
        public RenderDogClientData(string macAddress, string hostname, string ip, int port)
        {
            MacAddress = macAddress;
            Hostname = hostname;
            Ip = ip;
            Port = port;
            RemoteInstallPath = "";
            AutoShutdownGroup = false;
            IsTapin = false;
        }

        public string Hostname;
        public string Ip;
        public int Port;
        public string MacAddress;
        public string RemoteInstallPath;
        public bool AutoShutdownGroup;
        public bool IsTapin;

        public override bool Equals(object obj)
        {
            // Compares hash codes of the hostname-IP-port string, so MAC and the other fields play
            // no part in equality.
            return GetHashCode() == obj.GetHashCode();
        }


        public override int GetHashCode()
        {
            return $"{Hostname}-{Ip}-{Port}".GetHashCode();
        }
    }
}
