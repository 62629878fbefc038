using System;
using System.Windows.Forms;
using VALLEVEX;

namespace ZalveRix
{
    /// <summary>
    /// The base of the entry screens. The toolbar buttons (by their Tag) and F1, F2, F3, F8 run the
    /// screen's FNew, FSave, FEdit and FPrint, as far as the user's permissions on the screen go.
    /// STSB updates the stock of what the screen saves.
    /// </summary>
    public class frmParent : Form
    {
        bool CanSave, CanEdit, CanPrint;
        public DAL.STSB STSB = new DAL.STSB();

        public frmParent()
        {
            KeyPreview = true;
        }

        public virtual void FNew() { }
        public virtual void FSave() { }
        public virtual void FEdit() { }
        public virtual void FPrint() { }

        public void Verify_Permission()
        {
            cPermissionsTool.Verify(this, out CanSave, out CanEdit, out _, out _, out CanPrint);
        }

        public void Form_Operation(object sender, EventArgs e)
        {
            Operation(Convert.ToString(((Control)sender).Tag));
        }

        private void Operation(string Op)
        {
            switch (Op)
            {
                case "New": if (CanSave) FNew(); break;
                case "Save": if (CanSave) FSave(); break;
                case "Edit": if (CanEdit) FEdit(); break;
                case "Print": if (CanPrint) FPrint(); break;
                case "Exit": Close(); break;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.F1: Operation("New"); break;
                case Keys.F2: Operation("Save"); break;
                case Keys.F3: Operation("Edit"); break;
                case Keys.F8: Operation("Print"); break;
            }
        }
    }
}
