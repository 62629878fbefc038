using System.Windows.Forms;

namespace ZalveRix
{
    /// <summary>
    /// The base of the program's plain windows, such as About.
    /// </summary>
    public class BaseForm : Form
    {
    }
}
