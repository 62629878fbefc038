/*
 * Thin static wrappers that create a fresh DAL.Machines for each call to look up a machine by
 * trimmed PC number, save a machine record or get a new machine number.
 */
using System;
using DAL;
namespace VALLEVEX
{
    public class Machines
    {
        public static Entity.Machines getMachineInfo(string PC_NO)
        {
            DAL.Machines MC = new DAL.Machines();
           Entity.Machines find = MC.getMachineInfo(PC_NO.Trim());
            return find;
        }

        public  static void Register(Entity.Machines obj)
        {
            DAL.Machines MC = new DAL.Machines();
            MC.FSave(obj);
        }
        public  static int GenerateMCNO() {
            DAL.Machines MC = new DAL.Machines();
            return MC.getNewMCNO();
        }

    }
}
