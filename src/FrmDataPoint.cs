using System.Windows.Forms;

namespace SmithChart
{
    public class FrmDataPoint : Form
    {
    }
}
