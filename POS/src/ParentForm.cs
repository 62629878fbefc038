using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The base of the POS screens.
    /// </summary>
    public class ParentForm : Form
    {
    }
}
