using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class FrmGainTable : Form
    {
        public void UpdateBangaloreAirlinesRout(object traveller) { }
    }
}
