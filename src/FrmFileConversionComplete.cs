using System.Windows.Forms;

namespace SmithChart
{
    public class FrmFileConversionComplete : Form
    {
    }
}
