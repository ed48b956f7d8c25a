using System.Windows.Forms;

namespace SmithChart
{
    public class FrmInfoWindow : Form
    {
    }
}
