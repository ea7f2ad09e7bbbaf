// Stand-in for MEXICO (mexico.exe), the exchange lineshape program the program runs through
// cmd.exe (src/SW_main.SimulationMenu.cs) as "mexico.exe <mexico.mch> <mex_out.txt> <mex_1r>", its standard
// output going to sim_out.txt. Written from the program's writer (ss_util.mex_out) and reader
// (ss_util.get_1r). It writes mex_1r as SI little-endian 32-bit integers, point 0 at OFFSET, the
// largest 1e7, and a site table to mex_out.txt. Lineshape shared with dnmr3.exe
// (../shared/Exchange.cs); couplings are left out:
//   - configuration 1 has population 1, configuration 2 the population ratio of the file;
//   - spin j of configuration 1 (position perm1[j]) goes to position perm2[j] of configuration 2
//     at the rate constant, and back at rate constant / population ratio.
// On input it cannot use it prints a message and writes no mex_1r.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

static class mexico
{
    static int Main(string[] args)
    {
        try
        {
            string[] lines = File.ReadAllLines(args[0]);
            // The title may take several lines; the parameters start at "##$SI=".
            int i0 = Array.FindIndex(lines, l => l.StartsWith("##$SI="));
            double[] head = lines.Skip(i0).Take(4).Select(l => Exchange.Num(l.Substring(l.IndexOf('=') + 1))).ToArray();
            int si = (int)head[0];
            double sw = head[1], offset = head[3] * head[2];
            // After the folder line: "ne ne-1 pop", then per configuration its spin letters,
            // permutation, relaxation rates and rows of couplings ending with the shift; then the
            // rate constant. The lines starting with '#' are comments.
            string[][] rows = lines.Skip(i0 + 6).Where(l => l.Trim().Length > 0 && l[0] != '#').Select(Exchange.Tokens).ToArray();
            int ne = (int)Exchange.Num(rows[0][0]), n = rows[1][0].Length, at = 1;
            double pop = Exchange.Num(rows[0][2]);
            var nu = new double[ne * n];
            var r2 = new double[ne * n];
            var m0 = new double[ne * n];
            var perm = new int[ne, n];
            for (int c = 0; c < ne; c++, at += 3 + n)
                for (int j = 0; j < n; j++)
                {
                    perm[c, j] = int.Parse(rows[at + 1][j]);
                    r2[c * n + j] = Exchange.Num(rows[at + 2][j]);
                    nu[c * n + j] = Exchange.Num(rows[at + 3 + j].Last());
                    m0[c * n + j] = c == 0 ? 1 : pop;
                }
            double rate = Exchange.Num(rows[at][0]);
            if (r2.Any(r => !(r > 0 && r < double.PositiveInfinity)) || pop <= 0)
                throw new Exception("relaxation rates and population must be more than 0 and finite");
            var k = new double[ne * n, ne * n];
            for (int j = 0; ne == 2 && j < n; j++)
            {
                k[perm[0, j], n + perm[1, j]] = rate;
                k[n + perm[1, j], perm[0, j]] = rate / pop;
            }

            double[] y = Exchange.Spectrum(nu, m0, r2, k, offset, sw, si);
            using (var w = new BinaryWriter(File.Create(args[2])))
                foreach (double yp in y)
                    w.Write((int)Math.Round(yp * 1e7));
            File.WriteAllLines(args[1], Enumerable.Range(0, ne * n).Select(s => string.Format(
                CultureInfo.InvariantCulture, "configuration {0} spin {1}: {2:F3} Hz, R2 {3} 1/s, population {4}",
                s / n + 1, s % n + 1, nu[s], r2[s], m0[s])));
            Console.WriteLine("mexico stand-in: {0} configurations of {1} spins, rate {2} 1/s, {3} points", ne, n, rate, si);
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("mexico stand-in: no spectrum: " + e.Message);
            return 1;
        }
    }

}
