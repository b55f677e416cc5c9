// Stands in for Microsoft SQL Server's network side: the TDS 7.4 framing, tokens, PRELOGIN/TLS and LOGIN7
// that Mono's System.Data.SqlClient speaks (shared/PLAN.md §5).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>During the TLS handshake the records travel inside TDS PRELOGIN packets; afterwards raw.</summary>
    sealed class HandshakeStream : Stream
    {
        readonly Stream inner; int left; public bool Raw;
        public HandshakeStream(Stream s) { inner = s; }
        public override int Read(byte[] b, int o, int n)
        {
            if (Raw) return inner.Read(b, o, n);
            if (left == 0) { var h = Tds.ReadExact(inner, 8); left = (h[2] << 8 | h[3]) - 8; }
            int r = inner.Read(b, o, Math.Min(n, left)); left -= r; return r;
        }
        public override void Write(byte[] b, int o, int n)
        {
            if (Raw) { inner.Write(b, o, n); return; }
            var h = new byte[] { 0x12, 1, (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 0, 0 };
            inner.Write(h, 0, 8); inner.Write(b, o, n);
        }
        public override void Flush() => inner.Flush();
        public override bool CanRead => true; public override bool CanWrite => true; public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException(); public override long Position { get => 0; set { } }
        public override long Seek(long o, SeekOrigin s) => throw new NotSupportedException();
        public override void SetLength(long v) => throw new NotSupportedException();
    }

    /// <summary>Types of result columns and parameters as SQL Server sends them.</summary>
    enum SqlType { Int, BigInt, SmallInt, TinyInt, Bit, Float, Decimal, Money, DateTime, NVarChar, VarBinary }

    sealed class TdsWriter
    {
        public MemoryStream Buf = new MemoryStream();
        public void B(int v) => Buf.WriteByte((byte)v);
        public void U16(int v) { B(v); B(v >> 8); }
        public void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
        public void U64(long v) { U32(v & 0xFFFFFFFF); U32(v >> 32); }
        public void Bytes(byte[] b) => Buf.Write(b, 0, b.Length);
        public void BVarChar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public void Done(int token, int status, long count, int curcmd = 0xC1) { B(token); U16(status); U16(curcmd); U64(count); }
        public void EnvChange(int type, string nv, string ov) { var s = Encoding.Unicode.GetBytes(nv + ov); B(0xE3); U16(3 + s.Length); B(type); BVarChar(nv); BVarChar(ov); }
        public void EnvChangeBytes(int type, byte[] nv, byte[] ov) { B(0xE3); U16(3 + nv.Length + ov.Length); B(type); B(nv.Length); Bytes(nv); B(ov.Length); Bytes(ov); }
        public void Message(bool error, int number, int state, int cls, string text, string proc = "", int line = 1)
        {
            var server = "localhost";
            B(error ? 0xAA : 0xAB);
            U16(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4);
            U32(number); B(state); B(cls); USVarChar(text); BVarChar(server); BVarChar(proc); U32(line);
        }

        public void TypeInfo(SqlType t, int scale = 0, bool max = false)
        {
            switch (t)
            {
                case SqlType.Int: B(0x26); B(4); break;
                case SqlType.BigInt: B(0x26); B(8); break;
                case SqlType.SmallInt: B(0x26); B(2); break;
                case SqlType.TinyInt: B(0x26); B(1); break;
                case SqlType.Bit: B(0x68); B(1); break;
                case SqlType.Float: B(0x6D); B(8); break;
                case SqlType.Money: B(0x6E); B(8); break;
                case SqlType.Decimal: B(0x6A); B(17); B(38); B(scale); break;
                case SqlType.DateTime: B(0x6F); B(8); break;
                case SqlType.NVarChar: B(0xE7); U16(max ? 0xFFFF : 8000); Bytes(Collation); break;
                case SqlType.VarBinary: B(0xA5); U16(max ? 0xFFFF : 8000); break;
            }
        }

        public void Value(SqlType t, object v, int scale = 0, bool max = false)
        {
            bool nul = v == null || v is DBNull;
            switch (t)
            {
                case SqlType.Int: case SqlType.BigInt: case SqlType.SmallInt: case SqlType.TinyInt:
                    if (nul) { B(0); break; }
                    long l = Convert.ToInt64(v);
                    if (t == SqlType.Int) { B(4); U32(l); } else if (t == SqlType.BigInt) { B(8); U64(l); } else if (t == SqlType.SmallInt) { B(2); U16((int)l); } else { B(1); B((int)l); }
                    break;
                case SqlType.Bit: if (nul) B(0); else { B(1); B(Convert.ToBoolean(v) ? 1 : 0); } break;
                case SqlType.Float: if (nul) B(0); else { B(8); U64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); } break;
                case SqlType.Money:
                    if (nul) { B(0); break; }
                    long m = (long)Math.Round(Convert.ToDecimal(v) * 10000m); B(8); U32(m >> 32); U32(m & 0xFFFFFFFF); break;
                case SqlType.Decimal:
                    if (nul) { B(0); break; }
                    decimal d = Math.Round(Convert.ToDecimal(v), scale);
                    var mant = BigInteger.Parse(Math.Abs(d).ToString("F" + scale, System.Globalization.CultureInfo.InvariantCulture).Replace(".", ""));
                    var mb = new byte[16]; var raw = mant.ToByteArray(); Array.Copy(raw, mb, Math.Min(16, raw.Length));
                    B(17); B(d < 0 ? 0 : 1); Bytes(mb); break;
                case SqlType.DateTime:
                    if (nul) { B(0); break; }
                    var dt = Convert.ToDateTime(v); var epoch = new DateTime(1900, 1, 1);
                    int days = (int)Math.Floor((dt - epoch).TotalDays); long ticks = (long)Math.Round((dt - epoch.AddDays(days)).Ticks / 100000.0 * 3);
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    B(8); U32(days); U32(ticks); break;
                case SqlType.NVarChar: case SqlType.VarBinary:
                    byte[] data = nul ? null : t == SqlType.VarBinary ? (byte[])v : Encoding.Unicode.GetBytes(v is string s ? s : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    if (!max) { if (data == null) U16(0xFFFF); else { U16(data.Length); Bytes(data); } }
                    else if (data == null) U64(-1);
                    else { U64(data.Length); if (data.Length > 0) { U32(data.Length); Bytes(data); } U32(0); }
                    break;
            }
        }
    }

    static class Tds
    {
        public static byte[] ReadExact(Stream s, int n)
        {
            var b = new byte[n]; int o = 0;
            while (o < n) { int r = s.Read(b, o, n - o); if (r <= 0) throw new EndOfStreamException(); o += r; }
            return b;
        }

        /// <summary>Reads one TDS message (all packets up to end-of-message); returns its type.</summary>
        public static int ReadMessage(Stream s, out byte[] data) => ReadMessage(s, out data, out _);

        public static int ReadMessage(Stream s, out byte[] data, out int status)
        {
            var ms = new MemoryStream(); int type; status = -1;
            while (true)
            {
                var h = ReadExact(s, 8); type = h[0];
                if (status < 0) status = h[1];
                ms.Write(ReadExact(s, (h[2] << 8 | h[3]) - 8));
                if ((h[1] & 1) != 0) break;
            }
            data = ms.ToArray(); return type;
        }

        public static void WriteMessage(Stream s, int type, byte[] data, int packetSize)
        {
            int chunk = packetSize - 8, o = 0; byte id = 1;
            do
            {
                int n = Math.Min(chunk, data.Length - o); bool last = o + n >= data.Length;
                var p = new byte[n + 8];
                p[0] = (byte)type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Array.Copy(data, o, p, 8, n); s.Write(p, 0, p.Length); o += n;
            } while (o < data.Length);
            s.Flush();
        }

        static X509Certificate2 cert;
        public static X509Certificate2 Certificate()
        {
            if (cert != null) return cert;
            using var rsa = RSA.Create(2048);
            var req = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var c = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
            return cert = X509CertificateLoader.LoadPkcs12(c.Export(X509ContentType.Pfx), null);
        }

        /// <summary>PRELOGIN answer, then the TLS handshake inside TDS packets; the whole connection stays encrypted.</summary>
        public static Stream PreLogin(Stream net)
        {
            if (ReadMessage(net, out var req) != 0x12) throw new IOException("PRELOGIN expected");
            int clientEncrypt = 0;
            for (int i = 0; i + 4 < req.Length && req[i] != 0xFF; i += 5) if (req[i] == 1) clientEncrypt = req[req[i + 1] << 8 | req[i + 2]];
            var w = new TdsWriter();
            // VERSION, ENCRYPTION (ON; "required" to a client that offered none), INSTOPT, THREADID, MARS, terminator
            var opts = new (int tok, byte[] val)[] { (0, new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { (byte)(clientEncrypt == 0 ? 3 : 1) }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
            int off = opts.Length * 5 + 1;
            foreach (var (tok, val) in opts) { w.B(tok); w.B(off >> 8); w.B(off); w.B(0); w.B(val.Length); off += val.Length; }
            w.B(0xFF);
            foreach (var (_, val) in opts) w.Bytes(val);
            WriteMessage(net, 4, w.Buf.ToArray(), 4096);
            var hs = new HandshakeStream(net);
            var ssl = new SslStream(hs, false);
            ssl.AuthenticateAsServer(Certificate(), false, false);
            hs.Raw = true;
            return ssl;
        }

        public static string LoginString(byte[] d, int at)
        {
            int off = d[at] | d[at + 1] << 8, len = d[at + 2] | d[at + 3] << 8;
            return Encoding.Unicode.GetString(d, off, len * 2);
        }
    }

    /// <summary>Reads the request payloads (RPC parameters, typed values) sent by the client.</summary>
    sealed class TdsReader
    {
        readonly byte[] d; public int Pos;
        public TdsReader(byte[] data, int pos = 0) { d = data; Pos = pos; }
        public bool More => Pos < d.Length;
        public int B() => d[Pos++];
        public int U16() { int v = d[Pos] | d[Pos + 1] << 8; Pos += 2; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(d, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(d, Pos, b, 0, n); Pos += n; return b; }
        public string BVarChar() { int n = B(); var s = Encoding.Unicode.GetString(d, Pos, n * 2); Pos += n * 2; return s; }
        public string USVarChar() { int n = U16(); var s = Encoding.Unicode.GetString(d, Pos, n * 2); Pos += n * 2; return s; }
        public void SkipAllHeaders() { if (d.Length >= 4 && BitConverter.ToUInt32(d, 0) <= d.Length) Pos = (int)BitConverter.ToUInt32(d, 0); }
        public long TransactionDescriptor()
        {
            int total = (int)BitConverter.ToUInt32(d, 0), p = 4;
            while (p < total) { int len = (int)BitConverter.ToUInt32(d, p); if (BitConverter.ToUInt16(d, p + 4) == 2) return BitConverter.ToInt64(d, p + 6); p += len; }
            return 0;
        }

        byte[] Plp()
        {
            long total = I64(); if (total == -1) return null;
            var ms = new MemoryStream();
            for (uint n; (n = U32()) != 0;) ms.Write(Bytes((int)n));
            return ms.ToArray();
        }

        static readonly DateTime Epoch = new DateTime(1900, 1, 1);
        /// <summary>varchar values come in the collation's code page (1252 for SQL_Latin1_General_CP1_CI_AS).</summary>
        static readonly Encoding Ansi = CodePagesEncodingProvider.Instance.GetEncoding(1252);
        /// <summary>Reads TYPE_INFO and a value; returns the value (.NET) and the SQL type name it was declared with.</summary>
        public object TypedValue(out string typeName)
        {
            int t = B(); int len;
            switch (t)
            {
                case 0x30: typeName = "tinyint"; return (short)B();
                case 0x32: typeName = "bit"; return B() != 0;
                case 0x34: typeName = "smallint"; return (short)U16();
                case 0x38: typeName = "int"; return (int)U32();
                case 0x7F: typeName = "bigint"; return I64();
                case 0x3E: typeName = "float"; return BitConverter.Int64BitsToDouble(I64());
                case 0x3B: typeName = "real"; { float f = BitConverter.ToSingle(d, Pos); Pos += 4; return (double)f; }
                case 0x3C: typeName = "money"; { long hi = (int)U32(); long lo = U32(); return (decimal)(hi << 32 | lo) / 10000m; }
                case 0x7A: typeName = "money"; return (decimal)(int)U32() / 10000m;
                case 0x3D: typeName = "datetime"; { int days = (int)U32(); long tk = U32(); return Epoch.AddDays(days).AddTicks((long)Math.Round(tk * 100000L / 3.0)); }
                case 0x3A: typeName = "datetime"; { int days = U16(); int min = U16(); return Epoch.AddDays(days).AddMinutes(min); }
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        int max = B(); len = B();
                        typeName = t == 0x26 ? (max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 4 ? "int" : "bigint") : t == 0x68 ? "bit" : t == 0x6D ? "float" : t == 0x6E ? "money" : t == 0x6F ? "datetime" : "uniqueidentifier";
                        if (len == 0) return null;
                        int p0 = Pos; Pos += len;
                        switch (t)
                        {
                            case 0x26: return len == 1 ? (short)d[p0] : len == 2 ? (short)BitConverter.ToInt16(d, p0) : len == 4 ? BitConverter.ToInt32(d, p0) : (object)BitConverter.ToInt64(d, p0);
                            case 0x68: return d[p0] != 0;
                            case 0x6D: return len == 4 ? BitConverter.ToSingle(d, p0) : BitConverter.ToDouble(d, p0);
                            case 0x6E: return len == 4 ? BitConverter.ToInt32(d, p0) / 10000m : ((long)BitConverter.ToInt32(d, p0) << 32 | BitConverter.ToUInt32(d, p0 + 4)) / 10000m;
                            case 0x6F: return len == 4 ? Epoch.AddDays(BitConverter.ToUInt16(d, p0)).AddMinutes(BitConverter.ToUInt16(d, p0 + 2)) : Epoch.AddDays(BitConverter.ToInt32(d, p0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, p0 + 4) * 100000L / 3.0));
                            default: var g = new byte[16]; Array.Copy(d, p0, g, 0, 16); return new Guid(g).ToString();
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        B(); int prec = B(), scale = B(); len = B(); typeName = $"decimal({prec},{scale})";
                        if (len == 0) return null;
                        int sign = B(); var mb = Bytes(len - 1); var all = new byte[mb.Length + 1]; Array.Copy(mb, all, mb.Length);
                        var bi = new BigInteger(all); if (sign == 0) bi = -bi;
                        return decimal.Parse(bi.ToString(), System.Globalization.CultureInfo.InvariantCulture) / (decimal)Math.Pow(10, scale);
                    }
                case 0x28: typeName = "date"; len = B(); if (len == 0) return null; { int days = d[Pos] | d[Pos + 1] << 8 | d[Pos + 2] << 16; Pos += 3; return new DateTime(1, 1, 1).AddDays(days); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = B(); len = B(); typeName = t == 0x29 ? "time" : "datetime2";
                        if (len == 0) return null;
                        int tl = len - (t == 0x29 ? 0 : 3) - (t == 0x2B ? 2 : 0);
                        var tb = new byte[8]; Array.Copy(d, Pos, tb, 0, tl); Pos += tl;
                        long ticks = BitConverter.ToInt64(tb, 0) * (long)Math.Pow(10, 7 - scale);
                        if (t == 0x29) return new TimeSpan(ticks);
                        int days = d[Pos] | d[Pos + 1] << 8 | d[Pos + 2] << 16; Pos += 3;
                        if (t == 0x2B) Pos += 2;
                        return new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        int max = U16(); if (t != 0xA5 && t != 0xAD) Bytes(5);
                        bool bin = t == 0xA5 || t == 0xAD, uni = t == 0xE7 || t == 0xEF;
                        typeName = bin ? "varbinary" : uni ? "nvarchar" : "varchar";
                        byte[] raw;
                        if (max == 0xFFFF) raw = Plp();
                        else { len = U16(); raw = len == 0xFFFF ? null : Bytes(len); }
                        if (raw == null) return null;
                        return bin ? raw : (object)(uni ? Encoding.Unicode.GetString(raw) : Ansi.GetString(raw));
                    }
                case 0xF1:
                    {
                        typeName = "xml";
                        if (B() != 0) { BVarChar(); BVarChar(); USVarChar(); }
                        var raw = Plp(); return raw == null ? null : Encoding.Unicode.GetString(raw).TrimStart((char)0xFEFF);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        U32(); if (t != 0x22) Bytes(5);
                        typeName = t == 0x22 ? "varbinary" : t == 0x63 ? "nvarchar" : "varchar";
                        int n = (int)U32(); if (n == -1) return null;
                        var raw = Bytes(n);
                        return t == 0x22 ? raw : (object)(t == 0x63 ? Encoding.Unicode.GetString(raw) : Ansi.GetString(raw));
                    }
                default: throw new NotSupportedException("TDS parameter type 0x" + t.ToString("X2"));
            }
        }
    }
}
