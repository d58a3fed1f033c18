// Replacement for Rebex over SSH.NET/FluentFTP: what the FTP and SFTP clients share. A call on a
// lost connection fails with the messages Rebex gives for it; any other failure carries the message
// of its innermost exception, which holds the reason (the server's reply, the TLS failure). Every
// failure goes to the log.
using System;
using System.IO;

namespace Rebex.Net
{
	internal static class Connection
	{
		internal const string NotConnected = "Not connected to the server.";
		internal const string ClosedByRemote = "An existing connection was forcibly closed by the remote host.";

		internal static T Run<T>(Func<bool> connected, FileLogWriter log, string source, string what, Func<T> action)
		{
			if (!connected())
				throw Fail(log, source, what, new Exception(NotConnected));
			try
			{
				return action();
			}
			catch (Exception ex)
			{
				// The call failed and took the connection with it.
				throw Fail(log, source, what, connected() ? ex : new Exception(ClosedByRemote, ex));
			}
		}

		internal static Exception Fail(FileLogWriter log, string source, string what, Exception ex)
		{
			if (ex.Message != ClosedByRemote && ex.InnerException != null)
				ex = new Exception(ex.GetBaseException().Message, ex);
			if (log != null)
				log.Write(source, string.Format("{0} failed: {1}", what, ex.InnerException != null && ex.Message == ClosedByRemote ? ex.Message + " (" + ex.InnerException.Message + ")" : ex.Message));
			return ex;
		}
	}

	/// <summary>Counts the bytes that pass through, so a transfer reports what it really moved.</summary>
	internal class CountingStream : Stream
	{
		private readonly Stream m_Inner;
		internal long Count;

		internal CountingStream(Stream inner) { m_Inner = inner; }

		public override int Read(byte[] buffer, int offset, int count)
		{
			int read = m_Inner.Read(buffer, offset, count);
			Count += read;
			return read;
		}
		public override void Write(byte[] buffer, int offset, int count)
		{
			m_Inner.Write(buffer, offset, count);
			Count += count;
		}
		public override bool CanRead { get { return m_Inner.CanRead; } }
		public override bool CanSeek { get { return m_Inner.CanSeek; } }
		public override bool CanWrite { get { return m_Inner.CanWrite; } }
		public override long Length { get { return m_Inner.Length; } }
		public override long Position { get { return m_Inner.Position; } set { m_Inner.Position = value; } }
		public override void Flush() { m_Inner.Flush(); }
		public override long Seek(long offset, SeekOrigin origin) { return m_Inner.Seek(offset, origin); }
		public override void SetLength(long value) { m_Inner.SetLength(value); }
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_Inner.Dispose();
			base.Dispose(disposing);
		}
	}
}
