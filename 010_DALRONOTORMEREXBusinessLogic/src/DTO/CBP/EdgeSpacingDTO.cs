/*
 * Plain record of the spacing from an integer-indexed anchor to an EdgePoints value, plus a
 * minimum-edge flag.
 */
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class EdgeSpacingDTO
    {

     
        public int From { get; set; }
        public EdgePoints To { get; set; }
        public double Spacing { get; set; }
        public bool IsEdgeSpacingGreaterThanA_Cmin { get; set; }
    }
}
