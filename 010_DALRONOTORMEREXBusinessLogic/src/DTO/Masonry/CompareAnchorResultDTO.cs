/*
 * Wraps a list of anchor comparison results, which stays null until assigned.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    using System.Collections.Generic;
    public class CompareAnchorResultDTO
    {
        public List<AnchorCompareResultObjectDTO> AnchorCompareResultObj { get; set; }
    }
}
