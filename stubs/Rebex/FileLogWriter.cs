// Replacement for Rebex's file log writer (Rebex is not used here): the FTP and SFTP clients of
// this project (over FluentFTP and SSH.NET) write their communication log to the file through it.
using System;
using System.IO;

namespace Rebex
{
	public enum LogLevel
	{
		Info,
	}

	public class FileLogWriter
	{
		private readonly string m_Path;
		private readonly LogLevel m_Level;
		private static readonly object s_Lock = new object();

		public FileLogWriter(string path, LogLevel level)
		{
			m_Path = path;
			m_Level = level;
			Write("Log", "Log started.");
		}

		// One line per entry, appended to the file: time, level, source, message.
		internal void Write(string source, string message)
		{
			lock (s_Lock)
			{
				File.AppendAllText(m_Path, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}{4}",
					DateTime.Now, m_Level.ToString().ToUpperInvariant(), source, message, Environment.NewLine));
			}
		}
	}
}
