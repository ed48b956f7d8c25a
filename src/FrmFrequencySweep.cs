using System.Windows.Forms;

namespace SmithChart
{
    public class FrmFrequencySweep : Form
    {
    }
}
