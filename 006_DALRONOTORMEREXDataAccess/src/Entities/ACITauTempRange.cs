/*
 * Pairs a nullable long-term and short-term temperature under an integer ID.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACITauTempRange
    {
        public int ID { get; set; }
        public Nullable<int> LongTermTemp { get; set; }
        public Nullable<int> ShortTermTemp { get; set; }
    }
}
