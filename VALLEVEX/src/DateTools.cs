using System;

namespace VALLEVEX
{
    public class DateTools
    {
        public static string getExpireationFormat()
        {
            /*
                Format Symbols
                 Y = YEAR
                 M = MONTH
                 D = DAY 
            */
            string Result = "";
            // With rsd_sys set, the mask ignores ExpFrmt. Otherwise, lengths other than 4, 6 or 8
            // give an empty mask.
            if (!AppSetting.rsd_sys)
            {
                string expDateFormat = AppSetting.ExpFrmt;

                if (expDateFormat.Length == 4)
                    Result = "##/##";
                else if (expDateFormat.Length == 6)
                    Result = "####/##";
                else if (expDateFormat.Length == 8)
                    Result = "####/##/##";
            }
            else
                Result = "##/##/##";

            return Result;
        }

        /// <summary>
        /// The parts are read by position: year digits first, then month, then day, sized by the
        /// count of Y, M and D letters in ExpFrmt. The letters' order is ignored. For example,
        /// "YYYYMM" and "202612" give year 2026 and month 12.
        /// </summary>
        public static bool ValidateExpDate(string Value)
        {
            //Initiaite a counter to store the numer of errors
            int NoOfErrors = 0;
            
            //Retrieve the expiration date hyphanation
            //The syntax is represent as chars:
            /*
             * Y -> YEAR
             * M -> MONTH
             * D -> DAY
             */
            string expFormat = AppSetting.ExpFrmt.ToUpper();
            //Retrieving the length of each piece of the Hyphen Expiration Formt
            int LYear = 0;
            int LMonth = 0;
            int LDay = 0;
            foreach (char c in expFormat.ToCharArray())
            {
                if (c == 'Y')
                    LYear++;
                else if (c == 'M')
                    LMonth++;
                else if (c == 'D')
                    LDay++;
            }

            //Begin Analyzing the string lengths
            //First: check the passed string length with the expiration string length and if not equal increase the number of errors
            if (Value.Length != expFormat.Length)
                NoOfErrors++;
            else
            {
                //PASSED THE STEP ONE
                //Second: Check each part of the whole string and validate it
                // by browsing the YEAR
                int Yrs = 0;
                int.TryParse(Value.Substring(0, LYear), out Yrs);
                // Non-numeric text parses to 0 and counts as an error, the same as an empty part.
                if (Yrs > 0)//the value is not empty
                {
                    // Two-digit years pass from 18 to 49 and four-digit years from 2018 to 2049.
                    // Other year lengths get no range check.
                    if (LYear == 2)
                    {
                        if (Yrs < 18 || Yrs >= 50)
                            NoOfErrors++;
                    }
                    else if (LYear == 4)
                    {
                        if (Yrs < 2018 || Yrs >= 2050)
                            NoOfErrors++;
                    }
                }
                else//the value is empty
                    NoOfErrors++;

                // Month Validation
                int Mns = 0;
                int.TryParse(Value.Substring(LYear, LMonth), out Mns);
                if (Mns > 0)//the value is not empty
                {
                    if (Mns < 1 || Mns > 12)
                        NoOfErrors++;
                }
                else//the value is empty
                    NoOfErrors++;

                // Day Validation
                if (LDay > 0)
                {
                    // Day is checked only when ExpFrmt has D letters. Any day from 1 to 31 passes
                    // whatever the month.
                    int Dys = 0;
                    int.TryParse(Value.Substring(LYear + LMonth, LDay), out Dys);
                    if (Dys > 0)//the value is not empty
                    {
                        if (Dys < 1 || Dys > 31)
                            NoOfErrors++;
                    }
                    else//the value is empty
                        NoOfErrors++;
                }
            }

            if (NoOfErrors == 0)
                return true;
            else
                return false;
        }

    }
}
