/*
 * Speaks Modbus RTU as a master to read and write the registers of bus devices, over a SerialPort
 * or, when the port name is "TCP-IP", over a Network connection. The bus methods build on
 * ReadRegisters, WriteRegister and Transfer. These frame each request with a CRC-16, send it, and
 * check the reply's address, function, byte count and CRC. Any failure is logged through OnLog and
 * surfaces as null or false. CheckConnectionTarget must run first for a target, because it sets
 * deviceID and Channels, which ByModel and GetParametersStringbloxx use to pick per-model
 * registers and the channel count. Results land in public fields or static Settings members rather
 * than being returned.
 */
using System;
using System.IO.Ports;

namespace CydeTia
{
	public class Modbus
	{
		/// <summary>
		/// Port name that selects the Network transport instead of a SerialPort; the comparison is
		/// exact and case-sensitive.
		/// </summary>
		private const string TCPIP_PORT = "TCP-IP";

		private const byte FC_READ_DISCRETE_INPUTS = 0x02;

		private const byte FC_READ_HOLDING_REGISTERS = 0x03;

		private const byte FC_WRITE_SINGLE_REGISTER = 0x06;

		/// <summary>
		/// Device ID for which CheckConnectionTarget sets zero channels and ReadDateVersion uses
		/// the fixed RegisterAppDate/RegisterAppVersion instead of ByModel.
		/// </summary>
		public const int DEVICEID_RENTENIA = 0xBF11;

		/// <summary>
		/// Last ID read by CheckConnectionTarget; ByModel keys on it, so it keeps the previous
		/// target's value until the next successful check.
		/// </summary>
		public int deviceID;

		public string _deviceName = "";

		/// <summary>
		/// Number of consecutive current registers GetParametersStringbloxx reads; 0 for the 0xBF11
		/// ID and for unknown IDs.
		/// </summary>
		public int Channels;

		public ushort digitalIn;

		public float ParamCurrentAll;

		public float ParamVoltage;

		public float ParamPower;

		public float ParamTemperature1;

		public float ParamTemperature2;

		/// <summary>
		/// Starts empty, so GetValueCurrentChannel returns 0 for every channel before the first
		/// successful parameter read.
		/// </summary>
		private float[] _currentChannel = new float[0];

		/// <summary>
		/// The constructor sets exactly one of _network and _serialPort; every transport-dependent
		/// method branches on _network != null.
		/// </summary>
		private Network _network;

		private SerialPort _serialPort;

		public event EventHandler OnLog;

		public Modbus(string portName, EventHandler onNetworkLog)
		{
			if (portName == TCPIP_PORT)
			{
				_network = new Network(Settings.AddressTCPIP, Settings.uiPortTCPIP);
				_network.OnLog += onNetworkLog;
			}
			else
			{
				// 19200 baud, even parity, 8 data bits, one stop bit; the port is opened only by
				// InitRenteNia.
				_serialPort = new SerialPort(portName, 19200, Parity.Even, 8, StopBits.One);
			}
		}

		public bool InitRenteNia()
		{
			if (_network != null)
			{
				return _network.Init_Network();
			}
			try
			{
				// The timeout is applied before Open; ReadSerial relies on it to end a read with
				// no reply.
				_serialPort.ReadTimeout = Settings.TimeoutCOMPort;
				_serialPort.Open();
			}
			catch (Exception e)
			{
				Log("MB> Error opening " + _serialPort.PortName + ": " + e.Message);
				return false;
			}
			return true;
		}

		public void ClosePort()
		{
			if (_network != null)
			{
				_network.NetworkCloseConnection();
			}
			else if (_serialPort.IsOpen)
			{
				_serialPort.Close();
			}
		}

		/// <summary>
		/// Changes the read timeout only on an open connection; false tells the caller that nothing
		/// was changed.
		/// </summary>
		public bool ModbusReadSetTimeout(int timeout)
		{
			if (_network != null)
			{
				if (!_network.Is_NetworkConnected())
				{
					return false;
				}
				_network.NetworkSetStreamReadTimeout(timeout);
				return true;
			}
			if (!_serialPort.IsOpen)
			{
				return false;
			}
			_serialPort.ReadTimeout = timeout;
			return true;
		}

