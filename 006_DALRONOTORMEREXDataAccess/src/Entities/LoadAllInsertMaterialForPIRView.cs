/*
 * Maps rows of vw_LoadAllInsertMaterialForPIR, each listing a family, its material and yield, and
 * the anchor family name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialForPIR")]
    public class LoadAllInsertMaterialForPIRView
    {
        /// <summary>
        /// Together, the three key columns identify a row in the Order given, so only their
        /// combination needs to be unique; FamilyId alone can repeat.
        /// </summary>
        [Key, Column(Order = 0)]
        public int FamilyId { get; set; }

        [Key, Column(Order = 1)]
        public string ProductMaterial { get; set; }

        [Key, Column(Order = 2)]
        public int MaterialYield { get; set; }

        public string AnchorFamilyName { get; set; }

    }
}
