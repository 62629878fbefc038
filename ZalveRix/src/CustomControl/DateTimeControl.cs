using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ZalveRix.CustomControl
{
    /// <summary>
    /// A date and a time box. Dates go in and out as yyyyMMdd digits of the calendar CalenderType
    /// names: 'A' Umm al-Qura, any other value Gregorian.
    /// </summary>
    public class DateTimeControl : UserControl
    {
        DateTimePicker dtpDate = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
        TextBox txtTime = new TextBox { Left = 115, Width = 75 };

        public char CalenderType { get; set; }
        public bool ValidateStatus { get; set; }

        /// <summary>
        /// A date before the picker's first day (the designer sets DateTime 0) shows today.
        /// </summary>
        public DateTime Date
        {
            get { return dtpDate.Value; }
            set { dtpDate.Value = value < dtpDate.MinDate ? DateTime.Today : value; }
        }

        public DateTimeControl()
        {
            Controls.Add(dtpDate);
            Controls.Add(txtTime);
        }

        private Calendar Cal()
        {
            return CalenderType == 'A' ? new UmAlQuraCalendar() : new GregorianCalendar();
        }

        public void ChangeBackground(Color clr)
        {
            BackColor = clr;
        }

        public void setDateAdInt(int Dat)
        {
            dtpDate.Value = Cal().ToDateTime(Dat / 10000, Dat / 100 % 100, Dat % 100, 0, 0, 0, 0);
        }

        public int getDateAsInt()
        {
            Calendar c = Cal();
            return c.GetYear(dtpDate.Value) * 10000 + c.GetMonth(dtpDate.Value) * 100 + c.GetDayOfMonth(dtpDate.Value);
        }

        public void setTime(string Tim)
        {
            txtTime.Text = Tim;
        }

        public string getTimeByFormat(string Format)
        {
            return DateTime.Parse(txtTime.Text).ToString(Format);
        }
    }
}
