using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmReturnLossGraph : Form
    {
        public void ClearGraph() { }
    }
}
