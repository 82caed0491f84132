/*
 * Pairs a CMUWallBusinessObjectDTO, exposed as RectangularSlabBusinessObject, with an
 * IsCompetitorAnchorExists flag.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class CompetitorCalculationResultDTO
    {

        public CMUWallBusinessObjectDTO RectangularSlabBusinessObject { get; set; }

        public bool IsCompetitorAnchorExists { get; set; }
    }
}
