using System;
using System.Windows.Forms;

namespace PrecTempNS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new PrecTempMainForm());
        }
    }
}
