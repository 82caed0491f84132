/*
 * Link row pairing one SpacingTensionShearID with one SpecificationID, both non-nullable, under
 * its own Id key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class SpacingTensionShearSpecificationLink
    {
        public int Id { get; set; }
        public int SpacingTensionShearID { get; set; }
        public int SpecificationID { get; set; }
    }
}
