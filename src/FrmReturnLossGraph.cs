using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmReturnLossGraph : Form
    {
        internal void PrintDocument(object sender, System.Drawing.Printing.PrintPageEventArgs e) { }
        public void ClearGraph() { }
    }
}
