// Stand-in for NUMMRIT (sim_main.exe), the spin-system simulator the program runs through cmd.exe
// (src/SW_main.SimulationMenu.cs) as "sim_main.exe <scratch>/sim_file". Written from the program's writers
// (ss_util.write_spins, put_trans) and readers (get_trans, get_opt, get_at_file).
// sim_file holds four paths: spin system, listing, TRANS01, assigned transitions.
//   - Spin 1/2 only, at most MAX_SPINS spins: exact diagonalisation (Jacobi) in the product basis,
//     block by block of total Mz. Beyond that, or on input it cannot use, a message in the
//     listing and no TRANS01.
//   - Type "n": n equivalent spins; "2*n": two groups of n (AA'). J(k,k) of a "2*n" entry couples
//     its two groups; for two "2*n" entries J(k,l), k<l, couples the like groups and J(l,k) the
//     crossed ones; otherwise J(k,l) couples every spin of entry k with every spin of entry l.
//   - Observed species: that of the first entry. Spins of like species: J I.S and D (3IzSz - I.S);
//     of unlike species: J IzSz and 2D IzSz; lines of other species are not listed.
//   - TRANS01: "<Hz> <intensity> 1.0 <number>" per line, intensity |<b|F-|a>|^2, lines within
//     1e-4 Hz merged, those under 1e-3 of the strongest dropped; numbered by Mz block and
//     eigenvalue order, so a system keeps its numbers when its values change. Then "$$end".
//   - optimize=yes: Gauss-Newton fit (differences of 1e-3) of the flagged shifts and couplings to
//     the lines assigned in the assigned-transitions file, for at most "iterations" steps, until
//     the rms changes by less than "rmslimit"; the fitted values follow "$$end" as
//     "v <entry> <Hz>", "j <entry> <entry> <Hz>", "d <entry> <entry> <Hz>". The other options
//     (autoassign, autoignore, ...) are read but not acted on; the assignments are left as they are.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

static class sim_main
{
    const int MAX_SPINS = 9;  // largest Mz block 126 states: about a second, well within the timeout

    class Entry { public string label, species; public int first, count, halves; }
    class Par { public char kind; public int i, k; public double value; public bool iterate; }
    class Line { public int no; public double freq, intensity; }

    static List<Entry> entries = new List<Entry>();
    static List<Par> pars = new List<Par>();
    static int nspins;

    static int Main(string[] args)
    {
        string[] files = File.ReadAllLines(args[0]);
        using (var listing = new StreamWriter(files[1]))
        {
            try
            {
                Dictionary<string, string> opt = Read(files[0]);
                listing.WriteLine("sim_main stand-in: {0} entries, {1} spins", entries.Count, nspins);
                if (nspins > MAX_SPINS)
                    throw new Exception(nspins + " spins, this stand-in handles at most " + MAX_SPINS);
                bool fit = opt["optimize"] == "yes";
                if (fit)
                    Fit(Assigned(files[3]), int.Parse(opt["iterations"]), Num(opt["rmslimit"]), listing);
                var trans = new List<string>();
                foreach (Line l in Lines())
                    trans.Add(string.Format(CultureInfo.InvariantCulture, "{0:F6} {1:F6} 1.0 {2}", l.freq, l.intensity, l.no));
                listing.WriteLine("{0} lines (Hz, intensity, width, number):", trans.Count);
                trans.ForEach(listing.WriteLine);
                trans.Add("$$end");
                foreach (Par p in pars.Where(p => fit && p.iterate))
                    trans.Add(string.Format(CultureInfo.InvariantCulture, p.kind == 'v' ? "v {1} {3:F6}" : "{0} {1} {2} {3:F6}",
                                            p.kind, p.i, p.k, p.value));
                listing.WriteLine(string.Join(Environment.NewLine, trans.SkipWhile(t => t != "$$end").Skip(1)));
                // Written aside and renamed, so a run killed at the timeout leaves no half file.
                File.WriteAllLines(files[2] + ".tmp", trans);
                File.Delete(files[2]);
                File.Move(files[2] + ".tmp", files[2]);
                return 0;
            }
            catch (Exception e)
            {
                listing.WriteLine("No spectrum: " + e.Message);
                return 1;
            }
        }
    }

