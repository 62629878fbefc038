/*
 * Decides whether a membership is usable now. It fails if the membership has not started, if its
 * end date (pushed back by the summed freeze days) has passed, or if the member is stopped.
 */
using System;

namespace VALLEVEX.Fitness
{
    public static class Tools
    {
        public static int StopReminig = 0;
        public static int Member_Stop_Days = 0;
        public static bool CheckSubscription(Entity.Fitness.Members obj)
        {
            int SubError = 0;
            DAL.Fitness.MembersFreez db = new DAL.Fitness.MembersFreez();

            int StopDays = db.getSumDays(obj.ID, obj.S_Date);
            Member_Stop_Days = StopDays;
            // A subscription ending in 10 days with 5 freeze days has 15 days left. It stays valid
            // while any positive hours remain.
            TimeSpan difDate = obj.E_Date.AddDays(StopDays).Subtract(DateTime.Now);

            if (obj.S_Date > DateTime.Now) SubError += 1;
            if (difDate.TotalHours <= 0) SubError += 1;
            if (db.isStoped(obj.ID)) SubError += 1;
            StopReminig = db.StopReminig;

            if (SubError == 0) return true;
            else return false;
        }
    }
}
