/*
 * Plain data record for one downloaded SQL script: its description, its SQL text, a type code, an
 * application number and a date.
 */
using System;

namespace DBCreator.Entity
{
    public class Sqls
    {
        public int ID { get; set; }
        public string Sql_Desc { get; set; }
        public string SQL_File { get; set; }
        public int SQL_Type { get; set; }
        public int App_NO { get; set; }
        public DateTime Dat { get; set; }
    }
}
