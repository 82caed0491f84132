/*
 * Read model of a view listing anchor types and families, with the ACIChemicalID and InsertID that
 * each row belongs to.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetACIChemicalAnchorMaterialOnACIChemicalIdInsertId")]

    public class GetACIChemicalAnchorMaterialOnACIChemicalIdInsertIdView
    {
        /// <summary>
        /// This is the sole key, so rows sharing a family merge into one tracked entity.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public string AnchorFamily { get; set; }
        public int ACIChemicalID { get; set; }
        public int InsertID { get; set; }
    }
}
