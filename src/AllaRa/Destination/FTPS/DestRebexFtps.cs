/*
 * Upload destination over plain FTP or FTPS using Rebex Ftp; the constructor connects and logs in
 * at once. UploadFile normalises the path, creates missing parent directories unless noList is
 * set, applies the overwrite mode, uploads, checks the byte count and can download again to
 * compare. Every file and directory it creates is recorded. Close(true) only disconnects, while
 * Close(false) or a plain Dispose first deletes the recorded files and directories. GetRoot,
 * GetFolders and DirectoryExists browse by changing the server's current directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GALRANIA.Common;
using Rebex.Net;

namespace AllaRa.Destination.FTPS
{
	internal class DestRebexFtps : IDestination, IDisposable
	{
		private readonly Ftp	m_Ftp;
		/// <summary>
		/// Starts true, so a Dispose without Close(true) rolls the upload back.
		/// </summary>
		private bool			m_DeleteFiles;
		/// <summary>
		/// Normalised paths sent, or accepted as already present in size mode. FileExists answers
		/// from this before asking the server.
		/// </summary>
		private readonly List<string> m_FilesCreated;
		/// <summary>
		/// Kept newest first by Insert(0), so deeper directories come before their parents.
		/// </summary>
		private readonly List<string> m_DirectoriesCreated;
		/// <summary>
		/// Paths known to exist, whether found or created, so repeated uploads skip the server
		/// checks.
		/// </summary>
		private readonly List<string> m_ExistingDirectories;
		private readonly bool						m_NoList;

		internal DestRebexFtps(string host, int timeout, int port, string userName, string password, int secureMode, TlsVersion sslAllowedVersions,
                                    int proxyType, string proxyHost, int proxyPort, string proxyUserName, string proxyPassword, bool highSpeed, bool noList, string logFile)
		{
			m_Ftp = new Ftp();
			// The timeout arrives in seconds.
			m_Ftp.Timeout = timeout * 1000;	// Rebex uses miliseconds.
			m_NoList = noList;
			if (highSpeed)
			{
				m_Ftp.Options = m_Ftp.Options | FtpOptions.UpgradedTransferProcedure;
			}
			if (!string.IsNullOrEmpty(logFile))
			{
				m_Ftp.LogWriter = new Rebex.FileLogWriter(logFile, Rebex.LogLevel.Info);
			}
            if (proxyType != (int)ProxyType.None)
            {
                // The integer is cast straight to FtpProxyType, so callers must pass that enum's
                // values.
                m_Ftp.Proxy.ProxyType = (FtpProxyType)proxyType;
                m_Ftp.Proxy.Host = proxyHost;
                m_Ftp.Proxy.Port = proxyPort;
                m_Ftp.Proxy.UserName = proxyUserName;
                m_Ftp.Proxy.Password = proxyPassword;
            }

			m_Ftp.Settings.SslAllowedVersions = sslAllowedVersions;

			// 0 is plain FTP, 1 explicit FTPS and 2 implicit FTPS.
			switch (secureMode)
			{
				case 0: // Normal FTP
					m_Ftp.Connect(host, port);
					break;
				case 1: // FTPS Explicit
					m_Ftp.Connect(host, port, SslMode.Explicit);
					break;
				case 2: // FTPS Implicit
					m_Ftp.Connect(host, port, SslMode.Implicit);
					break;
			}
			m_Ftp.Login(userName, password);
			m_DeleteFiles = true;
			m_FilesCreated = new List<string>();
			m_DirectoriesCreated = new List<string>();
			m_ExistingDirectories = new List<string>();
		}

		public bool FileExists(string destinationFileName)
		{
			// Backslashes become slashes, then one pass collapses doubled slashes: a\\b becomes
			// a//b and then a/b.
			destinationFileName = destinationFileName.Replace('\\', '/').Replace("//", "/");
			return m_FilesCreated.Contains(destinationFileName) || m_Ftp.FileExists(destinationFileName);
		}

		public void UploadFile(string sourceFileName, string destinationFileName, int overwriteMode, bool download)
		{
			FileInfo source = new FileInfo(sourceFileName);
			long length = source.Length;

			destinationFileName = destinationFileName.Replace('\\', '/').Replace("//", "/");

			if (!m_NoList) /* Skip directory creation. To improve performance. */
			{
				// On Windows, GetDirectoryName turns "/out/a.tif" into "\out", and this converts
				// it back to "/out". A file at the root gives "/", which creates nothing.
				CreatePath(Path.GetDirectoryName(destinationFileName).Replace('\\', '/'));
			}

			// Mode 0 fails if the file exists. Mode 2 keeps an existing file of equal size and
			// deletes one of another size. Any other mode goes straight to the upload.
			switch (overwriteMode)
			{
				case 0: // error
					if (m_Ftp.FileExists(destinationFileName))
					{
                        throw new Exception("File already exists.");
					}
					break;
				case 2: // size
					if (m_Ftp.FileExists(destinationFileName))
					{
						if (length == m_Ftp.GetFileLength(destinationFileName))
						{
							// The kept file is recorded like an upload, so FileExists reports it
							// and a failed release deletes it.
							m_FilesCreated.Add(destinationFileName);
							return;
						}
						m_Ftp.DeleteFile(destinationFileName);
					}
					break;
			}

			// The verification copy sits beside the source file with ".tmp" appended.
			string downloadFileName = sourceFileName + ".tmp";

			long transferredLength = m_Ftp.PutFile(sourceFileName, destinationFileName);

			// This check runs after PutFile, so an empty file has already been sent when it
			// throws.
			if (length == 0)
			{
				throw new Exception("Trying to send an empty file.");
			}
			if (transferredLength != length)
			{
				throw new Exception(string.Format("File transfer failed. File size: {0} bytes, {1} bytes sent.", length, transferredLength));
			}
			// The download check compares the length and then the bytes. The temporary copy is
			// removed in the finally block whether the check passes or throws.
			if (download)
			{
				try
				{
					long downloadLength = m_Ftp.GetFile(destinationFileName, downloadFileName);
					if (downloadLength != length)
					{
						throw new Exception(string.Format("File transfer check failed. File size: {0} bytes, {1} bytes received.", length, downloadLength));
					}
					if (!FilesAreEqual(source, new FileInfo(downloadFileName)))
					{
						throw new Exception("File transfer check failed. Download file is different.");
					}
				}
				finally
				{
					Utilities.DeleteFile(downloadFileName);
				}
			}

			// A file is recorded only after every check passes.
			m_FilesCreated.Add(destinationFileName);
		}

		/// <summary>
		/// Compares the files in 8096-byte blocks, eight bytes at a time. Both streams must return
		/// the same count on every read. A final read of 10 bytes compares two words, covering
		/// bytes 0–7 and 8–15.
		/// </summary>
		private static bool FilesAreEqual(FileInfo file1, FileInfo file2)
		{
			if (file1.Length != file2.Length)
				return false;

		    byte[] one = new byte[8096];
		    byte[] two = new byte[8096];
		    using (var fs1 = file1.OpenRead())
			using (var fs2 = file2.OpenRead())
			{
			    while (true) // Cannot use do-while with assignment in the condition
			    {
			        int i1 = fs1.Read(one, 0, 8096);

					if (i1 != fs2.Read(two, 0, 8096))
					{
						return false;
					}
					if (0 == i1)
					{
						return true;
					}
					int longCount = (int)Math.Ceiling(i1/8.0);

			        for (int i = 0; i < longCount; i++)
			        {
			            if (BitConverter.ToInt64(one, i*8) != BitConverter.ToInt64(two, i*8))
			            {
							return false;
						}
					}
				}
            }
		}

		/// <summary>
		/// Uses the server's starting directory only if DirectoryExists can find it by walking from
		/// "/". Any error or failed lookup gives "/".
		/// </summary>
		public string GetRoot()
		{
			try
			{
				var initPath = m_Ftp.GetCurrentDirectory();
				if(!string.IsNullOrEmpty(initPath) && DirectoryExists(initPath))
					return initPath;
			}
			catch (Exception)
			{
			}
			return "/";
		}
		/// <summary>
		/// Changes the server's current directory, then keeps only subdirectories sorted by name.
		/// Any error, including a duplicate name rejected by SortedList.Add, ends the listing with
		/// whatever was collected.
		/// </summary>
		public List<Folder> GetFolders(Folder folder)
		{
			var folders = new SortedList<string, Folder>();
			try
			{
				m_Ftp.ChangeDirectory(folder.Path);
				var list = m_Ftp.GetList();
				foreach(var item in list)
				{
					if(item.IsDirectory)
					{
						folders.Add(item.Name, new Folder(item.Name, folder.Path));
					}
				}
			}
			catch (Exception)
			{
			}
			var output = new List<Folder>();
			foreach (var pair in folders)
			{
				output.Add(pair.Value);
			}
			return output;
		}
		public void Close(bool succeeded)
		{
			m_DeleteFiles = !succeeded;
			Dispose();
		}

		#region IDisposable Members

		~DestRebexFtps()
		{
			// Finalizer calls Dispose(false)
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private bool disposed = false;

		/// <summary>
		/// The finalizer path does nothing, so the rollback and disconnect happen only through
		/// Dispose or Close.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (!disposed)
			{
				// If disposing equals TRUE, dispose all managed 
				// and unmanaged resources.
				if (disposing)
				{
					// Dispose managed resources.
					CloseFtp();
				}
			}
			disposed = true;
		}
		#endregion

		/// <summary>
		/// After a failed release, the files this session uploaded (each once, though a name
		/// sent again is recorded again) are deleted and then the directories it created, newest
		/// first, so each is empty by then.
		/// </summary>
		private void CloseFtp()
		{
			try
			{
				if (m_DeleteFiles)
				{
					foreach (var file in m_FilesCreated.Distinct())
						m_Ftp.DeleteFile(file);
					foreach (var directory in m_DirectoriesCreated)
						m_Ftp.RemoveDirectory(directory);
				}
			}
			finally
			{
				m_Ftp.Disconnect();
			}
		}

		/// <summary>
		/// Builds each prefix from the root, e.g. "out/x" gives "/out" then "/out/x". Each uncached
		/// prefix is looked up on the server and created if missing. Relative input therefore
		/// always becomes an absolute path.
		/// </summary>
		private void CreatePath(string directory)
		{
			if (m_ExistingDirectories.Contains(directory))//performance optimization
				return;

			var path = string.Empty;
			foreach (var directoryName in directory.Split('/'))
			{
				if (string.Empty != directoryName)
				{
					path = string.Format(@"{0}/{1}", path, directoryName);

					if (m_ExistingDirectories.Contains(path))	// performance optimization
						continue;
					
					if (!DirectoryExists(path)) // performance optimization
					{
						CreateDirectory(path);
						m_DirectoriesCreated.Insert(0, path);
					}
					m_ExistingDirectories.Insert(0, path);
				}
			}
		}

		private void CreateDirectory(string directory)
		{
			m_Ftp.CreateDirectory(directory);
		}

		/// <summary>
		/// Walks from "/" one level at a time, listing each directory through GetFolders and
		/// matching names case-insensitively under the current culture. For "/out/x", it lists "/"
		/// to find "out", then "/out" to find "x".
		/// </summary>
		private bool DirectoryExists(string directory)
		{
			Folder root = new Folder("/", string.Empty);
			foreach (var directoryName in directory.TrimStart('/').Split('/'))
			{
				var fileExists = false;
				foreach (var folder in GetFolders(root))
				{
					if (0 == string.Compare(folder.Name, directoryName, StringComparison.CurrentCultureIgnoreCase))
					{
						fileExists = true;
						root = folder;
					}
				}
				if(!fileExists)
				{
					return false;
				}
			}
			return true;
		}
	}
}
