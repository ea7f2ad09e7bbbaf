using System;
using System.Windows.Forms;

namespace SpinWorks
{
    static class Program
    {
        /// <summary>
        /// Starts the main window; a data set named as the first argument is opened by it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // graph_util_2D leaves out a message box under Mono.
            SW_main.mono_runtime = Type.GetType("Mono.Runtime") != null;
            Application.EnableVisualStyles();
            Application.Run(new SW_main(args));
        }
    }
}
