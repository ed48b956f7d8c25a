using System.Windows.Forms;

namespace SmithChart
{
    public class FrmSettings : Form
    {
    }
}
