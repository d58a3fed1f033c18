// Replacement for Rebex's SFTP client (Rebex is not used here), over SSH.NET's SftpClient.
// Only the types and members the connector calls.
using System;
using System.Collections.Generic;
using System.IO;
using Renci.SshNet;
using Renci.SshNet.Sftp;

namespace Rebex.Net
{
	[Flags]
	public enum SftpOptions
	{
		None = 0,
		// Larger transfer buffers.
		QuickTransfer = 1,
	}

	// The setup dialog lists these names in this order and stores the index.
	public enum ProxyType
	{
		None,
		Socks4,
		Socks5,
		HttpConnect,
	}

	public class Proxy
	{
		public ProxyType ProxyType { get; set; }
		public string Host { get; set; }
		public int Port { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
	}

	public class SshPrivateKey
	{
		internal readonly PrivateKeyFile Key;

		/// <summary>Loads the key file (OpenSSH, PEM, PuTTY formats), decrypting it with the password if it has one.</summary>
		public SshPrivateKey(string fileName, string password)
		{
			Key = new PrivateKeyFile(fileName, password);
		}
	}

	public class SftpItem
	{
		public string Name { get; internal set; }
		public bool IsDirectory { get; internal set; }
	}

	public class Sftp
	{
		private SftpClient m_Client;
		private string m_Host;
		private int m_Port;

		public int Timeout { get; set; } = 60000;
		public SftpOptions Options { get; set; }
		public FileLogWriter LogWriter { get; set; }
		public Proxy Proxy { get; } = new Proxy();

		// SSH.NET connects and authenticates in one call, so the connection is opened by Login.
		public void Connect(string host, int port)
		{
			m_Host = host;
			m_Port = port;
		}

		public void Login(string userName, string password)
		{
			Open(userName, new PasswordAuthenticationMethod(userName, password), "password");
		}

		public void Login(string userName, SshPrivateKey privateKey)
		{
			Open(userName, new PrivateKeyAuthenticationMethod(userName, privateKey.Key), "private key");
		}

		private void Open(string userName, AuthenticationMethod authentication, string how)
		{
			if (m_Host == null)
				throw new InvalidOperationException(Connection.NotConnected);
			ConnectionInfo info;
			if (Proxy.ProxyType == ProxyType.None)
			{
				info = new ConnectionInfo(m_Host, m_Port, userName, authentication);
			}
			else
			{
				ProxyTypes type = Proxy.ProxyType == ProxyType.Socks4 ? ProxyTypes.Socks4 : Proxy.ProxyType == ProxyType.Socks5 ? ProxyTypes.Socks5 : ProxyTypes.Http;
				info = new ConnectionInfo(m_Host, m_Port, userName, type, Proxy.Host, Proxy.Port, Proxy.UserName, Proxy.Password, authentication);
			}
			TimeSpan timeout = Timeout > 0 ? TimeSpan.FromMilliseconds(Timeout) : System.Threading.Timeout.InfiniteTimeSpan;
			info.Timeout = timeout;
			m_Client = new SftpClient(info);
			m_Client.OperationTimeout = timeout;
			if ((Options & SftpOptions.QuickTransfer) != 0)
				m_Client.BufferSize = 64 * 1024;
			// The callers ask for no host key check: the server's key is accepted (and logged).
			m_Client.HostKeyReceived += (sender, e) =>
			{
				Log(string.Format("Server host key accepted: {0} {1}", e.HostKeyName, e.FingerPrintSHA256));
				e.CanTrust = true;
			};
			Log(string.Format("Connecting to {0}:{1}{2}.", m_Host, m_Port, Proxy.ProxyType == ProxyType.None ? "" : string.Format(" through {0} proxy {1}:{2}", Proxy.ProxyType, Proxy.Host, Proxy.Port)));
			// Under Mono, SSH.NET's Connect waits for the server's identification without end, whatever
			// the connection's timeout: it runs aside, and a client still connecting at the timeout is
			// disposed.
			System.Threading.Tasks.Task connect = System.Threading.Tasks.Task.Run(() => m_Client.Connect());
			try
			{
				if (!connect.Wait(timeout))
					throw new TimeoutException(string.Format("Timeout exceeded while connecting to {0}:{1} ({2} ms).", m_Host, m_Port, Timeout));
			}
			catch (Exception ex)
			{
				if (!connect.IsCompleted)
				{
					m_Client.Dispose();
					m_Client = null;
				}
				throw Connection.Fail(LogWriter, "Sftp", "Connect", ex is AggregateException ? ex.InnerException : ex);
			}
			Log(string.Format("Connected to {0}; logged in as {1} with {2}.", info.ServerVersion, userName, how));
		}

