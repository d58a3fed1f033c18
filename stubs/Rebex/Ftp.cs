// Replacement for Rebex's FTP/FTPS client (Rebex is not used here), over FluentFTP's FtpClient.
// Only the types and members the connector calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Authentication;
using FluentFTP;
using FluentFTP.Proxy.SyncProxy;

namespace Rebex.Net
{
	[Flags]
	public enum TlsVersion
	{
		None = 0,
		SSL30 = 1,
		TLS10 = 2,
		TLS11 = 4,
		TLS12 = 8,
	}

	public enum SslMode
	{
		None,
		Implicit,
		Explicit,
	}

	[Flags]
	public enum FtpOptions
	{
		None = 0,
		// Larger transfer buffers and keep-alive on the sockets.
		UpgradedTransferProcedure = 1,
	}

	// The setup dialog lists these names in this order and stores the index.
	public enum FtpProxyType
	{
		None,
		Socks4,
		Socks4a,
		Socks5,
		HttpConnect,
		FtpUser,
	}

	public class FtpProxy
	{
		public FtpProxyType ProxyType { get; set; }
		public string Host { get; set; }
		public int Port { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
	}

	public class FtpSettings
	{
		public TlsVersion SslAllowedVersions { get; set; }
	}

	public class FtpItem
	{
		public string Name { get; internal set; }
		public bool IsDirectory { get; internal set; }
	}

	public class Ftp
	{
		private FtpClient m_Client;
		private string m_Host;
		private int m_Port;
		private SslMode m_Mode;

		public int Timeout { get; set; } = 60000;
		public FtpOptions Options { get; set; }
		public FileLogWriter LogWriter { get; set; }
		public FtpProxy Proxy { get; } = new FtpProxy();
		public FtpSettings Settings { get; } = new FtpSettings();

		public void Connect(string host, int port)
		{
			Connect(host, port, SslMode.None);
		}

		// FluentFTP connects and logs in in one call, so the connection is opened by Login.
		public void Connect(string host, int port, SslMode mode)
		{
			m_Host = host;
			m_Port = port;
			m_Mode = mode;
		}

		public void Login(string userName, string password)
		{
			if (m_Host == null)
				throw new InvalidOperationException(Connection.NotConnected);
			var credentials = new NetworkCredential(userName, password);
			if (Proxy.ProxyType == FtpProxyType.None)
			{
				m_Client = new FtpClient(m_Host, credentials, m_Port);
			}
			else
			{
				var profile = new FtpProxyProfile
				{
					ProxyHost = Proxy.Host, ProxyPort = Proxy.Port,
					ProxyCredentials = string.IsNullOrEmpty(Proxy.UserName) ? null : new NetworkCredential(Proxy.UserName, Proxy.Password),
					FtpHost = m_Host, FtpPort = m_Port, FtpCredentials = credentials,
				};
				switch (Proxy.ProxyType)
				{
					case FtpProxyType.Socks4: m_Client = new FtpClientSocks4Proxy(profile); break;
					case FtpProxyType.Socks4a: m_Client = new FtpClientSocks4aProxy(profile); break;
					case FtpProxyType.Socks5: m_Client = new FtpClientSocks5Proxy(profile); break;
					case FtpProxyType.HttpConnect: m_Client = new FtpClientHttp11Proxy(profile); break;
					case FtpProxyType.FtpUser: m_Client = new FtpClientUserAtHostProxy(profile); break;
					default: throw new ArgumentException("Unknown proxy type: " + Proxy.ProxyType);
				}
			}
			FtpConfig config = m_Client.Config;
			config.EncryptionMode = m_Mode == SslMode.Explicit ? FtpEncryptionMode.Explicit : m_Mode == SslMode.Implicit ? FtpEncryptionMode.Implicit : FtpEncryptionMode.None;
			config.SslProtocols = ToSslProtocols(Settings.SslAllowedVersions);
			// The callers ask for no certificate check: the server's certificate is accepted (and logged).
			m_Client.ValidateCertificate += (control, e) =>
			{
				if (LogWriter != null && !e.IsDataConnection)
					LogWriter.Write("Ftp", "Server certificate accepted: " + e.Certificate.Subject + " (" + e.PolicyErrors + ")");
				e.Accept = true;
			};
			if (Timeout > 0)
			{
				config.ConnectTimeout = config.ReadTimeout = Timeout;
				config.DataConnectionConnectTimeout = config.DataConnectionReadTimeout = config.DataConnectionWriteTimeout = Timeout;
			}
			if ((Options & FtpOptions.UpgradedTransferProcedure) != 0)
			{
				config.TransferChunkSize = 1024 * 1024;
				config.LocalFileBufferSize = 256 * 1024;
				config.SocketKeepAlive = true;
			}
			if (LogWriter != null)
			{
				FileLogWriter log = LogWriter;
				m_Client.LegacyLogger = (level, message) => log.Write("Ftp", message);
			}
			try
			{
				m_Client.Connect();
			}
			catch (Exception ex)
			{
				throw Connection.Fail(LogWriter, "Ftp", "Connect", ex);
			}
		}

