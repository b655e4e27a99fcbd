/*
 * Shows one render client as a row (hostname, ip:port, MAC and the time of the last heartbeat)
 * with buttons that send that client a Wake-on-LAN magic packet or a plain-text shutdown or
 * restart datagram over UDP. It keeps the RenderDogClientData it was built with, so the Auto Off
 * checkbox writes straight into that same object and GetClientData returns it to the caller.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace RenderDogController
{
    public partial class RenderDogControl : UserControl
    {
        RenderDogClientData _clientData;

        public RenderDogControl(RenderDogClientData clientData)
        {
            InitializeComponent();

            _clientData = clientData;
            Hostname.Text = clientData.Hostname;
            IpPort.Text = $"{clientData.Ip}:{clientData.Port}";
            MacAddress.Text = clientData.MacAddress;
            AutoShutdownGroup.Checked = clientData.AutoShutdownGroup;
        }

        public void UpdateHeartbeat()
        {
            LastHeartbeat.Text = DateTime.Now.ToString();
        }

        public RenderDogClientData GetClientData()
        {
            return _clientData;
        }

        private void AutoShutdownGroup_CheckedChanged(object sender, EventArgs e)
        {
            _clientData.AutoShutdownGroup = AutoShutdownGroup.Checked;
        }

        public void SendWol_Click(object sender, EventArgs e)
        {
            // Accepts ':' or '-' between hex pairs, so "0a-00-00-00-00-02" gives 0A 00 00 00 00
            // 02; a pair that is not hex makes Convert.ToByte throw.
            var macAddress = _clientData.MacAddress.Split(':', '-').Select(b => Convert.ToByte(b, 16)).ToArray();
            // Magic packet layout: 6 bytes of 0xFF, then the 6-byte MAC 16 times, 6 + 16 × 6 =
            // 102.
            var packet = new byte[102];

            for (int i = 0; i < 6; i++)
            {
                packet[i] = 0xFF;
            }

            // Copies start at offsets 6, 12, … 96, so the last copy ends at byte 101.
            for (int i = 1; i <= 16; i++)
            {
                macAddress.CopyTo(packet, i * 6);
            }

            Send(packet, Properties.Settings.Default.wakeOnLanAddress, 9);
        }

        public void Shutdown_Click(object sender, EventArgs e)
        {
            Send(Encoding.UTF8.GetBytes("shutdown"), _clientData.Ip, _clientData.Port);
        }

        public void Restart_Click(object sender, EventArgs e)
        {
            Send(Encoding.UTF8.GetBytes("restart"), _clientData.Ip, _clientData.Port);
        }

        private void Send(byte[] datagram, string ip, int port)
        {
            using (var udpClient = new UdpClient())
            {
                // Lets the Wake-on-LAN address setting be a broadcast address.
                udpClient.EnableBroadcast = true;
                udpClient.Send(datagram, datagram.Length, ip, port);
            }
        }
    }
}
