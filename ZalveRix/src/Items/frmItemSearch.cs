/*
 * Builds the search form in code. Enter in the code box asks DAL.Item for the trimmed code and
 * binds the answer to the grid as a list of at most one item. A double-click copies that row's
 * ItemCode and Expired into the cMessenger kept from the constructor, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalveRix.Items
{
    /// <summary>
    /// Looks an item up by the code typed (Enter); a double-click on the grid hands the item back
    /// through the messenger and closes the search.
    /// </summary>
    public class frmItemSearch : Form
    {
        cMessenger Msg;
        TextBox txtCode = new TextBox { Dock = DockStyle.Top };
        DataGridView dgItems = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public frmItemSearch(ref cMessenger Msg, int Mode)
        {
            this.Msg = Msg;
            Text = "بحث عن صنف";
            // The grid is added before the text box because WinForms docks the last-added control
            // first; in the other order the fill grid would take the whole form and lie under the
            // top box.
            Controls.Add(dgItems);
            Controls.Add(txtCode);
            txtCode.KeyDown += txtCode_KeyDown;
            dgItems.DoubleClick += dgItems_DoubleClick;
        }

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Entity.item itm = new DAL.Item().ItemQuery(txtCode.Text.Trim());
                // A miss binds an empty list, so the earlier result is cleared rather than left on
                // screen.
                dgItems.DataSource = itm == null ? new List<Entity.item>() : new List<Entity.item> { itm };
            }
        }

        private void dgItems_DoubleClick(object sender, EventArgs e)
        {
            if (dgItems.CurrentRow != null)
            {
                // The cast holds because DataSource is only ever set to a List<Entity.item>.
                Entity.item itm = (Entity.item)dgItems.CurrentRow.DataBoundItem;
                Msg.Item_Code = itm.ItemCode;
                Msg.Expiration = itm.Expired;
                Close();
            }
        }
    }
}
