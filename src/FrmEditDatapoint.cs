using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmEditDatapoint : Form
    {
        public FrmEditDatapoint(int index) { }
    }
}
