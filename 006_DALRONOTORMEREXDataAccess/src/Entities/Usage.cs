/*
 * Entity row holding a Type text under an integer ID, with a DisplayOrder value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class Usage
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public int DisplayOrder { get; set; }
    }
}
