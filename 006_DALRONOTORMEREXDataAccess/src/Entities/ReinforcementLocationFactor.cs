/*
 * Entity row holding a double Factor under an integer ID, plus a DisplayOrder value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ReinforcementLocationFactor
    {
        public int ID { get; set; }
        public double Factor { get; set; }
        public int DisplayOrder { get; set; }
    }
}