		/// <summary>
		/// Only a failed read returns false; an unlisted ID still returns true, with the name
		/// "unknown" and 0 channels.
		/// </summary>
		public bool CheckConnectionTarget(byte adr)
		{
			ushort[] id = ReadRegisters(adr, Settings.RegisterDeviceID, 1);
			if (id == null)
			{
				return false;
			}
			deviceID = id[0];
			switch (deviceID)
			{
			case DEVICEID_RENTENIA:
				_deviceName = "RenteNia";
				Channels = 0;
				break;
			case 0x07D5:
				_deviceName = "StringBloxx 108";
				Channels = 8;
				break;
			case 0x07D6:
				_deviceName = "StringBloxx 116";
				Channels = 16;
				break;
			case 0x07D7:
				_deviceName = "StringBloxx 208";
				Channels = 8;
				break;
			case 0x07D8:
				_deviceName = "StringBloxx 124";
				Channels = 24;
				break;
			case 0x07D9:
				_deviceName = "AIO 24";
				Channels = 24;
				break;
			default:
				_deviceName = "unknown";
				Channels = 0;
				break;
			}
			return true;
		}

		public bool ReadDateVersion(byte adr)
		{
			bool renteNia = deviceID == DEVICEID_RENTENIA;
			// Two consecutive registers; for IDs other than 0xBF11, ByModel picks the firmware
			// date register of the connected model.
			ushort[] date = ReadRegisters(adr, renteNia ? Settings.RegisterAppDate : ByModel(Settings.FirmwareDate108, Settings.FirmwareDate116, Settings.FirmwareDate124), 2);
			if (date == null)
			{
				return false;
			}
			ushort[] version = ReadRegisters(adr, renteNia ? Settings.RegisterAppVersion : ByModel(Settings.FirmwareVersion108, Settings.FirmwareVersion116, Settings.FirmwareVersion124), 2);
			if (version == null)
			{
				return false;
			}
			// The first register is the high word: date {0x0123, 0x4567} gives 0x01234567.
			Settings.ulAppdate = (uint)(date[0] << 16 | date[1]);
			Settings.ulAppVersion = (uint)(version[0] << 16 | version[1]);
			return true;
		}

		public bool ReadSnrRenteNia(byte adr)
		{
			// The 124 ID also reads the 116 registers here, since ByModel's third argument is the
			// 116 register.
			ushort[] faNumber = ReadRegisters(adr, ByModel(Settings.RegisterFaNumber108, Settings.RegisterFaNumber116, Settings.RegisterFaNumber116), 1);
			if (faNumber == null)
			{
				return false;
			}
			ushort[] serialNumber = ReadRegisters(adr, ByModel(Settings.RegisterSnrNumber108, Settings.RegisterSnrNumber116, Settings.RegisterSnrNumber116), 1);
			if (serialNumber == null)
			{
				return false;
			}
			Settings.FaNumber = faNumber[0];
			Settings.SerialNumber = serialNumber[0];
			return true;
		}

		public bool ReadTemperatureRaw(byte adr)
		{
			ushort[] raw = ReadRegisters(adr, Settings.RegisterRawTemp, 1);
			if (raw == null)
			{
				return false;
			}
			Settings.TemperatureRaw = raw[0];
			return true;
		}

		public bool ReadTemperatureReal(byte adr)
		{
			ushort[] temperature = ReadRegisters(adr, Settings.RegisterRealTemp, 1);
			if (temperature == null)
			{
				return false;
			}
			// Signed tenths: register 0xFF83 is -125 as a short and gives -12.5.
			Settings.TemperatureReal = (short)temperature[0] / 10.0;
			return true;
		}

		public bool ReadDigitalInput(byte adr)
		{
			// Function 0x02 from input 0 for 16 inputs, expecting 2 data bytes; the first byte
			// holds the low eight inputs.
			byte[] inputs = Transfer(adr, FC_READ_DISCRETE_INPUTS, 0, 16, 2);
			if (inputs == null)
			{
				return false;
			}
			// Bytes {0x05, 0x01} give 0x0105.
			digitalIn = (ushort)(inputs[0] | inputs[1] << 8);
			Settings.DigitalInput = digitalIn;
			return true;
		}

		public bool GetCurrentSumStringbloxx(byte adr)
		{
			ushort[] total = ReadRegisters(adr, ByModel(Settings.RegisterTotalCurrent108, Settings.RegisterTotalCurrent116, Settings.RegisterTotalCurrent124), 1);
			if (total == null)
			{
				return false;
			}
			// Signed tenths: register 1736 gives 173.6.
			ParamCurrentAll = (short)total[0] / 10f;
			return true;
		}

