// A plain stand-in for the RenderDog agent that runs on each render machine; the real agent is
// another program, not in this repository. It speaks the controller's side of the protocol on
// 127.0.0.1 only: it sends each client's heartbeat every 2 seconds and prints what the controller
// sends to it. It powers nothing off or on.
// Usage: RenderDogClient.exe <listen port> <MAC,hostname,port> [<MAC,hostname,port> ...]
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RenderDogClient
{
    static class Program
    {
        static void Main(string[] args)
        {
            var listenPort = int.Parse(args[0]);
            var clients = args.Skip(1).Select(a => a.Split(',')).ToList();

            foreach (var client in clients)
            {
                var hostname = client[1];
                var udpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, int.Parse(client[2])));
                Listen(udpClient, datagram => Console.WriteLine($"{hostname}: {Encoding.UTF8.GetString(datagram)}"));
            }

            Listen(new UdpClient(new IPEndPoint(IPAddress.Loopback, 9)), datagram =>
            {
                foreach (var client in clients.Where(c => datagram.SequenceEqual(MagicPacket(c[0]))))
                {
                    Console.WriteLine($"{client[1]}: wake");
                }
            });

            using (var heartbeat = new UdpClient())
            {
                while (true)
                {
                    foreach (var client in clients)
                    {
                        var datagram = Encoding.UTF8.GetBytes($"{client[0]},{client[1]},127.0.0.1:{client[2]}");
                        heartbeat.Send(datagram, datagram.Length, "127.0.0.1", listenPort);
                    }

                    Thread.Sleep(2000);
                }
            }
        }

        static byte[] MagicPacket(string macAddress)
        {
            var mac = macAddress.Split(':', '-').Select(b => Convert.ToByte(b, 16));
            return Enumerable.Repeat((byte)0xFF, 6).Concat(Enumerable.Repeat(mac, 16).SelectMany(m => m)).ToArray();
        }

        static void Listen(UdpClient udpClient, Action<byte[]> onDatagram)
        {
            new Thread(() =>
            {
                while (true)
                {
                    var endpoint = new IPEndPoint(IPAddress.Any, 0);
                    onDatagram(udpClient.Receive(ref endpoint));
                }
            }) { IsBackground = true }.Start();
        }
    }
}
