// Stand-in for the maker's framework library (Synotix.IPC): messages between processes of one
// machine, over loopback TCP. A server listens on a free port of 127.0.0.1 and keeps that port in
// the file "<channel name>.ipc" of the temp folder, where clients look it up.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Synotix.IPC
{
	/// <summary>
	/// A message sent over a channel.
	/// </summary>
	public class Message
	{
		public int code;
		public MsgEnum type;
		public string msg = "";

		internal string ToLine()
		{
			return code + "\t" + (int)type + "\t" + msg;
		}

		internal static Message FromLine(string line)
		{
			string[] parts = line.Split(new char[] { '\t' }, 3);
			Message message = new Message();
			message.code = int.Parse(parts[0]);
			message.type = (MsgEnum)int.Parse(parts[1]);
			message.msg = parts[2];
			return message;
		}
	}

	/// <summary>
	/// Called with each message a server receives, on the server's thread.
	/// </summary>
	public delegate void MessageHandler(Message msg);

	/// <summary>
	/// Sends messages to the server of a channel.
	/// </summary>
	public class IPCClient
	{
		private string name;
		private TcpClient client;

		public IPCClient(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Sends the message; false when no server of this channel answers.
		/// </summary>
		public bool Write(Message msg)
		{
			try
			{
				int port = int.Parse(File.ReadAllText(IPCServer.PortFile(name)).Trim());
				client = new TcpClient();
				client.ReceiveTimeout = 5000;
				client.Connect(IPAddress.Loopback, port);
				NetworkStream stream = client.GetStream();
				StreamWriter writer = new StreamWriter(stream);
				writer.WriteLine(msg.ToLine());
				writer.Flush();
				return new StreamReader(stream).ReadLine() == "OK";
			}
			catch
			{
				return false;
			}
		}

		public void Close()
		{
			if(client != null) { client.Close(); }
		}
	}

	/// <summary>
	/// Receives the messages of a channel on a background thread and hands each to its handler.
	/// </summary>
	public class IPCServer
	{
		private TcpListener listener;
		private string portFile;
		private MessageHandler handler;

		public IPCServer(string name, MessageHandler handler)
		{
			this.handler = handler;
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			portFile = PortFile(name);
			File.WriteAllText(portFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
			Thread thread = new Thread(Listen);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stops listening and removes the port file.
		/// </summary>
		public void Close()
		{
			listener.Stop();
			File.Delete(portFile);
		}

		internal static string PortFile(string name)
		{
			return Path.Combine(Path.GetTempPath(), name + ".ipc");
		}

		/// <summary>
		/// Answers "OK" to each well-formed message line; ends when the listener stops.
		/// </summary>
		private void Listen()
		{
			while(true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch { return; }
				try
				{
					NetworkStream stream = client.GetStream();
					Message msg = Message.FromLine(new StreamReader(stream).ReadLine());
					handler(msg);
					StreamWriter writer = new StreamWriter(stream);
					writer.WriteLine("OK");
					writer.Flush();
				}
				catch { }
				client.Close();
			}
		}
	}
}
