using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace CydeTia
{
	/// <summary>
	/// TCP link that carries the raw RTU frames of Modbus, CRC included.
	/// </summary>
	public class Network
	{
		public int _RXTimeoutNT = 1000;

		private byte[] _dataIp = new byte[4096];

		private string _IpAddress;

		private int _PortIp;

		private IPAddress _addr;

		private IPEndPoint _iep;

		private TcpClient _client;

		private NetworkStream _stream;

		public event EventHandler OnLog;

		public Network(string address, int port)
		{
			_IpAddress = address;
			_PortIp = port;
		}

		public bool Init_Network()
		{
			Log("NT> IP address: " + _IpAddress + ", Port Number: " + _PortIp.ToString("d"));
			try
			{
				_addr = IPAddress.Parse(_IpAddress);
				_iep = new IPEndPoint(_addr, _PortIp);
			}
			catch (Exception e)
			{
				// Failures are shown in a message box, so this needs a UI context.
				MessageBox.Show(e.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			_client = new TcpClient();
			try
			{
				_client.Connect(_iep);
				while (!_client.Connected)
				{
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			Log("NT> TCPIP status: connected");
			_stream = _client.GetStream();
			// Timeouts show up in ReadNT as IOException.
			_stream.ReadTimeout = _RXTimeoutNT;
			return true;
		}

		public bool Is_NetworkConnected()
		{
			if (_client == null)
			{
				return false;
			}
			if (!_client.Connected)
			{
				return false;
			}
			return true;
		}

		public void NetworkCloseConnection()
		{
			if (_stream != null)
			{
				_stream.Close();
			}
			if (_client != null)
			{
				_client.Close();
			}
			Log("NT> TCPIP status: disconnected");
		}

		public void NetworkSetStreamReadTimeout(int timeout)
		{
			// Before Init_Network the new timeout is ignored, not kept for later.
			if (_stream != null)
			{
				_RXTimeoutNT = timeout;
				_stream.ReadTimeout = _RXTimeoutNT;
			}
		}

		public bool WriteNT(byte[] buffer, int uiCnt)
		{
			try
			{
				// Any failure, including a call before Init_Network, returns false.
				_stream.Write(buffer, 0, uiCnt);
			}
			catch
			{
				return false;
			}
			return true;
		}

		public byte[] ReadNT(int uiCnt)
		{
			try
			{
				int received = _stream.Read(_dataIp, 0, _dataIp.Length);
				if (received == 0)
				{
					return null; // closed by the other side
				}
				// a reply may come in several segments: read on until it is whole or the timeout ends it short
				for (int read = received; read > 0 && received < uiCnt; received += read)
				{
					try
					{
						read = _stream.Read(_dataIp, received, _dataIp.Length - received);
					}
					catch (IOException)
					{
						break;
					}
				}
				// Always uiCnt bytes: a short reply leaves the tail zero, and a longer one is cut
				// and logged.
				byte[] data = new byte[uiCnt];
				Array.Copy(_dataIp, data, Math.Min(received, uiCnt));
				if (received > uiCnt)
				{
					Log("NT> Error: more bytes received than requested: " + received.ToString("d"));
				}
				return data;
			}
			catch (IOException)
			{
				Log("NT> Read data timeout!");
				return null;
			}
			catch (Exception e)
			{
				Log("NT> Error in ReadNT(): " + e.ToString());
				return null;
			}
		}

		private void Log(string message)
		{
			// No null check: a handler must be attached to OnLog before anything logs; Modbus
			// attaches the one it is given.
			this.OnLog(this, new LogEventArgs
			{
				Message = message
			});
		}
	}
}
