/*
 * Releases small batches through the export connector and checks what reaches the test servers:
 * each connection kind, key-file login, a SOCKS5 proxy, timeouts, server refusals and session
 * handling. Most tests go through Host.Run or Host.Release. Tests that must act mid-release call
 * Releases.Run, or drive the connector in the host's order: DeserializeSettings, StartRelease,
 * StartBatch, Release per document, EndBatch, EndRelease. Relay sits between the connector and the
 * server port, counting sessions and dropping them on demand. AssertPdfs compares the arrived
 * files with the expected list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using HostExporters;
using Kofax.Eclipse.Base;
using Kofax.Eclipse.JobsManagement;
using Xunit;

namespace AllaRa.Tests
{
    /// <summary>Job 2: a batch over each kind of connection, through a SOCKS5 proxy, and the reconnect after a lost connection.</summary>
    public class TransferTests
    {
        [Theory]
        [InlineData("Ftp", true)]
        [InlineData("FtpSE", true)]
        [InlineData("FtpSI", true)]
        [InlineData("SFtp", true)]
        [InlineData("SFtp", false)]
        public void BatchArrivesOverEachKindOfConnection(string protocol, bool usePassword)
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For((Destination.Protocol)Enum.Parse(typeof(Destination.Protocol), protocol), folder);
            // Without a password the SFTP login has to use the key file. The password is emptied
            // so it cannot be the credential that succeeds.
            if (!usePassword)
            {
                settings.UsePassword = false;
                settings.KeyFileName = Servers.Get("KEY_FILE");
                settings.Password = string.Empty;
            }
            Host.Release(Settings.Save(settings), Batches.Create("T1", 2, 2));
            AssertPdfs(folder, "T1/00000001.PDF", "T1/00000002.PDF");
        }

        /// <summary>
        /// ProxyType is an int setting, so the FTP and SFTP proxy enums, which are different types,
        /// are both passed as numbers.
        /// </summary>
        [Theory]
        [InlineData("Ftp", (int)Rebex.Net.FtpProxyType.Socks5)]
        [InlineData("SFtp", (int)Rebex.Net.ProxyType.Socks5)]
        public void BatchGoesThroughTheSocks5Proxy(string protocol, int proxyType)
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For((Destination.Protocol)Enum.Parse(typeof(Destination.Protocol), protocol), folder);
            settings.ProxyType = proxyType;
            settings.ProxyHost = Servers.Get("SOCKS5_HOST");
            settings.ProxyPort = Servers.Port("SOCKS5");
            settings.ProxyUserName = Servers.Get("SOCKS5_USER");
            string batch = Batches.Create("P1", 1, 1);

            // The proxy asks for its user's password: a wrong one stops the release, so the connection goes through it.
            settings.ProxyPassword = "wrong";
            string errors;
            Assert.Equal(1, Host.Run(out errors, "release", Settings.Save(settings), batch));
            // The missing export folder shows that the failed release wrote nothing on the server.
            Assert.False(Directory.Exists(folder));

            settings.ProxyPassword = Servers.Get("SOCKS5_PASSWORD");
            Host.Release(Settings.Save(settings), batch);
            AssertPdfs(folder, "P1/00000001.PDF");
        }

        [Fact]
        public void LostConnectionIsReconnectedOnceAndOtherErrorsAreNot()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.SFtp, folder);
            // The relay forwards to the server's real port and the connector is pointed at the
            // relay, so every session passes through it and is counted.
            using (var relay = new Relay(settings.Port))
            {
                settings.Port = relay.Port;
                // The server drops the session after the batch has started: the first upload reconnects.
                Releases.Run(settings, Batches.Create("R1", 2, 1), ReleaseResult.Success, relay.Drop);
                // Two connections: the first session, dropped right after StartBatch, and the one
                // opened again to upload the documents.
                Assert.Equal(2, relay.Connections);
                AssertPdfs(folder, "R1/00000001.PDF", "R1/00000002.PDF");

                // A refused folder is no lost connection: the error reaches the host, without a new session.
                settings.ExportFolder = "/" + Path.GetFileName(folder);
                Exception error = Record.Exception(() => Releases.Run(settings, Batches.Create("R2", 1, 1), ReleaseResult.Success, null));
                Assert.NotNull(error);
                // The second release adds exactly one connection, so the refusal was not retried
                // as a lost session.
                Assert.Equal(3, relay.Connections);
            }
        }

        [Fact]
        public void EachBatchOfAReleaseEndsTheSessionOfTheBatchBefore()
        {
            string folder = Servers.NewFolder();
            var settings = Settings.For(Destination.Protocol.Ftp, folder);
            using (var relay = new Relay(settings.Port))
            {
                settings.Port = relay.Port;
                var connector = new ExportConnector();
                using (Stream stream = File.OpenRead(Settings.Save(settings))) connector.DeserializeSettings(stream);
                var batches = new[] { new DiskBatch(Batches.Create("C1", 1, 1)), new DiskBatch(Batches.Create("C2", 1, 1)) };
                // One StartRelease spans both batches, so any session ending between them comes
                // from the connector's per-batch handling.
                object release = connector.StartRelease(Exporters.OfHost(), new DiskJob(batches[0]).IndexFields,
                    new Dictionary<string, string> { { "CurrentBatchName", "C1" } }, Exporters.Application);
                var endedAtStart = new List<int>();
                foreach (DiskBatch batch in batches)
                {
                    object handle = connector.StartBatch(batch);
                    // The session of the batch before has ended when this batch starts.
                    for (int wait = 0; wait < 30 && relay.Ended < endedAtStart.Count; wait++) Thread.Sleep(100);
                    endedAtStart.Add(relay.Ended);
                    connector.Release(batch.GetDocument(1));
                    connector.EndBatch(batch, handle, ReleaseResult.Success);
                }
                connector.EndRelease(release, ReleaseResult.Success);
                // Waits up to five seconds for the last session to end after EndRelease. The
                // checks {0, 1} and two connections mean one session per batch, each ended by the
                // next batch's start or by the release's end.
                for (int wait = 0; wait < 50 && relay.Ended < 2; wait++) Thread.Sleep(100);
                Assert.Equal(new[] { 0, 1 }, endedAtStart);
                Assert.Equal(2, relay.Connections);
                Assert.Equal(2, relay.Ended);
            }
            AssertPdfs(folder, "C1/00000001.PDF", "C2/00000001.PDF");
        }

        [Fact]
        public void SftpConnectToASilentServerEndsAtItsTimeout()
        {
            // Port 0 lets the system pick a free port, which is read back into the settings below.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                // The listener takes the connection and never sends the server's identification.
                var settings = Settings.For(Destination.Protocol.SFtp, Servers.NewFolder());
                settings.Port = ((IPEndPoint)silent.LocalEndpoint).Port;
                settings.Timeout = 2;
                string errors = null, settingsFile = Settings.Save(settings), batch = Batches.Create("S1", 1, 1);
                // Runs on a task so the test stays bounded: if the connect ignored its Timeout of
                // 2, Wait returns false after ten seconds instead of hanging. errors is set inside
                // the task and read only after it has finished.
                var release = System.Threading.Tasks.Task.Run(() => Host.Run(out errors, "release", settingsFile, batch));
                Assert.True(release.Wait(10000), "The SFTP connect goes on past its timeout");
                Assert.Equal(1, release.Result);
                Assert.Contains("StartBatch failed: Timeout exceeded", errors);
            }
            finally { silent.Stop(); }
        }

        [Fact]
        public void FtpUploadIntoAMissingFolderFailsWithTheServersReply()
        {
            // With the list feature off, the connector creates no folders.
            var settings = Settings.For(Destination.Protocol.Ftp, Servers.NewFolder());
            settings.NoList = true;
            string errors;
            Assert.Equal(1, Host.Run(out errors, "release", Settings.Save(settings), Batches.Create("M1", 1, 1)));
            // The server's 553 reply to storing into an absent folder is passed through as
            // document 1's error.
            Assert.Contains("Document 1 failed: Code: 553 Message: Could not create file.", errors);
        }

        /// <summary>The files, and only these, arrived under the folder, each a whole PDF.</summary>
        internal static void AssertPdfs(string folder, params string[] names)
        {
            // Comparing the arrays also checks order, so names must be given in the ordinal order
            // Arrived sorts by.
            Assert.Equal(names, Arrived(folder));
            foreach (string name in names)
            {
                // ASCII decoding is enough for the header and trailer markers. TrimEnd allows a
                // line break after %%EOF.
                string text = Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(folder, name)));
                Assert.StartsWith("%PDF-", text);
                Assert.EndsWith("%%EOF", text.TrimEnd());
            }
        }

        /// <summary>The files under the export folder, as paths relative to it with '/', in order.</summary>
        internal static string[] Arrived(string folder)
        {
            // Cutting folder.Length + 1 characters drops the folder and its separator, so
            // /srv/x/T1/00000001.PDF becomes T1/00000001.PDF. This needs folder without a trailing
            // separator.
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }
    }

    /// <summary>The example host's calls for one release (examples/Host), made here so that a test can act between them.</summary>
    internal static class Releases
    {
        internal static void Run(FolderSettings settings, string batchFolder, ReleaseResult batchResult, Action afterStartBatch, Action betweenDocuments = null)
        {
            var connector = new ExportConnector();
            using (Stream stream = File.OpenRead(Settings.Save(settings))) connector.DeserializeSettings(stream);
            var batch = new DiskBatch(batchFolder);
            var exporters = Exporters.OfHost();
            var releaseData = new Dictionary<string, string> { { "CurrentBatchName", batch.Name } };
            // Starts as Failed, so an exception from StartBatch, a callback or any document makes
            // the finally block end the release as Failed. It takes batchResult only after
            // EndBatch returns.
            ReleaseResult result = ReleaseResult.Failed;
            object release = connector.StartRelease(exporters, new DiskJob(batch).IndexFields, releaseData, Exporters.Application);
            try
            {
                object handle = connector.StartBatch(batch);
                afterStartBatch?.Invoke();
                for (int n = batch.FirstDocumentNumber; n <= batch.LastDocumentNumber; n++)
                {
                    // Runs before each document except the first, that is, between consecutive
                    // uploads.
                    if (n > batch.FirstDocumentNumber) betweenDocuments?.Invoke();
                    connector.Release(batch.GetDocument(n));
                }
                connector.EndBatch(batch, handle, batchResult);
                result = batchResult;
            }
            finally { connector.EndRelease(release, result); }
        }
    }

    /// <summary>A relay on loopback in front of a server port: counts the sessions and what the server sends, and drops the sessions as a network does.</summary>
    internal sealed class Relay : IDisposable
    {
        private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Holds both sockets of every session opened since the last Drop, so Drop can cut the
        /// client and server sides together.
        /// </summary>
        private readonly List<TcpClient> m_Open = new List<TcpClient>();
        private readonly int m_Target;
        internal int Connections;
        /// <summary>
        /// Incremented once per session, by the client-to-server pump when it stops. Tests poll it
        /// to see that a session has ended.
        /// </summary>
        internal int Ended;
        internal long ServerBytes;

        internal Relay(int target)
        {
            m_Target = target;
            m_Listener.Start();
            Accept();
        }

        internal int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

        private void Accept()
        {
            // Each accepted client gets its own connection to the target and two pump threads,
            // then Accept arms the next wait. After Stop, EndAcceptTcpClient throws
            // ObjectDisposedException and the chain ends.
            m_Listener.BeginAcceptTcpClient(ar =>
            {
                TcpClient client;
                try { client = m_Listener.EndAcceptTcpClient(ar); } catch (ObjectDisposedException) { return; }
                var server = new TcpClient("127.0.0.1", m_Target);
                // A session is counted only once both its sides are connected.
                lock (m_Open) { m_Open.Add(client); m_Open.Add(server); Connections++; }
                Pump(client, server, false);
                Pump(server, client, true);
                Accept();
            }, null);
        }

        private void Pump(TcpClient from, TcpClient to, bool fromServer)
        {
            new Thread(() =>
            {
                var buffer = new byte[16384];
                try
                {
                    int read;
                    // Read returns 0 when the sender closes. A read or write on a socket already
                    // closed by the other pump or by Drop throws; that exception is swallowed so
                    // both paths reach the same cleanup.
                    while ((read = from.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    {
                        to.GetStream().Write(buffer, 0, read);
                        if (fromServer) Interlocked.Add(ref ServerBytes, read);
                    }
                }
                catch (Exception) { }
                // Closing both sockets also ends the opposite pump's blocking read, so either side
                // closing tears down the whole session.
                from.Close();
                to.Close();
                if (!fromServer) Interlocked.Increment(ref Ended);
            }) { IsBackground = true }.Start();
        }

        /// <summary>Ends every open session at once.</summary>
        internal void Drop()
        {
            lock (m_Open)
            {
                foreach (TcpClient c in m_Open)
                {
                    // Shutdown before Close makes both peers see the connection end. It can throw
                    // on a socket the pumps already closed, which is ignored.
                    try { c.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { }
                    c.Close();
                }
                m_Open.Clear();
            }
        }

        public void Dispose()
        {
            // The listener stops first, so no new session can open while the open ones are
            // dropped.
            m_Listener.Stop();
            Drop();
        }
    }
}
