using System.Windows.Forms;

namespace SmithChart
{
    public class FrmCirclesOverview : Form
    {
        public void SendCirclesToOverviewFN(System.Collections.ArrayList list) { }
        internal void PrintDocument(object sender, System.Drawing.Printing.PrintPageEventArgs e) { }
    }
}
