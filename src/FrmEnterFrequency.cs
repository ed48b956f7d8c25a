using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmEnterFrequency : Form
    {
        public double DFrequency;
    }
}
