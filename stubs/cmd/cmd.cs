// Stand-in for Windows' cmd.exe, for Linux/Mono. It handles exactly the three command lines the
// program builds to run its simulators (src/SW_main.SimulationMenu.cs). Mono hands a command
// line over split by Windows' rules with the quotes removed, so the items are joined again; the
// program is the text up to ".exe", and the rest is split at blanks (so only the module path may
// hold one):
//   /c<module>/sim_main.exe <scratch>/sim_file
//   /c<module>/dnmr3.exe <<folder>/dnmr.mch ><folder>/sim_out.txt
//   /c<module>/mexico.exe <folder>/mexico.mch <folder>/mex_out.txt <folder>/mex_1r ><folder>/sim_out.txt
// An item starting with '<' names the standard input, one starting with '>' the standard output
// (created or emptied); the others are passed on. The program after /c is run under mono in the
// same working directory, by replacing this process (execvp), so the program's timeout Kill()
// reaches the simulator itself.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

static class cmd
{
    [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
    [DllImport("libc", SetLastError = true)] static extern int creat(string path, int mode);
    [DllImport("libc", SetLastError = true)] static extern int dup2(int fd, int fd2);
    [DllImport("libc", SetLastError = true)] static extern int execvp(string file, string[] argv);

    static int Main(string[] args)
    {
        string line = string.Join(" ", args);
        int end = line.IndexOf(".exe") + 4;
        if (!line.StartsWith("/c") || end < 4)
            return Fail("usage: cmd.exe /c<program> [arguments] [<input] [>output]");
        var argv = new List<string> { "mono", line.Substring(2, end - 2) };
        foreach (string a in line.Substring(end).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string file = a.Substring(1);
            if (a[0] == '<' && dup2(open(file, 0), 0) < 0) return Fail("cannot read " + file);
            if (a[0] == '>' && dup2(creat(file, 420), 1) < 0) return Fail("cannot write " + file);  // mode 0644
            if (a[0] != '<' && a[0] != '>') argv.Add(a);
        }
        argv.Add(null);  // execvp's argument list ends with a null pointer
        execvp("mono", argv.ToArray());
        return Fail("cannot run mono " + argv[1]);
    }

    static int Fail(string message)
    {
        Console.Error.WriteLine("cmd.exe: {0} (errno {1})", message, Marshal.GetLastWin32Error());
        return 1;
    }
}
