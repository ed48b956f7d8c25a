using System;
using System.Windows.Forms;

namespace SmithChart
{
    public class UserControlTuneElementLine : UserControl
    {
        public PictureBox pictureBoxElement;
        public TextBox textBoxMaxValueZ0, textBoxMaxValueLambda;
        public Button btnRemoveControl;
        public event EventHandler MyEvent;
        public event EventHandler MyEvent2;
        public UserControlTuneElementLine(Element element) { }
        public void ResetMinMax() { }
    }
}
