/*
 * Decides which POS shift a terminal logs into and later checks that this shift is still valid, in
 * one of three modes taken from settings: day-close, automatic shift or manual shift. At login,
 * PrepareLoginShift either checks the business day (day-close) or reuses or opens a shift record
 * whose Status is -1 while open and 0 once closed. ValidateCurrentShift re-reads that record and
 * compares its day with the business date, which comes from the clock and the PODAYEND hour.
 * Results come back as POSShiftResolution, with English or Arabic messages chosen by
 * POSTools.Lang.
 */
using System;
using System.Globalization;

namespace VALLEVEX
{
    public static class POSShiftManager
    {
        /// <summary>
        /// The shiftYear argument is used only in day-close mode. The other modes take the year
        /// from the business date, so a login after midnight but before the day-end hour on the
        /// first of January counts in the previous year.
        /// </summary>
        public static POSShiftResolution PrepareLoginShift(int mcno, int invoiceIssueDate, int shiftYear, DateTime now)
        {
            POSShiftMode mode = GetMode();

            if (mode == POSShiftMode.DayClose)
            {
                return PrepareDayCloseMode(mcno, invoiceIssueDate, shiftYear, now);
            }

            DateTime businessDate = GetShiftBusinessDate(now, mode);
            int shiftDay = ToShiftDay(businessDate);
            int businessDateYear = businessDate.Year;
            return PrepareShiftMode(mcno, invoiceIssueDate, businessDateYear, shiftDay, mode, now);
        }

        /// <summary>
        /// Checks in order that the shift is still open, that its day matches the current business
        /// day (skipped in manual mode), and, in day-close mode, that the day is still open.
        /// </summary>
        public static POSShiftResolution ValidateCurrentShift(
            int mcno,
            int shiftYear,
            int shiftDay,
            int shiftNo,
            DateTime now)
        {
            var shiftDal = new DAL.POCLSPRD();
            Entity.POCLSPRD current = shiftDal.getShiftStatus(shiftYear, shiftDay, mcno, shiftNo);
            if (current == null || current.Status != -1)
            {
                return Failure(POSTools.Lang == 'E'
                    ? "The current shift is closed. Log out and log in again."
                    : "الشفت الحالي مغلق. سجّل الخروج ثم الدخول لبدء شفت جديد.");
            }

            POSShiftMode mode = GetMode();
            if (mode != POSShiftMode.ManualShift)
            {
                DateTime businessDate = GetShiftBusinessDate(now, mode);
                int expectedDay = ToShiftDay(businessDate);
                if (current.shftDAY != expectedDay)
                {
                    // In automatic mode a stale shift is closed here, so the next login opens a
                    // new one. Day-close mode only reports the change and leaves closing the day
                    // to the user.
                    if (mode == POSShiftMode.AutoShift)
                    {
                        shiftDal.ChangeStatus(new Entity.POCLSPRD
                        {
                            MCNO = mcno,
                            Shift = current.Shift,
                            shftYEAR = current.shftYEAR,
                            shftDAY = current.shftDAY,
                            Status = 0
                        });

                        return Failure(POSTools.Lang == 'E'
                            ? "The shift end time has passed. Log out and log in again."
                            : "انتهى وقت الشفت. سجّل الخروج ثم الدخول لبدء شفت جديد.");
                    }

                    return Failure(POSTools.Lang == 'E'
                        ? "The business day has changed. Close the previous day, then log in again."
                        : "انتهى اليوم التشغيلي. أغلق اليوم السابق ثم سجّل الدخول مجددًا.");
                }
            }

            if (mode == POSShiftMode.DayClose)
            {
                var day = new Entity.PODAY
                {
                    MCNO = mcno.ToString(),
                    shftYEAR = current.shftYEAR,
                    shftDAY = current.shftDAY
                };
                // DayCheck reports back through the same object, and any CLOSED value other than
                // -1 fails validation.
                new DAL.POCLSDAY().DayCheck(day);
                if (day.CLOSED != -1)
                {
                    return Failure(POSTools.Lang == 'E'
                        ? "The business day is closed or a previous day is still open."
                        : "اليوم مغلق أو يوجد يوم سابق مفتوح. أغلق اليوم السابق ثم سجّل الدخول مجددًا.");
                }
            }

            return Success(current.Shift, current.shftDAY, current.shftYEAR, current.ISSDAT);
        }

        static POSShiftResolution PrepareDayCloseMode(int mcno, int invoiceIssueDate, int shiftYear, DateTime now)
        {
            DateTime businessDate = GetShiftBusinessDate(now, POSShiftMode.DayClose);
            int shiftDay = ToShiftDay(businessDate);
            var cls = new Entity.PODAY
            {
                MCNO = mcno.ToString(),
                ISSDAT = invoiceIssueDate,
                shftYEAR = shiftYear,
                shftDAY = shiftDay
            };

            string msg;
            // CheckDate decides whether the business day may be used and supplies the failure
            // message. No shift record is written in this mode; the shift number comes from
            // getPOSShift.
            if (!POSTools.CheckDate(cls, out msg))
                return Failure(msg);

            int shift = POSTools.getPOSShift(invoiceIssueDate, shiftYear, shiftDay, mcno);
            return Success(shift, shiftDay, shiftYear, invoiceIssueDate);
        }

