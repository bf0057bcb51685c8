/*
 * Drives the Modbus class over loopback TCP against two kinds of peer. One is a one-shot gateway
 * built here, which records the exact request and plays back scripted reply bytes. The other is a
 * DeviceBus of simulated devices served through Bench. Each test connects with Connect, which puts
 * the peer's port in the static Settings and gathers log messages in _log. It then calls one
 * Modbus operation, closes the port, and checks the returned flag, the bytes sent, the decoded
 * values or the logged text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using CydeTia;
using DeviceStandIn;
using Xunit;

namespace SB_COM.Tests
{
    // The rules of the Modbus class that the jobs rest on, over "TCP-IP".
    public class ModbusTests
    {
        /// <summary>
        /// Holds the log lines from the Modbus under test; xUnit builds a new instance for each
        /// test, so the list starts empty every time.
        /// </summary>
        private readonly List<string> _log = new List<string>();

        public ModbusTests()
        {
            // Fails at once if Settings.ini cannot be parsed, since Connect and the register
            // numbers taken from Settings depend on it.
            Assert.True(Settings.ParseIniFile());
        }

        private Modbus Connect(int port)
        {
            // The port is never passed to Modbus, only placed in Settings, so it is set before the
            // instance is made and opened.
            Settings.uiPortTCPIP = port;
            // Appends each message the Modbus raises to _log; the cast expects LogEventArgs and
            // throws on any other event args.
            EventHandler log = (s, e) => _log.Add(((LogEventArgs)e).Message);
            Modbus modbus = new Modbus("TCP-IP", log);
            modbus.OnLog += log;
            Assert.True(modbus.InitRenteNia());
            // The broadcast test raises this to 3000 to show that no reply is awaited there.
            Assert.True(modbus.ModbusReadSetTimeout(300));
            return modbus;
        }

        // a gateway that answers the first request with the given bytes (null: silence),
        // sending each part that "|" divides them into after a pause, and returns the request it got
        private Task<byte[]> Gateway(string reply, out int port)
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint after
            // Start.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The task finishes only after the client side closes the connection, so each test
            // calls ClosePort before reading Result, or it would block.
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    byte[] request = new byte[8];
                    // Read may return fewer bytes than asked for, so this loops until all 8
                    // request bytes are in.
                    for (int count = 0; count < 8; )
                        count += client.GetStream().Read(request, count, 8 - count);
                    // Null becomes an empty string, which splits into no parts, so the gateway
                    // stays silent. For example, "01 03 | 02 BF 11 08 78" makes two writes: "01
                    // 03", then the rest.
                    foreach (string part in (reply ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        byte[] bytes = Bytes(part.Trim());
                        client.GetStream().Write(bytes, 0, bytes.Length);
                        Thread.Sleep(100); // the next part comes in a segment of its own
                    }
                    client.GetStream().Read(new byte[1], 0, 1); // until the program closes
                    listener.Stop();
                    return request;
                }
            });
        }

        private static byte[] Bytes(string hex)
        {
            // Parses space-separated hex pairs; for example, "01 03" gives the bytes 0x01 and
            // 0x03.
            return hex.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
        }

        /// <summary>
        /// The failing cases each differ from the good reply in one field, and each mismatch has
        /// its own log text. A last byte of 79 instead of 78 gives the CRC error, and a first byte
        /// of 02 gives the wrong-address message. The split case shows that a reply arriving in two
        /// segments is still assembled and accepted.
        /// </summary>
        [Theory]
        [InlineData("01 03 02 BF 11 08 78", true, "")]
        [InlineData("01 03 | 02 BF 11 08 78", true, "")]
        [InlineData("01 03 02 BF 11 08 79", false, "MB> CRC error in reply")]
        [InlineData("01 83 02 C0 F1", false, "MB> Exception 02 from address 1")]
        [InlineData("02 03 02 BF 11 4C 78", false, "MB> Reply from address 2 instead of 1")]
        [InlineData("01 04 02 BF 11 09 0C", false, "MB> Reply with function 04 instead of 03")]
        [InlineData("01 03 04 BF 11 00 00 8F E2", false, "MB> Reply with 4 data bytes instead of 2")]
        [InlineData(null, false, "MB> No reply from address 1")]
        public void AReplyCountsOnlyWhenItIsWhole(string reply, bool answered, string logged)
        {
            int port;
            Task<byte[]> gateway = Gateway(reply, out port);
            Modbus modbus = Connect(port);

            Assert.Equal(answered, modbus.CheckConnectionTarget(1));
            modbus.ClosePort();
            // Every case sends this same frame in Modbus RTU layout: address 01, function 03, four
            // bytes of register and count, then two CRC bytes.
            Assert.Equal(Bytes("01 03 00 00 00 01 84 0A"), gateway.Result);
            // In the good reply, the two data bytes BF 11 become deviceID 0xBF11.
            if (answered)
                Assert.Equal(0xBF11, modbus.deviceID);
            else
                Assert.Contains(logged, _log);
        }

        /// <summary>
        /// Address 0 is the Modbus broadcast address, which devices do not answer. SetRenteNiaAdr
        /// must return true without any reply, and with a 3000 timeout and a silent gateway it
        /// still returns in under 1000 ms.
        /// </summary>
        [Fact]
        public void ABroadcastIsSentAndNoReplyAwaited()
        {
            int port;
            Task<byte[]> gateway = Gateway(null, out port);
            Modbus modbus = Connect(port);
            modbus.ModbusReadSetTimeout(3000);
            Settings.uiAdrToSet = 5;

            Stopwatch time = Stopwatch.StartNew();
            Assert.True(modbus.SetRenteNiaAdr());
            Assert.True(time.ElapsedMilliseconds < 1000);
            modbus.ClosePort();
            // Function 06 writes one register; the value bytes 00 05 are Settings.uiAdrToSet,
            // followed by the CRC.
            Assert.Equal(Bytes("00 06 00 1E 00 05 28 1E"), gateway.Result);
        }

        [Fact]
        public void TheDeviceIdNamesTheModelAndItsChannels()
        {
            // Each id goes to its own device at address i + 1, so address adr reads ids[adr - 1].
            // Id 0x1234 matches no model and gives "unknown" with 0 channels, yet
            // CheckConnectionTarget still returns true.
            int[] ids = { 0xBF11, 0x07D5, 0x07D6, 0x07D7, 0x07D8, 0x07D9, 0x1234 };
            DeviceBus bus = new DeviceBus();
            for (int i = 0; i < ids.Length; i++)
            {
                Device device = new Device { Address = (byte)(i + 1) };
                device.Registers[Settings.RegisterDeviceID] = (ushort)ids[i];
                bus.Devices.Add(device);
            }
            Modbus modbus = Connect(Bench.StartOnFreePort(bus));

            var found = new List<string>();
            for (byte adr = 1; adr <= ids.Length; adr++)
            {
                Assert.True(modbus.CheckConnectionTarget(adr));
                found.Add(modbus.deviceID.ToString("X4") + " " + modbus._deviceName + " " + modbus.Channels);
            }
            modbus.ClosePort();
            bus.Stop();
            Assert.Equal(new[] { "BF11 RenteNia 0", "07D5 StringBloxx 108 8", "07D6 StringBloxx 116 16", "07D7 StringBloxx 208 8",
                    "07D8 StringBloxx 124 24", "07D9 AIO 24 24", "1234 unknown 0" }, found);
        }

        [Fact]
        public void CurrentsAndTemperaturesAreSignedVoltageAndPowerAreNot()
        {
            // Registers hold raw ushorts, and the expected values show how each is read. Currents
            // and temperatures are signed tenths (-35 becomes -3.5). Voltage is unsigned tenths
            // (40000 becomes 4000, not a negative 16-bit reading). Power is unsigned hundredths
            // (65000 becomes 650).
            Device device = new Device { Address = 7, Inputs = 0x0201 };
            device.Registers[Settings.RegisterDeviceID] = 0x07D5;
            for (int i = 0; i < 8; i++)
                device.Registers[Settings.FirstRegisterCurrent108 + i] = (ushort)(i == 2 ? -35 : 100 + i);
            device.Registers[Settings.RegisterTotalCurrent108] = unchecked((ushort)-12);
            device.Registers[Settings.RegisterVoltage108] = 40000;
            device.Registers[Settings.RegisterPower108] = 65000;
            device.Registers[Settings.FirstRegisterTemperature108] = unchecked((ushort)-55);
            device.Registers[Settings.FirstRegisterTemperature108 + 1] = 301;
            DeviceBus bus = new DeviceBus();
            bus.Devices.Add(device);
            Modbus modbus = Connect(Bench.StartOnFreePort(bus));

            Assert.True(modbus.CheckConnectionTarget(7));
            Assert.True(modbus.GetParametersStringbloxx(7, 2));
            modbus.ClosePort();
            bus.Stop();
            Assert.Equal(-3.5f, modbus.GetValueCurrentChannel(2));
            Assert.Equal(10.7f, modbus.GetValueCurrentChannel(7));
            // A 108 has eight channels, 0 to 7, so channel 8 reads 0.
            Assert.Equal(0f, modbus.GetValueCurrentChannel(8));
            Assert.Equal(-1.2f, modbus.ParamCurrentAll);
            Assert.Equal(4000f, modbus.ParamVoltage);
            Assert.Equal(650f, modbus.ParamPower);
            Assert.Equal(-5.5f, modbus.ParamTemperature1);
            Assert.Equal(30.1f, modbus.ParamTemperature2);
            // The discrete inputs land both on the Modbus instance and in Settings.DigitalInput.
            Assert.Equal(0x0201, modbus.digitalIn);
            Assert.Equal(0x0201, Settings.DigitalInput);
        }
    }
}
