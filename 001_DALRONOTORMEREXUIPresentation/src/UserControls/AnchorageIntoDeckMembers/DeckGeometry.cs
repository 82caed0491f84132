/*
 * Builds the drawing dimensions of a deck member from a deck type string and a scale factor. The
 * constructor picks a fixed set of base measurements by matching the type against the Constants
 * deck type values, then multiplies each one by ScaleFactor. Instances only hold the resulting
 * numbers in settable properties, so callers can read or overwrite them after construction.
 */
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers
{
    public class DeckGeometry
    {
        // Properties
        public double DeckMemberWidth { get; set; }
        public double DeckMemberLength { get; set; }
        public double DeckConcreteHeight { get; set; }
        public double SteelPlateThinkness { get; set; }
        public double FluteWidthUpper { get; set; }
        public double FluteWidthLower { get; set; }
        public double FluteDepth { get; set; }
        public double FluteSpan { get; set; }
        /// <summary>
        /// Not assigned by the constructor, so it stays 0 unless a caller sets it.
        /// </summary>
        public int AnchorPlacement { get; set; }

        /// <summary>
        /// Every branch sets the same eight properties, each as ScaleFactor times a fixed base
        /// value. For example, type W1 with ScaleFactor 10 gives DeckMemberWidth 320 and FluteSpan
        /// 45.625. A ScaleFactor of 0 makes every dimension 0.
        /// </summary>
        public DeckGeometry(string DeckMemberType, double ScaleFactor)
        {
            // Strings are compared by value and the first matching branch wins; a type that
            // matches none, including null, falls to the final else.
            if (DeckMemberType == Constants.DeckMemberTypeB1)
            {
                DeckMemberWidth = ScaleFactor * 36;
                DeckMemberLength = ScaleFactor * 18;
                // Concrete height and plate thickness use the same base values, 3 and 0.1, in
                // every branch.
                DeckConcreteHeight = ScaleFactor * 3;
                SteelPlateThinkness = ScaleFactor * 0.1;
                // B1 and N2 are the only types whose upper and lower flute widths differ; the
                // others use one value for both.
                FluteWidthUpper = ScaleFactor * 3.625;
                FluteWidthLower = ScaleFactor * 1.750;
                FluteDepth = ScaleFactor * 1.500;
                FluteSpan = ScaleFactor * 2.375;
            }
            else if (DeckMemberType == Constants.DeckMemberTypeW1)
            {
                // W1 is the only type with base width 32 and length 16; every other branch uses 36
                // and 18.
                DeckMemberWidth = ScaleFactor * 32;
                DeckMemberLength = ScaleFactor * 16;
                DeckConcreteHeight = ScaleFactor * 3;
                SteelPlateThinkness = ScaleFactor * 0.1;
                FluteWidthUpper = ScaleFactor * 1.3125;
                FluteWidthLower = ScaleFactor * 1.3125;
                FluteDepth = ScaleFactor * 1.375;
                FluteSpan = ScaleFactor * 4.5625;
            }
            else if (DeckMemberType == Constants.DeckMemberTypeW4)
            {
                DeckMemberWidth = ScaleFactor * 36;
                DeckMemberLength = ScaleFactor * 18;
                DeckConcreteHeight = ScaleFactor * 3;
                SteelPlateThinkness = ScaleFactor * 0.1;
                FluteWidthUpper = ScaleFactor * 4.500;
                FluteWidthLower = ScaleFactor * 4.500;
                FluteDepth = ScaleFactor * 3.000;
                FluteSpan = ScaleFactor * 12.000;
            }
            else if (DeckMemberType == Constants.DeckMemberTypeW5)
            {
                DeckMemberWidth = ScaleFactor * 36;
                DeckMemberLength = ScaleFactor * 18;
                DeckConcreteHeight = ScaleFactor * 3;
                SteelPlateThinkness = ScaleFactor * 0.1;
                FluteWidthUpper = ScaleFactor * 5.000;
                FluteWidthLower = ScaleFactor * 5.000;
                FluteDepth = ScaleFactor * 2.125;
                FluteSpan = ScaleFactor * 12.000;
            }
            else if (DeckMemberType == Constants.DeckMemberTypeN2)
            {
                DeckMemberWidth = ScaleFactor * 36;
                DeckMemberLength = ScaleFactor * 18;
                DeckConcreteHeight = ScaleFactor * 3;
                SteelPlateThinkness = ScaleFactor * 0.1;
                FluteWidthUpper = ScaleFactor * 3.875;
                FluteWidthLower = ScaleFactor * 2.125;
                FluteDepth = ScaleFactor * 3.000;
                FluteSpan = ScaleFactor * 4.125;
            }
            else if (DeckMemberType == Constants.DeckMemberTypeW3)
            {
                DeckMemberWidth = ScaleFactor * 36;
                DeckMemberLength = ScaleFactor * 18;
                DeckConcreteHeight = ScaleFactor * 3;
                SteelPlateThinkness = ScaleFactor * 0.1;
                FluteWidthUpper = ScaleFactor * 3.875;
                FluteWidthLower = ScaleFactor * 3.875;
                FluteDepth = ScaleFactor * 3.000;
                FluteSpan = ScaleFactor * 12.000;
            }
            else
            {
                // The fallback repeats the W4 values exactly, so an unrecognised type gets W4
                // dimensions.
                DeckMemberWidth = ScaleFactor * 36;
                DeckMemberLength = ScaleFactor * 18;
                DeckConcreteHeight = ScaleFactor * 3;
                SteelPlateThinkness = ScaleFactor * 0.1;
                FluteWidthUpper = ScaleFactor * 4.500;
                FluteWidthLower = ScaleFactor * 4.500;
                FluteDepth = ScaleFactor * 3.000;
                FluteSpan = ScaleFactor * 12.000;
            }

        }
    }
}
