/*
 * Shows toast messages through ToastV2.ToastManager and maps between stored position settings and
 * ToastPosition values. Show is the general alert; its position comes from the AlertPos setting
 * unless the caller passes one. ShwoAnnouncement is for system messages and uses SysMsgPos and the
 * AnnMnlCls close mode. LoadToastPositions fills a combo with ToastPositionItem entries that
 * setPostionValue later selects from, so the combo must be loaded first.
 */
using System;
using System.Linq;
using Entity;
using System.Windows.Forms;
using VALLEVEX.ToastV2;


namespace VALLEVEX
{
    public class User_Message
    {
        /// <summary>
        /// Defaults to an Error toast; every call closes automatically, and the fourth argument to
        /// ToastManager.Show is always null.
        /// </summary>
        public static void Show(string Msg, string Title = null,
                      VALLEVEX.ToastV2.ToastType type = VALLEVEX.ToastV2.ToastType.Error,
                      ToastPosition? position = null,
                      bool isRTL = false)
           
        {
            VALLEVEX.ToastV2.ToastPosition _position;
            _position = getPostionValue(AppSetting.AlertPos);
            // A position passed by the caller wins; only a null one falls back to the AlertPos
            // setting.
            if (position == null)
                position = _position;

              VALLEVEX.ToastV2.ToastManager.Show(
                      Title,
                      Msg,                      
                      type,
                   null,
                     isRTL,
                      position,
                   VALLEVEX.ToastV2.ToastCloseMode.Auto );
                    
        }

        public static void ShwoAnnouncement(string Msg)
        {
            VALLEVEX.ToastV2.ToastCloseMode _CloseMode;
            VALLEVEX.ToastV2.ToastPosition _position;

            _CloseMode = VALLEVEX.ToastV2.ToastCloseMode.Manual;
            _position = getPostionValue(AppSetting.SysMsgPos);


            // Announcements stay until closed by hand unless AnnMnlCls is false.
            if (AppSetting.AnnMnlCls == false)
                _CloseMode = VALLEVEX.ToastV2.ToastCloseMode.Auto;

            ToastManager.Show(
                   "",
                   Msg,                
                   VALLEVEX.ToastV2.ToastType.Info,
                   null,
                   false,
                   _position,
                 _CloseMode
                 );
        }

        public static VALLEVEX.ToastV2.ToastPosition getPostionValue(string SettingValue)
        {
            VALLEVEX.ToastV2.ToastPosition _Pos = VALLEVEX.ToastV2.ToastPosition.BottomRight;
             // Parses the stored text by enum member name, case-sensitively; for example,
             // "TopLeft" gives TopLeft.
             Enum.TryParse<VALLEVEX.ToastV2.ToastPosition>(SettingValue, out _Pos );            
             return _Pos;
        }

        public static void setPostionValue(string SettingValue,ComboBox cmb)
        {
            
            // Nothing is selected when the text does not parse or no item carries that position.
            // Cast needs every combo item to be a ToastPositionItem, as LoadToastPositions
            // ensures.
            if (Enum.TryParse<VALLEVEX.ToastV2.ToastPosition>(SettingValue, out VALLEVEX.ToastV2.ToastPosition position))
            {
                var Pos = cmb.Items.Cast<ToastPositionItem>().FirstOrDefault(x => x.Value == position);
                if (Pos != null)
                    cmb.SelectedItem = Pos;
            }
        }

        public class ToastPositionItem
        {
            public string Text { get; set; }
            public VALLEVEX.ToastV2.ToastPosition Value { get; set; }

            public override string ToString()
            {
                // The combo displays each item's ToString, so it shows Text.
                return Text;
            }
        }

        public static void LoadToastPositions(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(new ToastPositionItem { Text = "أسفل اليمين", Value = VALLEVEX.ToastV2.ToastPosition.BottomRight });
            comboBox.Items.Add(new ToastPositionItem { Text = "أسفل اليسار", Value = VALLEVEX.ToastV2.ToastPosition.BottomLeft });
            comboBox.Items.Add(new ToastPositionItem { Text = "أعلى اليمين", Value = VALLEVEX.ToastV2.ToastPosition.TopRight });
            comboBox.Items.Add(new ToastPositionItem { Text = "أعلى اليسار", Value = VALLEVEX.ToastV2.ToastPosition.TopLeft });

            // Set display settings
            comboBox.DisplayMember = "Text";
            // DisplayMember and ValueMember name the ToastPositionItem properties; the items are
            // added directly, not through a DataSource.
            comboBox.ValueMember = "Value";
        }

    }
}
