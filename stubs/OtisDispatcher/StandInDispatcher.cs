// Stand-in for an Otis elevator dispatcher (a device) on this machine, for the Otis event-action processor (026).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace OtisDispatcher
{
    /// <summary>
    /// Stand-in for an Otis dispatcher, written from the processor's ClientUdpSocketConnect and OtisCmdFormatter: it joins
    /// the heartbeat group, answers each heartbeat of the processor (to the group, on the processor's heartbeat port) with
    /// its own (01 00 01 03 ...), takes the operation-mode (33) and floor (34) commands on its command port and answers
    /// each to the sender's answer port (46308) with the command's id and 01 (executed) or 00 (failed).
    /// </summary>
    public sealed class StandInDispatcher : IDisposable
    {
        public const int AnswerPort = 46308;
        readonly UdpClient heartbeats, commands;
        readonly IPEndPoint group;
        public readonly List<Command> Received = new List<Command>();
        /// <summary>Told of each command as it comes.</summary>
        public Action<Command> OnCommand;
        /// <summary>Told once, at the first heartbeat answered.</summary>
        public Action<IPEndPoint> OnHeartbeat;
        /// <summary>How many of the next commands are answered as failed.</summary>
        public int FailNext;
        public int Heartbeats;

        public StandInDispatcher(string groupAddress = "234.46.30.7", int heartbeatPort = 48307, int heartbeatAnswerPort = 47307, int commandPort = 45308)
        {
            IPAddress address = IPAddress.Parse(groupAddress);
            group = new IPEndPoint(address, heartbeatAnswerPort);
            heartbeats = new UdpClient(new IPEndPoint(IPAddress.Any, heartbeatPort));
            heartbeats.JoinMulticastGroup(address);
            commands = new UdpClient(new IPEndPoint(IPAddress.Any, commandPort));
            Task.Run(() => Serve(heartbeats, AnswerHeartbeat));
            Task.Run(() => Serve(commands, AnswerCommand));
        }

        static void Serve(UdpClient socket, Action<byte[], IPEndPoint> answer)
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] data;
                try { data = socket.Receive(ref from); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { return; }
                try { answer(data, from); }
                catch (Exception) { }
            }
        }

        void AnswerHeartbeat(byte[] data, IPEndPoint from)
        {
            // The processor's heartbeat: 01 00 03, then its ICD version.
            if (data.Length < 4 || data[0] != 0x01 || data[1] != 0x00 || data[2] != 0x03) return;
            byte[] answer = new byte[] { 0x01, 0x00, 0x01, 0x03 }.Concat(data.Skip(4)).ToArray();
            heartbeats.Send(answer, answer.Length, group);
            if (Heartbeats++ == 0) OnHeartbeat?.Invoke(from);
        }

        void AnswerCommand(byte[] data, IPEndPoint from)
        {
            if (data.Length < 8) return;
            var command = new Command(data);
            bool executed;
            lock (Received)
            {
                Received.Add(command);
                executed = FailNext <= 0;
                if (!executed) FailNext--;
            }
            command.Executed = executed;
            OnCommand?.Invoke(command);
            byte[] answer = BitConverter.GetBytes(command.Id).Concat(new[] { (byte)(executed ? 0x01 : 0x00) }).ToArray();
            using (var socket = new UdpClient())
                socket.Send(answer, answer.Length, new IPEndPoint(from.Address, AnswerPort));
        }

        public void Dispose()
        {
            heartbeats.Close();
            commands.Close();
        }
    }

    /// <summary>A command as the processor frames it (host byte order): id, command code, then mode (33) or card (34) and the floor map.</summary>
    public sealed class Command
    {
        public readonly int Id;
        public readonly byte Code, Mode;
        public readonly long Badge;
        public readonly int[] Floors;
        public bool Executed;

        public Command(byte[] data)
        {
            Id = BitConverter.ToInt32(data, 0);
            Code = data[4];
            int map = Code == 0x34 ? 26 : 8;
            if (Code == 0x34) Badge = BitConverter.ToInt64(data, 7);
            Mode = data[Code == 0x34 ? 23 : 7];
            // One bit a floor, bit (floor % 8) of byte (floor / 8); the upper half of the map holds the floors below 0.
            Floors = Enumerable.Range(0, 256).Where(f => map + f / 8 < data.Length && (data[map + f / 8] >> f % 8 & 1) == 1)
                .Select(f => f > 127 ? f - 256 : f).OrderBy(f => f).ToArray();
        }

        public override string ToString()
        {
            string floors = Floors.Length == 0 ? "none" : string.Join(",", Floors);
            return Code == 0x34 ? $"floors command {Id}: badge {Badge} mode {Mode} floors {floors}"
                : Code == 0x33 ? $"operation-mode command {Id}: mode {Mode} floors {floors}"
                : $"command {Code:X2} {Id}";
        }
    }
}
