using System.Windows.Forms;

namespace SmithChart
{
    public class FrmNormalizeNotNormalize : Form
    {
    }
}
