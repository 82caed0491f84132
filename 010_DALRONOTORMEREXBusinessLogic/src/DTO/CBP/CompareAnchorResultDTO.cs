/*
 * Wraps a list of anchor comparison results; the list starts null.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class CompareAnchorResultDTO
    {
        public List<AnchorCompareResultObjectDTO> AnchorCompareResultObj { get; set; }
    }
}
