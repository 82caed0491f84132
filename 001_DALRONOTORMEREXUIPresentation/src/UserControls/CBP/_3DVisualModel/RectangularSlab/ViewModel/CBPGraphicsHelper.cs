/*
 * Builds one steel-deck 3D graphics object from deck sizes and then derives labelled linear
 * dimensions from that same object. GetDeckMemberWithPlate must run first: it stores both the
 * graphics object and the scale factor, and every Draw method reads both. Each Draw method takes
 * three points from the first or last entries of the deck's X, Y and Z lists plus the flute sizes,
 * and passes them to the object's DrawLinearDimension. Any exception inside a Draw method is
 * logged and turns into a null result, so callers must allow for null.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using System.Linq;
using System;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel
{
    //This class is added for draw geometries for CBP Module 
    public class CBPGraphicsHelper
    {
        #region SODM3DGraphics  
        /// <summary>
        /// Used only in the catch blocks of the Draw methods, so an injected null logger would
        /// throw from inside a catch.
        /// </summary>
        private readonly IApplicationLogger applicationLogger;
        /// <summary>
        /// Null until GetDeckMemberWithPlate runs, and replaced on each call, so Draw methods
        /// always measure the most recently built deck; calling a Draw method before it
        /// dereferences null and ends in that method's catch, returning null.
        /// </summary>
        private SODM3DGraphics SoffitDeckWithPlate { get; set; }
        /// <summary>
        /// Starts at 1 and is overwritten by GetDeckMemberWithPlate; the Draw methods use it to
        /// scale their fixed offsets, e.g. 0.5 * 2 = 1 unit at a factor of 2.
        /// </summary>
        private double ScaleFactor = 1;
        #endregion

        /// <summary>
        /// Constructor for SODM module 3D Graphics
        /// </summary>
        public CBPGraphicsHelper(IApplicationLogger logger)
        {
            applicationLogger = logger;
        }
        /// <summary>
        /// 1.SODM3DGraphics or DeckMemberWithPlate
        /// </summary>
        /// <returns></returns>
        public SODM3DGraphics GetDeckMemberWithPlate(double DeckWidth, double DeckLength, string DeckType, int AnchorPlaceMent, double CBPScaleFactor, double FluteWidthUpper, double FluteWidthLower, double FluteSpan, double BMThickness)
        {
            // Stored in the field so the later Draw calls offset their points with the same factor
            // the geometry was built with.
            ScaleFactor = CBPScaleFactor;
            DeckGeometry geometry = new(DeckType, ScaleFactor)
            {
                DeckMemberWidth = DeckWidth,
                DeckMemberLength = DeckLength,
                FluteWidthUpper = FluteWidthUpper,
                FluteWidthLower = FluteWidthLower,
                FluteSpan = FluteSpan,
                DeckConcreteHeight = BMThickness

            };

            // The new object takes the geometry and the same scale factor, and becomes the shared
            // state every Draw method reads.
            SoffitDeckWithPlate = new SODM3DGraphics(geometry, null, ScaleFactor)
            {
                AnchorPlacement = AnchorPlaceMent,
            };
            return SoffitDeckWithPlate;
        }
        /// <summary>
        /// 5.0 Flute Width - DRAW STEEL DECK UPPER FLUTE WIDTH
        /// </summary>
        public LinearDim DrawSteelDeckUpperFluteWidth()
        {
            try
            {
                // The first two points lie at -FluteWidthUpper/2 and +FluteWidthUpper/2 on Y,
                // centred on Y = 0, so the measured length is the full upper width, e.g. 6 gives
                // -3 and 3; the third point sits at Y = 0, 0.5 scaled units below the last Z
                // entry.
                Point3D p1 = new(), p2 = new(), p3 = new();
                p1.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p1.Y = -(SoffitDeckWithPlate.FluteWidthUpper / 2);
                p1.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.FirstOrDefault().Z;
                p2.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p2.Y = SoffitDeckWithPlate.FluteWidthUpper / 2;
                p2.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.FirstOrDefault().Z;
                p3.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p3.Y = 0;
                p3.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.LastOrDefault().Z - 0.5 * ScaleFactor;
                LinearDim upperFluteDim = SoffitDeckWithPlate.DrawLinearDimension(Plane.YZ, p1, p2, p3, 2,
                    Constants.LDSDUpperFluteWidth, 0.4, false);
                return upperFluteDim;
            }
            catch (Exception ex)
            {
                // Logging the error and returning null keeps a drawing failure from stopping the
                // caller.
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckUpperFluteWidth ", ex);
                return null;
            }
        }

        /// <summary>
        /// 6.0 Flute Width - DRAW STEEL DECK LOWER FLUTE WIDTH
        /// </summary>
        public LinearDim DrawSteelDeckLowerFluteWidth()
        {
            try
            {
                Point3D p1 = new(), p2 = new(), p3 = new();
                p1.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                // The lower flute starts past half the upper flute and one slant edge; with upper
                // 6, slant 1 and lower 4, p1.Y = 4, p2.Y = 8 and the midpoint p3.Y = 6, so the
                // measured length is FluteWidthLower.
                p1.Y = (SoffitDeckWithPlate.FluteWidthUpper / 2) + SoffitDeckWithPlate.SlantEdgeWidth;
                p1.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.LastOrDefault().Z;
                p2.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p2.Y = (SoffitDeckWithPlate.FluteWidthUpper / 2) + SoffitDeckWithPlate.SlantEdgeWidth + SoffitDeckWithPlate.FluteWidthLower;
                p2.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.LastOrDefault().Z;
                p3.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p3.Y = p1.Y + (SoffitDeckWithPlate.FluteWidthLower / 2);
                // The third point is dropped 0.5 scaled units below the last Z entry, the same
                // offset the upper-width dimension uses.
                p3.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.LastOrDefault().Z - 0.5 * ScaleFactor;

                LinearDim lowerFluteDim = SoffitDeckWithPlate.DrawLinearDimension(Plane.YZ, p1, p2, p3, 2,
                    Constants.LDSDLowerFluteWidth, -0.9, false);
                return lowerFluteDim;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckLowerFluteWidth ", ex);
                return null;
            }
        }

        /// <summary>
        /// 7.0 Flute Span - DRAW STEEL Flute Span Width
        /// </summary>
        public LinearDim DrawSteelDeckFluteSpanWidth()
        {
            try
            {
                Point3D p1 = new(), p2 = new(), p3 = new();
                // The span runs from Y = 0 across upper + 2 slant + lower widths, e.g. 6 + 2 + 4 =
                // 12, with the third point at the midpoint 6, and both end points lowered by twice
                // the plate thickness below the first Z entry.
                p1.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p1.Y = 0.0;
                p1.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.FirstOrDefault().Z - (SoffitDeckWithPlate.SteelPlateThinkness * 2);
                p2.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p2.Y = SoffitDeckWithPlate.FluteWidthUpper + (SoffitDeckWithPlate.SlantEdgeWidth * 2) + SoffitDeckWithPlate.FluteWidthLower;
                p2.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.FirstOrDefault().Z - (SoffitDeckWithPlate.SteelPlateThinkness * 2);
                p3.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p3.Y = (SoffitDeckWithPlate.FluteWidthUpper + (SoffitDeckWithPlate.SlantEdgeWidth * 2) + SoffitDeckWithPlate.FluteWidthLower) / 2;
                // Unlike the other Z values here, this one is a fixed 6 scaled units and is not
                // taken from the deck's Z list.
                p3.Z = 6 * ScaleFactor;

                LinearDim spanDim = SoffitDeckWithPlate.DrawLinearDimension(Plane.YZ, p1, p2, p3, 2,
                    Constants.LDSDFluteSpanWidth, 0.4, false);

                return spanDim;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckFluteSpanWidth ", ex);
                return null;
            }
        }

        /// <summary>
        /// 8.0 Flute Height - DRAW STEEL DECK HEIGHT
        /// </summary>
        public LinearDim DrawSteelDeckHeight()
        {
            try
            {

                Point3D p1 = new(), p2 = new(), p3 = new();
                // Both end points share the last Y entry and start one plate thickness above the
                // last Z entry, and p2 is FluteDepth higher, so the measured length is the flute
                // depth; the third point sits at half that depth and 1.5 scaled units back in Y.
                p1.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p1.Y = SoffitDeckWithPlate.SteelDeckPlateYDesc.LastOrDefault().Y;
                p1.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.LastOrDefault().Z + SoffitDeckWithPlate.SteelPlateThinkness;
                p2.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p2.Y = SoffitDeckWithPlate.SteelDeckPlateYDesc.LastOrDefault().Y;
                p2.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.LastOrDefault().Z + SoffitDeckWithPlate.FluteDepth + SoffitDeckWithPlate.SteelPlateThinkness;
                p3.X = SoffitDeckWithPlate.SteelDeckPlateXDesc.FirstOrDefault().X;
                p3.Y = SoffitDeckWithPlate.SteelDeckPlateYDesc.LastOrDefault().Y - (1.5 * ScaleFactor);
                p3.Z = SoffitDeckWithPlate.SteelDeckPlateZDesc.LastOrDefault().Z + SoffitDeckWithPlate.SteelPlateThinkness + (SoffitDeckWithPlate.FluteDepth * 0.5);

                // Uses Plane.ZY, whereas the three width dimensions use Plane.YZ.
                LinearDim hDim = SoffitDeckWithPlate.DrawLinearDimension(Plane.ZY, p1, p2, p3, 2,
                    Constants.LDSDHeight, -1.8, false);

                return hDim;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("SODM- Error in DrawSteelDeckHeight ", ex);

                return null;
            }
        }
    }
}
