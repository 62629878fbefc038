/*
 * Helpers for Windows Forms screens: date entry in Gregorian or Um Al-Qura calendar form, input
 * validation that colours the controls it checks, permission prompts, comma-separated file import
 * and export, error logging, invoice XML saving, status-bar messages and random codes. The date
 * helpers pass dates around as yyyyMMdd integers, split them into day, month and year text boxes,
 * or join boxes back into that integer. Each validator returns a count of failed checks, so a form
 * can add up the results from several controls and go on only when the total is zero. Several date
 * methods store their culture and calendar in shared instance fields, and the static calendar
 * switches change the culture of the calling thread. The Show_* message methods need lblMsg to be
 * set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Security.Cryptography;
using VALLEVEX.Data;
namespace VALLEVEX.Tools
{
    public class cTools
    {
        /// <summary>
        /// Culture and calendars that the current-date methods rebuild on every call, so a call
        /// sees only what it set or what the last call left behind.
        /// </summary>
        CultureInfo Cult;
        UmAlQuraCalendar Hc;
        GregorianCalendar Gc;
        public char DateType;
        /// <summary>
        /// Separator that the string form of ret_Date(TextBox, TextBox, TextBox) puts between year,
        /// month and day.
        /// </summary>
        public char DataSeprator = '/';

        public static System.Data.DataTable UserPermissions;
        /// <summary>
        /// Cryptographic generator behind NextRandom and so behind every random string, number and
        /// code this class makes.
        /// </summary>
        private readonly RandomNumberGenerator _random = RandomNumberGenerator.Create();
        private ToolStripLabel _lblMsg;


        /// <summary>
        /// The callback is bound here because the Show_* methods hand cb to a new timer each time
        /// and need it to be set already.
        /// </summary>
        public cTools()
        {
            DateType = 'E';
            cb = new TimerCallback(ClearMsg);
        }
        /// <summary>
        /// Builds a yyyyMMdd integer from separate strings, padding a one-digit day or month with a
        /// leading zero: Day "7" and Month "3" give the year digits followed by 0307. If any part
        /// is not a whole number, the result is 0. Only the range of Int32 is checked, so a day
        /// such as 45 still goes into the result.
        /// </summary>
        public  Int32 ret_Date(string Day, string Month, string Year)
        {
            try
            {
                Int32 d = Int32.Parse(Day);
                Int32 m = Int32.Parse(Month);
                Int32 y = Int32.Parse(Year);

                string day = "";
                if (Day.Length == 1)
                {
                    day = "0" + Day;
                }
                else
                {
                    day = Day;
                }

                string mon = "";
                if (Month.Length == 1)
                {
                    mon = "0" + Month;
                }
                else
                {
                    mon = Month;
                }
                // The year is not padded or checked, so a year written with fewer than four digits
                // gives a shorter number than the other overloads expect.
                Year = Year + mon + day;
            }
            catch
            {
                Year = "0";
            }

            return Int32.Parse(Year);
        }
        /// <summary>
        /// Turns a yyyyMMdd integer into text with sp between the parts, so the digits 20xx0307
        /// with '/' become "20xx/03/07". The number must have at least eight digits, or Substring
        /// throws.
        /// </summary>
        public  string ret_Date(Int32 Date, char sp)
        {
            return (Date.ToString().Substring(0, 4) +
                    sp +
                    Date.ToString().Substring(4, 2) +
                    sp +
                    Date.ToString().Substring(6, 2));


        }
        /// <summary>
        /// Checks day, month and year text boxes against upper limits chosen by calendar type,
        /// colours each box, and returns the yyyyMMdd integer, or 0 if any check failed. Only upper
        /// limits are checked here, so zero or negative parts pass; Validate_Date also checks lower
        /// limits.
        /// </summary>
        public Int32 ret_Date(TextBox Day, TextBox Month, TextBox Year, char CType)
        {
            string day;
            string mon;
            string _date = "";
            Int32 a = 0, b = 0;
            // 'A' caps the year at 1490 and the day at 30, and 'E' caps them at 2050 and 31. Any
            // other type leaves both limits at 0, so every positive day and year fails.
            switch (CType)
            {
                case 'A':
                    a = 1490;
                    b = 30;
                    break;
                case 'E':
                    a = 2050;
                    b = 31;
                    break;
            }
            int err = 0;
            try
            {
                // Text that does not parse jumps to the catch, which counts the error but leaves
                // the box's colours as they were.
                if (Int32.Parse(Day.Text) <= b)
                {
                    Day.BackColor = AppTheme.MutedBack;
                    Day.ForeColor = AppTheme.Text;
                    Day.BorderStyle = BorderStyle.FixedSingle;

                }
                else
                {
                    Day.BackColor = AppTheme.ErrorBg;
                    Day.ForeColor = AppTheme.ErrorText;
                    Day.BorderStyle = BorderStyle.FixedSingle;
                    err++;

                }
            }
            catch
            {
                err = err + 1;
            }
            try
            {
                if (Int32.Parse(Month.Text) <= 12)
                {
                    Month.BackColor = AppTheme.MutedBack;
                    Month.ForeColor = AppTheme.Text;
                    Month.BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    Month.BackColor = AppTheme.ErrorBg;
                    Month.ForeColor = AppTheme.ErrorText;
                    Month.BorderStyle = BorderStyle.FixedSingle;
                    err++;
                }
            }
            catch
            {
                err = err + 1;
            }
            try
            {
                if (Int32.Parse(Year.Text) <= a)
                {
                    Year.BackColor = AppTheme.MutedBack;
                    Year.ForeColor = AppTheme.Text;
                    Year.BorderStyle = BorderStyle.FixedSingle;
                }
                else
                {
                    Year.BackColor = AppTheme.ErrorBg;
                    Year.ForeColor = AppTheme.ErrorText;
                    Year.BorderStyle = BorderStyle.FixedSingle;
                    err++;
                }
            }
            catch
            {
                err = err + 1;
            }

            // Padding is done only when every part passed, so for example Day "5", Month "11" and
            // the year digits become the year followed by "1105".
            if (err == 0)
            {
                if (Day.Text.Length == 1)
                {
                    day = "0" + Day.Text;
                }
                else
                {
                    day = Day.Text;
                }

                if (Month.Text.Length == 1)
                {
                    mon = "0" + Month.Text;
                }
                else
                {
                    mon = Month.Text;
                }

                _date = Year.Text + mon + day;
            }
            else
            {
                // Zero marks a failed entry, and callers must check for it because it is also what
                // Int32.Parse returns here.
                _date = "0";
            }



            return Int32.Parse(_date);


        }
        /// <summary>
        /// Joins the three boxes into "year/MM/dd" text using DataSeprator, padding a one-digit day
        /// or month. The boxes are not validated, so empty or non-numeric text passes straight into
        /// the result.
        /// </summary>
        public  string ret_Date(TextBox Day, TextBox Month, TextBox Year)
        {

            string day;
            string mon;

            string _buf = "";
            if (Day.Text.Length == 1)
            {
                day = "0" + Day.Text;
            }

            else
            {
                day = Day.Text;
            }

            if (Month.Text.Length == 1)
            {
                mon = "0" + Month.Text;
            }

            else
            {
                mon = Month.Text;
            }



            _buf = Year.Text + DataSeprator + mon + DataSeprator + day;


            return _buf;
        }
        /// <summary>
        /// Returns 1 and colours the box as an error when it is empty or holds only whitespace;
        /// otherwise it returns 0 and gives the box normal colours.
        /// </summary>
        public  Int32 Validate_Control(TextBox txt)
        {
            int er = 0;
            if ((txt.Text.Trim()) == "")
            {
                er = er + 1;
                txt.BackColor = AppTheme.ErrorBg;
                txt.ForeColor = AppTheme.ErrorText;
                txt.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                txt.BackColor = AppTheme.MutedBack;
                txt.ForeColor = AppTheme.Text;
                txt.BorderStyle = BorderStyle.FixedSingle;
            }


            return er;
        }
        /// <summary>
        /// Flags a box that is empty or does not parse as a decimal in the current thread culture.
        /// An empty box fails both checks, so it returns 2, not 1.
        /// </summary>
        public  Int32 Validate_Control_Decemal(TextBox txt)
        {
            int er = 0;
            decimal d = 0;
            if ((txt.Text.Trim()) == "")
            {
                txt.BackColor = AppTheme.ErrorBg;
                txt.ForeColor = AppTheme.ErrorText;
                txt.BorderStyle = BorderStyle.FixedSingle;
                er = er + 1;
            }
            else
            {
                txt.BackColor = AppTheme.MutedBack;
                txt.ForeColor = AppTheme.Text;
                txt.BorderStyle = BorderStyle.FixedSingle;
            }

            // The try block first resets the colours, so a value that parses keeps normal colours
            // and one that fails is coloured as an error again.
            try
            {
                txt.BackColor = AppTheme.MutedBack;
                txt.ForeColor = AppTheme.Text;
                txt.BorderStyle = BorderStyle.FixedSingle;
                d = Decimal.Parse(txt.Text);
            }
            catch
            {
                txt.BackColor = AppTheme.ErrorBg;
                txt.ForeColor = AppTheme.ErrorText;
                txt.BorderStyle = BorderStyle.FixedSingle;
                er = er + 1;
            }

            return er;
        }
        public  Int32 Validate_Control(TextBox txt, Int32 Length)
        {
            int er = 0;
            // The length is measured on the untrimmed text, so "12 " does not match a Length of 2,
            // even though the trimmed text is not empty.
            if ((txt.Text.Trim()) == "" || txt.Text.Length != Length)
            {
                er = er + 1;
                txt.BackColor = AppTheme.ErrorBg;
                txt.ForeColor = AppTheme.ErrorText;
                txt.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                txt.BackColor = AppTheme.MutedBack;
                txt.ForeColor = AppTheme.Text;
                txt.BorderStyle = BorderStyle.FixedSingle;
            }


            return er;
        }
        /// <summary>
        /// Compares the two boxes after trimming and colours only the first box. This suits checks
        /// where one entry must repeat another, such as a confirmation field.
        /// </summary>
        public Int32 Validate_Control(TextBox txt, TextBox txt2)
        {
            int er = 0;
            if ((txt.Text.Trim()) != (txt2.Text.Trim()))
            {
                er = er + 1;
                txt.BackColor = AppTheme.ErrorBg;
                txt.ForeColor = AppTheme.ErrorText;
                txt.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                txt.BackColor = AppTheme.MutedBack;
                txt.ForeColor = AppTheme.Text;
                txt.BorderStyle = BorderStyle.FixedSingle;
            }


            return er;
        }
        /// <summary>
        /// Checks both lower and upper limits per calendar: for 'A', day 1–30, month 1–12 and year
        /// 1425–1490; for 'E', day 1–31, month 1–12 and year 2000–2050. It returns the number of
        /// failing boxes, from 0 to 3. Any other type skips every check and returns 0.
        /// </summary>
        public  Int32 Validate_Date(TextBox txtDay, TextBox txtMonth, TextBox txtYear, char CType)
        {
            int err = 0;

            Int32 Day;
            // An empty box counts as 0, which then fails its range check. Non-empty text that is
            // not a number throws FormatException out of the method, because nothing here catches
            // it.
            if (txtDay.Text != "")
                Day = Int32.Parse(txtDay.Text);
            else
                Day = 0;


            Int32 Mon;
            if (txtMonth.Text != "")
                Mon = Int32.Parse(txtMonth.Text);
            else
                Mon = 0;


            Int32 Year;
            if (txtYear.Text != "")
                Year = Int32.Parse(txtYear.Text);
            else
                Year = 0;

            switch (CType)
            {
                case 'A':
                    if (Day > 30 || Day == 0)
                    {
                        err = err + 1;
                        txtDay.BackColor = AppTheme.ErrorBg;
                        txtDay.ForeColor = AppTheme.ErrorText;
                        txtDay.BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        txtDay.BackColor = AppTheme.MutedBack;
                        txtDay.ForeColor = AppTheme.Text;
                        txtDay.BorderStyle = BorderStyle.FixedSingle;
                    }


                    if (Mon > 12 || Mon == 0)
                    {
                        err = err + 1;
                        txtMonth.BackColor = AppTheme.ErrorBg;
                        txtMonth.ForeColor = AppTheme.ErrorText;
                        txtMonth.BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        txtMonth.BackColor = AppTheme.MutedBack;
                        txtMonth.ForeColor = AppTheme.Text;
                        txtMonth.BorderStyle = BorderStyle.FixedSingle;
                    }

                    // For example, a Hijri year of 1424 fails because it is below 1425, and 1490
                    // passes because it is the upper limit.
                    if (Year > 1490 || Year == 0 || Year < 1425)
                    {
                        err = err + 1;
                        txtYear.BackColor = AppTheme.ErrorBg;
                        txtYear.ForeColor = AppTheme.ErrorText;
                        txtYear.BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        txtYear.BackColor = AppTheme.MutedBack;
                        txtYear.ForeColor = AppTheme.Text;
                        txtYear.BorderStyle = BorderStyle.FixedSingle;
                    }

                    break;
                case 'E':
                    if (Day > 31 || Day == 0)
                    {
                        err = err + 1;
                        txtDay.BackColor = AppTheme.ErrorBg;
                        txtDay.ForeColor = AppTheme.ErrorText;
                        txtDay.BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        txtDay.BackColor = AppTheme.MutedBack;
                        txtDay.ForeColor = AppTheme.Text;
                        txtDay.BorderStyle = BorderStyle.FixedSingle;
                    }

                    if (Mon > 12 || Mon == 0)
                    {
                        err = err + 1;
                        txtMonth.BackColor = AppTheme.ErrorBg;
                        txtMonth.ForeColor = AppTheme.ErrorText;
                        txtMonth.BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        txtMonth.BackColor = AppTheme.MutedBack;
                        txtMonth.ForeColor = AppTheme.Text;
                        txtMonth.BorderStyle = BorderStyle.FixedSingle;
                    }
                    if (Year > 2050 || Year == 0 || Year < 2000)
                    {
                        err = err + 1;
                        txtYear.BackColor = AppTheme.ErrorBg;
                        txtYear.ForeColor = AppTheme.ErrorText;
                        txtYear.BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        txtYear.BackColor = AppTheme.MutedBack;
                        txtYear.ForeColor = AppTheme.Text;
                        txtYear.BorderStyle = BorderStyle.FixedSingle;
                    }

                    break;
            }
            return err;
        }
        /// <summary>
        /// A SelectedIndex below zero means nothing is selected; only colours are changed, because
        /// a ComboBox here has no border style to set.
        /// </summary>
        public  Int32 Validate_Control(ComboBox cmb)
        {
            int err = 0;
            if (cmb.SelectedIndex < 0)
            {
                err++;
                cmb.BackColor = AppTheme.ErrorBg;
                cmb.ForeColor = AppTheme.ErrorText;
            }
            else
            {
                cmb.BackColor = AppTheme.MutedBack;
                cmb.ForeColor = AppTheme.Text;
            }


            return err;
        }
        /// <summary>
        /// Shows a Yes/No confirmation box with the given text and returns true only if Yes is
        /// clicked; closing the box any other way counts as No.
        /// </summary>
        public  bool Ask_Dialog(string Msg)
        {
            if (MessageBox.Show(Msg, "هل انت متأكد", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                return true;
            else
                return false;
        }
        /// <summary>
        /// State1 is the base right for the screen and must be true for anything to pass. For
        /// "Save", an ID of 0 is allowed with State1 alone, while a non-zero ID also needs State2.
        /// If State2 is missing, a message is shown. "Search" and "Delete" pass on State1. Any
        /// other method name returns false without a message.
        /// </summary>
        public  bool CheckMethodPermission(string Method, bool State1, bool State2, Int32 ID)
        {
            bool res = false;
            if (State1 == false)
            {
                MessageBox.Show("لا تملك الصلاحية الكافية");
                res = false;
            }
            else
            {
                switch (Method)
                {
                    case "Save":
                        if (ID == 0)
                        {
                            res = true;
                            break;
                        }
                        else if (State2 == true)
                        {
                            res = true;
                        }
                        else
                            MessageBox.Show("لا تملك الصلاحية الكافية");

                        break;

                    case "Search":
                        if (State1 == true)
                            res = true;

                        break;

                    case "Delete":
                        if (State1 == true)
                            res = true;
                        break;
                }
            }

            return res;
        }
        /// <summary>
        /// Allows "Search", "Delete" and "Print" when State is true. A false State shows the
        /// no-permission message, and an unknown method name returns false with no message.
        /// </summary>
        public  bool CheckMethodPermission(string Method, bool State)
        {
            bool res = false;
            if (State == false)
            {
                MessageBox.Show("لا تملك الصلاحية الكافية");
                res = false;
            }
            else
            {
                switch (Method)
                {
                    case "Search":
                        if (State == true)
                            res = true;
                        break;

                    case "Delete":
                        if (State == true)
                            res = true;
                        break;

                    case "Print":
                        if (State == true)
                            res = true;
                        break;
                }
            }

            return res;
        }
        /// <summary>
        /// Fills the three boxes with today's date in the chosen calendar: Um Al-Qura for 'A' and
        /// Gregorian for 'E'. With any other type, Cult keeps the value from the last call, and if
        /// no call has set it yet, Cult.DateTimeFormat throws NullReferenceException.
        /// </summary>
        public  void Put_Curr_Date(TextBox txtDay, TextBox txtMonth, TextBox txtYear, char CType)
        {
            switch (CType)
            {
                case 'A':
                    Cult = new CultureInfo("ar-SA");
                    Hc = new UmAlQuraCalendar();
                    Cult.DateTimeFormat.Calendar = Hc;
                    break;
                case 'E':
                    Cult = new CultureInfo("en-US");
                    Gc = new GregorianCalendar();
                    Cult.DateTimeFormat.Calendar = Gc;
                    break;
            }
            // Formatting with the culture's DateTimeFormat makes yyyy, MM and dd come from the
            // calendar set just above, not from the thread culture.
            txtYear.Text = DateTime.Now.ToString("yyyy", Cult.DateTimeFormat);
            txtMonth.Text = DateTime.Now.ToString("MM", Cult.DateTimeFormat);
            txtDay.Text = DateTime.Now.ToString("dd", Cult.DateTimeFormat);
        }
        /// <summary>
        /// Returns today as a yyyyMMdd integer in the chosen calendar, so under 'A' the year part
        /// is a Hijri year such as 14xx. The same rules for an unknown type apply as in
        /// Put_Curr_Date.
        /// </summary>
        public  Int32 get_Curr_Date(char CType)
        {
            switch (CType)
            {

                case 'A':
                    Cult = new CultureInfo("ar-SA");
                    Hc = new UmAlQuraCalendar(); ;
                    Cult.DateTimeFormat.Calendar = Hc;
                    break;
                case 'E':
                    Cult = new CultureInfo("en-US");
                    Gc = new GregorianCalendar(); ;
                    Cult.DateTimeFormat.Calendar = Gc;
                    break;
            }
            // Each part reads DateTime.Now on its own, so a call made right at midnight can mix
            // two days.
            string s = DateTime.Now.ToString("yyyy", Cult.DateTimeFormat) + DateTime.Now.ToString("MM", Cult.DateTimeFormat) + DateTime.Now.ToString("dd", Cult.DateTimeFormat);
            return Int32.Parse(s);

        }
        /// <summary>
        /// Returns only the current year in the chosen calendar, such as a four-digit Hijri year
        /// for 'A'.
        /// </summary>
        public  int Get_Curr_Year(char CType)
        {
            switch (CType)
            {
                case 'A':
                    Cult = new CultureInfo("ar-SA");
                    Hc = new UmAlQuraCalendar();
                    Cult.DateTimeFormat.Calendar = Hc;
                    break;
                case 'E':
                    Cult = new CultureInfo("en-US");
                    Gc = new GregorianCalendar();
                    Cult.DateTimeFormat.Calendar = Gc;
                    break;
            }

            return Int32.Parse(DateTime.Now.ToString("yyyy", Cult.DateTimeFormat));
        }
        /// <summary>
        /// Splits a yyyyMMdd integer into the three boxes. A number with fewer than eight digits
        /// throws in Substring and the catch ignores it, so the boxes filled before that point keep
        /// their new text. A value of 0 changes no box at all.
        /// </summary>
        public  void Put_Date(Int32 Date, TextBox txtDay, TextBox txtMonth, TextBox txtYear)
        {
            try
            {
                txtYear.Text = Date.ToString().Substring(0, 4);
                txtMonth.Text = Date.ToString().Substring(4, 2);
                txtDay.Text = Date.ToString().Substring(6, 2);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns true only for text that parses in the current culture to a value above zero, so
        /// "0", "-3" and non-numeric text all return false.
        /// </summary>
        public bool isNumber(string Keywsord)
        {
            decimal t = 0;
            try
            {
                decimal.TryParse(Keywsord, out t);
            }
            catch
            {
                t = 0;
            }

            if (t > 0)
                return true;
            else
                return false;

        }
        /// <summary>
        /// Reads a comma-separated file where each line is BARCODE,Qty,Price,Expire and returns one
        /// row per line. Numbers that do not parse become 0. A line with too few fields keeps the
        /// fields read before the short index threw, so a line with only a barcode gives Qty 0,
        /// Price 0 and Expire 0. Blank lines also become rows, with an empty barcode.
        /// </summary>
        public  DataTable ReadFile(string FilePath)
        {

            DataTable dt = CreateTable();

            StreamReader sr = new StreamReader(FilePath);

            string Row = "";
            char[] split = { ',' };

            while ((Row = sr.ReadLine()) != null)
            {
                decimal Qty = 0;
                decimal Price = 0;
                int Expire = 0;
                string BARCODE = "";

                string[] items = Row.Split(split);

                DataRow dr = dt.NewRow();

                // Decimal and int TryParse use the current thread culture, which the static
                // calendar switches below change.
                try
                {
                    BARCODE = items[0];
                    decimal.TryParse(items[1], out Qty);
                    decimal.TryParse(items[2], out Price);
                    int.TryParse(items[3], out Expire);
                }
                catch
                {
                }

                dr["BARCODE"] = BARCODE;
                dr["Qty"] = Qty;
                dr["Price"] = Price;
                dr["Expire"] = Expire;

                dt.Rows.Add(dr);
            }
            sr.Close();


            return dt;
        }
        /// <summary>
        /// Reads voucher lines Cr,Db,AccNo,Desc,CustID into the table from CreateVoacherTable.
        /// Unlike ReadFile, this method does not catch errors. A line with fewer than five fields
        /// throws IndexOutOfRangeException out of the method, and no table is returned.
        /// </summary>
        public  DataTable ReadVoacherFile(string FilePath)
        {

            DataTable dt = CreateVoacherTable();

            StreamReader sr = new StreamReader(FilePath);

            string Row = "";
            char[] split = { ',' };

            while ((Row = sr.ReadLine()) != null)
            {
                string[] items = Row.Split(split);

                decimal Cr = 0;
                decimal Db = 0;
                int AccNo = 0;
                int CustID = 0;
                string Desc;

                // Values that do not parse are left at 0; Desc is stored as written, including any
                // spaces around it.
                decimal.TryParse(items[0], out Cr);
                decimal.TryParse(items[1], out Db);
                int.TryParse(items[2], out AccNo);
                Desc = items[3];
                int.TryParse(items[4], out CustID);

                DataRow dr = dt.NewRow();
                dr["Cr"] = Cr;
                dr["Db"] = Db;
                dr["AccNO"] = AccNo;
                dr["Desc"] = Desc;
                dr["CustID"] = CustID;


                dt.Rows.Add(dr);
            }
            sr.Close();


            return dt;
        }
        /// <summary>
        /// Appends BARCODE,Qty,Price lines to the file, creating it if needed. Expire is not
        /// written, so ReadFile gives 0 for Expire when it reads these lines back.
        /// </summary>
        public  void WriteFile(string FilePath, DataTable dt)
        {
            StreamWriter cr = new StreamWriter(FilePath, true);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                cr.WriteLine(dt.Rows[i]["BARCODE"].ToString() + "," + dt.Rows[i]["Qty"].ToString() + "," + dt.Rows[i]["Price"].ToString());
            }
            cr.Close();
        }
        /// <summary>
        /// Appends the text to a log file named from the year, month, day, hour and minute without
        /// padding or an extension, so every call in the same minute writes to the same file. The
        /// Log folder under the startup path must already exist, or StreamWriter throws.
        /// </summary>
        public static void ErrLog(string Err)
        {
            string Filename = Application.StartupPath + "\\Log\\" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString();
            StreamWriter cr = new StreamWriter(Filename, true);
            cr.WriteLine(Err);
            cr.Close();
        }
        /// <summary>
        /// Writes the table as XML to a file named after the invoice number in an Inv folder, which
        /// it creates first if needed. A file with the same name is overwritten.
        /// </summary>
        public static void SaveInvoiceXML(DataTable dt, string InvNo)
        {
            string Path = Application.StartupPath + "\\Inv\\";
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);

            // DataTable.WriteXml needs the table to have a name, so the invoice number is used for
            // it.
            dt.TableName = InvNo;
            dt.WriteXml(Path + InvNo);
        }
        /// <summary>
        /// Column names and types here must match the names that ReadFile and WriteFile use as
        /// keys.
        /// </summary>
        private DataTable CreateTable()
        {
            DataTable dtRet = new DataTable();

            DataColumn BARCODE = new DataColumn("BARCODE", typeof(string));
            dtRet.Columns.Add(BARCODE);

            DataColumn Qty = new DataColumn("Qty", typeof(decimal));
            dtRet.Columns.Add(Qty);

            DataColumn Price = new DataColumn("Price", typeof(decimal));
            dtRet.Columns.Add(Price);

            DataColumn Expire = new DataColumn("Expire", typeof(int));
            dtRet.Columns.Add(Expire);

            return dtRet;
        }
        /// <summary>
        /// The column names must match the keys that ReadVoacherFile uses, including the
        /// capitalised "AccNO".
        /// </summary>
        private DataTable CreateVoacherTable()
        {
            DataTable dtRet = new DataTable();

            DataColumn Cr = new DataColumn("Cr", typeof(decimal));
            dtRet.Columns.Add(Cr);

            DataColumn Db = new DataColumn("Db", typeof(decimal));
            dtRet.Columns.Add(Db);

            DataColumn AccNO = new DataColumn("AccNO", typeof(int));
            dtRet.Columns.Add(AccNO);

            DataColumn Desc = new DataColumn("Desc", typeof(string));
            dtRet.Columns.Add(Desc);

            DataColumn CustID = new DataColumn("CustID", typeof(int));
            dtRet.Columns.Add(CustID);

            return dtRet;
        }

        #region "General Functions"
        /// <summary>
        /// The one-shot timer from the most recent Show_* call. Each call replaces it, so ClearMsg
        /// acts on the latest timer.
        /// </summary>
        System.Threading.Timer tr;
        TimerCallback cb;
        public ToolStripLabel lblMsg
        {
            get { return _lblMsg; }
            set { _lblMsg = value; }
        }
        /// <summary>
        /// Puts a fixed success text on the status label and starts a timer that fires once after
        /// 3000 ms; a period of -1 stops it from repeating.
        /// </summary>
        public void Show_Done_Msg()
        {
            tr = new System.Threading.Timer(cb, null, 3000, -1);
            lblMsg.Text = "تمت العملية بنجاح";
        }
        public void Show_Err_Msg()
        {
            tr = new System.Threading.Timer(cb, null, 3000, -1);
            lblMsg.Text = "لم تتم العلمية";
        }
        public void Show_NotAthorise_Msg()
        {
            tr = new System.Threading.Timer(cb, null, 3000, -1);
            lblMsg.Text = "عفوا لا تملك الصلاحية الكافية";
        }
        public void Show_Msg(string Msg)
        {
            tr = new System.Threading.Timer(cb, null, 3000, -1);
            lblMsg.Text = Msg;
        }
        /// <summary>
        /// Runs on a thread-pool thread when the timer fires and disables the current timer by
        /// setting both its due time and its period to -1.
        /// </summary>
        void ClearMsg(object sender)
        {
            tr.Change(-1, -1);
        }
        #endregion
        /// <summary>
        /// Wraps the value returned by Currency.getCurrancyInfo, cast to the
        /// CurrencyInfo.Currencies enum, in a new CurrencyInfo.
        /// </summary>
        public static CurrencyInfo getCurrency()
        {
            return new CurrencyInfo((CurrencyInfo.Currencies)Currency.getCurrancyInfo());
        }

        // Date functions
        public  void Put_Date(string Date, TextBox Year, TextBox Month, TextBox Day, TextBox Hours, TextBox Minute)
        {

            // DateTime.Parse supplies the hour and minute using the current culture, while the
            // year, month and day are taken from the '/'-separated parts in that order, so the
            // text must start with the year.
            DateTime D = DateTime.Parse(Date);
            char[] sep = { '/' };
            string[] sd = Date.Split(sep);
            Year.Text = sd[0];
            Month.Text = sd[1];
            Day.Text = sd[2];
            Hours.Text = D.Hour.ToString();
            Minute.Text = D.Minute.ToString();
        }
        /// <summary>
        /// Builds a DateTime from the boxes read as a date in the Um Al-Qura calendar for 'A' and
        /// in the Gregorian calendar for anything else. The DateTime it returns is always a
        /// Gregorian date, so a Hijri entry is converted. A day or month that does not exist throws
        /// ArgumentOutOfRangeException, and non-numeric text throws FormatException.
        /// </summary>
        public  DateTime Get_Date(TextBox Year, TextBox Month, TextBox Day, char CalenderType)
        {
            System.Globalization.Calendar c;
            if (CalenderType == 'A')
                c = new System.Globalization.UmAlQuraCalendar();
            else
                c = new System.Globalization.GregorianCalendar();

            DateTime dt = new DateTime(int.Parse(Year.Text), int.Parse(Month.Text), int.Parse(Day.Text), c);
            return dt;
        }
        /// <summary>
        /// Culture and calendars set by the two static switches below and shared by every instance
        /// of the class.
        /// </summary>
        public static CultureInfo _Cult;
        public static UmAlQuraCalendar _Hc;
        public static GregorianCalendar _Gr;
        #region "Calender Type Functions"
        /// <summary>
        /// Sets the calling thread's culture and UI culture to ar-SA with the Um Al-Qura calendar.
        /// Later formatting and parsing on that thread, including the TryParse calls in the file
        /// readers, follow this culture. Other threads are not changed.
        /// </summary>
        public static void useArabicCalender()
        {
            _Cult = new CultureInfo("ar-SA");
            _Hc = new UmAlQuraCalendar();
            _Cult.DateTimeFormat.Calendar = _Hc;

            System.Threading.Thread.CurrentThread.CurrentCulture = _Cult;
            System.Threading.Thread.CurrentThread.CurrentUICulture = _Cult;
        }
        /// <summary>
        /// The Gregorian en-US version of useArabicCalender, with the same effect limited to the
        /// calling thread.
        /// </summary>
        public static void useEnglishCalender()
        {
            _Cult = new CultureInfo("en-US");
            _Gr = new GregorianCalendar();
            _Cult.DateTimeFormat.Calendar = _Gr;

            System.Threading.Thread.CurrentThread.CurrentCulture = _Cult;
            System.Threading.Thread.CurrentThread.CurrentUICulture = _Cult;
        }
        #endregion

        /// <summary>
        /// Turns a list into a table with one column per property that TypeDescriptor reports for
        /// T, in that order, and one row per item in list order. An empty list gives a table with
        /// columns and no rows.
        /// </summary>
        public DataTable ToDataTable<T>(IList<T> data)
        {
            PropertyDescriptorCollection props =
                TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                table.Columns.Add(prop.Name, prop.PropertyType);
            }
            // One values array is reused for every item, since Rows.Add copies the values into a
            // new row.
            object[] values = new object[props.Count];
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }
        /// <summary>
        /// Returns a value from min up to but not including max; if max is not above min, it
        /// returns min. Raw 32-bit values at or above limit are drawn again, so every remainder is
        /// equally likely.
        /// </summary>
        private int NextRandom(int min, int max)
        {
            if (max <= min)
                return min;

            // The range is worked out through long so that a wide span, such as from a negative
            // min to a positive max, cannot overflow int before the cast.
            uint range = (uint)((long)max - min);
            // For a range of 26, uint.MaxValue mod 26 is 21, so limit is 4294967274, and only the
            // top 21 raw values are drawn again.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] bytes = new byte[4];
            uint value;
            do
            {
                _random.GetBytes(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            } while (value >= limit);

            return (int)(min + value % range);
        }
        /// <summary>
        /// Builds size random letters from A–Z, or from a–z when lowerCase is true. The final
        /// ToLower does not change letters that are already lowercase.
        /// </summary>
        public string RandomString(int size, bool lowerCase = false)
        {
            var builder = new StringBuilder(size);

            // Unicode/ASCII Letters are divided into two blocks
            // (Letters 65–90 / 97–122):
            // The first group containing the uppercase letters and
            // the second group containing the lowercase.

            // char is a single Unicode character  
            char offset = lowerCase ? 'a' : 'A';
            const int lettersOffset = 26; // A...Z or a..z: length=26  

            for (var i = 0; i < size; i++)
            {
                // The upper bound is offset + 26 because NextRandom excludes max, so 'A' + 26
                // gives the codes for 'A' through 'Z'.
                var @char = (char)NextRandom(offset, offset + lettersOffset);
                builder.Append(@char);
            }

            return lowerCase ? builder.ToString().ToLower() : builder.ToString();
        }
        /// <summary>
        /// The upper bound is exclusive, so RandomNumber(1000, 9999) returns from 1000 up to 9998.
        /// </summary>
        public int RandomNumber(int min, int max)
        {
            return NextRandom(min, max);
        }
        /// <summary>
        /// Builds an eight-character code of four uppercase letters followed by a four-digit
        /// number, in the form "QKZD4821".
        /// </summary>
        public string RandamCode()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(RandomString(4, false));
            builder.Append(RandomNumber(1000, 9999));

            return builder.ToString();
        }
    }
}
