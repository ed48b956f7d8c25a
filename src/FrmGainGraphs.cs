using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmGainGraphs : Form
    {
        internal void PrintDocument(object sender, System.Drawing.Printing.PrintPageEventArgs e) { }
        public void ClearGraph() { }
    }
}
