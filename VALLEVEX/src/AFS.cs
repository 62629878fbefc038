/*
 * Decides which forms a client may open from a licensed copy level. getForsmLevels reads the
 * stored AFS record and accepts FL only if the SHA-256 string of FL equals SH. It then decodes FL
 * from base64 JSON into FormsLevel, a map from form id to the lowest allowed level. Get_Copy_Type
 * finds the level by matching the certificate's CT against hashes for levels 0, 1 and 100. The
 * FilterApplication overloads keep the permissions whose level is at most Current_Copy_Tpye. All
 * of this state is static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Security.Policy;

namespace VALLEVEX
{
    public class AFS
    {
        public static bool IS_OLD_COPY;
        public static bool IS_TRAIL;
        public static int Current_Copy_Tpye;
        /// <summary>
        /// FormsLevel is null until getForsmLevels runs; the list overload and Can_Use_Form read it
        /// without loading it first.
        /// </summary>
        public static Dictionary<int,int> FormsLevel;

        public static void getForsmLevels()
        {
            DAL.AFS odl = new DAL.AFS();
            Entity.AFS obj = odl.Load();

            if (obj != null && !string.IsNullOrEmpty(obj.FL))
            {
                // When SH is null or empty, VALID keeps whatever value Load gave it.
                Chech_SH_Validity(obj);
                if ( obj.VALID == true)
                {
                    byte[] encodedDataAsBytes = System.Convert.FromBase64String(obj.FL);
                    string FL = Encoding.UTF8.GetString(encodedDataAsBytes);
                    FormsLevel = JsonConvert.DeserializeObject<Dictionary<int, int>>(FL);
                }
                else
                {
                    // A failed check leaves an empty map, so no form id is found afterwards.
                    FormsLevel = new Dictionary<int,int>();
                    MessageBox.Show("عفوا ملف المعطيات مشوه -Sorry Input File is corrupted");
                }

            }
            else
                FormsLevel = new Dictionary<int, int>();
        }

        public static bool Can_Use_Form(int MnuID)
        {
            bool rs = false;
            // Throws KeyNotFoundException when MnuID is not in FormsLevel. For example, a form
            // level of 100 with Current_Copy_Tpye 1 gives false.
            if (FormsLevel[MnuID] <= Current_Copy_Tpye)
                rs = true;
            else
                rs = false;
            return rs ;
        }

        public static List<Entity.UserPermissions> FilterApplication(List<Entity.UserPermissions> userper)
        {
            List<Entity.UserPermissions> rs = new List<Entity.UserPermissions>();
            foreach (Entity.UserPermissions item in userper)
            {
                if (!FormsLevel.ContainsKey(item.frmID))
                    continue;
                if (FormsLevel.Count > 0 && FormsLevel[item.frmID] <= Current_Copy_Tpye)
                    rs.Add(item);
            }
            // For an old copy or a trial, an empty result falls back to the full input list. For
            // example, with FormsLevel {5:0, 7:100}, level 1 and ids 5, 7 and 9, only 5 is kept.
            if ((IS_OLD_COPY == true && rs.Count == 0) || (IS_TRAIL == true && rs.Count == 0))
                rs = userper;
            return rs;
        }
        public static System.Data.DataTable FilterApplication(System.Data.DataTable UserPermissions)
        {
            // Clone copies the columns but no rows, so matching rows are added with ImportRow.
            System.Data.DataTable dt = UserPermissions.Clone();
            // This overload reloads FormsLevel on every call, unlike the list overload.
            getForsmLevels();
                foreach (System.Data.DataRow row in UserPermissions.Rows)
                {
                    int frmID = int.Parse(row["frmID"].ToString());
                    if (Can_Use_Form(frmID) )
                        dt.ImportRow(row);
                }
                // If no row passes, the whole input table is returned whatever the copy kind.
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return UserPermissions;
        }
            /// <summary>
            /// Returns 1 or 100 when that level's hash matches CT, and 0 for level 0, for no match,
            /// or when there is no certificate and the copy is not old. It also copies IS_OLD_COPY
            /// from the DAL.
            /// </summary>
            public static int Get_Copy_Type(string PCNO)
        {
            int rs = 0;
            VALLEVEX.Security.Hash hash = new Security.Hash();
            DAL.Certificates dal = new DAL.Certificates();
            Entity.Certificates cerft = dal.Load(PCNO);
            IS_OLD_COPY = dal.IS_OLD_COPY;
            if (cerft != null && cerft.CT != "")
            {
                int[] types = new int[] { 0, 1, 100 };
                foreach (int i in types)
                {
                    // For example, for level 1 the hashed text is the trimmed PC_NO, then "$", the
                    // trimmed Certificate, then "@1". The first level that matches wins.
                    string CT_COPY = hash.ByteArrayToString(hash.getSHA256Hash(cerft.PC_NO.Trim() + "$" + cerft.Certificate.Trim() + "@" + i));
                    if (cerft.CT.Trim() == CT_COPY)
                    {
                        rs = i;
                        break;
                    }

                }


            }
            else if (IS_OLD_COPY)
            {
                // Without a usable certificate, an old copy gets level 100.
                rs = 100;
            }

            return rs;
        }
        private static void Chech_SH_Validity(Entity.AFS obj)
        {
            // Returns early without writing VALID.
            if (obj?.SH == null || obj.SH=="")
                return ;
            Security.Hash hashObj = new Security.Hash();
            byte[] bytes = hashObj.getSHA256Hash(obj.FL.Trim());
          string hashed_Fl=  hashObj.ByteArrayToString(bytes);
            string sh = obj.SH.Trim();
            if (hashed_Fl == sh)
                obj.VALID = true;
            else
                obj.VALID = false;
        }

        /// <summary>
        /// Any level other than 0, 1 or 100 gives an empty string.
        /// </summary>
        public static string getCopyName(int CopyType)
        {
            string rs = "";
            switch (CopyType)
            {
                case 0:
                    rs = "Light";
                    break;
                case 1:
                    rs = "Basic";
                    break;
                case 100:
                    rs = "PRO";
                    break;
                default:
                    break;
            }
            return rs;
        }


    }
}