		private void Log(string message)
		{
			if (LogWriter != null)
				LogWriter.Write("Sftp", message);
		}

		private T Run<T>(string what, string path, Func<T> action)
		{
			Log(what + " " + path);
			T result = Connection.Run(() => m_Client != null && m_Client.IsConnected, LogWriter, "Sftp", what, action);
			Log(what + " returned " + (result is System.Collections.ICollection ? ((System.Collections.ICollection)result).Count + " items" : (object)result));
			return result;
		}

		public bool FileExists(string remotePath)
		{
			return Run("FileExists", remotePath, () => m_Client.Exists(remotePath) && !m_Client.Get(remotePath).IsDirectory);
		}

		public bool DirectoryExists(string remotePath)
		{
			return Run("DirectoryExists", remotePath, () => m_Client.Exists(remotePath) && m_Client.Get(remotePath).IsDirectory);
		}

		public long GetFileLength(string remotePath)
		{
			return Run("GetFileLength", remotePath, () => m_Client.GetAttributes(remotePath).Size);
		}

		public void DeleteFile(string remotePath)
		{
			Run("DeleteFile", remotePath, () => { m_Client.DeleteFile(remotePath); return "OK"; });
		}

		/// <summary>Uploads the local file, overwriting the remote one; returns the bytes sent.</summary>
		public long PutFile(string localPath, string remotePath)
		{
			return Run("PutFile", localPath + " -> " + remotePath, () =>
			{
				using (var source = new CountingStream(File.OpenRead(localPath)))
				{
					m_Client.UploadFile(source, remotePath, true);
					return source.Count;
				}
			});
		}

		/// <summary>Downloads the remote file to the local path; returns the bytes received.</summary>
		public long GetFile(string remotePath, string localPath)
		{
			return Run("GetFile", remotePath + " -> " + localPath, () =>
			{
				using (var target = new CountingStream(File.Create(localPath)))
				{
					m_Client.DownloadFile(remotePath, target);
					return target.Count;
				}
			});
		}

		public string GetCurrentDirectory()
		{
			return Run("GetCurrentDirectory", "", () => m_Client.WorkingDirectory);
		}

		public void ChangeDirectory(string remotePath)
		{
			Run("ChangeDirectory", remotePath, () => { m_Client.ChangeDirectory(remotePath); return "OK"; });
		}

		/// <summary>The items of the current directory, without "." and "..".</summary>
		public List<SftpItem> GetList()
		{
			return Run("GetList", m_Client == null ? "" : m_Client.WorkingDirectory, () =>
			{
				var items = new List<SftpItem>();
				foreach (ISftpFile file in m_Client.ListDirectory(m_Client.WorkingDirectory))
					if (file.Name != "." && file.Name != "..")
						items.Add(new SftpItem { Name = file.Name, IsDirectory = file.IsDirectory });
				return items;
			});
		}

		public void CreateDirectory(string remotePath)
		{
			Run("CreateDirectory", remotePath, () => { m_Client.CreateDirectory(remotePath); return "OK"; });
		}

		/// <summary>Removes the directory, which must be empty.</summary>
		public void RemoveDirectory(string remotePath)
		{
			Run("RemoveDirectory", remotePath, () => { m_Client.DeleteDirectory(remotePath); return "OK"; });
		}

		public void Disconnect()
		{
			if (m_Client == null)
				return;
			Log("Disconnect");
			try
			{
				if (m_Client.IsConnected)
					m_Client.Disconnect();
			}
			finally
			{
				m_Client.Dispose();
				m_Client = null;
			}
		}
	}
}
