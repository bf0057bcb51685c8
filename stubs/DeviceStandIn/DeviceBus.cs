// STAND-IN, not a device: a plain replacement for the RS-485 bus behind the serial-to-Ethernet
// gateway, so that SB-COM V20 runs without RenteNia sensors or StringBloxx monitors.
// It listens on 127.0.0.1, serves one client at a time and answers the Modbus RTU frames
// 0x03 (read holding registers), 0x06 (write single register) and 0x02 (read discrete inputs)
// for the devices of a data file (devices.txt beside this file). Unset registers read 0.
// A frame with a bad CRC, or for an address that no device holds, gets no reply; a broadcast
// (address 0) write goes to every device, unanswered; writing the address register moves a device.
//
//   mono DeviceStandIn.exe <data file> [port, default 10005 = Settings.ini's PortNr]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceStandIn
{
    public class Device
    {
        public byte Address;
        public ushort Inputs;
        public Dictionary<int, ushort> Registers = new Dictionary<int, ushort>();
    }

    public class DeviceBus
    {
        public List<Device> Devices = new List<Device>();
        private int _addressRegister = -1;
        private TcpListener _listener;
        private TcpClient _client;

        public static void Main(string[] args)
        {
            DeviceBus bus = Load(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1]) : 10005;
            bus.Start(port);
            Console.WriteLine("Device stand-in: " + bus.Devices.Count + " devices on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        // Lines: "addressregister R"; "device A" starts a device at bus address A; then
        // "inputs V" (bit 0 = input 1) and "R V [V ...]" (register R holds V, R+1 the next V ...).
        // Numbers are decimal (may be negative) or 0x hex; '#' starts a comment.
        public static DeviceBus Load(string path)
        {
            DeviceBus bus = new DeviceBus();
            Device device = null;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string[] words = rawLine.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2)
                    continue;
                if (words[0] == "addressregister")
                    bus._addressRegister = Number(words[1]);
                else if (words[0] == "device")
                    bus.Devices.Add(device = new Device { Address = (byte)Number(words[1]) });
                else if (words[0] == "inputs")
                    device.Inputs = (ushort)Number(words[1]);
                else
                    for (int i = 1; i < words.Length; i++)
                        device.Registers[Number(words[0]) + i - 1] = (ushort)Number(words[i]);
            }
            return bus;
        }

        private static int Number(string word)
        {
            if (word.StartsWith("0x"))
                return int.Parse(word.Substring(2), NumberStyles.HexNumber);
            return int.Parse(word, CultureInfo.InvariantCulture);
        }

        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            if (_client != null)
                _client.Close();
        }

        private void Serve()
        {
            while (true)
            {
                try
                {
                    _client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    NetworkStream stream = _client.GetStream();
                    byte[] frame = new byte[8]; // every 0x03, 0x06 and 0x02 request is 8 bytes long
                    while (ReadFrame(stream, frame))
                    {
                        byte[] reply = Answer(frame);
                        if (reply != null)
                            stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (Exception)
                {
                    // the client went away
                }
                _client.Close();
            }
        }

        /// <summary>
        /// Requests are cut into fixed blocks of frame.Length bytes, not by the silence between
        /// frames as Modbus RTU does, so a request of any other length shifts every later frame on
        /// the connection.
        /// </summary>
        private static bool ReadFrame(NetworkStream stream, byte[] frame)
        {
            for (int count = 0; count < frame.Length; )
            {
                int read = stream.Read(frame, count, frame.Length - count);
                if (read == 0)
                    return false;
                count += read;
            }
            return true;
        }

        private byte[] Answer(byte[] frame)
        {
            if (Crc16(frame, 6) != (frame[6] | frame[7] << 8))
                return null;
            byte function = frame[1];
            int start = frame[2] << 8 | frame[3];
            int value = frame[4] << 8 | frame[5];
            lock (Devices)
            {
                if (frame[0] == 0)
                {
                    if (function == 0x06)
                        foreach (Device each in Devices)
                            Write(each, start, value);
                    return null;
                }
                Device device = Devices.Find(d => d.Address == frame[0]);
                if (device == null)
                    return null;
                if (function == 0x03 && value >= 1 && value <= 125)
                {
                    byte[] data = new byte[2 * value];
                    for (int i = 0; i < value; i++)
                    {
                        ushort register;
                        device.Registers.TryGetValue(start + i, out register);
                        data[2 * i] = (byte)(register >> 8);
                        data[2 * i + 1] = (byte)register;
                    }
                    return Reply(frame[0], function, data);
                }
                // A read reaching past input 16 gets exception 03 here; the Modbus standard
                // answers 02 for an address out of range and allows up to 2000 inputs.
                if (function == 0x02 && value >= 1 && start + value <= 16)
                {
                    int bits = (device.Inputs >> start) & ((1 << value) - 1);
                    byte[] data = new byte[(value + 7) / 8];
                    for (int i = 0; i < data.Length; i++)
                        data[i] = (byte)(bits >> (8 * i));
                    return Reply(frame[0], function, data);
                }
                if (function == 0x06)
                {
                    Write(device, start, value);
                    return (byte[])frame.Clone();
                }
                // exception: 01 function not served, 03 bad quantity
                byte[] exception = new byte[] { frame[0], (byte)(function | 0x80), (byte)(function == 0x03 || function == 0x02 ? 0x03 : 0x01), 0, 0 };
                AppendCrc(exception);
                return exception;
            }
        }

        private void Write(Device device, int register, int value)
        {
            device.Registers[register] = (ushort)value;
            if (register == _addressRegister)
                device.Address = (byte)value;
        }

        private static byte[] Reply(byte address, byte function, byte[] data)
        {
            byte[] reply = new byte[5 + data.Length];
            reply[0] = address;
            reply[1] = function;
            reply[2] = (byte)data.Length;
            data.CopyTo(reply, 3);
            AppendCrc(reply);
            return reply;
        }

        private static void AppendCrc(byte[] frame)
        {
            ushort crc = Crc16(frame, frame.Length - 2);
            frame[frame.Length - 2] = (byte)crc;
            frame[frame.Length - 1] = (byte)(crc >> 8);
        }

        private static ushort Crc16(byte[] frame, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= frame[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
    }
}
