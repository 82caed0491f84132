/*
 * Entity row recording a decimal Version for a named table, together with the date it was saved
 * and the date it was last updated.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class Revision
    {
        public int ID { get; set; }
        public string TableName { get; set; }
        public decimal Version { get; set; }
        public DateTime SaveDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}
