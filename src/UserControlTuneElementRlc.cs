using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class UserControlTuneElementRlc : UserControl
    {
        public PictureBox pictureBoxElement;
        public TextBox textBoxMaxValueResistor, textBoxMaxValueInductor, textBoxMaxValueCapacitor;
        public Button btnRemoveControl;
        public event EventHandler MyEvent;
        public event EventHandler MyEvent2;
        public UserControlTuneElementRlc(Element element) { }
        public void ResetMinMax() { }
    }
}
