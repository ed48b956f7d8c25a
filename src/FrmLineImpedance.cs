using System.Windows.Forms;

namespace SmithChart
{
    public class FrmLineImpedance : Form
    {
    }
}
