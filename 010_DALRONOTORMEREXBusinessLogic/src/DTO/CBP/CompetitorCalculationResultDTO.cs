/*
 * Pairs a rectangular slab business object with a flag telling whether a competitor anchor exists.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public  class CompetitorCalculationResultDTO
    {
        public RectangularSlabBusinessObjectDTO RectangularSlabBusinessObject { get; set; }

        public bool IsCompetitorAnchorExists { get; set; }
    }
}