		public bool GetParametersStringbloxx(byte adr, int mode)
		{
			// Reads Channels registers from the model's first current register, so
			// CheckConnectionTarget must have run for this address.
			ushort[] currents = ReadRegisters(adr, ByModel(Settings.FirstRegisterCurrent108, Settings.FirstRegisterCurrent116, Settings.FirstRegisterCurrent124), Channels);
			if (currents == null || !GetCurrentSumStringbloxx(adr))
			{
				return false;
			}
			// Replaced only after both current reads succeed; an earlier failure leaves the
			// previous channel values in place.
			_currentChannel = new float[currents.Length];
			for (int i = 0; i < currents.Length; i++)
			{
				_currentChannel[i] = (short)currents[i] / 10f;
			}
			ushort[] voltage = ReadRegisters(adr, ByModel(Settings.RegisterVoltage108, Settings.RegisterVoltage116, Settings.RegisterVoltage124), 1);
			if (voltage == null)
			{
				return false;
			}
			// Voltage is unsigned tenths and power unsigned hundredths: power 12345 gives 123.45.
			ParamVoltage = voltage[0] / 10f;
			ushort[] power = ReadRegisters(adr, ByModel(Settings.RegisterPower108, Settings.RegisterPower116, Settings.RegisterPower124), 1);
			if (power == null)
			{
				return false;
			}
			ParamPower = power[0] / 100f;
			ushort[] temperature = ReadRegisters(adr, ByModel(Settings.FirstRegisterTemperature108, Settings.FirstRegisterTemperature116, Settings.FirstRegisterTemperature124), 2);
			if (temperature == null)
			{
				return false;
			}
			ParamTemperature1 = (short)temperature[0] / 10f;
			ParamTemperature2 = (short)temperature[1] / 10f;
			// The digital inputs are read last; if that read fails the result is false, although
			// the fields above are already updated.
			return ReadDigitalInput(adr);
		}

		/// <summary>
		/// Any channel at or beyond the count of the last successful read gives 0.
		/// </summary>
		public float GetValueCurrentChannel(int channel)
		{
			if (channel < _currentChannel.Length)
			{
				return _currentChannel[channel];
			}
			return 0f;
		}

		public bool SetRenteNiaToProgMode(byte adr)
		{
			return WriteRegister(adr, ByModel(Settings.ProgrammingMode108, Settings.ProgrammingMode116, Settings.ProgrammingMode116), 1);
		}

		public bool SetAllChannelsToZero(byte adr)
		{
			return WriteRegister(adr, ByModel(Settings.MinusOffset108, Settings.MinusOffset116, Settings.MinusOffset116), 1);
		}

		/// <summary>
		/// True only when the status register reads 0; a failed read also gives false, so a pending
		/// status and a missing reply look the same.
		/// </summary>
		public bool CheckCalibrationStatus(byte adr)
		{
			ushort[] status = ReadRegisters(adr, ByModel(Settings.CalibrationStatus108, Settings.CalibrationStatus116, Settings.CalibrationStatus124), 1);
			return status != null && status[0] == 0;
		}

		public bool SetRenteNiaAdr()
		{
			// Broadcast to address 0: Transfer awaits no reply, so true means only that the
			// request was sent; every listening device receives Settings.uiAdrToSet.
			return WriteRegister(0, Settings.RegisterModbusAdr, Settings.uiAdrToSet);
		}

		public bool InitQbloxx()
		{
			// The && skips identifying the device at AddressD105 when the transport fails to open.
			return InitRenteNia() && CheckConnectionTarget((byte)Settings.AddressD105);
		}

		public bool RelaisOff(int relais)
		{
			return WriteRegister((byte)Settings.AddressD105, Settings.RelaisControl108 + relais, 0);
		}

		public bool OutputsOffD101(int output)
		{
			return WriteRegister((byte)Settings.AddressD101, output, 0);
		}

		// the register of the connected model: StringBloxx 116, StringBloxx 124, else the 108 register
		private int ByModel(int register108, int register116, int register124)
		{
			if (deviceID == 0x07D6)
			{
				return register116;
			}
			if (deviceID == 0x07D8)
			{
				return register124;
			}
			return register108;
		}

		private ushort[] ReadRegisters(byte adr, int register, int count)
		{
			byte[] data = Transfer(adr, FC_READ_HOLDING_REGISTERS, register, count, 2 * count);
			if (data == null)
			{
				return null;
			}
			ushort[] values = new ushort[count];
			for (int i = 0; i < count; i++)
			{
				// Big-endian: bytes {0x0A, 0x5C} give 0x0A5C.
				values[i] = (ushort)(data[2 * i] << 8 | data[2 * i + 1]);
			}
			return values;
		}

		private bool WriteRegister(byte adr, int register, int value)
		{
			// A write returns no data bytes, so success is a non-null, empty array.
			return Transfer(adr, FC_WRITE_SINGLE_REGISTER, register, value, 0) != null;
		}

