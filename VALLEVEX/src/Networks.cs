/*
 * Groups small helpers: pinging a server, listing this machine's IPv4 addresses by resolving its
 * own name through DNS, showing placeholder text in WinForms inputs, and looking up a form's
 * permissions. Verify reads the static UserPermissionList, which must be filled before any form
 * calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace VALLEVEX
{
    public class Networks
    {

        /// <summary>
        /// Returns true only when a ping reply succeeds within 2000 ms. Timeouts, unreachable hosts
        /// and any exception, such as an unresolvable name, all give false.
        /// </summary>
        public bool Check_Main_Server(string ServerIP)
        {
            bool isConnected = false;

            try{

                System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                PingReply reply = null;

                reply = pingSender.Send(ServerIP, 2000);

                if (reply.Status == IPStatus.Success)
                    isConnected = true;
                else
                    isConnected = false;
            }
            catch { }


            return isConnected;
        }

        /// <summary>
        /// Resolves the machine name through DNS and keeps the last IPv4 address in the list. It
        /// returns an empty string when there is none, and DNS failures reach the caller.
        /// </summary>
        public static string GetIPAddress()
        {
            String strHostName = "";
            string ipAddress = "";
            IPHostEntry ipEntry = null;

            //Get the Host Name
            strHostName = System.Environment.MachineName;
            //Get The Ip Host Entry

            ipEntry = Dns.GetHostEntry(strHostName);

            //Get the Ip Address From The Ip Host Entry Address List
            foreach (IPAddress ipAddr in ipEntry.AddressList)
            {
              

                if (ipAddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    ipAddress = Convert.ToString(ipAddr);
                    
                }

               
            }

            return ipAddress;
        }

        /// <summary>
        /// Uses the same lookup as GetIPAddress but returns every IPv4 address in DNS order, which
        /// can be an empty list.
        /// </summary>
        public static List<string> getIPs()
        {
            List<string> _IPs = new List<string>();
            String strHostName = "";
            IPHostEntry ipEntry = null;

            //Get the Host Name
            strHostName = System.Environment.MachineName;

            //Get The Ip Host Entry

            ipEntry = Dns.GetHostEntry(strHostName);

            //Get the Ip Address From The Ip Host Entry Address List
            foreach (IPAddress ipAddr in ipEntry.AddressList)
            {


                if (ipAddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    _IPs.Add(Convert.ToString(ipAddr));

                }


            }

            return _IPs;
        }
    }

    public class ControlsTool
    {
        private const int EM_SETCUEBANNER = 0x1501;

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lParam);
        public void PLACEHOLDER(System.Windows.Forms.TextBox txt, string MSG)
        {
            // wParam 0 hides the cue text once the box has focus. Reading Handle creates the
            // window handle if it does not exist yet.
            SendMessage(txt.Handle, EM_SETCUEBANNER, 0, MSG);
        }


        /// <summary>
        /// Fakes a placeholder by putting the text into Text itself. Callers reading Text therefore
        /// get the placeholder when nothing was typed, and typed text equal to the placeholder is
        /// cleared on focus. Each call attaches another pair of handlers.
        /// </summary>
        public static void SetPlaceHolder(System.Windows.Forms.Control control, string PlaceHolderText)
        {
            control.Text = PlaceHolderText;

            control.GotFocus += (sender, args) => {
                if (control.Text == PlaceHolderText)
                {
                    control.Text = "";
                }
            };

            control.LostFocus += (sender, args) => {
                if (control.Text.Length == 0)
                {
                    control.Text = PlaceHolderText;
                }
            };
        }
    }

    public class cPermissionsTool
    {
        public static List<Entity.UserPermissions> UserPermissionList;
        public static bool Verify(System.Windows.Forms.Form frm
                                    , out bool CanSave
                                    , out bool CanEdit
                                    , out bool CanDelete
                                    , out bool CanSearch
                                    , out bool CanPrint)
        {

            int _MOVMNT=0;
            // A numeric Tag selects a form option. A missing, empty or non-numeric Tag leaves 0,
            // which means matching by name only.
            if ((frm.Tag != null) && (!string.IsNullOrEmpty(frm.Tag.ToString())))
                int.TryParse(frm.Tag.ToString(), out _MOVMNT);
            
           


            Entity.UserPermissions _P = null;

            // Contains is a substring test, so a stored name such as frmSalesReturn also matches a
            // form named frmSales. Find takes the first matching entry in list order.
            if(_MOVMNT==0)
            _P = UserPermissionList.Find(x => x.frmName.Contains(frm.Name.Trim())); 
            else
                _P = UserPermissionList.Find(x => x.frmName.Contains(frm.Name.Trim()) && x.frmOptions==_MOVMNT); 
            

            bool _IsPermitted = false;

            // An entry whose frmID is 0 or less counts as no permission, and every flag is then
            // false.
            if (_P != null && _P.frmID>0)
            {
                CanSave = _P.Can_Save;
                CanEdit = _P.Can_Edit;
                CanSearch = _P.Can_Search;
                CanPrint = _P.Can_Print;
                CanDelete = _P.Can_Delete;
                _IsPermitted = true;
            }
            else
            {
                CanDelete = false;
                CanEdit = false;
                CanPrint = false;
                CanSave = false;
                CanSearch = false;
                _IsPermitted = false;
            }

            return _IsPermitted;
        }
    }
}
