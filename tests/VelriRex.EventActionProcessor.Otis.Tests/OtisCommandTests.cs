using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using VelriRex.EventActionProcessor.Otis;
using Xunit;

public class OtisCommandTests
{
    // Floor n of an elevator event stands in slot n + 127 of a 255-slot array, 999 marking an empty slot.
    static short[] Floors(params short[] floors)
    {
        short[] slots = Enumerable.Repeat((short)999, 255).ToArray();
        foreach (short floor in floors)
            slots[floor + 127] = floor;
        return slots;
    }

    [Fact]
    public void FloorMapSetsOneBitAFloor()
    {
        byte[] map = OtisCmdFormatter.FormatAllowedFloors(Floors(3, 10, -1));
        Assert.Equal(32, map.Length);
        Assert.Equal(0x08, map[0]);
        Assert.Equal(0x04, map[1]);
        Assert.Equal(0x80, map[31]);
        Assert.Equal(3, map.Count(b => b != 0));
    }

    [Fact]
    public void CommandFramesCarryANewIdAndTheirFields()
    {
        int id = 41;
        byte[] map = OtisCmdFormatter.FormatAllowedFloors(Floors(3));

        byte[] mode = OtisCmdFormatter.FormatModeMessage(ref id, 0x02, map);
        Assert.Equal(42, id);
        Assert.Equal(73, mode.Length);
        Assert.Equal(42, BitConverter.ToInt32(mode, 0));
        Assert.Equal(new byte[] { 0x33, 0x00, 0x00, 0x02 }, mode.Skip(4).Take(4));
        Assert.Equal(map.Concat(map).Concat(new byte[1]), mode.Skip(8));

        byte[] floors = OtisCmdFormatter.FormatAuthorizedFloorMessage(ref id, 1234567, 0x01, 0x02, map);
        Assert.Equal(43, BitConverter.ToInt32(floors, 0));
        Assert.Equal(new byte[] { 0x34, 0x00, 0x01 }, floors.Skip(4).Take(3));
        Assert.Equal(1234567, BitConverter.ToInt64(floors, 7));
        Assert.Equal(new byte[] { 0x02, 0x01, 0x00 }, floors.Skip(23).Take(3));
        Assert.Equal(map.Concat(map), floors.Skip(26).Take(64));
        Assert.Equal(new byte[17], floors.Skip(90));
        Assert.Equal(new byte[] { 0x01, 0x00, 0x03, 0x02, 0x00, 0x02, 0x00 }, OtisCmdFormatter.FormatHeartBeatMessage(0x02));
    }

    [Fact]
    public void DispatcherGetsTheFloorCommandAndItsAnswerComesBack()
    {
        // Stand-in for the Otis dispatcher: receives on this machine at the configured command port and
        // answers to the plug-in's fixed answer port with the command id and 01 (done) or 00 (failed).
        using (UdpClient dispatcher = new UdpClient(new IPEndPoint(IPAddress.Loopback, 45308)))
        {
            ClientUdpSocketConnect socket = new ClientUdpSocketConnect(IPAddress.Loopback);
            BlockingQueue events = new BlockingQueue();
            socket.OnSocketEvent += (sender, kind, msg, pktId) => events.Add(Tuple.Create(kind, pktId));
            try
            {
                int id = socket.SendAllowedFloors(1234567, 1, Floors(3, 5), IPAddress.Loopback);
                IPEndPoint from = null;
                byte[] command = dispatcher.Receive(ref from);
                Assert.Equal(id, BitConverter.ToInt32(command, 0));
                Assert.Equal(0x34, command[4]);
                Assert.Equal(1234567, BitConverter.ToInt64(command, 7));
                Assert.Equal(0x28, command[26]);

                Assert.Equal(Tuple.Create(3, id), Answer(dispatcher, id, 0x01, events));
                int mode = socket.SendOperationMode(Floors(), IPAddress.Loopback);
                Assert.Equal(id + 1, mode);
                Assert.Equal(73, dispatcher.Receive(ref from).Length);
                Assert.Equal(Tuple.Create(4, mode), Answer(dispatcher, mode, 0x00, events));
            }
            finally
            {
                socket.Disconnect();
            }
        }
    }

    // UDP: the answer is sent again until the plug-in's answer socket (opened as the command went out) reports it.
    static Tuple<int, int> Answer(UdpClient dispatcher, int id, byte status, BlockingQueue events)
    {
        byte[] answer = BitConverter.GetBytes(id).Concat(new[] { status }).ToArray();
        for (int i = 0; i < 50; i++)
        {
            dispatcher.Send(answer, answer.Length, new IPEndPoint(IPAddress.Loopback, 46308));
            Tuple<int, int> e = events.Take(200);
            if (e != null)
                return e;
        }
        return null;
    }

    class BlockingQueue
    {
        readonly System.Collections.Concurrent.BlockingCollection<Tuple<int, int>> items = new System.Collections.Concurrent.BlockingCollection<Tuple<int, int>>();
        public void Add(Tuple<int, int> item) { items.Add(item); }
        public Tuple<int, int> Take(int ms) { Tuple<int, int> item; return items.TryTake(out item, ms) ? item : null; }
    }
}
