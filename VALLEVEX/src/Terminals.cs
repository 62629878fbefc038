/*
 * Drives two point-of-sale devices: a customer display on a serial port, and a cash drawer opened
 * through the printer named in Printer_Name. Each display call opens a new port, writes to it and
 * closes it, so no connection is held between calls.
 */
using Entity;
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows;
using Microsoft.CSharp;
using System.Runtime;



namespace VALLEVEX
{
    public class Terminals
    {
        public string Printer_Name { get; set; }

        private string Cust_Disp_Port = "";
        private int Cust_Disp_Band_Rate = 0;
        private bool Customer_Display_Device_State = false;
        private bool Cash_Drawer_Device_State = false;
        private SerialPort srPort = null;

        /// <summary>
        /// عرض رسالة في شاشة العملاء
        /// </summary>
        /// <param name="Text"></param>
        public void CD_Display_Line(string Text)
        {
            // Returns without touching any port when the port name is null or empty or the baud
            // rate is zero.
            if (Cust_Disp_Port == null || Cust_Disp_Port == "" || Cust_Disp_Band_Rate == 0) return;
            //-----------------------------------------
            try
            {
                // Uses no parity, 8 data bits and two stop bits, and writes character code 12
                // before the text. Errors are swallowed, and the port is closed and disposed in
                // finally either way.
                srPort = new SerialPort(Cust_Disp_Port, Cust_Disp_Band_Rate, Parity.None, 8, StopBits.Two);
                if (!srPort.IsOpen) srPort.Open();
                srPort.Write(((char)12).ToString());
                srPort.Write(Text);
            }
            catch { }
            finally { srPort.Close(); srPort.Dispose(); }
        }

        /// <summary>
        /// فتح الدرج
        /// </summary>
        public void Open_Darawers()
        {
            if (Printer_Name == null || Printer_Name == "") return;

            // Sends a fixed control sequence as a raw string to the named printer; nothing is sent
            // when Printer_Name is null or empty.
            RawPrinterHelper.SendStringToPrinter(Printer_Name, "\x1B" + "p" + "\x00" + "\x19" + "\xFF");
        }

    }
}
