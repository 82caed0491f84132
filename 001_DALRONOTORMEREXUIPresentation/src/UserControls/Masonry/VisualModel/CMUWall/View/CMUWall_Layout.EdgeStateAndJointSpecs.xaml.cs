/*
 * Part of the layout control that tests whether an anchor point lies on a wall edge flagged
 * invalid, with two small holders for a block's position and size and for a candidate block's
 * solid.
 */
using System;
using System.Windows.Controls;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.Shared;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        private readonly partial struct EdgeCminState
        {
            public bool IsAnchorAtInvalidEdge(AnchorPoint anchorPoint)
            {
                // A missing anchor counts as not lying on an invalid edge.
                if (anchorPoint == null)
                {
                    return false;
                }

                double anchorXazyPlaneOrXxzPlaneOrYyzplane = 0;
                double anchorZazyPlaneOrYxzPlaneOrZyzPlane = 0;

                // Reduces the anchor to two in-plane coordinates: case 1 takes X and Z, case 2
                // takes X and Y, and case 3 takes Y and Z; any other value leaves both at zero.
                switch (this._fixtureLocationValue)
                {
                    case 1:
                    anchorXazyPlaneOrXxzPlaneOrYyzplane = anchorPoint.X;
                    anchorZazyPlaneOrYxzPlaneOrZyzPlane = anchorPoint.Z;
                    break;
                    case 2:
                    anchorXazyPlaneOrXxzPlaneOrYyzplane = anchorPoint.X;
                    anchorZazyPlaneOrYxzPlaneOrZyzPlane = anchorPoint.Y;
                    break;
                    case 3:
                    anchorXazyPlaneOrXxzPlaneOrYyzplane = anchorPoint.Y;
                    anchorZazyPlaneOrYxzPlaneOrZyzPlane = anchorPoint.Z;
                    break;

                }

                // True when either coordinate lies within MatchTolerance of an extreme whose side
                // is flagged invalid; for example, in case 2 an anchor (5, 3, 9) gives a second
                // coordinate of 3, which matches a flagged _cyMinusExtreme of 3.
                return (this._cxMinusInvalid && Math.Abs(anchorXazyPlaneOrXxzPlaneOrYyzplane - this._cxMinusExtreme) < MatchTolerance)
                    || (this._cxPlusInvalid && Math.Abs(anchorXazyPlaneOrXxzPlaneOrYyzplane - this._cxPlusExtreme) < MatchTolerance)
                    || (this._cyMinusInvalid && Math.Abs(anchorZazyPlaneOrYxzPlaneOrZyzPlane - this._cyMinusExtreme) < MatchTolerance)
                    || (this._cyPlusInvalid && Math.Abs(anchorZazyPlaneOrYxzPlaneOrZyzPlane - this._cyPlusExtreme) < MatchTolerance);
            }
        }

        private class BlockEnvelopeSpec
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
            public double SizeX { get; set; }
            public double SizeY { get; set; }
            public double SizeZ { get; set; }
        }

        /// <summary>
        /// A placed CMU block (solid).
        /// </summary>
        private class BedJointCandidate
        {
            /// <summary>
            /// Solid geometry of the candidate block.
            /// </summary>
            public Solid BlockCopy { get; set; }
        }
    }


}
