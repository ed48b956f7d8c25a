using System.Windows.Forms;

namespace SmithChart
{
    public class FrmCirclesOverview : Form
    {
    }
}
