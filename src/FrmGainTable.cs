using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmGainTable : Form
    {
        internal void PrintDocument(object sender, System.Drawing.Printing.PrintPageEventArgs e) { }
        public void UpdateBangaloreAirlinesRout(object traveller) { }
    }
}
