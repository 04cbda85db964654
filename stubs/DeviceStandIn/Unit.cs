// Device stand-in (see Program.cs): the state of the one unit it stands for and its answers to
// BrariLio's commands. Nothing is canned: Data/common.txt and Data/<product>.txt give the initial
// state, each line "NAME f0, f1, ..." being what GETNAME returns (GETNAME f0 when the command takes
// a channel) and what SETNAME / RESTORENAME replace; INSERVICE lines are the services of the
// inputs (GETINPUTLIST layout), SERVICEADD lines the output services (SETSERVICEADD layout),
// LOGGER lines the log; _COMPANY (*GETVERSION), _RELAY (the relay's #GETVERSION) and _FILEDIR (the
// folder of each file type) are the stand-in's own. Files sent to the unit are kept
// in the folder given on the command line; Data/<product>/ is copied into it at start.
// Errors: 1 unknown command, 2 bad parameters, 3 refused, 31 disk full.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DeviceStandIn
{
    public class Unit
    {
        // SETx commands that replace the row GETx returns (RESTOREx does the same).
        static readonly string[] Settable = { "ACCOUNT", "CLOCK", "CLOCKTIMEOFFSET", "CONFIG", "DESCRIPTION", "FLEXCAM", "INPUT", "MULTISTREAM",
            "MUTINGAUDIO", "MUTINGINPUT", "MUTINGOUTPUT", "MUTINGURL", "NIT", "NTPCLIENT", "OUTPUT", "OUTPUTMODE", "OUTPUTOVERRIDE", "OUTPUTVLAN",
            "PROGRAM", "SAPSERVER", "SERVER", "SERVICEBEFOREAFTERTEXT", "T2MI", "TABLEVERSION" };
        static readonly string[] Actions = { "GETIDENTIFY", "RELOAD", "SCREENSHOT", "RESETOUTPUTMEASURE", "SETMUTINGRESETSENDLOOP", "SETMUTINGSIGNAL", "SETSERVICEEND" };
        // Output-service field that each SET…/GET…LIST command of the service lists changes or reads
        // (index in the SETSERVICEADD layout; from 7 on, after the PIDs).
        static readonly Dictionary<string, int> ServiceField = new Dictionary<string, int> { { "SERVICELCN", 4 }, { "SERVICETABLE", 4 },
            { "SERVICEDECRYPT", 5 }, { "SERVICENAME", 7 }, { "PARENTALRATING", 8 }, { "PROVIDERNAME", 9 } };

        readonly string product, dataDir, folder;
        Dictionary<string, string[]> rows, initial;
        List<string[]> inServices, outServices, logger;
        Dictionary<string, CamMmi> mmi;
        string password;
        bool passwordValid;
        MemoryStream upload;
        long expected;
        string uploadPath;

        public Unit(string product, string dataDir, string folder)
        {
            this.product = product;
            this.dataDir = dataDir;
            this.folder = Path.GetFullPath(folder);
            Reset();
            string seed = Path.Combine(dataDir, product);
            if (Directory.Exists(seed))
                foreach (string f in Directory.GetFiles(seed, "*", SearchOption.AllDirectories))
                {
                    string to = Path.Combine(this.folder, f.Substring(seed.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    if (!File.Exists(to)) File.Copy(f, to);
                }
            Directory.CreateDirectory(this.folder);
        }

        public string Serial => Row("VERSION")[4];

        /// <summary>A new connection: a password set on the unit is asked for again (VERIFYPASSWORD).</summary>
        public void NewSession()
        {
            lock (this) passwordValid = false;
        }

        public string[] Row(string key) => rows.TryGetValue(key, out string[] r) ? r : null;

        /// <summary>Splits "NAME p0, p1" into the name and its trimmed parameters.</summary>
        public static string[] Params(string line, out string name)
        {
            line = line.Trim();
            int sp = line.IndexOf(' ');
            name = sp < 0 ? line : line.Substring(0, sp);
            return sp < 0 ? new string[0] : line.Substring(sp + 1).Split(',').Select(x => x.Trim()).ToArray();
        }

        void Reset()
        {
            rows = new Dictionary<string, string[]>();
            inServices = new List<string[]>();
            outServices = new List<string[]>();
            logger = new List<string[]>();
            mmi = new Dictionary<string, CamMmi>();
            password = "";
            passwordValid = false;
            upload = null;
            foreach (string file in new[] { "common.txt", product + ".txt" })
                foreach (string line in File.ReadAllLines(Path.Combine(dataDir, file)).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
                {
                    string[] p = Params(line, out string key);
                    if (key == "INSERVICE") inServices.Add(p);
                    else if (key == "SERVICEADD") AddService(p);
                    else if (key == "LOGGER") logger.Add(p);
                    else Store(key, p);
                }
            initial = new Dictionary<string, string[]>(rows);
        }

        void Store(string key, string[] row)
        {
            rows[key] = row;
            if (row.Length > 0) rows[key + "|" + row[0]] = row;
        }

        static List<string> Ok => new List<string> { "OK" };

        static List<string> Err(int n) => new List<string> { "ERROR " + n };

        public List<string> Reply(string[] row) => row == null ? Err(2) : new List<string> { ("OK " + string.Join(", ", row)).TrimEnd() };

        static List<string> List(IEnumerable<string[]> items)
        {
            var lines = items.Select(x => string.Join(", ", x)).ToList();
            lines.Insert(0, "OK " + lines.Count);
            return lines;
        }

        /// <summary>Answers one command line (a "BRIDGE " prefix reaches the same unit, whose IP input
        /// board has its own network: BRIDGE GET/SETNETWORK is its NETWORKSLAVE row).</summary>
        public List<string> Handle(string line)
        {
            lock (this)
            {
                string[] p = Params(line, out string name);
                if (name == "BRIDGE")
                {
                    p = Params(line.Trim().Substring(7), out name);
                    if (name.EndsWith("NETWORK")) name += "SLAVE";
                }
                try
                {
                    return Run(name, p) ?? Err(1);
                }
                catch (Exception)
                {
                    return Err(2);
                }
            }
        }

        List<string> Run(string name, string[] p)
        {
            if (name.StartsWith("RESTORE")) name = "SET" + name.Substring(7);
            if (Actions.Contains(name)) return Ok;
            switch (name)
            {
                case "*GETVERSION":
                    return Reply(new[] { Row("_COMPANY")[0], Serial, Row("VERSION")[2], Row("VERSION")[3] });
                case "MONITOR":
                    return Reply(Row("MONITOR"));
                case "RESETDEFAULT":
                    // the session's cookie is no setting: it stays
                    string[] session = Row("COOKIE");
                    Reset();
                    return Run("SETCOOKIE", session);
                case "REBOOT":
                    // the unit drops the link (Program) and comes back with its settings and password
                    return Ok;
                case "GETPASSWORDSTATUS":
                    return Reply(new[] { password.Length > 0 ? "1" : "0", passwordValid ? "1" : "0" });
                case "SETPASSWORD":
                    password = p.Length == 0 || p[0] == "(null)" ? "" : p[0];
                    passwordValid = password.Length > 0;
                    return Ok;
                case "VERIFYPASSWORD":
                    passwordValid = password.Length == 0 || p.Length > 0 && p[0] == password;
                    return passwordValid ? Ok : Err(3);
                case "SETRESTOREPASSWORD":
                    return Err(3); // the unlock code is the maker's own: the stand-in accepts none
                case "SETNETWORK":
                case "SETNETWORKSLAVE":
                    Store(name.Substring(3), new[] { Row(name.Substring(3))[0] }.Concat(p).ToArray());
                    return Ok;
                case "SETCOOKIE":
                    Store("COOKIE", p);
                    string[] status = (string[])Row("GLOBALSTATUS")?.Clone();
                    if (status != null) { status[status.Length - 1] = p[0]; Store("GLOBALSTATUS", status); }
                    return Ok;
                case "SETMUTINGALLAUDIO":
                    foreach (string k in rows.Keys.Where(k => k.StartsWith("MUTINGAUDIO|")).ToList())
                        Store("MUTINGAUDIO", new[] { rows[k][0], p[0] });
                    return Ok;
                // The CAM in a slot (FLEXCAMSTATUS cam_status 1): its menu (CamMmi.cs); a reset clears
                // its overflow counter and closes its menu.
                case "OPENFLEXCAMDISPLAY":
                    if (Row("FLEXCAMSTATUS|" + p[0])[1] != "1") return Err(3);
                    Mmi(p[0]).Open();
                    return Ok;
                case "GETFLEXCAMDISPLAY":
                    return Reply(Mmi(p[0]).Display());
                case "SETFLEXCAMDISPLAY":
                    return Mmi(p[0]).Answer(p) ? Ok : Err(3);
                case "CLOSEFLEXCAMDISPLAY":
                    Mmi(p[0]).Close();
                    return Ok;
                case "RESETFLEXCAM":
                    string[] cam = (string[])Row("FLEXCAMSTATUS|" + p[0]).Clone();
                    cam[13] = "0";
                    Store("FLEXCAMSTATUS", cam);
                    Mmi(p[0]).Close();
                    return Ok;
                case "CLRLOGGER":
                    logger.Clear();
                    return Ok;
                case "GETLOGGER":
                    return List(logger);
                case "GETINPUTLIST":
                    return List(inServices.Where(s => s[0] == p[0]));
                case "GETOUTPUTLIST":
                    return List(Out(p[0]).Select(OutItem));
                case "GETSERVICELIST":
                    return List(Out(p[0]).Select(s => s.Take(7 + N(s)).ToArray()));
                case "GETFLEXCAMLIST":
                    return List(outServices.Where(s => s[5] == (int.Parse(p[0]) + 1).ToString())
                        .Select(s => new[] { p[0], s[1], s[0] }.Concat(OutItem(s).Skip(2).Take(12 + 5 * N(s))).Concat(new[] { "0", "0" }).ToArray()));
                case "SETSERVICEADD":
                    return AddService(p);
                case "SETSERVICEREMOVE":
                    return outServices.RemoveAll(s => s[0] == p[0] && s[2] == p[1]) > 0 ? Ok : Err(2);
                case "SETSERVICERESET":
                    outServices.RemoveAll(s => s[0] == p[0]);
                    return Ok;
                case "SETSERVICEMOVE":
                    string[] moved = Find(p[0], p[1]), other = Find(p[0], p[2]);
                    if (moved == null) return Err(2);
                    if (other != null) other[2] = p[1];
                    moved[2] = p[2];
                    return Ok;
                // Files: blocks and GETCONFIGFILE / GETTXTFILE data are Base64; a transfer ends when its
                // length has arrived.
                case "SENDFILESTART":
                    // the media player keeps a default screen (type 5) as its one screen file, default.ts
                    return Begin(p[0], Path.Combine(Dir(p[1]), product == "6.00" && p[1] == "5" ? "default.ts" : p[2]));
                case "SENDCONFIGFILESTART":
                    return Begin(p[0], ConfigPath(p[1], p[2]));
                case "UPGRADESTART":
                    return Begin(p[1], Path.Combine(folder, "upgrade.bin"));
                case "SENDFILEBLOCK":
                case "SENDCONFIGFILEBLOCK":
                    return Block(p.Length > 0 ? p[0] : "");
                case "UPGRADEWRITEBLOCK":
                    return Block(p[1]);
                case "SENDFILESTATUS":
                case "SENDCONFIGFILESTATUS":
                    return Reply(new[] { Percent() });
                case "UPGRADESTATUS":
                    return Reply(new[] { upload == null ? "0" : "1", Percent(), "0", "0", "0" });
                case "GETCONFIGFILE":
                    return Chunks(Convert.ToBase64String(File.ReadAllBytes(ConfigPath(p[0], p[1]))));
                case "GETTXTFILE":
                    return Chunks(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(Dir(p[1]), p[0]))));
                case "GETFILELIST":
                    return List(Files(p[0]).Select(f => new[] { Path.GetFileName(f), new FileInfo(f).Length.ToString() }));
                case "GETFILEPLAYTIMELIST":
                    return List(Files(p[0]).Select(f => new[] { (Row("_FILEDIR|" + p[0])?[1] ?? p[0]) + "/" + Path.GetFileName(f), Playtime(f) }));
                case "GETFILEPLAYTIME":
                    return Reply(new[] { Playtime(Path.Combine(Dir(p[1]), p[0])) });
                case "GETFILEEXISTS":
                    return Reply(new[] { File.Exists(Path.Combine(Dir(p[1]), p[0])) ? "1" : "0" });
                case "FILEDELETE":
                    File.Delete(Existing(Path.Combine(Dir(p[1]), p[0])));
                    return Ok;
                case "FILERENAME":
                    File.Move(Existing(Path.Combine(Dir(p[2]), p[0])), Path.Combine(Dir(p[2]), p[1]));
                    return Ok;
                case "GETDIRLIST":
                    string[] files = Files(p[0]);
                    return Reply(new[] { files.Sum(f => new FileInfo(f).Length).ToString(), files.Length.ToString() });
            }
            // The rest is plain state: GETx returns the row x (of the channel given), SETx replaces it.
            string key = name.Length > 3 ? name.Substring(3) : "";
            bool isList = key.EndsWith("LIST");
            ServiceField.TryGetValue(isList ? key.Substring(0, key.Length - 4) : key, out int field);
            if (name.StartsWith("GET"))
            {
                if (isList && field > 0)
                    return List(Out(p[0]).Select(s => new[] { s[0], s[2], s[Index(field, s)] }));
                if (p.Length > 0 && p[0].Length > 0 && rows.Keys.Any(k => k.StartsWith(key + "|")))
                    return Reply(Row(key + "|" + p[0]));
                return Row(key) == null ? null : Reply(Row(key));
            }
            if (!name.StartsWith("SET")) return null;
            if (field > 0 && !isList)
            {
                string[] s = Find(p[0], p[1]);
                if (s == null) return Err(2);
                s[Index(field, s)] = p[2];
                return Ok;
            }
            if (field > 0)
            {
                List<string[]> list = Out(p[0]).ToList();
                for (int i = 0; i < Math.Min(int.Parse(p[1]), list.Count); i++)
                    list[i][Index(field, list[i])] = p[2 + i];
                return Ok;
            }
            if (!Settable.Contains(key) || Row(key) == null) return null;
            if (p.Length == 0) return Err(2);
            Store(key, p);
            if (key == "INPUT") Tune(p);
            return Ok;
        }

        CamMmi Mmi(string slot)
        {
            if (!mmi.ContainsKey(slot))
                mmi[slot] = new CamMmi(slot, () => Row("FLEXCAMSTATUS|" + slot)[11], () =>
                    (Row("FLEXCAMDETAIL|" + slot) ?? new[] { slot, "0" }).Skip(2).Select(id => "CA system 0x" + int.Parse(id).ToString("X4"))
                    .Concat(new[] { "Services decrypted " + outServices.Count(s => s[5] == (int.Parse(slot) + 1).ToString()) }));
            return mmi[slot];
        }

        // A tuner set by SETINPUT reports itself locked there: terrestrial GETINPUTSTATUS gives the
        // new frequency and band, satellite the new IF frequency and symbol rate.
        void Tune(string[] p)
        {
            string type = Row("VERSION")[5 + int.Parse(p[0])];
            int at = type == "1" || type == "5" ? 2 : type == "2" || type == "4" || type == "7" ? 3 : -1;
            string[] status = (string[])Row("INPUTSTATUS|" + p[0])?.Clone();
            if (at < 0 || status == null) return;
            status[1] = "1";
            status[at] = p[1];
            status[at + 1] = p[2];
            Store("INPUTSTATUS", status);
        }

        // Output services are kept in the SETSERVICEADD layout: ch, ch_source, pos, service_id,
        // lcn_table, service_decr, pid_count, pid_value[..], custom_name, rating, custom_provider.
        static int N(string[] s) => int.Parse(s[6]);

        static int Index(int field, string[] s) => field >= 7 ? field + N(s) : field;

        IEnumerable<string[]> Out(string ch) => outServices.Where(s => s[0] == ch).OrderBy(s => int.Parse(s[2]));

        string[] Find(string ch, string pos) => outServices.FirstOrDefault(s => s[0] == ch && s[2] == pos);

        // Input services: ch_source, sid, type, name, pmt, pcr, pid_count, (type, pid, state, lang)[..], provider.
        string[] In(string ch, string sid) => inServices.FirstOrDefault(s => s[0] == ch && s[1] == sid);

        List<string> AddService(string[] p)
        {
            int n = N(p);
            // RESTORESERVICEADD brings the GETSERVICELIST layout: the name, rating and provider
            // come after, with their own RESTORE…LIST.
            if (p.Length == 7 + n) p = p.Concat(new[] { "(null)", "0", "(null)" }).ToArray();
            string[] input = In(p[1], p[3]);
            if (p.Length != 10 + n || input == null || p.Skip(7).Take(n).Any(pid => PidIndex(input, pid) < 0))
                return Err(2);
            outServices.RemoveAll(s => s[0] == p[0] && s[2] == p[2]);
            outServices.Add(p);
            return Ok;
        }

        static int PidIndex(string[] input, string pid) =>
            Enumerable.Range(0, int.Parse(input[6])).Where(j => input[8 + 4 * j] == pid).DefaultIfEmpty(-1).First();

        /// <summary>One GETOUTPUTLIST item: the output service joined with its input service.</summary>
        string[] OutItem(string[] s)
        {
            int n = N(s);
            string[] i = In(s[1], s[3]);
            var item = new List<string> { s[0], s[1], s[2], s[3], s[3], i[2], s[7 + n] == "(null)" ? i[3] : s[7 + n], s[4], s[5], i[4], i[4], i[5], i[5], s[6] };
            foreach (string pid in s.Skip(7).Take(n))
            {
                int j = PidIndex(i, pid);
                item.AddRange(new[] { i[7 + 4 * j], pid, pid, i[9 + 4 * j], i[10 + 4 * j] });
            }
            item.AddRange(new[] { s[8 + n], "0", s[9 + n] == "(null)" ? i[7 + 4 * int.Parse(i[6])] : s[9 + n] });
            return item.ToArray();
        }

        string Dir(string type) => Path.Combine(folder, (Row("_FILEDIR|" + type)?[1] ?? type).TrimStart('/'));

        string ConfigPath(string type, string ch) => Path.Combine(folder, "config", type + "_" + ch);

        string[] Files(string type) => Directory.Exists(Dir(type)) ? Directory.GetFiles(Dir(type)).OrderBy(f => f).ToArray() : new string[0];

        static string Existing(string path) => File.Exists(path) ? path : throw new FileNotFoundException(path);

        List<string> Begin(string length, string path)
        {
            expected = long.Parse(length);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (expected > new DriveInfo(Path.GetDirectoryName(path)).AvailableFreeSpace)
                return Err(31);
            upload = new MemoryStream();
            uploadPath = path;
            return Block("");
        }

        List<string> Block(string base64)
        {
            if (upload == null) return base64.Length == 0 ? Ok : Err(2);
            byte[] bytes = Convert.FromBase64String(base64);
            upload.Write(bytes, 0, bytes.Length);
            if (upload.Length >= expected)
            {
                File.WriteAllBytes(uploadPath, upload.ToArray());
                upload = null;
            }
            return Ok;
        }

        string Percent() => upload == null ? "100" : (upload.Length * 100 / expected).ToString();

        /// <summary>"OK len, data" then the rest in lines of field 0 alone, as GETCONFIGFILE and
        /// GETTXTFILE read them; no line holds "OK" or "ERROR", which the reader would take apart.</summary>
        static List<string> Chunks(string data)
        {
            var lines = new List<string>();
            int at = 0;
            do
            {
                string chunk = data.Substring(at, Math.Min(1000, data.Length - at));
                foreach (string word in new[] { "OK", "ERROR" })
                    if (chunk.IndexOf(word) >= 0) chunk = chunk.Substring(0, chunk.IndexOf(word) + 1);
                lines.Add(at == 0 ? "OK " + data.Length + ", " + chunk : chunk);
                at += chunk.Length;
            }
            while (at < data.Length);
            return lines;
        }

        /// <summary>Play time in seconds as ffprobe reads it; 0 for what has none (or no ffprobe).</summary>
        static string Playtime(string file)
        {
            Existing(file);
            try
            {
                var start = new ProcessStartInfo("ffprobe", "-v error -show_entries format=duration -of csv=p=0 \"" + file + "\"") { RedirectStandardOutput = true, UseShellExecute = false };
                using (Process ffprobe = Process.Start(start))
                {
                    string text = ffprobe.StandardOutput.ReadToEnd().Trim();
                    ffprobe.WaitForExit();
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double s) ? s.ToString("0.###", CultureInfo.InvariantCulture) : "0";
                }
            }
            catch (Win32Exception)
            {
                return "0";
            }
        }

        /// <summary>UDP discovery: the reply to "DISCOVERY" (mac, ip, mask, gateway, product code,
        /// serial), or null; "CONFIG mac, ip, mask, gw" for this unit's MAC sets its network.</summary>
        public string Udp(string message)
        {
            lock (this)
            {
                string[] p = Params(message, out string name);
                string[] net = Row("NETWORK");
                if (name == "DISCOVERY")
                    return string.Join(", ", net.Concat(new[] { Row("VERSION")[3], Serial }));
                if (name == "CONFIG" && p.Length == 4 && string.Equals(p[0], net[0], StringComparison.OrdinalIgnoreCase))
                    Store("NETWORK", p);
                return null;
            }
        }
    }
}
