/*
 * A year with a SecCode string and a current date.
 */
using System;

namespace Entity
{
    public class cYear
    {
        public int year { get; set; }
        public string SecCode { get; set; }
        public DateTime CurDt { get; set; }
    }
}
