/*
 * Plain record of the spacing between two anchors indexed From and To, with X and Y components and
 * a flag.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class AnchorSpacingDTO
    {
        public int From { get; set; }
        public int To { get; set; }
        public double Spacing { get; set; }
        public bool SpacingGreaterThanA_Smin { get; set; }

        public double SpacingX { get; set; }
        public double SpacingY { get; set; }
    }
}
