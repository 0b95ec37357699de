// DeviceStandIn: a stand-in for the hardware this configurator talks to; not part of the product.
// It plays the battery monitor (UXTM / UXIM / UXIM_E) on its TCP link and on its USB link (through the FTDI
// stand-in, stubs/FTD2XX_NET, which connects to the FTDI port here and sends the device description as one line),
// and the ELSi ("ELSir", 7E-framed link) including the Modbus pass-through (cmd 0x32) of the UXIM_E.
// Every reply is computed from a readings file (see readings.ini for the keys) plus what SET commands stored.
// Layouts follow the program's own parsers and its command table (TORRALIN/src/TORRALIN/TORRALIN.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
	class Buf : List<byte>
	{
		public Buf B(long v) { Add((byte)v); return this; }
		public Buf W(long v) { return B(v >> 8).B(v); }
		public Buf T(long v) { return B(v >> 16).W(v); }
		public Buf L(long v) { return W(v >> 16).W(v); }
		public Buf F(double v) { return L(BitConverter.ToInt32(BitConverter.GetBytes((float)v), 0)); }
		public Buf Txt(string s, int n, char pad = ' ')
		{
			s = (s ?? "").PadRight(n, pad);
			for (int i = 0; i < n; i++) B(s[i]);
			return this;
		}
		public Buf Put(IEnumerable<byte> b) { AddRange(b); return this; }
	}

	public class Device
	{
		readonly Dictionary<string, string> R = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<int, byte[]> raw = new Dictionary<int, byte[]>();   // stored SETs by GET code (ELSi: 0x100 + code)
		readonly Dictionary<int, ushort> written = new Dictionary<int, ushort>(); // Modbus holding registers written (fn 16)
		/// <summary>Every request received: command byte + payload, in order. Lock it while reading. Links holds the link
		/// of each entry at the same index: 'T' TCP, 'U' monitor over USB, 'E' ELSi.</summary>
		public List<byte[]> Received = new List<byte[]>();
		public List<char> Links = new List<char>();
		public int TcpPort, FtdiPort;
		TcpListener tcp, ftdi;
		readonly List<TcpClient> clients = new List<TcpClient>();
		long rtcDelta, elsiDelta;
		DateTime rtestEnd;
		bool rtestRunning;

		public Device(string readingsPath)
		{
			foreach (var line in File.ReadAllLines(readingsPath))
			{
				var l = line.Split('#')[0];
				int i = l.IndexOf('=');
				if (i > 0) R[l.Substring(0, i).Trim()] = l.Substring(i + 1).Trim();
			}
			rtcDelta = N("rtc") == 0 ? 0 : N("rtc") - Now;
			elsiDelta = rtcDelta;
		}

		// ---- readings ----
		string S(string k) { string v; return R.TryGetValue(k, out v) ? v : ""; }
		string[] L(string k, char sep = ',') { return S(k).Split(sep).Select(x => x.Trim()).Where(x => x != "").ToArray(); }
		static double Num(string s)
		{
			s = s.Trim();
			if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return Convert.ToInt64(s.Substring(2), 16);
			double d;
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
		}
		double D(string k, int i = 0) { var l = L(k); return i < l.Length ? Num(l[i]) : 0; }
		long N(string k, int i = 0) { return (long)D(k, i); }
		void SetN(string k, int i, long v)
		{
			var l = L(k).ToList();
			while (l.Count <= i) l.Add("0");
			l[i] = v.ToString();
			R[k] = string.Join(",", l);
		}
		string[][] Records(string k) { return L(k, ';').Select(r => r.Split(',')).ToArray(); }
		static string Rep(string s, int n) { return string.Concat(Enumerable.Repeat(s, n)); }
		// Encodes the comma list of key k by spec: digit = integer of that many bytes, 'f' = float32; missing = 0.
		static Buf Pack(string[] v, string spec)
		{
			var b = new Buf();
			for (int i = 0; i < spec.Length; i++)
			{
				double x = i < v.Length ? Num(v[i]) : 0;
				if (spec[i] == 'f') b.F(x);
				else for (int j = spec[i] - '1'; j >= 0; j--) b.B((long)x >> (8 * j));
			}
			return b;
		}
		Buf Pack(string k, string spec) { return Pack(L(k), spec); }
		byte[] Raw(int code, Func<Buf> init) { byte[] b; return raw.TryGetValue(code, out b) ? b : init().ToArray(); }

		static long Now { get { return (long)(DateTime.Now - new DateTime(2010, 1, 1)).TotalSeconds; } }
		string Model { get { return S("model").ToUpperInvariant(); } }
		bool M { get { return Model == "UXTM"; } }
		bool E { get { return Model == "UXIM_E"; } }   // boot-loader variants identify as UXIM (0x09 data FE)
		int Cells { get { return M ? 24 : 62; } }
		int Fw { get { var d = new string(S("firmware").Where(char.IsDigit).ToArray()); return d == "" ? 0 : int.Parse(d); } }
		bool Cap(int i, int bit) { return i < L("capabilities").Length && (i == 0 || (N("capabilities") >> 4) > 1) && (N("capabilities", i) & bit) != 0; }
		bool RTS { get { return Cap(0, 2); } }
		bool MMAR { get { return Cap(1, 4); } }
		bool MMS { get { return Cap(1, 8); } }

		// ---- links ----
		public void Start(int tcpPort, int ftdiPort)
		{
			tcp = Listen(tcpPort, false);
			ftdi = Listen(ftdiPort, true);
			TcpPort = ((IPEndPoint)tcp.LocalEndpoint).Port;
			FtdiPort = ((IPEndPoint)ftdi.LocalEndpoint).Port;
		}

		public void Stop()
		{
			tcp.Stop();
			ftdi.Stop();
			lock (clients) foreach (var c in clients) c.Close();
		}

		TcpListener Listen(int port, bool isFtdi)
		{
			var l = new TcpListener(IPAddress.Loopback, port);
			l.Start();
			Run(() => { while (true) { var c = l.AcceptTcpClient(); lock (clients) clients.Add(c); Run(() => Serve(c, isFtdi)); } });
			return l;
		}

		static void Run(Action a) { new Thread(() => { try { a(); } catch (Exception) { } }) { IsBackground = true }.Start(); }

		void Serve(TcpClient c, bool isFtdi)
		{
			using (c)
			{
				var s = c.GetStream();
				c.NoDelay = true;
				char link = 'T';
				if (isFtdi)
				{
					var line = new StringBuilder();
					for (int b; (b = s.ReadByte()) != '\n'; line.Append((char)b)) if (b < 0) return;
					link = line.ToString().Trim() == "ELSir" ? 'E' : 'U';
					if (N(link == 'E' ? "elsi" : "usb") == 0) return;
					s.Write(new byte[] { (byte)'O', (byte)'K', (byte)'\n' }, 0, 3);
				}
				if (link == 'E') ServeElsi(s); else ServeMonitor(s, link);
			}
		}

		static byte[] ReadN(Stream s, int n)
		{
			var b = new byte[n];
			for (int i = 0, r; i < n; i += r) if ((r = s.Read(b, i, n - i)) <= 0) throw new EndOfStreamException();
			return b;
		}

		void Log(char link, byte cmd, IEnumerable<byte> payload)
		{
			lock (Received) { Received.Add(new[] { cmd }.Concat(payload).ToArray()); Links.Add(link); }
		}

		// Link A/B: request DB lenH lenL FF cmd payload chk DE (UXTM 0x13 quirk: len + 1 and FF after DE).
		void ServeMonitor(Stream s, char link)
		{
			while (true)
			{
				int b = s.ReadByte();
				if (b < 0) return;
				if (b != 0xDB) continue;
				var h = ReadN(s, 2);
				int len = h[0] << 8 | h[1];
				var f = ReadN(s, len + 2);
				var payload = f.Skip(2).Take(f[len + 1] == 0xDE ? len - 2 : len - 3).ToArray();
				Log(link, f[1], payload);
				byte[] data;
				lock (this) data = Monitor(f[1], payload);
				if (data == null) continue;
				var o = new Buf().W(2 + data.Length).B(f[1] == 9 && Model == "UXIM_BOOT" ? 1 : 0xFF).B(f[1]).Put(data);
				o.B(-o.Sum(x => x) + (L("garble").Any(x => (int)Num(x) == f[1]) ? 1 : 0)).Insert(0, 0xDB);   // garbled: bad checksum
				o.Add(0xDE);
				s.Write(o.ToArray(), 0, o.Count);
			}
		}

		// Link C: 7E + escaped(01 00 cmd payload) + chk + 7E; reply 7E + escaped(01 01 len data) + chk + 7E.
		void ServeElsi(Stream s)
		{
			var body = new List<byte>();
			for (int b; (b = s.ReadByte()) >= 0;)
			{
				if (b != 0x7E) { body.Add((byte)b); continue; }
				if (body.Count < 3) { body.Clear(); continue; }
				int n = body.Count;
				n -= n >= 5 && body[n - 4] == 0x7D && body[n - 2] == 0x07 && (body[n - 1] == 0x79 || body[n - 1] == 0x77) ? 4 : 1;
				var u = new List<byte>();
				for (int i = 0; i < n; i++) u.Add(body[i] == 0x7D && i + 1 < n ? (byte)(body[++i] == 0x81 ? 0x7E : 0x7D) : body[i]);
				body.Clear();
				var payload = u.Skip(3).ToArray();
				Log('E', u[2], payload);
				byte[] data;
				lock (this) data = Elsi(u[2], payload);
				var esc = new Buf();
				foreach (var x in new Buf().B(1).B(1).B(data.Length).Put(data))
					if (x == 0x7E || x == 0x7D) esc.B(0x7D).B(x == 0x7E ? 0x81 : 0x82); else esc.Add(x);
				var chk = (byte)-esc.Sum(x => x);
				esc.Insert(0, 0x7E);
				if (chk == 0x7E || chk == 0x7D) esc.B(0x7D).B(chk == 0x7E ? 0x81 : 0x82).B(7).B(chk == 0x7E ? 0x79 : 0x77);
				else esc.B(chk);
				esc.B(0x7E);
				s.Write(esc.ToArray(), 0, esc.Count);
			}
		}

		// ---- link A/B commands; null = no reply ----
		static readonly Dictionary<int, int> Zeros = new Dictionary<int, int> { { 0x06, 2048 }, { 0x1B, 4 }, { 0x26, 48 } };
		static readonly int[] NoReply = { 0x03, 0x05, 0x08, 0x0B, 0x0C, 0x0E, 0x10, 0x1A, 0x1D, 0x1F, 0x21, 0x2C, 0x3F };
		const string CfgKey = "config";

		byte[] Monitor(int cmd, byte[] p)
		{
			var b = new Buf();
			long[] st = Enumerable.Range(0, 12).Select(i => N("status", i)).ToArray();
			switch (cmd)
			{
				case 0x01: b = Pack("calibration", Rep("f", 12)); break;
				case 0x02:
					b.B(N(CfgKey, 0)).B(N(CfgKey, 1)).T(N(CfgKey, 2)).B(N(CfgKey, 3)).L(Now + rtcDelta).B(N(CfgKey, 4));
					if (!M || Fw > 11000) b.B(N(CfgKey, 5));
					if (E || Fw >= (M ? 12900 : 11000)) b.B(N(CfgKey, 6));
					if (E ? Fw >= 20100 : RTS)
						for (int i = 7; i <= 14; i++)
							if (i < 10 || (i < 14 && RTS) || (i == 14 && E && MMAR)) b.B(N(CfgKey, i));
					break;
				case 0x03:
					{
						int[] idx = { 0, 1, 2, 2, 2, 3, -1, -1, -1, -1, M ? 4 : -1, 5, 6, 7 };
						var list = idx.ToList();
						if (E || RTS) list.AddRange(new[] { 8, 9 });
						if (RTS) list.AddRange(new[] { 10, 11, 13 });
						if (MMAR) list.Add(14);
						SetN(CfgKey, 2, 0);
						for (int i = 0; i < list.Count && i < p.Length; i++)
							if (list[i] == 2) SetN(CfgKey, 2, N(CfgKey, 2) << 8 | p[i]);
							else if (list[i] >= 0) SetN(CfgKey, list[i], p[i]);
						rtcDelta = (p[6] << 24 | p[7] << 16 | p[8] << 8 | p[9]) - Now;
					}
					break;
				case 0x04: case 0x2B: b.Put(Thresholds(cmd).Take(M ? (Fw < 11300 ? 36 : Fw == 11300 ? 56 : 58) : cmd == 0x04 && Fw < (E ? 20200 : 11302) ? 67 : 83)); break;
				case 0x05: case 0x2C:
					{
						var t = Thresholds(cmd - 1);
						Array.Copy(p, t, Math.Min(p.Length, t.Length));
						raw[cmd - 1] = t;
					}
					break;
				case 0x08:
					rtestRunning = p[0] != 0;
					rtestEnd = DateTime.Now.AddSeconds(3);
					SetN("status", 1, 0);
					break;
				case 0x09:
					b.B(M ? 0xFA : E ? 0xF8 : 0xFE);
					if (Model == "UXIM_E_BOOT") b.B(0);
					break;
				case 0x07: b.W(p[0] == 0 ? (long)Math.Round(D("cell_voltages", p[1]) * 1000) : p[0] == 1 ? N("diag_test_current") : N("intercell_r", p[1])); break;
				case 0x0A: b.B(N("pn_gf_test_result")); break;
				case 0x0C: HardwareControl(p[0], st); break;
				case 0x0F: for (int i = 0; i < 3072; i++) b.W(N("load_test", i / 1024)); break;
				case 0x10:
					R["serial"] = Encoding.ASCII.GetString(p, 0, 25).Trim();
					R["model_number"] = Encoding.ASCII.GetString(p, 25, 25).Trim();
					R["revision"] = (N("revision") & 0xF0 | p[50]).ToString();
					break;
				case 0x16: case 0x2A: case 0x37: case 0x38:
					{
						var r = Records(cmd == 0x16 || cmd == 0x37 ? "major_alarms" : "minor_alarms");
						b.W(r.Length);
						foreach (var x in r) b.Put(Pack(x, "224"));
					}
					break;
				case 0x17: b.Txt(S("serial"), 25).Txt(S("model_number"), 25).Txt(S("firmware"), 8).Txt(S("bootloader"), 8).B(N("revision")); break;
				case 0x18:
					b.W(Records("discharges").Length);
					foreach (var x in Records("discharges")) b.Put(Pack(x, "144222"));
					break;
				case 0x20: b.Put(Raw(0x20, () => Pack("network", "111111111" + "2"))); break;
				case 0x21: raw[0x20] = p; break;
				case 0x2F:
					b.L(N("baseline_start"));
					for (int i = 0; i < 62; i++) b.W(N("baseline_internal", i)).W(N("baseline_intercell", i));
					break;
				case 0x3E: b.Put(Raw(0x200 + p[0], () => Pack(p[0] == 1 ? "major_r_thresholds" : "minor_r_thresholds", Rep("2", 62)))); break;
				case 0x3F: raw[0x200 + p[0]] = p.Skip(1).ToArray(); break;
				case 0x0D: b.Put(Raw(0x0D, () => Pack("gf_thresholds", "2244"))); break;
				case 0x0E: raw[0x0D] = p; break;
				case 0x11:
					b.B(0x11);
					for (int i = 0; i < (M ? 4 : 1); i++)
					{
						double c = D("string_current", i);
						b.W((long)Math.Round(D("string_ov", i) * 100)).L(c >= 0 ? 0x80000000L | (long)c : (long)-c).W(N("string_ripple", i));
					}
					for (int i = 0; i < Cells; i++) b.W((long)Math.Round(D("cell_voltages", i) * 1000)).W((long)Math.Round(D("cell_temps", i) * 1024));
					b.W((long)(D("ambient") * 1024));
					if (M) b.W(N("power_current")); else b.W((long)(D("ambient", 1) * 1024));
					b.B(N("di"));
					if (E) b.Put(Pack("pn_ground_fault", "4444"));
					break;
				case 0x12:
					b.B(0x12).L(N("rtest_start")).B(st[2]);
					for (int i = 0; i < Cells; i++) b.W(N("internal_r", i)).W(N("intercell_r", i));
					if (!M) b.W(N("cable_r", 0)).W(N("cable_r", 1));
					break;
				case 0x14:
					{
						int[] map = p[0] == 0x07 ? new[] { 0, 1, 2, 3, 8, 9 } : p[0] == 0x0B ? new[] { 4, 5, 6, 7 } : p[0] == 0x0A ? new[] { 0, 1, 2, 3, 4 } : new int[0];
						string key = p[0] == 0x0A ? "di_config" : "alarm_config";
						for (int i = 0; i < map.Length && 2 * i + 2 < p.Length; i++) SetN(key, map[i], p[2 * i + 1] << 8 | p[2 * i + 2]);
						if (p[0] == 0x0A && MMS && p.Length > 11) SetN(key, 5, p[11]);
						if (p[0] >= 0x0C && p[0] <= 0x10)
							SetN("correlation", p[0] - 0x0C, p[0] == 0x0E ? p[1] : p[1] << 24 | p[2] << 16 | p[3] << 8 | p[4]);
						b.B(1);
					}
					break;
				case 0x15:
					if (rtestRunning && DateTime.Now >= rtestEnd) { rtestRunning = false; SetN("status", 1, 1); st[1] = 1; }
					b.B(st[0] | (rtestRunning ? 2L : 0L)).B(st[1]).B(st[2]).B(st[3]).B(st[4]).L(st[5]).L(st[6]);
					if (E) b.W(Records("major_alarms").Length + Records("minor_alarms").Length); else b.B(Records("major_alarms").Length + Records("minor_alarms").Length);
					b.W(Records("discharges").Length).L(Now + rtcDelta);
					if (E) b.W(st[7]).W(st[8]).W(st[9]).B(st[10]);
					if (E && MMAR) b.L(st[11]);
					break;
				case 0x19: b.Put(Raw(0x19, () => Pack("gain_calibration", Rep("f", 18)))); break;
				case 0x1A: case 0x1D: case 0x1F: raw[cmd - 1] = p; break;
				case 0x1C:
					b.Put(Raw(0x1C, () =>
					{
						var x = new Buf().Txt(S("site_location"), 20).Txt(S("site_battery"), 42).B(4);
						for (int i = 0; i < 4; i++) x.Txt(L("site_strings").ElementAtOrDefault(i), 42);
						return x;
					}));
					break;
				case 0x1E: b.Put(Raw(0x1E, () => new Buf().Txt(S("remote_password"), 6, '\0'))); break;
				case 0x22: for (int i = 0; i < 10; i++) b.B(2 * i < L("boot_log").Length ? N("boot_log", 2 * i) : 0xFF).L(N("boot_log", 2 * i + 1)); break;
				case 0x23: b.Put(Raw(0x23, () => new Buf().Txt(S("enp_barcode"), 20))); break;
				case 0x24: case 0x31: raw[cmd - 1] = p; b.B(1); break;
				case 0x25: b.B(0).L(0).Put(new byte[M ? 46 : 122]); break;
				case 0x27:
					{
						var r = Records("discharge_detail");
						int page = p.Length > 3 ? p[2] << 8 | p[3] : 0;
						for (int i = page * 20; i < page * 20 + 20; i++) b.Put(i < r.Length ? Pack(r[i], "1142") : new Buf().B(0xFF).B(0).L(0).W(0));
					}
					break;
				case 0x29: b = Pack("pn_ground_fault", "4444"); break;
				case 0x2E: b = Pack("alarm_config", Rep("2", 10)); break;
				case 0x30:
					b = Pack("di_config", "22222");
					b.Put(Raw(0x30, () => { var x = new Buf(); for (int i = 0; i < 3; i++) x.Txt(L("di_names").ElementAtOrDefault(i), 20, '\0'); return x; }));
					if (E && MMS) b.B(N("di_config", 5));
					break;
				case 0x32: b.Put(Modbus(p)); break;
				case 0x33: b = Pack("correlation", "44144"); break;
				case 0x34:
					{
						int r = p[0] << 8 | p[1];
						double c = D("string_current");
						b.L(Now + rtcDelta - 3600 * (r + 1)).B(L("cell_voltages").Length).W((long)(D("string_ov") * 100)).W(c >= 0 ? 0x8000 | (long)c : (long)-c);
						b.W(N("float_current")).W(N("string_ripple")).W((long)(D("ambient") * 1024)).W((long)(D("ambient", 1) * 1024)).L(N("pn_ground_fault", 0)).L(N("pn_ground_fault", 1));
						for (int i = 0; i < 62; i++) b.W((long)Math.Round(D("cell_voltages", i) * 1000)).W((long)Math.Round(D("cell_temps", i) * 1024));
					}
					break;
				case 0x35: b = Rec("history_alarms", p[0] << 8 | p[1], "111114442"); break;
				case 0x36:
					b.L(Now + rtcDelta - 86400 * ((p[0] << 8 | p[1]) + 1)).B(L("cell_voltages").Length);
					for (int i = 0; i < 62; i++) b.W(N("internal_r", i)).W(N("intercell_r", i));
					for (int i = 0; i < 10; i++) b.W(i < 4 ? N("intertier_r", i) : i < 6 ? N("cable_r", i - 4) : N("intertier_r", i - 2));
					break;
				case 0x40: b.B(0).Put(Pack("capabilities", Rep("1", L("capabilities").Length))); break;
				default:
					int n;
					if (Zeros.TryGetValue(cmd, out n)) b.Put(new byte[n]);
					else b.B(0);
					break;
			}
			return NoReply.Contains(cmd) ? null : b.ToArray();
		}

		Buf Rec(string key, int i, string spec) { var r = Records(key); return Pack(r.Length > 0 ? r[i % r.Length] : new string[0], spec); }

		byte[] Thresholds(int cmd)
		{
			return Raw(cmd, () => Pack(cmd == 0x04 ? "major_thresholds" : "minor_thresholds", Rep("2", 18) + Rep("112", 4) + "2221" + "2222" + Rep("112", 4)));
		}

		void HardwareControl(int fn, long[] st)
		{
			if (fn == 0) { SetN("status", 4, 0); SetN("status", 0, st[0] & ~0x40); R["major_alarms"] = R["minor_alarms"] = ""; }
			if (fn == 7) SetN("status", 0, (st[0] | 0x20) & ~1);
			if (fn == 8) SetN("status", 0, (st[0] | 1) & ~0x20);
			if (fn == 9) R["discharges"] = R["discharge_detail"] = "";
			if (fn == 10) R["boot_log"] = "";
			if (fn == 21 || fn == 22) SetN("status", 7, 0);
			if (fn == 21 || fn == 23) SetN("status", 8, 0);
			if (fn == 21 || fn == 24) SetN("status", 9, 0);
			if (fn == 26) for (int i = 7; i <= 9; i++) SetN("status", i, 10);
		}

		// ---- Modbus pass-through (0x32): 00 fn offH offL cntH cntL [bytecount words] ----
		byte[] Modbus(byte[] p)
		{
			int start = (p[2] << 8 | p[3]) + (p[1] == 4 ? 30001 : 40001), cnt = p[4] << 8 | p[5];
			if (p[1] == 16)
			{
				for (int i = 0; i < cnt && 8 + 2 * i < p.Length; i++) written[start + i] = (ushort)(p[7 + 2 * i] << 8 | p[8 + 2 * i]);
				return p.Take(6).ToArray();
			}
			var reg = Registers();
			foreach (var w in written) reg[w.Key] = w.Value;
			// Every read reply carries at least 248 registers, whatever count was asked for. A
			// standard Modbus read (function 3 or 4) returns exactly the requested number of
			// registers.
			int n = Math.Max(cnt, 248);
			var b = new Buf().B(0).B(p[1]).B(n * 2);
			if (start == 39224)
				for (int i = 0; i < 240; i++) b.B(N("elsi_sensor_status", i / 8));
			while (b.Count < 3 + 2 * n) { ushort v; reg.TryGetValue(start++, out v); b.W(v); }
			return b.ToArray();
		}

		Dictionary<int, ushort> Registers()
		{
			var r = new Dictionary<int, ushort>();
			Action<int, IList<byte>> put = (a, x) => { for (int i = 0; i < x.Count; i += 2) r[a + i / 2] = (ushort)(x[i] << 8 | (i + 1 < x.Count ? x[i + 1] : 0)); };
			var alarms = new Buf();
			foreach (var a in Records("elsi_alarm_records").Take(32)) alarms.Put(Pack(a, "224"));
			put(30529, alarms);
			put(30657, new Buf().Txt(S("elsi_model"), 14, '\0'));
			put(30670, new Buf().Txt(S("elsi_serial"), 14, '\0'));
			put(30683, new Buf().Put(Ver("elsi_flash_version")).Put(Ver("elsi_rom_version")).B(0).B(N("elsi_pcb")).W(L("elsi_temps").Length));
			put(30697, Pack("elsi_app_versions", Rep("4", 62)));
			var t = new Buf();
			for (int i = 0; i < 62; i++) t.W((long)Math.Round(D("elsi_temps", i) * 10));
			put(33906, t);
			put(35376, Addresses(62));
			put(39031, Pack("elsi_device_status", "11"));
			put(39033, Pack("elsi_boot_versions", Rep("4", 62)));
			put(39244, Pack("elsi_levels", Rep("2", 62)));
			put(40270, new Buf().Txt(S("elsi_tag"), 16, '\0'));
			put(49073, Pack("elsi_alarm_threshold", "2222"));
			return r;
		}

		Buf Ver(string k) { return Pack(S(k).Split('.'), "1111"); }
		Buf Addresses(int n)
		{
			var b = new Buf();
			for (int i = 0; i < n; i++)
			{
				var a = L("elsi_addresses").ElementAtOrDefault(i) ?? "";
				for (int j = 0; j < 8; j++) b.B(a.Length >= 2 * j + 2 ? Convert.ToByte(a.Substring(2 * j, 2), 16) : 0);
			}
			return b;
		}

		// ---- link C (ELSi) commands; every one is answered ----
		byte[] Elsi(int cmd, byte[] p)
		{
			var b = new Buf();
			string[] sys = { "elsi_model", "elsi_serial", "elsi_tag" };
			switch (cmd)
			{
				case 0x01:
					b.B(N("elsi_pcb")).Put(Ver("elsi_flash_version")).L(0).Put(Ver("elsi_rom_version")).L(0);
					b.Txt(S("elsi_model"), 25, '\0').Txt(S("elsi_serial"), 25, '\0').Txt(S("elsi_tag"), 32, '\0');
					b.B(N("elsi_code_space")).L(N("elsi_last_upgrade")).Put(Ver("elsi_driver_version")).L(0);
					break;
				case 0x02:
					if (p.Length > 0 && p[0] < 3) R[sys[p[0]]] = Encoding.ASCII.GetString(p, 1, p.Length - 1).TrimEnd('\0', ' ');
					break;
				case 0x03:
					{
						int n = L("elsi_temps").Length;
						b.W(n);
						for (int i = 0; i < n; i++) b.W((long)Math.Round(D("elsi_temps", i) * 10)).B(N("elsi_levels", i));
						b.W(0).W(N("elsi_system_status")).Put(Pack("elsi_sensor_status", Rep("1", 30))).W(0).W(N("elsi_history_alarm_count"));
					}
					break;
				case 0x04:
					{
						int fn = p.Length > 1 ? p[0] << 8 | p[1] : -1;
						if (fn == 6 && p.Length >= 6) elsiDelta = (p[2] << 24 | p[3] << 16 | p[4] << 8 | p[5]) - Now;
						if (fn == 7) R["elsi_boot_log"] = "";
						if (fn == 12) R["elsi_alarms"] = "";
						if (fn == 13) R["elsi_history_alarm_count"] = "0";
					}
					break;
				case 0x05: b = Pack(L("elsi_boot_log").Concat(Enumerable.Range(0, 20).Select(i => i % 2 == 0 ? "0" : "255")).ToArray(), Rep("41", 10)); break;
				case 0x06:
					raw[0x107] = p;
					if (p.Length >= 4) elsiDelta = (p[0] << 24 | p[1] << 16 | p[2] << 8 | p[3]) - Now;
					break;
				case 0x07: b.L(Now + elsiDelta).Put(Raw(0x107, () => Pack("elsi_config", "441111")).Skip(4)); break;
				case 0x08:
					{
						int id = p.Length > 1 ? p[0] << 8 | p[1] : 0;
						b.Put(Addresses(id + 1).Skip(8 * id)).B(N("elsi_sensor_status", id / 8) >> id % 8 & 1).L(N("elsi_app_versions", id)).L(N("elsi_boot_versions", id));
					}
					break;
				case 0x09: b = Pack("elsi_buttons", "11"); break;
				case 0x0A: b.Put(Raw(0x10A, () => Pack("elsi_thresholds", "1212121221111"))); break;
				case 0x0B: raw[0x10A] = p.Take(10).Concat(p.Skip(11)).ToArray(); break;
				case 0x0C:
					foreach (var r in Records("elsi_alarms")) b.Put(Pack(r, "112144"));
					b.B(0xFF);
					break;
				case 0x0D: case 0x12: b.B(1); break;
				case 0x0E:
					b.Put(Raw(0x10E, () => new Buf().Txt(S("elsi_site_location"), 20, '\0').Txt(S("elsi_site_battery"), 42, '\0').Txt(S("elsi_site_string"), 42, '\0')));
					break;
				case 0x0F: b = Rec("elsi_history_alarms", p.Length > 1 ? p[0] << 8 | p[1] : 0, "111114442"); break;
				case 0x10: raw[0x10E] = p; break;
				case 0x11:
					b.B(N("elsi_code_state")).Put(Ver("elsi_rom_version")).Put(Ver("elsi_flash_version")).L(N("elsi_last_upgrade"));
					break;
				case 0x13: b.W(0xFFFF).Put(new byte[8]); break;
			}
			if (b.Count == 0) b.B(1);
			return b.ToArray();
		}
	}

	static class Program
	{
		static void Main(string[] args)
		{
			if (args.Length < 1) { Console.WriteLine("usage: DeviceStandIn.exe readings.ini [tcpPort] [ftdiPort]"); return; }
			var d = new Device(args[0]);
			d.Start(args.Length > 1 ? int.Parse(args[1]) : 10001, args.Length > 2 ? int.Parse(args[2]) : 4501);
			Console.WriteLine("TCP 127.0.0.1:" + d.TcpPort + "  FTDI_STANDIN=127.0.0.1:" + d.FtdiPort);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
