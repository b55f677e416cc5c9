// Stands in for Microsoft SQL Server: listens on 127.0.0.1 (port 1433 unless set), speaks the TDS that Mono's
// System.Data.SqlClient uses and hands the work to a local PostgreSQL (shared/PLAN.md §5).
// Settings: --port N or SQLSTANDIN_PORT; --pg "Npgsql connection string" or SQLSTANDIN_PG (no Database= part).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string PgBase;
        static int nextSpid = 51;

        static void Main(string[] args)
        {
            int port = int.Parse(Arg(args, "--port", "SQLSTANDIN_PORT", "1433"));
            PgBase = Arg(args, "--pg", "SQLSTANDIN_PG", "Host=/var/run/postgresql;Username=" + Environment.UserName) + ";Include Error Detail=true;Timezone=" + TimeZoneInfo.Local.Id;
            Tds.Certificate();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var t = new Thread(() => Serve(client)) { IsBackground = true };
                t.Start();
            }
        }

        static string Arg(string[] args, string name, string env, string def)
        {
            int i = Array.IndexOf(args, name);
            if (i >= 0 && i + 1 < args.Length) return args[i + 1];
            return Environment.GetEnvironmentVariable(env) ?? def;
        }

        static void Serve(TcpClient client)
        {
            var s = new Session { Spid = Interlocked.Increment(ref nextSpid) };
            try
            {
                client.NoDelay = true;
                s.Run(client.GetStream());
            }
            catch (Exception e) when (e is IOException || e is EndOfStreamException || e is ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("session " + s.Spid + ": " + e); }
            finally { s.Close(); client.Close(); }
        }
    }

    /// <summary>One client connection: login, then requests until the client leaves.</summary>
    sealed partial class Session
    {
        public int Spid;
        Stream io;
        int packetSize = 4096;

        public void Run(Stream net)
        {
            io = Tds.PreLogin(net);
            if (Tds.ReadMessage(io, out var login) != 0x10) throw new IOException("LOGIN7 expected");
            packetSize = Math.Clamp((int)BitConverter.ToUInt32(login, 8), 512, 32767);
            string db = Tds.LoginString(login, 68);
            w = new TdsWriter();
            try { UseDatabase(db == "" ? "master" : db); }
            catch (Exception e)
            {
                w.Message(true, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed. ({e.Message})");
                w.Done(0xFD, 2, 0); Send(); return;
            }
            w.EnvChange(1, dbName, "master");
            w.EnvChangeBytes(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.EnvChange(4, packetSize.ToString(), packetSize.ToString());
            var prog = "Microsoft SQL Server";
            w.B(0xAD); w.U16(1 + 4 + 1 + prog.Length * 2 + 4); w.B(1);
            w.B(0x74); w.B(0); w.B(0); w.B(4);
            w.BVarChar(prog); w.B(16); w.B(0); w.B(0x07); w.B(0xD0);
            w.Done(0xFD, 0, 0);
            Send();

            while (true)
            {
                int type = Tds.ReadMessage(io, out var data, out int status);
                w = new TdsWriter();
                if ((status & 0x18) != 0) ResetConnection();
                var r = new TdsReader(data);
                try
                {
                    switch (type)
                    {
                        case 1: r.SkipAllHeaders(); Batch(Encoding.Unicode.GetString(data, r.Pos, data.Length - r.Pos)); break;
                        case 3: r.SkipAllHeaders(); Rpc(r); break;
                        case 14: r.SkipAllHeaders(); TransactionManager(r); break;
                        case 6: w.Done(0xFD, 0x20, 0); break;
                        default: throw new SqlError(4002, "Unsupported TDS message type " + type);
                    }
                }
                catch (Exception e) when (!(e is IOException))
                {
                    Console.Error.WriteLine($"session {Spid}: {e}");
                    w = new TdsWriter(); ReportError(e); w.Done(0xFD, 2, 0);
                }
                Send();
            }
        }

        void Send() => Tds.WriteMessage(io, 4, w.Buf.ToArray(), packetSize);

        void TransactionManager(TdsReader r)
        {
            int req = r.U16();
            try
            {
                if (req == 5) BeginTran();
                else if (req == 7) { if (tranCount > 0) { tranCount = 1; CommitTran(); } }
                else if (req == 8) { if (tranCount > 0) RollbackTran(); }
                else throw new SqlError(4002, "Transaction manager request " + req + " not supported");
                w.Done(0xFD, 0, 0);
            }
            catch (Exception e) { ReportError(e); w.Done(0xFD, 2, 0); }
        }

        public void Close() { try { pg?.Dispose(); } catch { } }
    }
}
