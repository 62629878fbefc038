/*
 * Applies configured colors to WinForms forms and their controls. The colors are read from
 * AppSetting once, in the static constructor, and stay fixed afterwards. Change_Layout recolors an
 * existing form by walking its control tree to a fixed depth and choosing colors by base type.
 * Change_App_Layout handles a control passed in ControlEventArgs and chooses colors by exact type
 * name, so the two paths can color the same control differently.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace VALLEVEX
{
    public static class cFormStyle
    {       

        public static Color bgColor;
        public static Color ftColor;
        public static Color btnColor;
        public static Color txtColor;
        public static Color pnlColor;

        public static Color dkbgColor;
        public static Color dkftColor;
        public static Color dkbtnColor;
        public static Color dktxtColor;

        
        /// <summary>
        /// This runs on the first use of the class, so settings changed later are not picked up. A
        /// stored 0 counts as unset, because FromArgb(0) would be fully transparent: background and
        /// text fall back to LightYellow, and buttons to a lighter LightYellow.
        /// </summary>
        static cFormStyle()
        {
            bgColor = System.Drawing.Color.FromArgb(AppSetting.FRMBGCLR);
            if (AppSetting.FRMBGCLR == 0)
                bgColor = System.Drawing.Color.LightYellow;

            txtColor = System.Drawing.Color.FromArgb(AppSetting.TXTBGCLR);
            if (AppSetting.TXTBGCLR == 0)
                txtColor = System.Drawing.Color.LightYellow;

            btnColor = System.Drawing.Color.FromArgb(AppSetting.BTNBGCLR);
            if (AppSetting.BTNBGCLR == 0)
                btnColor = System.Windows.Forms.ControlPaint.Light(System.Drawing.Color.LightYellow);
            
        }

        private static void ChangeControlStyle(Control x)
        {
            
            // Grids get the background color on every surface, black grid lines, and a darker
            // shade of the background for selected rows.
            if (x is DataGridView)
            {
                DataGridView DG = (DataGridView)x;
                DG.BackColor = cFormStyle.bgColor;
                DG.GridColor = Color.Black;
                DG.BackgroundColor = cFormStyle.bgColor;
                DG.DefaultCellStyle.BackColor = cFormStyle.bgColor;
                DG.RowsDefaultCellStyle.BackColor = cFormStyle.bgColor;
                DG.RowsDefaultCellStyle.SelectionBackColor = System.Windows.Forms.ControlPaint.Dark(cFormStyle.bgColor);
            }

            // ToolStrips, grids and every other control that is not a Button or TextBox end up
            // with the background color. The ForeColor line below runs for every control, not only
            // in the last branch.
            if (x is Button) 
                x.BackColor = cFormStyle.btnColor;
            else if (x is TextBox)
                x.BackColor = cFormStyle.txtColor;
            else if (x is ToolStrip)
                x.BackColor = cFormStyle.bgColor;
            else 
                x.BackColor = cFormStyle.bgColor;

                x.ForeColor = cFormStyle.ftColor;
        }

        public static void Change_Layout(Form frm)
        {
            frm.BackColor = bgColor;

            // Within the first three levels only leaves are styled: a control with children is
            // descended into but keeps its color. Any fourth-level control is styled whether it
            // has children or not, and deeper controls are not reached.
            foreach (Control c in frm.Controls)
            {
                // A top-level grid, or the control named dgTransactionDetails, is styled as a
                // whole instead of being descended into.
                if (c.HasChildren && !(c is DataGridView) && c.Name!="dgTransactionDetails")
                {
                    foreach (Control x in c.Controls)
                    {
                        if (x.HasChildren)
                        {
                            foreach (Control y in x.Controls)
                            {
                                if (y.HasChildren)
                                {
                                    foreach (Control z in y.Controls)
                                        ChangeControlStyle(z);


                                }
                                else
                                    ChangeControlStyle(y);
                            }
                        }
                        else
                            ChangeControlStyle(x);
                    }
                }
                else
                    ChangeControlStyle(c);
            }
        }

        private static void Change_Style(Control x)
        {
            string _Tag = "";
            if (x.Tag != null)
                _Tag = x.Tag.ToString();

            // Matching the exact runtime type name means that subclasses, such as a control
            // derived from TextBox, match no case and keep their colors. Labels get only the font
            // color.
            switch (x.GetType().ToString())
            {

                case "System.Windows.Forms.ComboBox":
                    x.BackColor = cFormStyle.txtColor;
                    break;


                case "System.Windows.Forms.ListBox":
                    x.BackColor = cFormStyle.txtColor;
                    break;

                case "System.Windows.Forms.TextBox":
                    x.BackColor = cFormStyle.txtColor;
                    break;

                case "System.Windows.Forms.Button":
                    x.BackColor = cFormStyle.btnColor;
                    break;

                case "System.Windows.Forms.Label":
                    x.ForeColor = cFormStyle.ftColor;
                    break;

                case "System.Windows.Forms.GroupBox":
                    x.BackColor = cFormStyle.bgColor;
                    break;

                case "System.Windows.Forms.TabControl":
                    x.BackColor = cFormStyle.bgColor;
                    break;

                case "System.Windows.Forms.TabPage":
                    x.BackColor = cFormStyle.bgColor;
                    break;

                case "System.Windows.Forms.Panel":
                    // Panels tagged MAIN use the panel color, and other panels use the form
                    // background.
                    x.BackColor = _Tag != "MAIN" ? cFormStyle.bgColor : cFormStyle.pnlColor;
                    break;

                case "System.Windows.Forms.FlowLayoutPanel":
                    x.BackColor = _Tag != "MAIN" ? cFormStyle.bgColor : cFormStyle.pnlColor;
                    break;
                case "System.Windows.Forms.MenuStrip":
                    x.BackColor = cFormStyle.pnlColor;
                    break;
                case "System.Windows.Forms.StatusStrip":
                    x.BackColor = cFormStyle.pnlColor;
                    break;
            }
        }

        /// <summary>
        /// Styles the added control and its descendants down to six levels. Unlike Change_Layout,
        /// it styles containers as well as leaves, except at the fifth level, where a control with
        /// children is skipped and only its children are styled.
        /// </summary>
        public static void Change_App_Layout(ControlEventArgs e)
        {
            Control x = e.Control;

            if (!x.HasChildren)
                Change_Style(x);
            else
            {
                Change_Style(x);

                foreach (Control y in x.Controls)
                {
                    if (!y.HasChildren)
                        Change_Style(y);
                    else
                    {
                        Change_Style(y);

                        foreach (Control z in y.Controls)
                        {
                            if (!z.HasChildren)
                                Change_Style(z);
                            else
                            {
                                Change_Style(z);

                                foreach (Control y1 in z.Controls)
                                {
                                    if (!y1.HasChildren)
                                        Change_Style(y1);
                                    else
                                    {
                                        Change_Style(y1);

                                        foreach (Control z1 in y1.Controls)
                                        {
                                            if (!z1.HasChildren)
                                            {
                                                Change_Style(z1);
                                            }
                                            else
                                            {
                                                foreach (Control c1 in z1.Controls)
                                                {
                                                    // A leaf at this level goes through Change_Style
                                                    // twice, which only reassigns the same colors.
                                                    // Children below this level are not visited.
                                                    Change_Style(c1);

                                                    if (!c1.HasChildren)
                                                        Change_Style(c1);
                                                }
                                            }

                                            
                                        }
                                        
                                    }
                                    
                                }

                            }
                        }
                    }
                }
            }
        }


    }
}
