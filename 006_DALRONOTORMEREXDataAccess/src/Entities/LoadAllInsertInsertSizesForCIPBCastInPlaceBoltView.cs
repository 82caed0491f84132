/*
 * Maps rows of vw_LoadAllInsertInsertSizesForCIPB_CastInPlaceBolt. It has the same size columns as
 * the anchor-family-id view, plus nut and washer geometry for each row. AnchorFamilyId alone is
 * the key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertInsertSizesForCIPB_CastInPlaceBolt")]
    public class LoadAllInsertInsertSizesForCIPBCastInPlaceBoltView
    {
        public int InsertFamilyId { get; set; }

        [Key]
        public int AnchorFamilyId { get; set; }

        public int AnchorGroupId { get; set; }        
        public string DisplayNominalDiameter { get; set; }
        public double NominalDiameter { get; set; }       
        public double OriginalDiameter { get; set; }
        public int AnchorID { get; set; }

        /// <summary>
        /// Every nut and washer column is non-nullable here, so each row must carry full nut and
        /// washer geometry. The mechanical anchors view holds the same columns as nullable.
        /// </summary>
        public int NutGeometryID { get; set; }
        public double NutHeight { get; set; }
        public double WidthAcrossCorners { get; set; }
        public double WidthAcrossFlats { get; set; }
        public int WasherGeometryID { get; set; }
        public double WasherOD { get; set; }
        public double WasherThickness { get; set; }

        public int NutFamilyID { get; set; }

        public int WasherFamilyID { get; set; }

    }
}
