using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmGainGraphs : Form
    {
        public void ClearGraph() { }
    }
}