        static POSShiftResolution PrepareShiftMode(
            int mcno,
            int invoiceIssueDate,
            int shiftYear,
            int shiftDay,
            POSShiftMode mode,
            DateTime now)
        {
            var shiftDal = new DAL.POCLSPRD();
            Entity.POCLSPRD open = shiftDal.GetOpenShift(mcno);
            if (open != null)
            {
                // Compares the open shift's day with the current business day. A shift from a
                // different day is reused only in manual mode.
                bool differentShift = open.shftYEAR != shiftYear || open.shftDAY != shiftDay;

                if (mode == POSShiftMode.ManualShift || !differentShift)
                    return Success(open.Shift, open.shftDAY, open.shftYEAR, open.ISSDAT);

                // The old shift is closed before the new one is saved, so it does not stay open
                // next to the new shift.
                shiftDal.ChangeStatus(new Entity.POCLSPRD
                {
                    MCNO = mcno,
                    Shift = open.Shift,
                    shftYEAR = open.shftYEAR,
                    shftDAY = open.shftDAY,
                    Status = 0
                });
            }

            // The number comes from the DAL for this day and terminal. It is saved with Status -1,
            // which is what GetOpenShift and ValidateCurrentShift treat as open.
            int newShift = shiftDal.getNewShift(shiftYear, shiftDay, mcno);
            shiftDal.Save(new Entity.POCLSPRD
            {
                ISSDAT = invoiceIssueDate,
                MCNO = mcno,
                Shift = newShift,
                Status = -1,
                shftYEAR = shiftYear,
                shftDAY = shiftDay
            });

            return Success(newShift, shiftDay, shiftYear, invoiceIssueDate);
        }

        static POSShiftMode GetMode()
        {
            // Day-close takes precedence: when POCLSDAY is set, POAUTOSFT is ignored.
            if (AppSetting.POCLSDAY)
                return POSShiftMode.DayClose;

            return AppSetting.POAUTOSFT
                ? POSShiftMode.AutoShift
                : POSShiftMode.ManualShift;
        }

        static DateTime GetShiftBusinessDate(DateTime now, POSShiftMode mode)
        {
            if (mode == POSShiftMode.ManualShift)
                return now.Date;

            int endHour = AppSetting.PODAYEND;
            if (endHour < 0 || endHour > 23)
                throw new InvalidOperationException("إعداد وقت نهاية الدوام PODAYEND يجب أن يكون بين 0 و23.");

            // A time before the end hour still belongs to the previous day. With PODAYEND 4, 02:30
            // maps to yesterday and 04:00 to today. With 0 no time is earlier, so the date never
            // moves back.
            return now.TimeOfDay < TimeSpan.FromHours(endHour)
                ? now.Date.AddDays(-1)
                : now.Date;
        }

        /// <summary>
        /// This overload takes the terminal number as text. Unlike the int overload, it turns a
        /// non-numeric number and any exception, including the PODAYEND range error, into a failure
        /// result.
        /// </summary>
        public static POSShiftResolution ValidateCurrentShift(
            string mcno,
            int shiftYear,
            int shiftDay,
            int shiftNo,
            DateTime now)
        {
            if (!int.TryParse(mcno, out int kiosk))
                return Failure("رقم نقطة البيع غير صحيح");

            try
            {
                return ValidateCurrentShift(kiosk, shiftYear, shiftDay, shiftNo, now);
            }
            catch (Exception ex)
            {
                return Failure("تعذر التحقق من الشفت: " + ex.Message);
            }
        }

        static POSShiftResolution Success(int shift, int shiftDay, int shiftYear, int issueDate)
        {
            return new POSShiftResolution
            {
                Success = true,
                Shift = shift,
                ShiftDay = shiftDay,
                ShiftYear = shiftYear,
                ShiftIssueDate = issueDate,
                Message = string.Empty
            };
        }

        static POSShiftResolution Failure(string message)
        {
            return new POSShiftResolution
            {
                Success = false,
                Message = message ?? string.Empty
            };
        }

        public static int ToShiftDay(DateTime businessDate)
        {
            // Packs the date as yyMMdd in an int: year 2025, month 7, day 9 gives 25*10000 + 7*100
            // + 9 = 250709. A year ending in 00 to 09 yields only five digits.
            return businessDate.Year % 100 * 10000 + businessDate.Month * 100 + businessDate.Day;
        }

        public static string FromShiftDay(string WorkDay)
        {
            // Takes six-digit yyMMdd text and formats the result with the current culture, so that
            // culture's calendar and date separator shape the output.
            return DateTime.ParseExact(
                    WorkDay,
                    "yyMMdd",
                    CultureInfo.InvariantCulture) // كلمة yy - سوف تفترض تلقائيا أن السنة  تبدأ من العام 20XX
                .ToString("yyyy/MM/dd"); // كلمة yyyy - تطبع السنة بطبعها الكامل

        }




    }
}
