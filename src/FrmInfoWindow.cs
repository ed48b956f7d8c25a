using System.Windows.Forms;

namespace SmithChart
{
    public class FrmInfoWindow : Form
    {
        internal void PrintDocumentFileInfo(object sender, System.Drawing.Printing.PrintPageEventArgs e) { }
        internal void PrintDocument(object sender, System.Drawing.Printing.PrintPageEventArgs e) { }
    }
}