    // Reads the spin-system file: the options up to the first blank line, the title after it, then
    // species, shift, coupling and iterate lines by their content.
    static Dictionary<string, string> Read(string path)
    {
        string[] lines = File.ReadAllLines(path);
        var opt = new Dictionary<string, string>();
        int n = 0;
        for (; lines[n].Trim().Length > 0; n++)
        {
            string[] kv = lines[n].TrimStart('#', ' ').Split('=');
            opt[kv[0]] = kv[1].Trim();
        }
        string species = "";
        foreach (string line in lines.Skip(n + 2))
        {
            string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (t.Length == 0 || t[0][0] == '#')
                continue;
            if (t[0].StartsWith("species="))
            {
                species = t[0].Substring(8);
                if (t.Length > 1 && t[1] != "spin=1")
                    throw new Exception("only spin 1/2 (spin=1) is handled: " + line);
            }
            else if (t.Length == 3 && t[2].StartsWith("name="))
            {
                string[] type = t[0].Split('*');
                var e = new Entry { label = t[2].Substring(5), species = species, first = nspins,
                                    halves = type.Length == 2 ? int.Parse(type[0]) : 1, count = int.Parse(type.Last()) };
                nspins += e.halves * e.count;
                entries.Add(e);
                pars.Add(new Par { kind = 'v', i = entries.Count, k = entries.Count, value = Num(t[1]) });
            }
            else if ("vjd".IndexOf(t[0][0]) >= 0)
            {
                int[] ix = Index(t[0].Substring(1));
                Par p = pars.Find(q => q.kind == t[0][0] && q.i == ix[0] && q.k == ix.Last());
                if (p == null)
                    pars.Add(p = new Par { kind = t[0][0], i = ix[0], k = ix.Last() });
                if (t.Length > 1) p.value = Num(t[1]);
                else p.iterate = true;
            }
        }
        return opt;
    }

    // Entry numbers (from 1) of "(label,label)", "(label)" or of digits, one per entry.
    static int[] Index(string s)
    {
        if (s[0] != '(')
            return s.Select(c => c - '0').ToArray();
        return s.Trim('(', ')').Split(',').Select(label =>
        {
            int i = entries.FindIndex(e => e.label == label);
            if (i < 0) throw new Exception("unknown name " + label);
            return i + 1;
        }).ToArray();
    }

    // The spin pairs a coupling cell (i,k) of the file stands for.
    static IEnumerable<int[]> Pairs(int i, int k)
    {
        Entry a = entries[i - 1], b = entries[k - 1];
        for (int s = 0; s < a.halves * a.count; s++)
            for (int t = i == k ? s + 1 : 0; t < b.halves * b.count; t++)
            {
                bool same = s / a.count == t / b.count;
                if (i == k ? a.halves == 1 || !same : a.halves == 1 || b.halves == 1 || same == (i < k))
                    yield return new[] { a.first + s, b.first + t };
            }
    }

    static string Species(int spin)
    {
        return entries.Last(e => e.first <= spin).species;
    }