		private static SslProtocols ToSslProtocols(TlsVersion versions)
		{
			SslProtocols protocols = SslProtocols.None;
#pragma warning disable CS0618 // SSL 3.0 is obsolete, still offered when asked for
			if ((versions & TlsVersion.SSL30) != 0) protocols |= SslProtocols.Ssl3;
#pragma warning restore CS0618
			if ((versions & TlsVersion.TLS10) != 0) protocols |= SslProtocols.Tls;
			if ((versions & TlsVersion.TLS11) != 0) protocols |= SslProtocols.Tls11;
			if ((versions & TlsVersion.TLS12) != 0) protocols |= SslProtocols.Tls12;
			return protocols;
		}

		private T Run<T>(string what, Func<T> action)
		{
			return Connection.Run(() => m_Client != null && m_Client.IsConnected, LogWriter, "Ftp", what, action);
		}

		public bool FileExists(string remotePath)
		{
			return Run("FileExists", () => m_Client.FileExists(remotePath));
		}

		public long GetFileLength(string remotePath)
		{
			return Run("GetFileLength", () =>
			{
				long length = m_Client.GetFileSize(remotePath, -1);
				if (length < 0)
					throw new IOException("Cannot get the length of '" + remotePath + "'.");
				return length;
			});
		}

		public void DeleteFile(string remotePath)
		{
			Run("DeleteFile", () => { m_Client.DeleteFile(remotePath); return 0; });
		}

		/// <summary>Uploads the local file, overwriting the remote one; returns the bytes sent.</summary>
		public long PutFile(string localPath, string remotePath)
		{
			return Run("PutFile", () =>
			{
				using (var source = new CountingStream(File.OpenRead(localPath)))
				{
					FtpStatus status = m_Client.UploadStream(source, remotePath, FtpRemoteExists.NoCheck);
					if (status != FtpStatus.Success)
						throw new IOException("Upload of '" + remotePath + "' failed: " + status + ".");
					return source.Count;
				}
			});
		}

		/// <summary>Downloads the remote file to the local path; returns the bytes received.</summary>
		public long GetFile(string remotePath, string localPath)
		{
			return Run("GetFile", () =>
			{
				using (var target = new CountingStream(File.Create(localPath)))
				{
					if (!m_Client.DownloadStream(target, remotePath))
						throw new IOException("Download of '" + remotePath + "' failed.");
					return target.Count;
				}
			});
		}

		public string GetCurrentDirectory()
		{
			return Run("GetCurrentDirectory", () => m_Client.GetWorkingDirectory());
		}

		public void ChangeDirectory(string remotePath)
		{
			Run("ChangeDirectory", () => { m_Client.SetWorkingDirectory(remotePath); return 0; });
		}

		/// <summary>The items of the current directory.</summary>
		public List<FtpItem> GetList()
		{
			return Run("GetList", () =>
			{
				var items = new List<FtpItem>();
				foreach (FtpListItem item in m_Client.GetListing())
					items.Add(new FtpItem { Name = item.Name, IsDirectory = item.Type == FtpObjectType.Directory });
				return items;
			});
		}

		public void CreateDirectory(string remotePath)
		{
			Run("CreateDirectory", () =>
			{
				if (!m_Client.CreateDirectory(remotePath, false))
					throw new IOException("Cannot create directory '" + remotePath + "'.");
				return 0;
			});
		}

		/// <summary>Removes the directory, which must be empty, as the server's RMD does.</summary>
		public void RemoveDirectory(string remotePath)
		{
			Run("RemoveDirectory", () =>
			{
				FtpReply reply = m_Client.Execute("RMD " + remotePath);
				if (!reply.Success)
					throw new FluentFTP.Exceptions.FtpCommandException(reply);
				return 0;
			});
		}

		public void Disconnect()
		{
			if (m_Client == null)
				return;
			try
			{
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
