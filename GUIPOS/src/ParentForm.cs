using System.Windows.Forms;

namespace GUIPOS
{
    /// <summary>
    /// The base of the POS screens; Change_Layout gives the form the program's colours.
    /// </summary>
    public class ParentForm : Form
    {
        public void Change_Layout()
        {
            VALLEVEX.cFormStyle.Change_Layout(this);
        }
    }
}
