/*
 * Computes the vertical position of an end plate and of the anchor slot relative to it. Only a
 * rectangular fixture with a finite CY- edge gets a plate height; otherwise both plate heights are
 * 0 and the slot position is the anchor's own Z. Both plate fields always receive the same value.
 * Example: a null bottom with fallback 0, cyMinus 100, half height 50 and offset 10 give a plate
 * at 140; anchor Z 200, diameter 12 and the alternate orientation then give a slot at 200 − 140 −
 * 6 = 54.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.Helper
{
    internal static class RectangularEndPlacement
    {
        internal readonly struct Result
        {
            internal readonly double NormalPlateZ;
            internal readonly double ReplacementPlateZ;
            internal readonly double SlotLocalZ;

            internal Result(double normalPlateZ, double replacementPlateZ, double slotLocalZ)
            {
                NormalPlateZ = normalPlateZ;
                ReplacementPlateZ = replacementPlateZ;
                SlotLocalZ = slotLocalZ;
            }
        }

        internal static Result Calculate(
            bool isRectangularFixture,
            bool isCyMinusInfinity,
            double? wallBottomZ,
            double fallbackWallBottomZ,
            double cyMinus,
            double anchorPatternHalfHeightZ,
            double bedJointVerticalOffset,
            double anchorZ,
            double anchorDiameter,
            bool useAlternateSlotOrientation)
        {
            double plateZ = 0;
            if (!isRectangularFixture || isCyMinusInfinity)
            {
                return new Result(plateZ, plateZ, anchorZ - (useAlternateSlotOrientation ? anchorDiameter / 2 : 0));
            }

            plateZ = (wallBottomZ ?? fallbackWallBottomZ) + cyMinus + anchorPatternHalfHeightZ - bedJointVerticalOffset;
            return new Result(
                plateZ,
                plateZ,
                anchorZ - plateZ - (useAlternateSlotOrientation ? anchorDiameter / 2 : 0));
        }
    }
}
