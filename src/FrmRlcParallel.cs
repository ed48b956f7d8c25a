using System.Windows.Forms;

namespace SmithChart
{
    public class FrmRlcParallel : Form
    {
    }
}
