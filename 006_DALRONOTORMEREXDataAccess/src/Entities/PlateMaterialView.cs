/*
 * Maps rows of vw_LoadPlateMaterials_AllCultures: a plate material named in four languages, with
 * its yield strength, elastic modulus, Poisson's ratio, safety factor, design unit, specification
 * and display order, all non-nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;


namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadPlateMaterials_AllCultures")]
    public class PlateMaterialView
    {
        /// <summary>
        /// Column Order 0 only matters once more key columns are added; a null in any non-nullable
        /// column here fails when rows are read.
        /// </summary>
        [Key]
        [Column(Order =0)]
        public int Id { get; set; }
        public string English { get; set; }
        public string French { get; set; }
        public string German { get; set; }
        public string Spanish { get; set; }
        public double PlateMaterialId { get; set; }
        public double YieldStrength { get; set; }
        public double ElasticModulus { get; set; }
        public double PoissonsRatio { get; set; }
        public double SafetyFactor { get; set; }
        public int DesignUnit { get; set; }
        public int SpecificationID { get; set; }
        public int DisplayOrder { get; set; }

    }
}
