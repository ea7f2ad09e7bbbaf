// Stand-in for DNMR3 (dnmr3.exe), the exchange lineshape program the program runs through
// cmd.exe (src/SW_main.SimulationMenu.cs) with dnmr.mch (written by ss_util.dnmr_out) on its standard input
// and its standard output going to sim_out.txt. Written from the program's writer and reader.
// It writes the spectrum to C:/Temp/dnmr.out relative to the working directory, as the program
// reads it: SI lines "<Hz> <intensity>", point 0 at the offset, the largest intensity 1
// (ss_util.get_sim). Lineshape shared with mexico.exe (../shared/Exchange.cs):
//   - each site is a group of equivalent spins, weighted by its size; couplings are left out;
//   - mutual exchange: with each permutation, site j goes to site ie[j] at the rate constant;
//   - non-mutual: site j of configuration c goes to site j of configuration d at rc[c][d], and
//     back at rc[c][d]*pop[c]/pop[d]; the populations weight the configurations.
// On input it cannot use it prints a message and writes no dnmr.out.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

static class dnmr3
{
    static int Main()
    {
        try
        {
            string[] lines = Console.In.ReadToEnd().Split('\n');
            int[] card = Ints(lines[0]);
            int nspins = card[1], nconfig = card[2], nmes = card[4];
            bool mu = card[3] == 1;
            int[] size = nmes != nspins ? Ints(lines[1]) : Enumerable.Repeat(1, nmes).ToArray();
            // The title may take several lines, so the values are counted from the end.
            int sets = mu ? 1 : nconfig, pairs = nconfig * (nconfig - 1) / 2;
            int count = sets * (nmes + nmes * (nmes - 1) / 2) + (mu ? (nconfig - 1) * nmes : 0)
                        + 5 + (mu ? 0 : nconfig) + 1 + (mu ? 1 : pairs);
            string[] all = lines.Skip(nmes != nspins ? 2 : 1).SelectMany(Exchange.Tokens).ToArray();
            double[] v = all.Skip(all.Length - count).Select(Exchange.Num).ToArray();
            int at = 0;
            var w = new double[sets, nmes];
            for (int c = 0; c < sets; c++)
            {
                for (int j = 0; j < nmes; j++) w[c, j] = v[at++];
                at += nmes * (nmes - 1) / 2;  // couplings, left out
            }
            var perm = new int[nconfig, nmes];
            for (int c = 1; mu && c < nconfig; c++)
                for (int j = 0; j < nmes; j++) perm[c, j] = (int)v[at++] - 1;
            double offset = v[at + 2], sw = v[at + 3];
            int si = (int)v[at + 4];
            at += 5;
            double[] pop = mu ? new double[] { 1 } : v.Skip(at).Take(nconfig).ToArray();
            if (!mu) at += nconfig;
            double t2 = v[at++];
            if (t2 <= 0 || sets * nmes == 0 || pop.Any(p => p <= 0))
                throw new Exception("T2, the number of sites and the populations must be more than 0");

            int n = sets * nmes;
            double[] nu = new double[n], m0 = new double[n], r2 = new double[n];
            var k = new double[n, n];
            for (int c = 0; c < sets; c++)
                for (int j = 0; j < nmes; j++)
                {
                    nu[c * nmes + j] = w[c, j];
                    m0[c * nmes + j] = pop[c] * size[j];
                    r2[c * nmes + j] = 1 / t2;
                }
            for (int c = 1; mu && c < nconfig; c++)
                for (int j = 0; j < nmes; j++)
                {
                    if (size[perm[c, j]] != size[j])
                        throw new Exception("permutation " + (c + 1) + " maps sites of different sizes");
                    if (perm[c, j] != j) k[j, perm[c, j]] += v[at];
                }
            for (int c = 0; !mu && c < nconfig; c++)
                for (int d = c + 1; d < nconfig; d++, at++)
                    for (int j = 0; j < nmes; j++)
                    {
                        k[c * nmes + j, d * nmes + j] = v[at];
                        k[d * nmes + j, c * nmes + j] = v[at] * pop[c] / pop[d];
                    }

            Console.WriteLine("dnmr3 stand-in: {0} sites, {1} points, T2 {2} s", n, si, t2);
            for (int s = 0; s < n; s++)
                Console.WriteLine("site {0}: {1:F3} Hz, weight {2}", s + 1, nu[s], m0[s]);
            double[] y = Exchange.Spectrum(nu, m0, r2, k, offset, sw, si);
            string outfile = "C:" + Path.DirectorySeparatorChar + "Temp" + Path.DirectorySeparatorChar + "dnmr.out";
            File.WriteAllLines(outfile, y.Select((yp, p) =>
                string.Format(CultureInfo.InvariantCulture, "{0:F4} {1:F8}", offset - p * sw / si, yp)));
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("dnmr3 stand-in: no spectrum: " + e.Message);
            return 1;
        }
    }

    static int[] Ints(string line)
    {
        return Exchange.Tokens(line).Select(int.Parse).ToArray();
    }
}