    // The lines of the current parameter values, weak ones dropped and coinciding ones merged.
    static List<Line> Lines()
    {
        int n = nspins;
        var nu = new double[n];
        double[,] zz = new double[n, n], flip = new double[n, n];
        foreach (Par p in pars)
        {
            if (p.kind == 'v')
                for (int s = 0; s < entries[p.i - 1].halves * entries[p.i - 1].count; s++)
                    nu[entries[p.i - 1].first + s] += p.value;
            else
                foreach (int[] st in Pairs(p.i, p.k))
                {
                    bool like = Species(st[0]) == Species(st[1]);
                    zz[st[0], st[1]] += p.kind == 'j' ? p.value : 2 * p.value;
                    if (like) flip[st[0], st[1]] += p.kind == 'j' ? p.value / 2 : -p.value / 2;
                }
        }
        bool[] observed = Enumerable.Range(0, n).Select(s => Species(s) == entries[0].species).ToArray();
        // Basis state: bit s set when spin s is up; pos is its place in its block of equal Mz.
        var pos = new int[1 << n];
        var blocks = new List<int>[n + 1];
        for (int m = 0; m <= n; m++) blocks[m] = new List<int>();
        for (int st = 0; st < 1 << n; st++)
        {
            int up = Enumerable.Range(0, n).Count(s => (st >> s & 1) == 1);
            pos[st] = blocks[up].Count;
            blocks[up].Add(st);
        }
        var lines = new List<Line>();
        double[] e0 = null;
        double[,] v0 = null;
        int no = 0;
        for (int up = 0; up <= n; up++)
        {
            List<int> block = blocks[up];
            var h = new double[block.Count, block.Count];
            foreach (int st in block)
                for (int s = 0; s < n; s++)
                {
                    double ms = (st >> s & 1) - 0.5;
                    h[pos[st], pos[st]] += nu[s] * ms;
                    for (int t = 0; t < n; t++)
                    {
                        double mt = (st >> t & 1) - 0.5;
                        h[pos[st], pos[st]] += zz[s, t] * ms * mt;
                        if (ms != mt) h[pos[st], pos[st ^ (1 << s | 1 << t)]] += flip[s, t];
                    }
                }
            double[,] v;
            double[] e = Eigen(h, out v);
            // Lines from this block down to the one with one spin fewer up: F- on each vector.
            for (int a = 0; up > 0 && a < block.Count; a++)
            {
                var u = new double[blocks[up - 1].Count];
                foreach (int st in block)
                    for (int s = 0; s < n; s++)
                        if (observed[s] && (st >> s & 1) == 1)
                            u[pos[st ^ 1 << s]] += v[pos[st], a];
                for (int b = 0; b < u.Length; b++, no++)
                {
                    double amp = 0;
                    for (int r = 0; r < u.Length; r++) amp += u[r] * v0[r, b];
                    lines.Add(new Line { no = no + 1, freq = e[a] - e0[b], intensity = amp * amp });
                }
            }
            e0 = e;
            v0 = v;
        }
        var merged = new List<Line>();
        foreach (Line l in lines.OrderBy(l => l.freq))
        {
            Line last = merged.LastOrDefault();
            if (last != null && l.freq - last.freq < 1e-4)
            {
                last.intensity += l.intensity;
                last.no = Math.Min(last.no, l.no);
            }
            else
                merged.Add(l);
        }
        double max = merged.Max(l => l.intensity);
        return merged.Where(l => l.intensity >= 1e-3 * max).ToList();
    }

