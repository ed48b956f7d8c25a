using System.Windows.Forms;

namespace SmithChart
{
    public class FrmEditElement : Form
    {
    }
}
