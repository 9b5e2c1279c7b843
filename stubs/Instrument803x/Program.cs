// Stand-in for one networked 803x fit-test instrument: it answers the XML commands of the 803x driver
// (003 PortaCount.cs) on TCP port 3603 and the runtime query on port 3602 of a loopback address.
// Fit tests, daily checks and real-time counts run inside it, one instrument second per tick, and
// every count and fit factor comes from its own simulated particle concentrations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace Instrument803xStandIn
{
    class Program
    {
        static int Main(string[] args)
        {
            var o = new Dictionary<string, string> {
                { "address", "127.0.0.1" }, { "port", "3603" }, { "runtime-port", "3602" },
                { "serial", "8030123456" }, { "model", "8030" }, { "firmware", "3.1.0" },
                { "locked-by", "" }, { "tick", "1000" }, { "ambient", "6000" }, { "fit", "2000" }, { "hours", "1200" } };
            for (int i = 0; i < args.Length; i += 2)
            {
                string key = args[i].TrimStart('-');
                if (!o.ContainsKey(key) || i + 1 == args.Length)
                {
                    Console.Error.WriteLine("usage: mono Instrument803xStandIn.exe [--" + string.Join(" V] [--", o.Keys) + " V]");
                    return 2;
                }
                o[key] = args[i + 1];
            }
            var unit = new Unit(o);
            IPAddress address = IPAddress.Parse(o["address"]);
            try
            {
                Serve(new TcpListener(address, int.Parse(o["port"])), unit.Answer, "</MAIN>");
                Serve(new TcpListener(address, int.Parse(o["runtime-port"])), unit.Runtime, "\n");
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
            Console.WriteLine("803x stand-in {0} (model {1}, firmware {2}) listening on {3}:{4} and :{5}",
                o["serial"], o["model"], o["firmware"], o["address"], o["port"], o["runtime-port"]);
            int tick = int.Parse(o["tick"]);
            while (true)
            {
                Thread.Sleep(tick);
                unit.Second();
            }
        }

        // Accepts connections; each gets its own thread that answers every command ending in 'end'.
        static void Serve(TcpListener listener, Func<string, string, string> answer, string end)
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Session(client, answer, end)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static void Session(TcpClient client, Func<string, string, string> answer, string end)
        {
            string host = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
            NetworkStream stream = client.GetStream();
            var buffer = new byte[65536];
            var text = new StringBuilder();
            try
            {
                int n, i;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    text.Append(Encoding.UTF8.GetString(buffer, 0, n));
                    while ((i = text.ToString().IndexOf(end, StringComparison.Ordinal)) >= 0)
                    {
                        string command = text.ToString(0, i + end.Length).Trim();
                        text.Remove(0, i + end.Length);
                        // The driver reads each reply with a single Read, so it goes out in one write.
                        byte[] reply = Encoding.UTF8.GetBytes(answer(command, host));
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                client.Close();
            }
        }
    }

    class Phase
    {
        public string Status;
        public int Seconds;
        public int Group;   // fit test: exercise index; daily check: index of the check's first phase
        public Phase(string status, int seconds, int group) { Status = status; Seconds = seconds; Group = group; }
    }

    class Unit
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        readonly object sync = new object();
        readonly Random rnd = new Random();
        readonly string serial, model, firmware;
        readonly double baseAmbient, subjectFit, hours;
        string fitproString = "", unitNumber = "1", lockOwner;
        long seconds;
        double ambNow, maskNow;

        Dictionary<string, string> people, respirator, protocol;
        bool endOnUnachievable;

        // fit test
        List<Phase> ftPhases = new List<Phase>();
        int ftIdx, ftSec, nEx, lastEx;
        bool ftRunning, ftDone, ftN95;
        string ftError = "NONE";
        double sum, passLevel, overall;
        int samples;
        List<KeyValuePair<int, double>> ambientMeans = new List<KeyValuePair<int, double>>();
        string[] exName = new string[12], exStatus = new string[12];
        bool[] exclude = new bool[12];
        int[] maskPhase = new int[12];
        double[] maskMean = new double[12], exFF = new double[12], exLeak = new double[12];

        // daily check
        Dictionary<string, string> dcLimits = new Dictionary<string, string>();
        List<Phase> dcPhases = new List<Phase>();
        int dcIdx, dcSec;
        bool dcRunning, dcDone, dcHold, dcN95;
        string dcFail;
        double particleCount, zeroCount, maxFF, maxAmb, ratio;
        bool particlePass, zeroPass, maxFFPass, classifierPass;

        // real time
        bool rtRunning, rtN95, rtCount;
        int rtSec;
        double rtFF;

        public Unit(Dictionary<string, string> o)
        {
            serial = o["serial"];
            model = o["model"];
            firmware = o["firmware"];
            lockOwner = o["locked-by"] == "" ? null : o["locked-by"];
            baseAmbient = D(o["ambient"]);
            subjectFit = D(o["fit"]);
            hours = D(o["hours"]);
            for (int i = 0; i < 12; i++) exName[i] = "";
        }

        static double D(string s) { return double.Parse(s.Trim(), inv); }
        static bool B(string s) { return s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase); }
        static string F(double v) { return v.ToString("0.0", inv); }
        static string T(string tag, object value) { return "<" + tag + ">" + value + "</" + tag + ">"; }

        // Particles per cc reaching the counter from the room; in N95 mode only the size band the
        // classifier lets through (about 5 %) is counted.
        double Ambient(bool n95)
        {
            // A real instrument counts the particles in the air it draws in. Here each reading is
            // drawn at random within five percent of the configured ambient level. With the
            // default 6000 that gives 5700 to 6300, or 285 to 315 in N95 mode.
            double c = baseAmbient * (0.95 + 0.1 * rnd.NextDouble());
            return n95 ? c * 0.05 : c;
        }

        string LockState(string host)
        {
            return lockOwner == null ? "UNLOCK" : lockOwner == host ? "REMOTE" : "LOCAL";
        }

        public string Runtime(string command, string host)
        {
            lock (sync)
                return command == "RSRTLSVC" ? ((int)(hours + seconds / 3600.0)).ToString(inv) : "ERROR";
        }

        public string Answer(string command, string host)
        {
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(command);
            }
            catch (XmlException)
            {
                return "<MAIN><ERROR>BAD_COMMAND</ERROR></MAIN>";
            }
            var group = doc.DocumentElement.FirstChild as XmlElement;
            if (group == null) return "<MAIN><ERROR>BAD_COMMAND</ERROR></MAIN>";
            var reply = new StringBuilder("<MAIN><" + group.Name + ">");
            lock (sync)
            {
                foreach (XmlElement e in group.ChildNodes.OfType<XmlElement>())
                {
                    // Only the host holding the lock may run the unit; everyone may read its identity and lock.
                    string r = group.Name != "SYSTEM" && lockOwner != null && lockOwner != host ? "ERROR_LOCKED" : Do(group.Name, e, host);
                    reply.Append(e.Name == "ALL" ? r : T(e.Name, r));
                }
            }
            return reply.Append("</" + group.Name + "></MAIN>").ToString();
        }

        string Do(string group, XmlElement e, string host)
        {
            string v = e.InnerText;
            bool write = e.Attributes.Count > 0 && e.Attributes[0].Value.ToUpperInvariant() == "WRITE";
            switch (group + "/" + e.Name)
            {
                case "SYSTEM/ALL":
                    return T("SERIAL_NUMBER", serial) + T("MODEL_NUMBER", model) + T("BUILD_STRING", firmware)
                        + T("UNIT_NUMBER", unitNumber) + T("FITPRO_STRING", fitproString) + T("LOCK", LockState(host));
                case "SYSTEM/FITPRO_STRING":
                    if (write) fitproString = v;
                    return fitproString;
                case "SYSTEM/UNIT_NUMBER":
                    if (write) unitNumber = v;
                    return unitNumber;
                case "SYSTEM/LOCK":
                    if (write && v == "REMOTE" && lockOwner == null) lockOwner = host;
                    if (write && v == "UNLOCK" && lockOwner == host) lockOwner = null;
                    return LockState(host);
                case "DATABASE/NEW_TEMP_DATABASE":
                case "DATABASE/DELETE_DATABASE":
                    people = respirator = protocol = null;
                    return "OK";
                case "DATABASE/PEOPLE":
                    people = Fields(e);
                    return T("PEOPLEID", people["PEOPLEID"]);
                case "DATABASE/RESPIRATOR":
                    respirator = Fields(e);
                    return T("RESPIRATORID", respirator["RESPIRATORID"]);
                case "DATABASE/PROTOCOL":
                    protocol = Fields(e);
                    return T("PROTOCOLID", protocol["PROTOCOLID"]);
                case "FITTEST/PEOPLEID":
                case "FITTEST/PROTOCOLID":
                case "FITTEST/RESPIRATORID":
                case "FITTEST/MASKSIZE":
                case "FITTEST/OPERATOR":
                    return v;
                case "FITTEST/OVERALL_FF_UNACHIEVABLE_ENABLE":
                    endOnUnachievable = B(v);
                    return v;
                case "FITTEST/START":
                    return StartFitTest();
                case "FITTEST/STOP":
                    ftRunning = false;
                    return "OK";
                case "FITTEST/ALL":
                    return FitTestAll();
                case "DAILYCHECK/START":
                    return StartDailyCheck();
                case "DAILYCHECK/STOP":
                    dcRunning = dcDone = false;
                    dcHold = true;
                    dcFail = null;
                    return "OK";
                case "DAILYCHECK/RETRY":
                    if (dcRunning) dcIdx = dcPhases[dcIdx].Group;
                    dcSec = 0;
                    goto case "DAILYCHECK/CONTINUE";
                case "DAILYCHECK/CONTINUE":
                    dcHold = false;
                    dcFail = null;
                    return "OK";
                case "DAILYCHECK/ALL":
                    return DailyCheckAll();
                case "REALTIME/N95_ENABLE":
                    rtN95 = B(v);
                    return "OK";
                case "REALTIME/COUNT_MODE":
                    rtCount = B(v);
                    return "OK";
                case "REALTIME/START":
                    rtRunning = true;
                    rtSec = 0;
                    rtFF = ambNow = maskNow = 0;
                    return "OK";
                case "REALTIME/STOP":
                    rtRunning = false;
                    return "OK";
                case "REALTIME/ALL":
                    string state = !rtRunning ? "IDLE" : rtCount ? "COUNT_MODE" : rtSec % 10 < 5 ? "AMBIENT_SAMPLE" : "MASK_SAMPLE";
                    // LOW_ALCOHOL_WARNING is always false in this stub, in this reply as in the
                    // fit test and daily check replies. A real instrument sets it when its alcohol
                    // runs low.
                    return T("MESSAGE", state) + T("STATUS", state) + T("FITFACTOR", F(rtFF)) + T("AMB_CONC", F(ambNow))
                        + T("MASK_CONC", F(maskNow)) + T("N95_ENABLE", rtN95.ToString().ToLowerInvariant())
                        + T("LOW_ALCOHOL_WARNING", "false") + T("COUNT_MODE", rtCount.ToString().ToLowerInvariant());
            }
            if (group == "DAILYCHECK" && write)
            {
                dcLimits[e.Name] = v;
                return "OK";
            }
            return "ERROR_UNKNOWN_COMMAND";
        }

        static Dictionary<string, string> Fields(XmlElement e)
        {
            return e.ChildNodes.OfType<XmlElement>().ToDictionary(c => c.Name, c => c.InnerText);
        }

        // One instrument second for everything that is running.
        public void Second()
        {
            lock (sync)
            {
                seconds++;
                if (ftRunning) FitTestSecond();
                if (dcRunning && !dcHold) DailyCheckSecond();
                if (rtRunning) RealtimeSecond();
            }
        }

        string StartFitTest()
        {
            if (people == null || respirator == null || protocol == null) return "ERROR_NO_DATABASE";
            Func<string, int> p = k => (int)D(protocol[k]);
            bool fast = protocol["ALGORITHM"] == "1";
            ftN95 = B(protocol["N95ENABLE"]);
            passLevel = D(respirator["FFPASSLEVEL"]);
            for (nEx = 0; nEx < 12 && protocol["EXERCISE" + (nEx + 1)] != ""; nEx++)
            {
                exName[nEx] = protocol["EXERCISE" + (nEx + 1)];
                exclude[nEx] = B(protocol["EXCLUDE" + (nEx + 1)]);
            }
            if (nEx == 0) return "ERROR_NO_EXERCISES";
            ftPhases.Clear();
            for (int i = 0; i < nEx; i++)
            {
                // The original method samples the ambient air before every exercise; fast fit only
                // before the first one. Both take a last ambient sample after the last exercise.
                if (i == 0 || !fast) AddAmbient(i);
                if (i == 0 || !fast) AddPhase(ftPhases, "MASK_PURGE", p("MASKPURGE"), i);
                AddPhase(ftPhases, "MASK_SAMPLE", Math.Max(1, p("MASKSAMPLE" + (i + 1))), i);
                exStatus[i] = "IDLE";
                exFF[i] = 0;
                maskPhase[i] = -1;
                // How well the mask seals during this exercise (the ratio of outside to inside air).
                exLeak[i] = subjectFit * (0.7 + 0.6 * rnd.NextDouble());
            }
            AddAmbient(nEx - 1);
            for (int i = nEx; i < 12; i++) exName[i] = "";
            ambientMeans.Clear();
            ftIdx = ftSec = samples = 0;
            sum = overall = ambNow = maskNow = 0;
            ftError = "NONE";
            ftDone = false;
            ftRunning = true;
            return "OK";
        }

        void AddAmbient(int exercise)
        {
            AddPhase(ftPhases, "AMBIENT_PURGE", (int)D(protocol["AMBIENTPURGE"]), exercise);
            AddPhase(ftPhases, "AMBIENT_SAMPLE", Math.Max(1, (int)D(protocol["AMBIENTSAMPLE"])), exercise);
        }

        static void AddPhase(List<Phase> phases, string status, int secs, int group)
        {
            if (secs > 0 || status == "ATTACH_HEPA") phases.Add(new Phase(status, secs, group));
        }

        void FitTestSecond()
        {
            Phase p = ftPhases[ftIdx];
            double amb = Ambient(ftN95);
            if (p.Status.StartsWith("AMBIENT")) ambNow = amb;
            else maskNow = amb / exLeak[p.Group];
            if (p.Status.EndsWith("SAMPLE"))
            {
                sum += p.Status == "MASK_SAMPLE" ? maskNow : ambNow;
                samples++;
            }
            if (++ftSec < p.Seconds) return;
            if (p.Status == "AMBIENT_SAMPLE") ambientMeans.Add(new KeyValuePair<int, double>(ftIdx, sum / samples));
            if (p.Status == "MASK_SAMPLE")
            {
                maskMean[p.Group] = sum / samples;
                maskPhase[p.Group] = ftIdx;
            }
            bool sampled = samples > 0;
            ftSec = samples = 0;
            sum = 0;
            lastEx = p.Group;
            if (sampled && GradeExercises()) return;
            if (++ftIdx == ftPhases.Count) FinishFitTest("NONE");
        }

        // Fit factor of each sampled exercise: the ambient concentration (mean of the samples just
        // before and after it, when there is one after) over its mask concentration. The overall
        // fit factor is the harmonic mean of the exercises that are not excluded.
        bool GradeExercises()
        {
            double inverseSum = 0;
            int counted = 0, total = 0;
            string error = null;
            for (int i = 0; i < nEx; i++)
            {
                if (!exclude[i]) total++;
                if (maskPhase[i] < 0) continue;
                double before = ambientMeans.Last(a => a.Key < maskPhase[i]).Value;
                var after = ambientMeans.Where(a => a.Key > maskPhase[i]).ToList();
                exFF[i] = (after.Count > 0 ? (before + after[0].Value) / 2 : before) / maskMean[i];
                exStatus[i] = exFF[i] >= passLevel ? "PASS" : "FAIL";
                if (exclude[i]) continue;
                inverseSum += 1 / exFF[i];
                counted++;
                if (exStatus[i] == "FAIL" && B(protocol["ENDONEXFFFAIL"])) error = "ERROR_EXERCISE_FAIL";
            }
            overall = counted > 0 ? counted / inverseSum : 0;
            // Even if every exercise still to come were perfect, the overall could not reach the pass level.
            if (error == null && endOnUnachievable && counted > 0 && total / inverseSum < passLevel) error = "ERROR_OVERALL_FF_UNACHIEVABLE";
            if (error != null) FinishFitTest(error);
            return error != null;
        }

        void FinishFitTest(string error)
        {
            ftRunning = false;
            ftDone = true;
            ftError = error;
        }

        string FitTestAll()
        {
            int ex = ftRunning ? ftPhases[ftIdx].Group : lastEx;
            int total = ftPhases.Where(x => x.Group == ex).Sum(x => x.Seconds);
            int elapsed = ftRunning ? ftPhases.Take(ftIdx).Where(x => x.Group == ex).Sum(x => x.Seconds) + ftSec : total;
            bool lowParticle = ambientMeans.Any(a => a.Value < passLevel);
            var r = new StringBuilder();
            r.Append(T("NEWDATA", ftRunning.ToString().ToLowerInvariant()) + T("MSG_MAIN", exName[ex]));
            r.Append(T("FF_OVERALL_STATUS", !ftDone ? "IDLE" : ftError == "NONE" && overall >= passLevel ? "PASS" : "FAIL"));
            r.Append(T("FF_OVERALL", F(overall)) + T("AMB_CONC_STATUS", lowParticle ? "LOW" : "OK") + T("AMB_CONC", F(ambNow)));
            r.Append(T("MASK_CONC_STATUS", "OK") + T("MASK_CONC", F(maskNow)));
            r.Append(T("STATUS", ftRunning ? ftPhases[ftIdx].Status : "IDLE"));
            r.Append(T("PROGRESS_PERCENT", total > 0 ? elapsed * 100 / total : 0) + T("FF_PASSLEVEL", passLevel));
            r.Append(T("EXERCISE_NUMBER", ex) + T("SECONDS", elapsed) + T("TOTAL_SECONDS", total));
            r.Append(T("DONE", ftDone.ToString().ToLowerInvariant()) + T("LOW_ALCOHOL_WARNING", "false"));
            r.Append(T("LOW_PARTICLE_WARNING", lowParticle.ToString().ToLowerInvariant()) + T("ERROR", ftError));
            for (int i = 0; i < 12; i++)
            {
                r.Append("<EXERCISE>" + T("INDEX", i) + T("NAME", exName[i]) + T("FITFACTOR", F(i < nEx ? exFF[i] : 0)));
                r.Append(T("STATUS", i < nEx ? exStatus[i] : "IDLE") + T("EXCLUDE", (i < nEx && exclude[i]).ToString().ToLowerInvariant()) + "</EXERCISE>");
            }
            return r.ToString();
        }

        string StartDailyCheck()
        {
            dcN95 = B(dcLimits["N95_ENABLE"]);
            dcPhases.Clear();
            AddCheck("PARTICLE_MASK_PURGE", "PARTICLE_MASK_SAMPLE");
            if (dcN95) AddCheck("CLASSIFIER_AMB_PURGE_HV_OFF", "CLASSIFIER_AMB_SAMPLE_HV_OFF");
            AddCheck("ATTACH_HEPA", "ZERO_MASK_PURGE", "ZERO_MASK_SAMPLE");
            AddCheck("MAXFF_AMB_PURGE", "MAXFF_AMB_SAMPLE", "MAXFF_MASK_PURGE", "MAXFF_MASK_SAMPLE");
            dcIdx = dcSec = samples = 0;
            sum = 0;
            particlePass = zeroPass = maxFFPass = classifierPass = dcDone = false;
            particleCount = zeroCount = maxFF = ratio = 0;
            dcFail = null;
            dcRunning = true;
            return "OK";
        }

        void AddCheck(params string[] steps)
        {
            int first = dcPhases.Count;
            foreach (string s in steps) AddPhase(dcPhases, s, s == "ATTACH_HEPA" ? 0 : s.EndsWith("PURGE") ? 4 : 10, first);
        }

        void DailyCheckSecond()
        {
            Phase p = dcPhases[dcIdx];
            // The zero and max fit factor checks sample through the HEPA filter on the mask tube.
            double c = Ambient(dcN95 && !p.Status.StartsWith("CLASSIFIER"));
            if (p.Status.StartsWith("CLASSIFIER")) c *= 0.001;
            if (p.Status.StartsWith("ZERO") || p.Status.StartsWith("MAXFF_MASK")) c *= 2e-6 * (0.5 + rnd.NextDouble());
            if (p.Status.Contains("AMB")) ambNow = c;
            else maskNow = c;
            if (p.Status.Contains("SAMPLE"))
            {
                sum += c;
                samples++;
            }
            if (++dcSec < p.Seconds) return;
            double mean = samples > 0 ? sum / samples : 0, counted = sum;
            dcSec = samples = 0;
            sum = 0;
            switch (p.Status)
            {
                case "PARTICLE_MASK_SAMPLE":
                    particleCount = mean;
                    particlePass = mean >= D(dcLimits["PARTICLE_LIMIT"]);
                    if (!particlePass) dcFail = "PARTICLE_FAIL";
                    break;
                case "CLASSIFIER_AMB_SAMPLE_HV_OFF":
                    ratio = mean / particleCount;
                    classifierPass = ratio <= D(dcLimits["CLASSIFIER_LIMIT"]);
                    if (!classifierPass) dcFail = "CLASSIFIER_FAIL";
                    break;
                case "ZERO_MASK_SAMPLE":
                    zeroCount = counted;
                    zeroPass = counted <= D(dcLimits["ZERO_LIMIT"]);
                    if (!zeroPass) dcFail = "ZERO_FAIL";
                    break;
                case "MAXFF_AMB_SAMPLE":
                    maxAmb = mean;
                    break;
                case "MAXFF_MASK_SAMPLE":
                    maxFF = maxAmb / mean;
                    maxFFPass = maxFF >= D(dcLimits["MAXFF_LIMIT"]);
                    if (!maxFFPass) dcFail = "MAXFF_FAIL";
                    break;
            }
            // A failed check waits for RETRY (or CONTINUE), which runs it again from its first step.
            if (dcFail != null)
            {
                dcIdx = p.Group;
                dcHold = true;
            }
            else if (++dcIdx == dcPhases.Count)
            {
                dcRunning = false;
                dcDone = true;
            }
            else if (dcPhases[dcIdx].Status == "ATTACH_HEPA")
            {
                dcHold = true;
            }
        }

        string DailyCheckAll()
        {
            int group = dcRunning ? dcPhases[dcIdx].Group : 0;
            var g = dcPhases.Where(x => x.Group == group);
            string status = dcFail ?? (dcRunning ? dcPhases[dcIdx].Status : dcDone ? "DONE" : "IDLE");
            Func<bool, string> b = x => x.ToString().ToLowerInvariant();
            return T("STATUS", status) + T("DONE", b(dcDone)) + T("PARTICLE_PASS", b(particlePass)) + T("ZERO_PASS", b(zeroPass))
                + T("MAXFF_PASS", b(maxFFPass)) + T("SECONDS", dcRunning ? g.TakeWhile(x => x != dcPhases[dcIdx]).Sum(x => x.Seconds) + dcSec : 0)
                + T("TOTAL_SECONDS", g.Sum(x => x.Seconds)) + T("LOW_ALCOHOL_WARNING", "false")
                + T("PARTICLE_COUNT", F(particleCount)) + T("ZERO_COUNT", F(zeroCount)) + T("MAX_FITFACTOR", F(maxFF))
                + T("AMB_CONC", F(ambNow)) + T("MASK_CONC", F(maskNow)) + T("CLASSIFIER_PASS", b(classifierPass))
                + T("CLASSIFIER_RATIO", ratio.ToString("0.000", inv));
        }

        // Real-time fit factor: five seconds on the ambient tube, then five on the mask tube, the fit
        // factor being the last ambient over the current mask concentration. Count mode only counts
        // the air at the sample tube.
        void RealtimeSecond()
        {
            double amb = Ambient(rtN95);
            if (rtCount) ambNow = amb;
            else if (rtSec % 10 < 5) ambNow = amb;
            else
            {
                maskNow = amb / subjectFit;
                rtFF = ambNow / maskNow;
            }
            rtSec++;
        }
    }
}
