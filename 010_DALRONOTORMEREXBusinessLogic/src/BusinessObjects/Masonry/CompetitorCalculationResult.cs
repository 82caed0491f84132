/*
 * Pairs a CMU wall business object with a flag telling whether a competitor anchor exists.
 */
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    public class CompetitorCalculationResult
    {
        public CMUWallBusinessObject CMUWallBusinessObject { get; set; }

        public bool IsCompetitorAnchorExists { get; set; }
    }
}