    // Eigenvalues (ascending) and eigenvectors (columns of v) of the symmetric matrix a, by cyclic
    // Jacobi rotations; a is overwritten.
    static double[] Eigen(double[,] a, out double[,] v)
    {
        int n = a.GetLength(0);
        var w = new double[n, n];
        for (int i = 0; i < n; i++) w[i, i] = 1;
        for (int sweep = 0; sweep < 50; sweep++)
        {
            double off = 0, all = 0;
            for (int p = 0; p < n; p++)
                for (int q = 0; q < n; q++)
                {
                    all += a[p, q] * a[p, q];
                    if (p != q) off += a[p, q] * a[p, q];
                }
            if (off <= 1e-24 * all)
                break;
            for (int p = 0; p < n; p++)
                for (int q = p + 1; q < n; q++)
                {
                    if (a[p, q] == 0) continue;
                    double theta = (a[q, q] - a[p, p]) / (2 * a[p, q]);
                    double t = (theta >= 0 ? 1 : -1) / (Math.Abs(theta) + Math.Sqrt(theta * theta + 1));
                    double c = 1 / Math.Sqrt(t * t + 1), s = t * c;
                    for (int k = 0; k < n; k++)
                    {
                        double kp = a[k, p], kq = a[k, q];
                        a[k, p] = c * kp - s * kq;
                        a[k, q] = s * kp + c * kq;
                    }
                    for (int k = 0; k < n; k++)
                    {
                        double pk = a[p, k], qk = a[q, k];
                        a[p, k] = c * pk - s * qk;
                        a[q, k] = s * pk + c * qk;
                        double wp = w[k, p], wq = w[k, q];
                        w[k, p] = c * wp - s * wq;
                        w[k, q] = s * wp + c * wq;
                    }
                }
        }
        int[] order = Enumerable.Range(0, n).OrderBy(i => a[i, i]).ToArray();
        v = new double[n, n];
        for (int i = 0; i < n; i++)
            for (int k = 0; k < n; k++) v[k, i] = w[k, order[i]];
        return order.Select(i => a[i, i]).ToArray();
    }

    // Observed frequency by line number: the lines "<Hz>   line=<number>" of put_trans.
    static Dictionary<int, double> Assigned(string path)
    {
        var obs = new Dictionary<int, double>();
        if (File.Exists(path))
            foreach (string line in File.ReadAllLines(path))
            {
                string[] t = line.Split(new[] { ' ', '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (t.Length == 3) obs[int.Parse(t[2])] = Num(t[0]);
            }
        return obs;
    }

    static void Fit(Dictionary<int, double> obs, int iterations, double rmslimit, StreamWriter listing)
    {
        List<Par> free = pars.Where(p => p.iterate).ToList();
        double last = double.MaxValue;
        for (int it = 0; ; it++)
        {
            Dictionary<int, double> calc = Lines().ToDictionary(l => l.no, l => l.freq);
            int[] used = obs.Keys.Where(calc.ContainsKey).ToArray();
            double[] r = used.Select(no => obs[no] - calc[no]).ToArray();
            double rms = Math.Sqrt(r.Sum(x => x * x) / Math.Max(1, r.Length));
            listing.WriteLine("iteration {0}: rms {1:F5} Hz over {2} assigned lines", it, rms, r.Length);
            if (it == iterations || r.Length == 0 || Math.Abs(last - rms) < rmslimit)
                return;
            last = rms;
            // Derivatives by differences, then the least-squares step from the normal equations.
            var d = new double[free.Count, r.Length];
            for (int j = 0; j < free.Count; j++)
            {
                free[j].value += 1e-3;
                Dictionary<int, double> moved = Lines().ToDictionary(l => l.no, l => l.freq);
                free[j].value -= 1e-3;
                for (int i = 0; i < r.Length; i++)
                    d[j, i] = moved.ContainsKey(used[i]) ? (moved[used[i]] - calc[used[i]]) / 1e-3 : 0;
            }
            var m = new double[free.Count, free.Count];
            var g = new double[free.Count];
            for (int j = 0; j < free.Count; j++)
                for (int i = 0; i < r.Length; i++)
                {
                    g[j] += d[j, i] * r[i];
                    for (int k = 0; k < free.Count; k++) m[j, k] += d[j, i] * d[k, i];
                }
            double[,] vec;
            double[] val = Eigen(m, out vec);
            // Solved in the eigenvectors of the normal matrix; directions the lines do not fix are
            // left alone.
            for (int k = 0; k < free.Count; k++)
            {
                if (val[k] <= 1e-10 * val.Last()) continue;
                double c = 0;
                for (int j = 0; j < free.Count; j++) c += vec[j, k] * g[j];
                for (int j = 0; j < free.Count; j++) free[j].value += vec[j, k] * c / val[k];
            }
        }
    }

    static double Num(string s)
    {
        return double.Parse(s, CultureInfo.InvariantCulture);
    }
}
