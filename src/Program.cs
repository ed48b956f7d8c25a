using System;
using System.Windows.Forms;

namespace SmithChart
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new FormMain());
        }
    }
}