		// Sends the RTU frame: address, function, two 16-bit words (register and count or value), CRC.
		// Returns the data bytes of the reply (none for a write), null on any error;
		// address 0 is a broadcast: no reply is awaited.
		private byte[] Transfer(byte adr, byte function, int word1, int word2, int dataBytes)
		{
			// The request is always 8 bytes; each word is sent high byte first and truncated to 16
			// bits by the byte casts.
			byte[] request = new byte[8] { adr, function, (byte)(word1 >> 8), (byte)word1, (byte)(word2 >> 8), (byte)word2, 0, 0 };
			// CRC over the first six bytes, stored low byte first in bytes 6 and 7.
			ushort crc = Crc16(request, 6);
			request[6] = (byte)crc;
			request[7] = (byte)(crc >> 8);
			// A write reply echoes the 8-byte request; a read reply is address, function, byte
			// count, data and CRC, so 2 registers give 5 + 4 = 9 bytes.
			int replyLength = (function == FC_WRITE_SINGLE_REGISTER) ? 8 : (5 + dataBytes);
			byte[] reply;
			try
			{
				if (_network != null)
				{
					if (!_network.WriteNT(request, request.Length))
					{
						Log("MB> Error: request to address " + adr.ToString("d") + " not sent");
						return null;
					}
				}
				else
				{
					// Drops stale bytes, such as a late earlier reply, so the read starts at this
					// reply's first byte.
					_serialPort.DiscardInBuffer();
					_serialPort.Write(request, 0, request.Length);
				}
				// On a broadcast no device answers, so the empty array reports success as soon as
				// the request is sent.
				if (adr == 0)
				{
					return new byte[0];
				}
				reply = (_network != null) ? _network.ReadNT(replyLength) : ReadSerial(replyLength);
			}
			catch (Exception e)
			{
				Log("MB> Error at address " + adr.ToString("d") + ": " + e.Message);
				return null;
			}
			if (reply == null)
			{
				Log("MB> No reply from address " + adr.ToString("d"));
				return null;
			}
			if (reply[0] != adr)
			{
				Log("MB> Reply from address " + reply[0].ToString("d") + " instead of " + adr.ToString("d"));
				return null;
			}
			// An exception reply is 5 bytes, so its CRC is checked over the first 3 bytes before
			// code reply[2] is logged.
			if (reply[1] == (function | 0x80))
			{
				Log(CrcOK(reply, 3) ? ("MB> Exception " + reply[2].ToString("X2") + " from address " + adr.ToString("d")) : "MB> CRC error in reply");
				return null;
			}
			if (reply[1] != function)
			{
				Log("MB> Reply with function " + reply[1].ToString("X2") + " instead of " + function.ToString("X2"));
				return null;
			}
			// The byte-count check is skipped for writes, whose byte 2 is the register's high
			// byte.
			if (function != FC_WRITE_SINGLE_REGISTER && reply[2] != dataBytes)
			{
				Log("MB> Reply with " + reply[2].ToString("d") + " data bytes instead of " + dataBytes.ToString("d"));
				return null;
			}
			if (!CrcOK(reply, replyLength - 2))
			{
				Log("MB> CRC error in reply");
				return null;
			}
			byte[] data = new byte[dataBytes];
			Array.Copy(reply, 3, data, 0, dataBytes);
			return data;
		}

		// reads up to count bytes; an exception reply ends after its 5 bytes
		private byte[] ReadSerial(int count)
		{
			byte[] reply = new byte[count];
			int received = 0;
			try
			{
				// Stops when count bytes have arrived, or at 5 bytes when the function byte has
				// bit 7 set, which is the length of an exception reply.
				while (received < count && !(received >= 5 && (reply[1] & 0x80) != 0))
				{
					received += _serialPort.Read(reply, received, count - received);
				}
			}
			catch (TimeoutException)
			{
				// A timeout before any byte means no reply (null); a partial reply returns with
				// its unread tail still zero, and Transfer's checks then judge it.
				if (received == 0)
				{
					return null;
				}
			}
			return reply;
		}

		private static bool CrcOK(byte[] frame, int length)
		{
			// The stored CRC is low byte first at frame[length], as Transfer appends it.
			return Crc16(frame, length) == (frame[length] | frame[length + 1] << 8);
		}

		// CRC-16/MODBUS, sent low byte first
		private static ushort Crc16(byte[] frame, int length)
		{
			// Reflected polynomial 0xA001, initial value 0xFFFF, no final XOR.
			ushort crc = 0xFFFF;
			for (int i = 0; i < length; i++)
			{
				crc ^= frame[i];
				for (int bit = 0; bit < 8; bit++)
				{
					crc = ((crc & 1) != 0) ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
				}
			}
			return crc;
		}

		private void Log(string message)
		{
			// Does nothing when no handler is attached.
			this.OnLog?.Invoke(this, new LogEventArgs
			{
				Message = message
			});
		}
	}
}
