/*
 * Builds a DesignCondition from a masonry wall business object, runs it through an anchorage
 * strength evaluator and returns that evaluator's result. ComputeMasonry runs the pre-calculation
 * checks and then MapMasonryData, which works in a fixed order: coordinate frames and geometry
 * first, then anchor, insert, loading, environment and options. MapCoordinateFrames writes the
 * static AnchorCoordinates list and flag, and the substrate, fixture, hole and attachment builders
 * read them later in the same pass. That state is therefore shared by every caller. Numeric inputs
 * are wrapped as inches, psi, pounds-force or Fahrenheit when Globals.Default.ToCurrentDesignUnit
 * is 1, and as metric counterparts otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;

using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Data.Models.Conditions.Actions;
using DALRONO.TORMEREX.Data.Models.Conditions.Attachements;
using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using DALRONO.TORMEREX.Data.Models.Conditions.Fixtures;
using DALRONO.TORMEREX.Data.Models.Conditions.Geometric;
using DALRONO.TORMEREX.Data.Models.Conditions.Standoff;
using DALRONO.TORMEREX.Data.Models.Conditions.Substrates;
using DALRONO.TORMEREX.Data.Models.Design.Options;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Data.Models.Products.Common;
using DALRONO.TORMEREX.Data.Models.Products.Components.Anchors;
using DALRONO.TORMEREX.Data.Models.Products.Components.Inserts;
using DALRONO.TORMEREX.Data.Models.Tables.Accounts;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Data.Models.Tables.Performance.ESR;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024;
using DALRONO.TORMEREX.Shared;
using UnitsNet;
using CalculationResult = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations.CalculationResult;
using Point3D = devDept.Geometry.Point3D;
using PointXY = DALRONO.TORMEREX.Logic.Geometry.PointXY;

namespace DALRONO.TORMEREX.Data.MasonryCalculations
{
    /// <summary>
    /// Holds the mapping and evaluation of one masonry anchorage design. The coordinate members are
    /// static, so each ComputeMasonry call overwrites what an earlier call left in them, whichever
    /// instance made that call. Only the logger field belongs to an instance.
    /// </summary>
    [Serializable]
    public class MasonryCalculator
    {
        /// <summary>
        /// Anchor positions for the current calculation, as plain X/Y numbers in design units.
        /// MapCoordinateFrames replaces the list with fresh point objects, CustomAnchorCoordinates
        /// may snap their X values in place, and the substrate and fixture builders read the result
        /// afterwards.
        /// </summary>
        public static List<DALRONO.TORMEREX.Shared.PointXY> AnchorCoordinates { get; set; } = new List<DALRONO.TORMEREX.Shared.PointXY>();
        /// <summary>
        /// True when AnchorCoordinates are measured from the fixture instead of the wall. It is set
        /// for a rectangular plate that has a versioned origin, and it is also forced true for
        /// fixture type 1, which gets one anchor at (0, 0). Only this class can write it.
        /// </summary>
        public static bool AnchorCoordinatesAreFixtureLocal { get; private set; }
        /// <summary>
        /// The business object's custom coordinates, rebuilt as new point objects on every
        /// MapCoordinateFrames call. Later changes to these points therefore never reach
        /// obj.CustomCoordinates.
        /// </summary>
        public static List<DALRONO.TORMEREX.Shared.PointXY> AnchorCustomCoordinates { get; set; } = new List<DALRONO.TORMEREX.Shared.PointXY>();

        /// <summary>
        /// Resolved from the ServiceLocator on the first ComputeMasonry call of an instance, then
        /// reused by later calls on that instance.
        /// </summary>
        private IApplicationLogger applicationLogger;

        /// <summary>
        /// Validates, maps and evaluates a wall design. There are three outcomes: a
        /// default-constructed result when the checks stop the calculation, the evaluator's result
        /// with IsForceResolved updated on obj, and a result with crResult null when any step
        /// throws. Only the throwing case is logged.
        /// </summary>
        public CalculationResult ComputeMasonry(CMUWallBusinessObject obj)
        {
            // The logger is resolved before the try block, because the catch block calls it and
            // would itself throw if the field were still null.
            if (applicationLogger == null)
            {
                applicationLogger = ServiceLocator
                    .GetRequiredService<IApplicationLogger>();
            }

            try
            {
                // Runs before the CanContinueCalculations test, and that test decides whether any
                // mapping or evaluation happens at all. A stopped calculation returns without
                // touching the static coordinate state.
                CommonValidations
                    .DoMasonryPreCalculationChecks(obj);
                if (obj.CanContinueCalculations)
                {
                    // Mapping rewrites the static coordinate list and flag as a side effect before
                    // the evaluator sees the condition.
                    var data = MapMasonryData(obj);

                    // Anchor group 2 goes to the AC058 evaluator. Every other group value goes to
                    // the AC001 evaluator. Each evaluator receives the whole mapped condition
                    // through its Condition property before its display units are set and its
                    // Result is read.
                    if (obj.SelectedAnchor.AnchorGroupId == 2)
                    {
                        var adhesiveStrengthAnchors
                            = new StrengthAnchorageAC058v24
                            {
                                Condition = data
                            };

                        // Display units are SI only when the design unit is exactly 2; every other
                        // value, including 1, selects US customary display units.
                        if (Globals.Default.ToCurrentDesignUnit == 2)
                            adhesiveStrengthAnchors.SetDisplayValues(
                                new DesignUnitsSI());
                        else
                            adhesiveStrengthAnchors.SetDisplayValues(
                                new DesignUnitsUSC());

                        // A missing axial or shear outcome counts as resolved. A null axial
                        // IsResolved becomes true through the null-coalescing operator, and the
                        // shear side passes unless IsResolved is explicitly false. For example,
                        // axial true with shear null gives true, and axial null with shear false
                        // gives false.
                        obj.IsForceResolved = (adhesiveStrengthAnchors.Result
                                                  .Forces.Axial
                                                  ?.IsResolved
                                              ?? true) &&
                                              adhesiveStrengthAnchors?.Result
                                                  ?.Forces?.Shear
                                                  ?.IsResolved != false;

                        // The evaluator's whole Result goes back to the caller, and the flag set
                        // just above is left on the business object.
                        return new CalculationResult
                        {
                            crResult = adhesiveStrengthAnchors.Result
                        };
                    }
                    else
                    {
                        // Same display-unit choice and resolution rule as the group 2 branch,
                        // applied to the AC001 evaluator.
                        var mechanicalStrengthAnchors
                            = new StrengthAnchorageAC001v24
                            {
                                Condition = data
                            };

                        if (Globals.Default.ToCurrentDesignUnit == 2)
                            mechanicalStrengthAnchors.SetDisplayValues(
                                new DesignUnitsSI());
                        else
                            mechanicalStrengthAnchors.SetDisplayValues(
                                new DesignUnitsUSC());

                        obj.IsForceResolved = (mechanicalStrengthAnchors.Result
                                                  .Forces.Axial
                                                  ?.IsResolved
                                              ?? true) &&
                                              mechanicalStrengthAnchors
                                                  ?.Result?.Forces?.Shear
                                                  ?.IsResolved != false;

                        return new CalculationResult
                        {
                            crResult = mechanicalStrengthAnchors.Result
                        };
                    }
                }
                else
                    return new CalculationResult();
            }
            catch (Exception e)
            {
                // The exception is logged and the method still returns normally. Callers see the
                // failure only as a null crResult. Any static coordinate state written before the
                // throw stays in place.
                applicationLogger.ErrorAsync(
                    "Error in MasonryCalculator-ComputeMasonry():", e);

                return new CalculationResult
                {
                    crResult = null
                };
            }
        }

        /// <summary>
        /// Builds the full design condition. MapCoordinateFrames must come first, because it sets
        /// the static anchor coordinates and the fixture-local flag that the substrate, fixture and
        /// attachment builders read. The anchor and the insert are picked by the same
        /// mechanical-or-adhesive test, so the two always describe one kind of anchor.
        /// </summary>
        private static DesignCondition MapMasonryData(CMUWallBusinessObject obj)
        {
            var data = MapCoordinateFrames(obj);
            data.Anchor = GetAnchorDataForSelection(obj);
            data.Insert = GetInsertDataForSelection(obj);
            data.Loading = CreateDefaultActions(obj);
            data.Environmental = CreateDefaultEnviroment(obj);
            // Soft limits are off for every masonry design mapped here. Sustained loading is the
            // inverse of the short-term flag, so a short-term design turns it off. Advanced
            // interaction and seismic reversal copy the business object's flags unchanged.
            data.Options = new DesignOptionsMasonry
            {
                UseSoftLimits = false,
                UseAdvancedInteraction =
                    obj.IsTrilinearInteraction,
                UseSustainedLoading =
                    !obj.IsShorttermLoading,
                ConsiderSeismicReversal =
                    obj.IsSesimicReversal
            };
            return data;
        }

        /// <summary>
        /// Fills the static coordinate state and builds substrate, fixture and attachment from it.
        /// The steps run in order: the coordinates are copied, then made fixture-local or replaced
        /// by one centred anchor, then possibly snapped. Only after that are the fixture, substrate
        /// and attachment built.
        /// </summary>
        internal static DesignCondition MapCoordinateFrames(
            CMUWallBusinessObject obj)
        {
            // Each point is a new object, so the in-place snapping in CustomAnchorCoordinates
            // never changes obj.Coordinates.
            AnchorCoordinates = obj.Coordinates
                .Select(c => new DALRONO.TORMEREX.Shared.PointXY { X = c.X, Y = c.Y })
                .ToList();
            AnchorCoordinatesAreFixtureLocal =
                UsesFixtureLocalCoordinates(obj);
            if (AnchorCoordinatesAreFixtureLocal)
            {
                // wallCenterY is half the unit width, so the origin's wall-thickness coordinate is
                // measured from mid-thickness. For example, a width of 8 gives 4. With the fixture
                // on location 2, an origin Y of 5 then becomes an offset of 1 that is subtracted
                // from each anchor's Y.
                AnchorCoordinates = GetFixtureLocalAnchorCoordinates(
                    AnchorCoordinates,
                    obj.RectangularFixtureOrigin.X,
                    obj.RectangularFixtureOrigin.Y,
                    obj.RectangularFixtureOrigin.Z,
                    obj.SelectedFixtureLocation.Value,
                    obj.SelectedMasonryUnitSize.Width / 2d);
            }
            else if (obj.SelectedFixtureType?.Value == 1)
            {
                // A fixture of type 1 that is not fixture-local ignores the entered coordinates.
                // It uses one anchor at the fixture origin and marks the list as fixture-local,
                // which later makes CreateDefaultAttachment skip its hole-centring step.
                var centeredAnchor = new DALRONO.TORMEREX.Shared.PointXY
                {
                    X = 0d,
                    Y = 0d
                };

                AnchorCoordinates = new List<DALRONO.TORMEREX.Shared.PointXY> { centeredAnchor };
                AnchorCoordinatesAreFixtureLocal = true;
            }

            // Custom coordinates are copied on every call, whether or not a custom layout is in
            // use.
            AnchorCustomCoordinates = obj.CustomCoordinates
                .Select(c => new DALRONO.TORMEREX.Shared.PointXY { X = c.X, Y = c.Y })
                .ToList();
            // Must run after AnchorCoordinates is set above, because it adjusts those points in
            // place. Called earlier, it would snap a list that is about to be replaced.
            CustomAnchorCoordinates(obj);

            // Built ahead of the initializer, because CreateDefaultAttachment needs the finished
            // fixture and its holes.
            var fixture = CreateDefaultFixture(obj);

            // The substrate is created after the fixture, but both only read the coordinate state
            // fixed above. Changing this order does not change either of them.
            return new DesignCondition
            {
                Substrate = CreateDefaultSubstrate(obj),
                Fixture = fixture,
                Attachment = CreateDefaultAttachment(obj, fixture)
            };
        }

        /// <summary>
        /// Finds the area centroid of a plate outline projected onto the plane of the fixture
        /// location: location 1 uses (X, Z), 2 uses (X, Y) and 3 uses (Y, Z). It returns false for
        /// a null list, an unknown location, fewer than three distinct vertices or a near-zero
        /// area. The centroid's out-of-plane coordinate is copied from the first point.
        /// </summary>
        public static bool TryGetPlateAreaCentroid(
            IList<Point3D> platePoints,
            int fixtureLocation,
            out Point3D centroid)
        {
            centroid = null;
            if (platePoints == null || platePoints.Count < 3 ||
                fixtureLocation < 1 || fixtureLocation > 3)
            {
                return false;
            }

            int count = platePoints.Count;
            Point3D first = platePoints[0];
            Point3D last = platePoints[count - 1];

            // A closing vertex that repeats the first within 1e-9 is dropped. Without this, the
            // edge from it back to the start would be counted as a zero-length extra edge, and the
            // three-vertex test would accept a two-point outline.
            if (first.DistanceTo(last) <= 1e-9)
            {
                count--;
            }

            if (count < 3)
            {
                return false;
            }

            double area = 0d;
            double sumU = 0d;
            double sumV = 0d;

            // Shoelace sums: area collects twice the signed area, and each centroid sum is
            // weighted by the same cross term. Clockwise and counter-clockwise outlines therefore
            // give the same centroid after the division below.
            for (int i = 0; i < count; i++)
            {
                Point3D current = platePoints[i];
                Point3D next = platePoints[(i + 1) % count];

                // Location 3 takes U from Y, and location 2 takes V from Y. Otherwise U is X and V
                // is Z, which matches the three planes listed for this method.
                double currentU = fixtureLocation == 3 ? current.Y : current.X;
                double currentV = fixtureLocation == 2 ? current.Y : current.Z;
                double nextU = fixtureLocation == 3 ? next.Y : next.X;
                double nextV = fixtureLocation == 2 ? next.Y : next.Z;

                double cross = currentU * nextV - nextU * currentV;
                area += cross;
                sumU += (currentU + nextU) * cross;
                sumV += (currentV + nextV) * cross;
            }

            // Collinear or repeated points give a zero area, which would make the division below
            // divide by zero, so the method reports failure instead.
            if (Math.Abs(area) <= 1e-9)
            {
                return false;
            }

            // Dividing by three times the doubled area gives the standard polygon centroid. For
            // example, the square (0,0), (2,0), (2,2), (0,2) gives area 8 and both sums 24, so the
            // centroid is (24/24, 24/24), which is (1, 1) in the plane.
            sumU /= 3d * area;
            sumV /= 3d * area;

            // The plane coordinates go back into the axes they came from, and the remaining axis
            // takes first's value. Because locations are limited to 1 to 3 above, one of these
            // cases always sets centroid.
            switch (fixtureLocation)
            {
                case 1:
                    centroid = new Point3D(sumU, first.Y, sumV);
                    break;
                case 2:
                    centroid = new Point3D(sumU, sumV, first.Z);
                    break;
                case 3:
                    centroid = new Point3D(first.X, sumU, sumV);
                    break;
            }

            return true;
        }
        /// <summary>
        /// Snaps each anchor's X to plus or minus half the X spacing, chosen by its sign. It acts
        /// only for a rectangular plate in wall coordinates that uses a custom standard layout on
        /// masonry structure 2 or 3. For example, spacing 8 turns X -3 into -4 and X 5 into 4; X 0
        /// counts as non-negative and becomes 4. Y values are left as they are.
        /// </summary>
        public static void CustomAnchorCoordinates(CMUWallBusinessObject obj)
        {
            if (!UsesFixtureLocalCoordinates(obj) &&
                obj.SelectedFixtureType?.Value == 2 &&
                obj.PlateAndAnchorData
                   .CustomStandardAnchorLayout)
            {
                if (obj.SelectedMasonryStructure?.Value == 2 ||
                    obj.SelectedMasonryStructure?.Value == 3)
                {
                    // The points are changed in place. They are the copies made in
                    // MapCoordinateFrames, so the business object keeps its original values.
                    foreach (DALRONO.TORMEREX.Shared.PointXY p in AnchorCoordinates)
                    {
                        p.X = p.X < 0 ?
                            -obj.AnchorXSpacing / 2d :
                            obj.AnchorXSpacing / 2d;
                    }
                }
            }
        }

        /// <summary>
        /// Shifts each point by the fixture origin projected into the face's plane and returns new
        /// points. For example, with location 2, origin (10, 5, 0) and wallCenterY 4, the projected
        /// origin is (10, 1), so an anchor at (12, 3) becomes (2, 2). Location 3 uses origin Y
        /// minus wallCenterY for X and origin Z for Y. An unknown location leaves the points where
        /// they are.
        /// </summary>
        internal static List<DALRONO.TORMEREX.Shared.PointXY> GetFixtureLocalAnchorCoordinates(
            IEnumerable<DALRONO.TORMEREX.Shared.PointXY> coordinates,
            double originX,
            double originY,
            double originZ,
            int fixtureLocation,
            double wallCenterY)
        {
            double projectedOriginX;
            double projectedOriginY;

            // Location 1 ignores the origin's Y, and location 3 ignores its X. Only the two axes
            // lying in the face plane shift the anchors.
            switch (fixtureLocation)
            {
                case 1:
                    projectedOriginX = originX;
                    projectedOriginY = originZ;
                    break;
                case 2:
                    projectedOriginX = originX;
                    projectedOriginY = originY - wallCenterY;
                    break;
                case 3:
                    projectedOriginX = originY - wallCenterY;
                    projectedOriginY = originZ;
                    break;
                default:
                    projectedOriginX = 0d;
                    projectedOriginY = 0d;
                    break;
            }

            return coordinates
                .Select(point => new DALRONO.TORMEREX.Shared.PointXY
                {
                    X = point.X - projectedOriginX,
                    Y = point.Y - projectedOriginY
                })
                .ToList();
        }

        /// <summary>
        /// Fixture-local coordinates apply only to fixture type 2 whose origin is present and has
        /// version 1 or higher. Every other combination keeps wall coordinates, except the fixture
        /// type 1 case handled in MapCoordinateFrames.
        /// </summary>
        private static bool UsesFixtureLocalCoordinates(
            CMUWallBusinessObject obj)
        {
            return obj.SelectedFixtureType?.Value == 2 &&
                   obj.RectangularFixtureOriginVersion >= 1 &&
                   obj.RectangularFixtureOrigin != null;
        }

        /// <summary>
        /// Builds the insert for the adhesive path. Family 5 gives a threaded Rod, family 6 gives a
        /// Rebar with no thread data and zero nominal weight, and any other family gives a Rod from
        /// its parameterless constructor. Sizes are wrapped in inches and square inches for design
        /// unit 1, and in millimetres and square millimetres otherwise.
        /// </summary>
        private static TInsert GetInsertData(CMUWallBusinessObject obj)
        {
            if (obj.SelectedInsertFamilyType.InsertFamilyId == 5)
            {
                // The thread count is read from the adhesive-specific size properties and narrowed
                // to float, so those properties must be present for family 5. Density, elastic
                // modulus and Poisson's ratio are zero, and the coating has no corrosivity
                // category.
                Rod inserts = new Rod
                {
                    Type = ClassifyInsertType.Rod,
                    NominalDiameter = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Length.FromInches(obj.SelectedInsertSize.NominalDiameter) :
                        UnitsNet.Length.FromMillimeters(obj.SelectedInsertSize.NominalDiameter),
                    CrossSectionalArea = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Area.FromSquareInches(obj.SelectedInsertMaterialType.EffectiveSteelArea) :
                        UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertMaterialType.EffectiveSteelArea),
                    Material = new Material
                    {
                        Name = new DesignElement(),
                        Density = Density.Zero,
                        ElasticModulus = Pressure.Zero,
                        PossionsRatio = 0,
                        YieldStrength = Globals.Default.ToCurrentDesignUnit == 1 ?
                            Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialYield) :
                             Pressure.FromMegapascals(
                             Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialYield).KilonewtonsPerSquareMeter),
                        UltimateStrength = Globals.Default.ToCurrentDesignUnit == 1 ?
                            Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate) :
                            Pressure.FromMegapascals(
                             Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate).KilonewtonsPerSquareMeter)
                    },
                    Coating = new Coating { Corrosivity = CorrosivityCategory.None, Definition = string.Empty },
                    DisplaySize = obj.SelectedInsertMaterialType.DisplayNominalDiameter,
                    Threading = new Threads
                    {
                        ThreadsPerInch =
                            (float)obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                .ThreadsPerInch
                    }
                };
                return inserts;
            }
            else if (obj.SelectedInsertFamilyType.InsertFamilyId == 6)
            {
                // A rebar carries the same diameter, area, strength and display-size sources as a
                // rod, with no threading.
                Rebar inserts = new Rebar
                {
                    Type = ClassifyInsertType.Rebar,
                    NominalDiameter = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Length.FromInches(obj.SelectedInsertSize.NominalDiameter) :
                        UnitsNet.Length.FromMillimeters(obj.SelectedInsertSize.NominalDiameter),
                    CrossSectionalArea = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Area.FromSquareInches(obj.SelectedInsertMaterialType.EffectiveSteelArea) :
                        UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertMaterialType.EffectiveSteelArea),
                    Material = new Material
                    {
                        Name = new DesignElement(),
                        Density = Density.Zero,
                        ElasticModulus = Pressure.Zero,
                        PossionsRatio = 0,
                        YieldStrength = Globals.Default.ToCurrentDesignUnit == 1 ?
                            Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialYield) :
                             Pressure.FromMegapascals(
                             Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialYield).KilonewtonsPerSquareMeter),
                        UltimateStrength = Globals.Default.ToCurrentDesignUnit == 1 ?
                            Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate) :
                            Pressure.FromMegapascals(
                             Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate).KilonewtonsPerSquareMeter)
                    },
                    Coating = new Coating { Corrosivity = CorrosivityCategory.None, Definition = string.Empty },
                    DisplaySize = obj.SelectedInsertMaterialType.DisplayNominalDiameter,
                    Description = string.Empty,
                    NominalWeight = ForcePerLength.Zero
                };
                return inserts;
            }

            // Used for any family other than 5 or 6; none of the selected size data reaches this
            // insert.
            return new Rod();
        }

        /// <summary>
        /// Chooses mechanical anchor data for anchor group 1, and adhesive data for any other group
        /// or a missing one.
        /// </summary>
        private static TAnchor GetAnchorDataForSelection(
            CMUWallBusinessObject obj)
        {
            if (IsMechanicalAnchorSelection(obj))
            {
                return GetMechanicalAnchorData(obj);
            }

            return GetAnchorData(obj);
        }

        /// <summary>
        /// Uses the same test as the anchor selector, so anchor and insert always come from the
        /// same branch.
        /// </summary>
        private static TInsert GetInsertDataForSelection(
            CMUWallBusinessObject obj)
        {
            if (IsMechanicalAnchorSelection(obj))
            {
                return GetMechanicalInsertData(obj);
            }

            return GetInsertData(obj);
        }

        /// <summary>
        /// A null object or a null anchor gives false, which sends both selectors to the adhesive
        /// builders.
        /// </summary>
        private static bool IsMechanicalAnchorSelection(
            CMUWallBusinessObject obj)
        {
            return obj?.SelectedAnchor?.AnchorGroupId == 1;
        }

        /// <summary>
        /// Returns the selected mechanical size properties. When none is selected, it takes the
        /// first available entry and stores it back on the business object, so later calls in the
        /// same pass, and the caller afterwards, see that choice. It returns null when there is no
        /// selected size or the size has no entries.
        /// </summary>
        private static AnchorSizeAdditionalPropertiesForMechanicalAnchors GetSelectedMechanicalProperties(
            CMUWallBusinessObject obj)
        {
            if (obj?.SelectedAnchorSize == null)
            {
                return null;
            }

            var properties = obj.SelectedAnchorSize
                .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors;
            if (properties != null)
            {
                return properties;
            }

            var availableProperties = obj.SelectedAnchorSize
                .AnchorSizeAdditionalPropertiesForMechanicalAnchors;
            if (availableProperties != null && availableProperties.Count > 0)
            {
                properties = availableProperties[0];
                obj.SelectedAnchorSize
                    .SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors
                    = properties;
                return properties;
            }

            return null;
        }

        /// <summary>
        /// Builds a Rod from mechanical properties, taking the first positive value of each
        /// fallback chain. For example, NominalDiameter 0 and AnchorDiameter 0.5 give a diameter of
        /// 0.5; if every value is non-positive, the result is 0. Without properties it returns a
        /// parameterless Rod.
        /// </summary>
        private static TInsert GetMechanicalInsertData(
            CMUWallBusinessObject obj)
        {
            var properties = GetSelectedMechanicalProperties(obj);
            if (properties == null)
            {
                return new Rod();
            }

            var diameter = GetPreferredPositiveValue(
                properties.NominalDiameter,
                properties.AnchorDiameter);
            // Steel area prefers EffectiveSteelArea, then the axial area, then the shear area.
            // Yield and ultimate prefer the general material values over the axial-specific ones,
            // which is the reverse of the anchor builder below.
            var steelArea = GetPreferredPositiveValue(
                properties.EffectiveSteelArea,
                properties.AseN,
                properties.AseV);
            var yieldStrength = GetPreferredPositiveValue(
                properties.MaterialYield,
                properties.FyaN);
            var ultimateStrength = GetPreferredPositiveValue(
                properties.MaterialUltimate,
                properties.FutaN);

            var insert = new Rod
            {
                Type = ClassifyInsertType.Rod,
                NominalDiameter = ToDesignLength(diameter),
                CrossSectionalArea = ToDesignArea(steelArea),
                Material = new Material
                {
                    Name = new DesignElement(),
                    Density = Density.Zero,
                    ElasticModulus = Pressure.Zero,
                    PossionsRatio = 0,
                    YieldStrength = ToDesignPressure(yieldStrength),
                    UltimateStrength = ToDesignPressure(ultimateStrength)
                },
                Coating = new Coating
                {
                    Corrosivity = CorrosivityCategory.None,
                    Definition = string.Empty
                },
                DisplaySize = properties.DisplayNominalDiameter ??
                              properties.AnchorDisplaySize ??
                              obj?.SelectedAnchorSize?.AnchorDisplaySize,
                Threading = new Threads
                {
                    ThreadsPerInch = (float)properties.ThreadsPerInch
                }
            };

            return insert;
        }

        /// <summary>
        /// Builds a mechanical anchor with separate axial and shear steel strengths, three pullout
        /// levels, minimum edge and spacing values, approval details and geometry, all wrapped in
        /// design units. It is always classed as post-installed. Without properties it returns a
        /// parameterless AnchorMechanical.
        /// </summary>
        private static AnchorMechanical GetMechanicalAnchorData(
            CMUWallBusinessObject obj)
        {
            var properties = GetSelectedMechanicalProperties(obj);
            if (properties == null)
            {
                return new AnchorMechanical();
            }

            // Axial values prefer the N-specific columns and fall back to the general ones. Shear
            // values prefer V, then N, then general. For example, FyaV 0, FyaN 92000 and
            // MaterialYield 105000 give a shear yield of 92000.
            var steelAreaN = GetPreferredPositiveValue(
                properties.AseN,
                properties.EffectiveSteelArea);
            var steelAreaV = GetPreferredPositiveValue(
                properties.AseV,
                properties.EffectiveSteelArea);
            var yieldN = GetPreferredPositiveValue(
                properties.FyaN,
                properties.MaterialYield);
            var ultimateN = GetPreferredPositiveValue(
                properties.FutaN,
                properties.MaterialUltimate);
            var yieldV = GetPreferredPositiveValue(
                properties.FyaV,
                properties.FyaN,
                properties.MaterialYield);
            var ultimateV = GetPreferredPositiveValue(
                properties.FutaV,
                properties.FutaN,
                properties.MaterialUltimate);
            // Nominal pullout for cracked masonry falls back to the uncracked value. The seismic
            // value falls back to that result before the uncracked one, so a positive NpUncr alone
            // fills all three. Nominal shear steel prefers Vsa and falls back to its seismic
            // column.
            var nominalN = GetPreferredPositiveValue(
                properties.Nsa,
                properties.NpUncr);
            var nominalV = GetPreferredPositiveValue(
                properties.Vsa,
                properties.VsaEq);
            var nominalPullout = GetPreferredPositiveValue(
                properties.NpCr,
                properties.NpUncr);
            var nominalPulloutSeismic = GetPreferredPositiveValue(
                properties.NpEq,
                nominalPullout,
                properties.NpUncr);

            // Ductility is the inverse of the properties' brittleness flag. The same AlphaSeismicV
            // goes on both the axial and the shear steel entries.
            var steelN = new StrengthSteel
            {
                Ductility = !properties.IsBrittle,
                Ase = ToDesignArea(steelAreaN),
                Yield = ToDesignPressure(yieldN),
                Ultimate = ToDesignPressure(ultimateN),
                Nominal = ToDesignForce(nominalN),
                AlphaV = properties.AlphaSeismicV
            };

            var steelV = new StrengthSteel
            {
                Ductility = !properties.IsBrittle,
                Ase = ToDesignArea(steelAreaV),
                Yield = ToDesignPressure(yieldV),
                Ultimate = ToDesignPressure(ultimateV),
                Nominal = ToDesignForce(nominalV),
                AlphaV = properties.AlphaSeismicV
            };

            // The UC level uses NpUncr directly, with no fallback, so a zero there stays zero. CR
            // and EQ use the fallback results above. Each exponent defaults to 1.0 when the stored
            // one is not positive, and all three levels share the 2000 psi normalization strength.
            var pulloutStrengths = new Dictionary<StrengthLevel, StrengthPullout>
            {
                {
                    StrengthLevel.UC,
                    new StrengthPullout
                    {
                        NormalizationExponent = GetPreferredPositiveValue(
                            properties.nExpUc,
                            1.0),
                        NormalizationStrength = GetMechanicalNormalizationStrength(),
                        Strength = ToDesignForce(properties.NpUncr)
                    }
                },
                {
                    StrengthLevel.CR,
                    new StrengthPullout
                    {
                        NormalizationExponent = GetPreferredPositiveValue(
                            properties.nExpCr,
                            1.0),
                        NormalizationStrength = GetMechanicalNormalizationStrength(),
                        Strength = ToDesignForce(nominalPullout)
                    }
                },
                {
                    StrengthLevel.EQ,
                    new StrengthPullout
                    {
                        NormalizationExponent = GetPreferredPositiveValue(
                            properties.nExpEq,
                            1.0),
                        NormalizationStrength = GetMechanicalNormalizationStrength(),
                        Strength = ToDesignForce(nominalPulloutSeismic)
                    }
                }
            };

            // A positive CminS or SminC lowers the minimum to the smaller of the pair; a zero or
            // negative value leaves the base value. For example, Cmin 4 with CminS 3 gives 3, and
            // Cmin 4 with CminS 0 gives 4.
            var cmin = properties.CminS > 0.0
                ? Math.Min(properties.Cmin, properties.CminS)
                : properties.Cmin;
            var smin = properties.SminC > 0.0
                ? Math.Min(properties.Smin, properties.SminC)
                : properties.Smin;

            // A category number the enum does not define maps to None, rather than to an unnamed
            // enum value. The Km factors switch to their metric columns whenever the design unit
            // is not 1. PsiCn prefers the PsiCNM column.
            var performance = new PerformanceESRMechanical
            {
                Category = Enum.IsDefined(typeof(ClassifyAnchorSensitivity), properties.Category)
                    ? (ClassifyAnchorSensitivity)properties.Category
                    : ClassifyAnchorSensitivity.None,
                Embedment = new Embedment
                {
                    Nominal = ToDesignLength(properties.EmbedmentNominal),
                    Effective = ToDesignLength(properties.EmbedmentEffective),
                    BoreDepth = ToDesignLength(properties.HoleDepth),
                    LoadBearingLength = ToDesignLength(properties.AnchorLengthEffective),
                    RequiredUsableLength = ToDesignLength(properties.AnchorLength),
                    Offsets = new List<GeometricOffset>
                    {
                        new GeometricOffset
                        {
                            // A single offset set holds the minimum thickness, the reduced edge
                            // and spacing minimums and Cac.
                            Hmin = ToDesignLength(properties.Hmin),
                            Cmin = ToDesignLength(cmin),
                            Smin = ToDesignLength(smin),
                            Cac = ToDesignLength(properties.Cac)
                        }
                    }
                },
                KcCr = Globals.Default.ToCurrentDesignUnit == 1
                    ? properties.KmCracked
                    : properties.KmCrackedMetric,
                KcUc = Globals.Default.ToCurrentDesignUnit == 1
                    ? properties.KmUncracked
                    : properties.KmUncrackedMetric,
                PsiCn = GetPreferredPositiveValue(
                    properties.PsiCNM,
                    properties.PsiCN),
                PsiCp = properties.PsiCP,
                PulloutStrengths = pulloutStrengths
            };

            // The steel strengths go in after construction through Add, which throws if either
            // axis key is already present.
            performance.SteelStrengths.Add(LoadAxis.Axial, steelN);
            performance.SteelStrengths.Add(LoadAxis.Shear, steelV);

            if (obj?.SelectedAnchor != null)
            {
                // Approval details are attached only when an anchor is selected. The organization
                // keeps just its abbreviation, and missing titles or numbers become empty strings.
                performance.Document = new Approval
                {
                    DateApproved = obj.SelectedAnchor.ApprovalStartDate,
                    DateRenewal = obj.SelectedAnchor.ApprovalEndDate,
                    DateRevised = obj.SelectedAnchor.ApprovalDateRevision,
                    Organization = new Organization
                    {
                        Abbrev = obj.SelectedAnchor.OrganizationAbbreviation ?? string.Empty,
                        Address = string.Empty,
                        Name = string.Empty,
                        Type = string.Empty,
                        Website = string.Empty
                    },
                    DocumentTitle = obj.SelectedAnchor.ApprovalReportTitle ?? string.Empty,
                    DocumentNumber = obj.SelectedAnchor.ApprovalReportNumber ?? string.Empty
                };
            }

            // The effective and nominal diameters share one value. The borehole prefers the insert
            // material's drill hole size and falls back to the anchor diameter. Bearing area
            // prefers Abrg and falls back to BearingArea.
            var diameterEffective = GetPreferredPositiveValue(
                properties.NominalDiameter,
                properties.AnchorDiameter);
            var diameterInsert = GetPreferredPositiveValue(
                properties.AnchorDiameterInsert,
                properties.AnchorDiameter);
            var diameterBorehole = GetPreferredPositiveValue(
                obj?.SelectedInsertMaterialType?.DrillHoleSize ?? 0.0,
                properties.AnchorDiameter);
            var bearingArea = GetPreferredPositiveValue(
                properties.Abrg,
                properties.BearingArea);
            // A selected embedment overrides the catalogue's nominal embedment, even when the
            // selected value is zero.
            var nominalEmbedment = obj?.SelectedHnom != null
                ? obj.SelectedHnom.Value
                : properties.EmbedmentNominal;

            var anchor = new AnchorMechanical
            {
                Attributes = new AttributesMechanical
                {
                    Bearing = ToDesignArea(bearingArea),
                    DiameterBorehole = ToDesignLength(diameterBorehole),
                    DiameterEffective = ToDesignLength(diameterEffective),
                    DiameterFixture = ToDesignLength(properties.AnchorDiameterFixture),
                    DiameterInsert = ToDesignLength(diameterInsert),
                    DiameterNominal = ToDesignLength(diameterEffective),
                    ThreadsPerInch = (float)properties.ThreadsPerInch,
                    Size = properties.AnchorDisplaySize ??
                           obj?.SelectedAnchorSize?.AnchorDisplaySize ??
                           string.Empty,
                    Nut = new Size
                    {
                        Diameter = ToDesignLength(properties.WidthAcrossFlats),
                        Height = ToDesignLength(properties.NutHeight)
                    },
                    Washer = new Size
                    {
                        Diameter = ToDesignLength(properties.WasherOD),
                        Height = ToDesignLength(properties.WasherThickness)
                    }
                },
                Performance = performance,
                Catalog = new Catalog(),
                Group = ClassifyAnchorGroup.PostIn,
                Type = GetMechanicalAnchorType(obj),
                Embedment = ToDesignLength(nominalEmbedment)
            };

            return anchor;
        }

        /// <summary>
        /// The type is chosen by substring of the lower-cased type name, checked in order screw or
        /// wedge (a torque-controlled expansion anchor), undercut, displacement. Names with none of
        /// these, or with no name, map to CastIn.
        /// </summary>
        private static ClassifyAnchorType GetMechanicalAnchorType(
            CMUWallBusinessObject obj)
        {
            var anchorTypeName = obj?.SelectedAnchorSize?.AnchorTypeName;
            if (string.IsNullOrWhiteSpace(anchorTypeName))
            {
                return ClassifyAnchorType.CI_HeadedBolt;
            }

            // Matching ignores case and takes the first hit in the listed order. A name containing
            // both "screw" and "undercut" therefore maps to the torque-controlled expansion type.
            var name = anchorTypeName.ToLowerInvariant();
            if (name.Contains("screw") || name.Contains("wedge"))
            {
                return ClassifyAnchorType.PI_Expansion_TC;
            }

            if (name.Contains("undercut"))
            {
                return ClassifyAnchorType.PI_Undercut;
            }

            if (name.Contains("displacement"))
            {
                return ClassifyAnchorType.PI_Expansion_DC;
            }

            return ClassifyAnchorType.CI_HeadedBolt;
        }

        /// <summary>
        /// Returns the first strictly positive argument, or 0 when there is none; zero, negatives
        /// and NaN are all skipped. For example, (0, -1, 0.375) gives 0.375. Because 0 also means
        /// "nothing found", a caller cannot tell a missing value from a real zero.
        /// </summary>
        private static double GetPreferredPositiveValue(
            params double[] values)
        {
            foreach (var value in values)
            {
                if (value > 0)
                {
                    return value;
                }
            }

            return 0;
        }

        /// <summary>
        /// Design unit 1 means inches, and any other value means millimetres. The three helpers
        /// below follow the same rule for square inches or square millimetres, psi or megapascals,
        /// and pounds-force or kilonewtons.
        /// </summary>
        private static UnitsNet.Length ToDesignLength(double value)
        {
            return Globals.Default.ToCurrentDesignUnit == 1
                ? UnitsNet.Length.FromInches(value)
                : UnitsNet.Length.FromMillimeters(value);
        }

        private static UnitsNet.Area ToDesignArea(double value)
        {
            return Globals.Default.ToCurrentDesignUnit == 1
                ? UnitsNet.Area.FromSquareInches(value)
                : UnitsNet.Area.FromSquareMillimeters(value);
        }

        private static UnitsNet.Pressure ToDesignPressure(double value)
        {
            return Globals.Default.ToCurrentDesignUnit == 1
                ? UnitsNet.Pressure.FromPoundsForcePerSquareInch(value)
                : UnitsNet.Pressure.FromMegapascals(value);
        }

        private static UnitsNet.Force ToDesignForce(double value)
        {
            return Globals.Default.ToCurrentDesignUnit == 1
                ? UnitsNet.Force.FromPoundsForce(value)
                : UnitsNet.Force.FromKilonewtons(value);
        }

        /// <summary>
        /// The 2000 psi reference shared by every mechanical pullout level. Outside design unit 1
        /// it is the same stress expressed in megapascals, about 13.79 MPa, so both unit systems
        /// normalize against one physical value.
        /// </summary>
        private static UnitsNet.Pressure GetMechanicalNormalizationStrength()
        {
            return Globals.Default.ToCurrentDesignUnit == 1
                ? UnitsNet.Pressure.FromPoundsForcePerSquareInch(2000)
                : UnitsNet.Pressure.FromMegapascals(
                    UnitsNet.Pressure.FromPoundsForcePerSquareInch(2000).Megapascals);
        }

        /// <summary>
        /// Builds an adhesive anchor. There is one attribute set, in which the effective, insert
        /// and nominal diameters all equal the insert's nominal diameter and the borehole is the
        /// drill hole size. The performance block is chosen by grouting. Embedment is the selected
        /// value, or 0 when none is selected.
        /// </summary>
        private static AnchorAdhesive GetAnchorData(CMUWallBusinessObject obj)
        {
            #region DATA AREA

            AttributesAdhesive attributes = new AttributesAdhesive
            {
                Bearing = UnitsNet.Area.Zero,
                DiameterBorehole = Globals.Default.ToCurrentDesignUnit == 1 ?
                    UnitsNet.Length.FromInches(obj.SelectedInsertMaterialType.DrillHoleSize) :
                    UnitsNet.Length.FromMillimeters(obj.SelectedInsertMaterialType.DrillHoleSize),
                DiameterEffective = Globals.Default.ToCurrentDesignUnit == 1 ?
                    UnitsNet.Length.FromInches(obj.SelectedInsertSize.NominalDiameter) :
                    UnitsNet.Length.FromMillimeters(obj.SelectedInsertSize.NominalDiameter),
                DiameterFixture = UnitsNet.Length.Zero,
                DiameterInsert = Globals.Default.ToCurrentDesignUnit == 1 ?
                    UnitsNet.Length.FromInches(obj.SelectedInsertSize.NominalDiameter) :
                    UnitsNet.Length.FromMillimeters(obj.SelectedInsertSize.NominalDiameter),
                DiameterNominal = Globals.Default.ToCurrentDesignUnit == 1 ?
                    UnitsNet.Length.FromInches(obj.SelectedInsertSize.NominalDiameter) :
                    UnitsNet.Length.FromMillimeters(obj.SelectedInsertSize.NominalDiameter),
                Finish = string.Empty,
                Length = UnitsNet.Length.Zero,
                LengthEffective = UnitsNet.Length.Zero,
                LengthHook = UnitsNet.Length.Zero,
                Material = string.Empty,
                Size = string.Empty,
                ThreadsPerInch = (float)obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                    .ThreadsPerInch
            };
            #endregion

            AnchorAdhesive anchor;
            // Ungrouted walls get hollow-unit performance built on characteristic anchor forces;
            // grouted walls get performance built on bond stresses. Everything else about the
            // anchor is the same in both branches.
            if (!obj.IsMasonryGrouting)
            {
                anchor = new AnchorAdhesive
                {
                    Attributes = attributes,
                    Performance = GetDataCMUHollow(obj),
                    Catalog = new Catalog(),
                    Group = ClassifyAnchorGroup.PostIn,
                    Type = ClassifyAnchorType.PI_Adhesive,
                    Embedment = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Length.FromInches(obj.SelectedHnom != null ? obj.SelectedHnom.Value : 0) :
                        UnitsNet.Length.FromMillimeters(obj.SelectedHnom != null ? obj.SelectedHnom.Value : 0)
                };
            }
            else
            {
                anchor = new AnchorAdhesive
                {
                    Attributes = attributes,
                    Performance = GetDataCMUGrouted(obj),

                    Catalog = new Catalog(),
                    Group = ClassifyAnchorGroup.PostIn,
                    Type = ClassifyAnchorType.PI_Adhesive,
                    Embedment = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Length.FromInches(obj.SelectedHnom != null ? obj.SelectedHnom.Value : 0) :
                        UnitsNet.Length.FromMillimeters(obj.SelectedHnom != null ? obj.SelectedHnom.Value : 0)
                };
            }

            return anchor;
        }

        /// <summary>
        /// Builds grouted-masonry adhesive performance: approval data, two service-temperature
        /// bands each holding UC, CR and EQ bond stresses, the insert's steel strengths and one
        /// moisture category. Taus carries the bond data and Strengths is left empty, the reverse
        /// of the hollow builder.
        /// </summary>
        public static PerformanceESRAdhesive GetDataCMUGrouted(
            CMUWallBusinessObject obj)
        {
            // Dates fall back to DateTime.MinValue when no anchor is selected, and missing text
            // fields become empty strings.
            Approval approvalChanged = new Approval
            {
                DateApproved = obj.SelectedAnchor?.ApprovalStartDate ?? DateTime.MinValue,
                DateRenewal = obj.SelectedAnchor?.ApprovalEndDate ?? DateTime.MinValue,
                DateRevised = obj.SelectedAnchor?.ApprovalDateRevision ?? DateTime.MinValue,
                Organization = new Organization
                {
                    Abbrev = obj.SelectedAnchor.OrganizationAbbreviation ?? string.Empty,
                    Address = string.Empty,
                    Name = string.Empty,
                    Type = string.Empty,
                    Website = string.Empty
                },
                DocumentTitle = obj.SelectedAnchor.ApprovalReportTitle ?? string.Empty,
                DocumentNumber = obj.SelectedAnchor.ApprovalReportNumber ?? string.Empty
            };

            // The same 2000 psi reference as the mechanical path, expressed in megapascals outside
            // design unit 1.
            Pressure NormalizationStrength = Globals.Default.ToCurrentDesignUnit == 1 ?
                Pressure.FromPoundsForcePerSquareInch(2000) :
                Pressure.FromMegapascals(
                    Pressure.FromPoundsForcePerSquareInch(2000).Megapascals);

            // Every bond level in both temperature bands uses exponent 1.
            int Long_Normal_n = 1,
                Long_Cracked_n = 1,
                Long_Seismic_n = 1;

            // One alpha-factor dictionary instance is shared by all six bond entries, so a change
            // made through any level shows up at every level.
            var dict_AF = new Dictionary<AlphaFactor, double>
            {
                {
                    AlphaFactor.Sustained,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .ShortTermLF1
                },
                {
                    AlphaFactor.SeismicN,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .AlphaSeismicN
                },
                {
                    AlphaFactor.SeismicV,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .AlphaSeismicV
                },
                {
                    AlphaFactor.WaterSat,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .AlphaSat
                },
            };

            // The keys are ServiceTemp objects. The two Add calls below throw if the second band's
            // key equals the first under ServiceTemp's equality.
            var serviceTemps = new Dictionary<ServiceTemp, Dictionary<StrengthLevel, StrengthBond>>();
            // Band 1 temperatures are read with null-conditional access and default to 0; they are
            // Fahrenheit for design unit 1 and Celsius otherwise.
            ServiceTemp serviceTemp = new ServiceTemp
            {
                LongTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong1 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong1 ?? 0),
                ShortTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort1 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort1 ?? 0)
            };

            // Short-term loading switches all three stresses to the ST columns. The seismic stress
            // reuses the cracked value of whichever column set was chosen.
            double tauMeanRegularNormal, tauMeanRegularCracked, tauMeanSeismicC;
            if (obj.IsShorttermLoading)
            {
                tauMeanRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .TauUncrackedT1ST;
                tauMeanRegularCracked =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .TauCrackedT1ST;
                tauMeanSeismicC =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .TauCrackedT1ST;
            }
            else
            {
                tauMeanRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT1;
                tauMeanRegularCracked =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT1;
                tauMeanSeismicC = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                    .TauCrackedT1;
            }

            // Band 1 bond stresses are in psi for design unit 1 and megapascals otherwise, and
            // each carries the shared alpha factors and normalization values.
            Dictionary<StrengthLevel, StrengthBond> strengthBond1 =
                new Dictionary<StrengthLevel, StrengthBond>
                {
                    {
                        StrengthLevel.UC, new StrengthBond
                        {
                            AlphaFactors = dict_AF,
                            Strength = Globals.Default.ToCurrentDesignUnit == 1
                                ? Pressure.FromPoundsForcePerSquareInch(tauMeanRegularNormal)
                                : Pressure.FromMegapascals(tauMeanRegularNormal),
                            NormalizationStrength = NormalizationStrength,
                            NormalizationExponent = Long_Normal_n
                        }
                    },
                    {
                        StrengthLevel.CR, new StrengthBond
                        {
                            AlphaFactors = dict_AF,
                            Strength = Globals.Default.ToCurrentDesignUnit == 1
                                ? Pressure.FromPoundsForcePerSquareInch(tauMeanRegularCracked)
                                : Pressure.FromMegapascals(tauMeanRegularCracked),
                            NormalizationStrength = NormalizationStrength,
                            NormalizationExponent = Long_Cracked_n
                        }
                    },
                    {
                        StrengthLevel.EQ, new StrengthBond
                        {
                            AlphaFactors = dict_AF,
                            Strength = Globals.Default.ToCurrentDesignUnit == 1
                                ? Pressure.FromPoundsForcePerSquareInch(tauMeanSeismicC)
                                : Pressure.FromMegapascals(tauMeanSeismicC),
                            NormalizationStrength = NormalizationStrength,
                            NormalizationExponent = Long_Seismic_n
                        }
                    }
                };

            // The second band repeats the first, using the band-2 temperatures.
            ServiceTemp serviceTemp2 = new ServiceTemp
            {
                LongTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong2 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong2 ?? 0),
                ShortTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort2 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort2 ?? 0)
            };

            // Same short-term switch as band 1, applied to the T2 columns; EQ again copies the
            // cracked stress.
            double tauMeanTwoRegularNormal, tauMeanTwoRegularCracked, tauMeanTwoSeismicC;
            if (obj.IsShorttermLoading)
            {
                tauMeanTwoRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .TauUncrackedT2ST;
                tauMeanTwoRegularCracked =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .TauCrackedT2ST;
                tauMeanTwoSeismicC =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .TauCrackedT2ST;
            }
            else
            {
                tauMeanTwoRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT2;
                tauMeanTwoRegularCracked =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT2;
                tauMeanTwoSeismicC =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT2;
            }

            Dictionary<StrengthLevel, StrengthBond> strengthBond2 =
                new Dictionary<StrengthLevel, StrengthBond>
                {
                    {
                        StrengthLevel.UC, new StrengthBond
                        {
                            AlphaFactors = dict_AF,
                            Strength = Globals.Default.ToCurrentDesignUnit == 1
                                ? Pressure.FromPoundsForcePerSquareInch(tauMeanTwoRegularNormal)
                                : Pressure.FromMegapascals(tauMeanTwoRegularNormal),
                            NormalizationStrength = NormalizationStrength,
                            NormalizationExponent = Long_Normal_n
                        }
                    },
                    {
                        StrengthLevel.CR, new StrengthBond
                        {
                            AlphaFactors = dict_AF,
                            Strength = Globals.Default.ToCurrentDesignUnit == 1
                                ? Pressure.FromPoundsForcePerSquareInch(tauMeanTwoRegularCracked)
                                : Pressure.FromMegapascals(tauMeanTwoRegularCracked),
                            NormalizationStrength = NormalizationStrength,
                            NormalizationExponent = Long_Cracked_n
                        }
                    },
                    {
                        StrengthLevel.EQ, new StrengthBond
                        {
                            AlphaFactors = dict_AF,
                            Strength = Globals.Default.ToCurrentDesignUnit == 1
                                ? Pressure.FromPoundsForcePerSquareInch(tauMeanTwoSeismicC)
                                : Pressure.FromMegapascals(tauMeanTwoSeismicC),
                            NormalizationStrength = NormalizationStrength,
                            NormalizationExponent = Long_Seismic_n
                        }
                    }
                };

            // Band order only matters for Add: a duplicate key here throws, and the catch in
            // ComputeMasonry turns that into a null result.
            serviceTemps.Add(serviceTemp, strengthBond1);
            serviceTemps.Add(serviceTemp2, strengthBond2);

            // The insert becomes the key of the Inserts dictionary, pairing it with its axial and
            // shear steel strengths.
            TInsert insertdata = GetInsertData(obj);
            // ase and fut are taken back out of the wrapped quantities as plain numbers. They are
            // used only in the nominal steel strengths below.
            double ase = Convert.ToDouble(Globals.Default.ToCurrentDesignUnit == 1 ?
                UnitsNet.Area.FromSquareInches(obj.SelectedInsertSize
                    .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea) :
                UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertSize
                    .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea));

            double fut = Convert.ToDouble(Globals.Default.ToCurrentDesignUnit == 1 ?
                Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate) :
                Pressure.FromMegapascals(
                    Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate)
                        .KilonewtonsPerSquareMeter));

            // The axial nominal steel strength is 1 × ase × fut; the shear entry below uses 0.6
            // times the same product. In design unit 1, ase 0.0775 and fut 125000 give 9687.5 lbf
            // axial and 5812.5 lbf shear. The seismic nominal and phi are left at zero.
            StrengthSteel bondNX = new StrengthSteel
            {
                Ase = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Area.FromSquareInches(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea)
                    : UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea),
                AlphaV =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismicV,
                Ductility = !obj.SelectedInsertMaterialType.IsBrittle,
                Ultimate = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate)
                            .KilonewtonsPerSquareMeter),
                Yield = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialYield)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialYield)
                            .KilonewtonsPerSquareMeter),
                Nominal = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(1 * ase * fut)
                    : Force.FromKilonewtons(Force.FromNewtons(1 * ase * fut).Kilonewtons),
                NominalEQ = Force.Zero,
                Phi = 0
            };

            StrengthSteel bondVX = new StrengthSteel
            {
                Ase = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Area.FromSquareInches(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea)
                    : UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea),
                AlphaV =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismicV,
                Ductility = !obj.SelectedInsertMaterialType.IsBrittle,
                Ultimate = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate)
                            .KilonewtonsPerSquareMeter),
                Yield = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialYield)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialYield)
                            .KilonewtonsPerSquareMeter),
                Nominal = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(0.6 * 1 * ase * fut)
                    : Force.FromKilonewtons(Force.FromNewtons(0.6 * 1 * ase * fut).Kilonewtons),
                NominalEQ = Force.Zero,
                Phi = 0
            };

            // Axial and shear steel entries for the single insert, read by the evaluator by load
            // axis.
            Dictionary<LoadAxis, StrengthSteel> bondListXY =
                new Dictionary<LoadAxis, StrengthSteel>
                {
                    { LoadAxis.Axial, bondNX },
                    { LoadAxis.Shear, bondVX }
                };

            Dictionary<TInsert, Dictionary<LoadAxis, StrengthSteel>> steelTupple =
                new Dictionary<TInsert, Dictionary<LoadAxis, StrengthSteel>>
                {
                    { insertdata, bondListXY }
                };

            // Only moisture value 1 is dry; every other value counts as saturated. Categories
            // holds just that one moisture level.
            BoreholeMoistureLevel moistureLevel = obj.SelectedBoreholeMoistureLevel.Value == 1 ?
                    BoreholeMoistureLevel.DRY :
                    BoreholeMoistureLevel.SAT;

            // The category number is cast without a range check, unlike the mechanical path, so an
            // undefined number passes through as an unnamed enum value.
            ClassifyAnchorSensitivity sensitivity =
                (ClassifyAnchorSensitivity)obj.SelectedInsertSize
                    .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Category;

            // Cmin and Smin come from the business object's own values, defaulting to 0 when null.
            // CminTOW and the effectiveness factors come from the size properties, in their metric
            // columns outside design unit 1. The embedment limits default to 0 when the properties
            // are missing.
            PerformanceESRAdhesive adhesiveCMUGrouted = new PerformanceESRAdhesive
            {
                Document = approvalChanged,
                Diameter =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.SelectedInsertMaterialType?.NominalDiameter ?? 0)
                        : UnitsNet.Length.FromMillimeters(obj.SelectedInsertMaterialType?.NominalDiameter ?? 0),
                DiameterBit =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.SelectedInsertMaterialType?.DrillHoleSize ?? 0)
                        : UnitsNet.Length.FromMillimeters(obj.SelectedInsertMaterialType?.DrillHoleSize ?? 0),

                EmbedmentMin =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMin ??
                            0)
                        : UnitsNet.Length.FromMillimeters(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMin ??
                            0),
                EmbedmentMax =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMax ??
                            0)
                        : UnitsNet.Length.FromMillimeters(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMax ??
                            0),

                CminTOW = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Length.FromInches(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMinTOWEnd)
                    : UnitsNet.Length.FromMillimeters(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMinTOWEnd),
                Cmin = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Length.FromInches(obj.A_Cmin ?? 0)
                    : UnitsNet.Length.FromMillimeters(obj.A_Cmin ?? 0),
                Smin = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Length.FromInches(obj.A_Smin ?? 0)
                    : UnitsNet.Length.FromMillimeters(obj.A_Smin ?? 0),
                EffectivenessFactorCr = Globals.Default.ToCurrentDesignUnit == 1
                    ? obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmCracked
                    : obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmCrackedMetric,
                EffectivenessFactorUc = Globals.Default.ToCurrentDesignUnit == 1
                    ? obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmUncracked
                    : obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmUncrackedMetric,
                Categories = new Dictionary<BoreholeMoistureLevel, ClassifyAnchorSensitivity>
                {
                    { moistureLevel, sensitivity }
                },
                Taus = serviceTemps,
                Strengths = new Dictionary<ServiceTemp, Dictionary<StrengthLevel, StrengthAnchor>>(),
                Inserts = steelTupple
            };
            return adhesiveCMUGrouted;
        }

        /// <summary>
        /// Builds hollow-unit adhesive performance. It mirrors the grouted builder's approval,
        /// alpha factors, temperatures, steel and category, but it stores characteristic axial and
        /// shear anchor forces per level in Strengths and leaves Taus empty.
        /// </summary>
        public static PerformanceESRAdhesive GetDataCMUHollow(
            CMUWallBusinessObject obj)
        {
            #region DATA AREA

            Approval approvalItem = new Approval
            {
                DateApproved = obj.SelectedAnchor?.ApprovalStartDate ?? DateTime.MinValue,
                DateRenewal = obj.SelectedAnchor?.ApprovalEndDate ?? DateTime.MinValue,
                DateRevised = obj.SelectedAnchor?.ApprovalDateRevision ?? DateTime.MinValue,
                Organization = new Organization
                {
                    Abbrev = obj.SelectedAnchor.OrganizationAbbreviation ?? string.Empty,
                    Address = string.Empty,
                    Name = string.Empty,
                    Type = string.Empty,
                    Website = string.Empty
                },
                DocumentTitle = obj.SelectedAnchor.ApprovalReportTitle ?? string.Empty,
                DocumentNumber = obj.SelectedAnchor.ApprovalReportNumber ?? string.Empty
            };

            var dict_AF = new Dictionary<AlphaFactor, double>
            {
                {
                    AlphaFactor.Sustained,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .ShortTermLF1
                },
                {
                    AlphaFactor.SeismicN,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .AlphaSeismicN
                },
                {
                    AlphaFactor.SeismicV,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .AlphaSeismicV
                },
                {
                    AlphaFactor.WaterSat,
                    obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .AlphaSat
                },
            };

            ServiceTemp serviceCMUHollowOne = new ServiceTemp
            {
                LongTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong1 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong1 ?? 0),
                ShortTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort1 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort1 ?? 0)
            };

            // Short-term loading switches only the axial forces to the ST columns. The shear
            // forces always come from the regular columns.
            double NkRegularNormal, NkRegularCracked;
            if (obj.IsShorttermLoading)
            {
                NkRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .NkUncrackedT1ST;
                NkRegularCracked =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .NkCrackedT1ST;
            }
            else
            {
                NkRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkUncrackedT1;
                NkRegularCracked = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                    .NkCrackedT1;
            }

            // Forces are pounds-force in design unit 1 and kilonewtons otherwise. Each level pairs
            // the chosen axial force with the matching cracked or uncracked shear force.
            StrengthAnchor hollowAnchorNormalOne = new StrengthAnchor
            {
                AlphaFactors = dict_AF,
                StrengthAxial = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(NkRegularNormal)
                    : Force.FromKilonewtons(NkRegularNormal),
                StrengthShear =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? Force.FromPoundsForce(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkUncrT1)
                        : Force.FromKilonewtons(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkUncrT1)
            };

            StrengthAnchor hollowAnchorCrackedOne = new StrengthAnchor
            {
                AlphaFactors = dict_AF,
                StrengthAxial = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(NkRegularCracked)
                    : Force.FromKilonewtons(NkRegularCracked),
                StrengthShear =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? Force.FromPoundsForce(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkCrT1)
                        : Force.FromKilonewtons(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkCrT1)
            };

            // EQ reuses the cracked StrengthAnchor object itself, so the CR and EQ levels share
            // one instance.
            Dictionary<StrengthLevel, StrengthAnchor> strengthAnchor1 =
                new Dictionary<StrengthLevel, StrengthAnchor>
                {
                    { StrengthLevel.UC, hollowAnchorNormalOne },
                    { StrengthLevel.CR, hollowAnchorCrackedOne },
                    { StrengthLevel.EQ, hollowAnchorCrackedOne }
                };

            // Band 2 follows band 1 with the second set of temperatures and the T2 columns.
            ServiceTemp serviceTempCMUHollowTwo = new ServiceTemp
            {
                LongTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong2 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempLong2 ?? 0),
                ShortTerm = Globals.Default.ToCurrentDesignUnit == 1 ?
                    Temperature.FromDegreesFahrenheit(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort2 ?? 0) :
                    Temperature.FromDegreesCelsius(
                        obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                            ?.A_TempShort2 ?? 0)
            };

            double NkTwoRegularNormal, NkTwoRegularCracked;
            if (obj.IsShorttermLoading)
            {
                NkTwoRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .NkUncrackedT2ST;
                NkTwoRegularCracked =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .NkCrackedT2ST;
            }
            else
            {
                NkTwoRegularNormal =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .NkUncrackedT2;
                NkTwoRegularCracked =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkCrackedT2;
            }

            StrengthAnchor hollowAnchorNormalTwo = new StrengthAnchor
            {
                AlphaFactors = dict_AF,
                StrengthAxial = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(NkTwoRegularNormal)
                    : Force.FromKilonewtons(NkTwoRegularNormal),
                StrengthShear =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? Force.FromPoundsForce(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkUncrT2)
                        : Force.FromKilonewtons(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkUncrT2)
            };

            StrengthAnchor hollowAnchorCrackedTwo = new StrengthAnchor
            {
                AlphaFactors = dict_AF,
                StrengthAxial = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(NkTwoRegularCracked)
                    : Force.FromKilonewtons(NkTwoRegularCracked),
                StrengthShear =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? Force.FromPoundsForce(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkCrT2)
                        : Force.FromKilonewtons(obj.SelectedInsertSize
                            .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkCrT2)
            };

            Dictionary<StrengthLevel, StrengthAnchor> strengthAnchor2 =
                new Dictionary<StrengthLevel, StrengthAnchor>
                {
                    { StrengthLevel.UC, hollowAnchorNormalTwo },
                    { StrengthLevel.CR, hollowAnchorCrackedTwo },
                    { StrengthLevel.EQ, hollowAnchorCrackedTwo }
                };

            // Two bands keyed by their ServiceTemp objects. The collection initializer calls Add,
            // so equal keys would throw here.
            Dictionary<ServiceTemp, Dictionary<StrengthLevel, StrengthAnchor>> serviceTemps =
                new Dictionary<ServiceTemp, Dictionary<StrengthLevel, StrengthAnchor>>
                {
                    { serviceCMUHollowOne, strengthAnchor1 },
                    { serviceTempCMUHollowTwo, strengthAnchor2 }
                };

            // Steel strengths follow the same 1.0 and 0.6 factors as the grouted builder, with the
            // same ase and fut sources.
            TInsert insertdata = GetInsertData(obj);
            double ase = Convert.ToDouble(Globals.Default.ToCurrentDesignUnit == 1 ?
                UnitsNet.Area.FromSquareInches(obj.SelectedInsertSize
                    .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea) :
                UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertSize
                    .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea));

            double fut = Convert.ToDouble(Globals.Default.ToCurrentDesignUnit == 1 ?
                Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate) :
                Pressure.FromMegapascals(
                    Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate)
                        .KilonewtonsPerSquareMeter));

            StrengthSteel hollowInsertNX = new StrengthSteel
            {
                Ase = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Area.FromSquareInches(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea)
                    : UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea),
                AlphaV =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismicV,
                Ductility = !obj.SelectedInsertMaterialType.IsBrittle,
                Ultimate = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate)
                            .KilonewtonsPerSquareMeter),
                Yield = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialYield)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialYield)
                            .KilonewtonsPerSquareMeter),
                Nominal = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(1 * ase * fut)
                    : Force.FromKilonewtons(Force.FromNewtons(1 * ase * fut).Kilonewtons),
                NominalEQ = Force.Zero,
                Phi = 0
            };

            StrengthSteel hollowInsertVK = new StrengthSteel
            {
                Ase = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Area.FromSquareInches(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea)
                    : UnitsNet.Area.FromSquareMillimeters(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea),
                AlphaV =
                    obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismicV,
                Ductility = !obj.SelectedInsertMaterialType.IsBrittle,
                Ultimate = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialUltimate)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialUltimate)
                            .KilonewtonsPerSquareMeter),
                Yield = Globals.Default.ToCurrentDesignUnit == 1
                    ? Pressure.FromPoundsForcePerSquareInch(obj.SelectedInsertMaterialType.MaterialYield)
                    : Pressure.FromMegapascals(
                        Pressure.FromMegapascals(obj.SelectedInsertMaterialType.MaterialYield)
                            .KilonewtonsPerSquareMeter),
                Nominal = Globals.Default.ToCurrentDesignUnit == 1
                    ? Force.FromPoundsForce(0.6 * 1 * ase * fut)
                    : Force.FromKilonewtons(Force.FromNewtons(0.6 * 1 * ase * fut).Kilonewtons),
                NominalEQ = Force.Zero,
                Phi = 0
            };

            Dictionary<LoadAxis, StrengthSteel> hollowInsertXY =
                new Dictionary<LoadAxis, StrengthSteel>
                {
                    { LoadAxis.Axial, hollowInsertNX },
                    { LoadAxis.Shear, hollowInsertVK }
                };

            Dictionary<TInsert, Dictionary<LoadAxis, StrengthSteel>> hollowInsertBond =
                new Dictionary<TInsert, Dictionary<LoadAxis, StrengthSteel>>
                {
                    { insertdata, hollowInsertXY }
                };

            BoreholeMoistureLevel moistureLevel = obj.SelectedBoreholeMoistureLevel.Value == 1 ?
                    BoreholeMoistureLevel.DRY :
                    BoreholeMoistureLevel.SAT;

            ClassifyAnchorSensitivity sensivity =
                (ClassifyAnchorSensitivity)obj.SelectedInsertSize
                    .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Category;

            // Identical to the grouted block except that Taus is empty and Strengths holds the
            // force-based bands.
            PerformanceESRAdhesive adhesiveCMUHollow = new PerformanceESRAdhesive
            {
                Document = approvalItem,
                Diameter =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.SelectedInsertMaterialType?.NominalDiameter ?? 0)
                        : UnitsNet.Length.FromMillimeters(obj.SelectedInsertMaterialType?.NominalDiameter ?? 0),
                DiameterBit =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.SelectedInsertMaterialType?.DrillHoleSize ?? 0)
                        : UnitsNet.Length.FromMillimeters(obj.SelectedInsertMaterialType?.DrillHoleSize ?? 0),

                EmbedmentMin =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMin ??
                            0)
                        : UnitsNet.Length.FromMillimeters(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMin ??
                            0),
                EmbedmentMax =
                    Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMax ??
                            0)
                        : UnitsNet.Length.FromMillimeters(
                            obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                                ?.HefMax ??
                            0),

                CminTOW = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Length.FromInches(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMinTOWEnd)
                    : UnitsNet.Length.FromMillimeters(obj.SelectedInsertSize
                        .SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMinTOWEnd),
                Cmin = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Length.FromInches(obj.A_Cmin ?? 0)
                    : UnitsNet.Length.FromMillimeters(obj.A_Cmin ?? 0),
                Smin = Globals.Default.ToCurrentDesignUnit == 1
                    ? UnitsNet.Length.FromInches(obj.A_Smin ?? 0)
                    : UnitsNet.Length.FromMillimeters(obj.A_Smin ?? 0),
                EffectivenessFactorCr = Globals.Default.ToCurrentDesignUnit == 1
                    ? obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmCracked
                    : obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmCrackedMetric,
                EffectivenessFactorUc = Globals.Default.ToCurrentDesignUnit == 1
                    ? obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmUncracked
                    : obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
                        .KmUncrackedMetric,
                Categories = new Dictionary<BoreholeMoistureLevel, ClassifyAnchorSensitivity>
                {
                    { moistureLevel, sensivity }
                },
                Taus = new Dictionary<ServiceTemp, Dictionary<StrengthLevel, StrengthBond>>(),
                Strengths = serviceTemps,
                Inserts = hollowInsertBond
            };


            return adhesiveCMUHollow;
            #endregion
        }

        /// <summary>
        /// Select Substrate
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static SubstrateMasonry CreateDefaultSubstrate(CMUWallBusinessObject obj)
        {
            // Edge distances arrive as text and are parsed here; a failed parse leaves 0 and a
            // false flag. For a plate on location 3 with non-zero X eccentricity, the eccentric X
            // texts are used. For a plate on location 2 with non-zero Y eccentricity, the
            // eccentric Y texts are used.
            bool PXParsed = double.TryParse(
                                obj.SelectedFixtureType.Value == 2 &&
                                obj.SelectedFixtureLocation.Value == 3 &&
                                obj.EccentricityX != 0 ?
                                    obj.FixtureEdgeXPEccentricity : obj.FixtureEdgeXP,
                                    out double PXEdgeDistance);
            bool NXParsed = double.TryParse(
                                obj.SelectedFixtureType.Value == 2 &&
                                obj.SelectedFixtureLocation.Value == 3 &&
                                obj.EccentricityX != 0 ?
                                    obj.FixtureEdgeXMEccentricity : obj.FixtureEdgeXM,
                                    out double NXEdgeDistance);
            bool PYParsed = double.TryParse(
                                obj.SelectedFixtureType.Value == 2 &&
                                obj.SelectedFixtureLocation.Value == 2 &&
                                obj.EccentricityY != 0 ?
                                    obj.FixtureEdgeYPEccentricity : obj.FixtureEdgeYP,
                                    out double PYEdgeDistance);
            bool NYParsed = double.TryParse(
                                obj.SelectedFixtureType.Value == 2 &&
                                obj.SelectedFixtureLocation.Value == 2 &&
                                obj.EccentricityY != 0 ?
                                    obj.FixtureEdgeYMEccentricity : obj.FixtureEdgeYM,
                                    out double NYEdgeDistance);
            // Anchor extents come from the plate hole data, not from AnchorCoordinates. Max and
            // Min throw on an empty list, which ComputeMasonry catches and turns into a null
            // result.
            List<AnchorPoint> anchors = obj.PlateAndAnchorData.holeData.listAnchorPoints;
            double axp = anchors.Max(p => p.X);
            double ayp = anchors.Max(p => p.Y);
            double axm = anchors.Min(p => p.X);
            double aym = anchors.Min(p => p.Y);
            // Center Edge Distances
            double centerOffset = -(axp + axm) / 2d;
            var coordinates = AnchorCoordinates;
            // Text such as "Infinity" parses successfully. These flags let an infinite distance
            // count as no edge, so that side uses the far-away default below instead of an
            // infinite length.
            bool EdgeXP_IsN_PositiveOrNegative = double.IsPositiveInfinity(PXEdgeDistance) || double.IsNegativeInfinity(PXEdgeDistance);
            bool EdgeXM_IsN_PositiveOrNegative = double.IsPositiveInfinity(NXEdgeDistance) || double.IsNegativeInfinity(NXEdgeDistance);
            bool EdgeYP_IsN_PositiveOrNegative = double.IsPositiveInfinity(PYEdgeDistance) || double.IsNegativeInfinity(PYEdgeDistance);
            bool EdgeYM_IsN_PositiveOrNegative = double.IsPositiveInfinity(NYEdgeDistance) || double.IsNegativeInfinity(NYEdgeDistance);

            double anchorCourseCoord = 0;
            double EdgeXP = 0, EdgeXM = 0;

            // On location 2, each X edge stops at the nearest head joint of the top course beyond
            // the outer anchors, unless the entered distance is closer. For example, axp 4 with
            // distance 10 gives 14; joints at 8 and 16 lie beyond it, so EdgeXP is min(8, 14),
            // which is 8.
            if (obj.SelectedFixtureLocation.Value == 2)
            {
                // JointCoordinates must not be empty here; Max throws on an empty sequence.
                double highestCourse = obj.JointCoordinates.Max(p => p.MaxY);
                List<double> headJointXs = obj.JointCoordinates
                      .Where(p => p.MaxY == highestCourse)
                      .Select(p => p.LowX)
                      .Distinct()
                      .ToList();

                double dp = PXEdgeDistance + axp;
                List<double> plxp = headJointXs.Where(p => p > axp).ToList();
                EdgeXP = plxp.Count > 0 ? Math.Min(plxp.Min(), dp) : dp;
                // Mirror of the positive side. With axm -4 and distance 10, dm is -14; a joint at
                // -8 lies below it, so EdgeXM is max(-8, -14), which is -8.
                double dm = -NXEdgeDistance + axm;
                List<double> plxm = headJointXs.Where(p => p < axm).ToList();
                EdgeXM = plxm.Count > 0 ? Math.Max(plxm.Max(), dm) : dm;
            }
            else if (obj.SelectedFixtureLocation.Value == 1)
            {
                // Location 1 looks at the distinct anchor course heights. With one course, only
                // joints spanning that height count; with several, every joint counts. With no
                // anchors, the course height defaults to 0.
                var yCoords = coordinates.Select(p => p.Y).Distinct();
                bool MultipleCourses = yCoords.Count() > 1;
                anchorCourseCoord = yCoords.FirstOrDefault();
                List<double> headJointXs;
                if (!MultipleCourses)
                {
                    // The span test is strict, so a joint whose MinY or MaxY equals the course
                    // height is left out. For example, for a course at 4, a joint from 0 to 8
                    // counts but one from 4 to 12 does not.
                    headJointXs = obj.JointCoordinates
                        .Where(p => p.MinY < anchorCourseCoord && p.MaxY > anchorCourseCoord)
                            .Select(p => p.LowX)
                            .Distinct()
                            .ToList();
                }
                else
                {
                    headJointXs = obj.JointCoordinates
                            .Select(p => p.LowX)
                            .Distinct()
                            .ToList();
                }

                double dp = PXEdgeDistance + axp;
                List<double> plxp = headJointXs.Where(p => p > axp).ToList();
                EdgeXP = plxp.Count > 0 ? Math.Min(plxp.Min(), dp) : dp;
                double dm = -NXEdgeDistance + axm;
                List<double> plxm = headJointXs.Where(p => p < axm).ToList();
                EdgeXM = plxm.Count > 0 ? Math.Max(plxm.Max(), dm) : dm;
            }
            else
            {
                // Other locations use the entered distances from the outer anchors, with no joint
                // limit.
                EdgeXP = PXEdgeDistance + axp;
                EdgeXM = -NXEdgeDistance + axm;
            }
            // Structure values above 1 enable the zero-edge fallback used for unit form 1 below.
            bool higherStructure = obj.SelectedMasonryStructure.Value > 1;
            UnitsNet.Length offesetY;
            UnitsNet.Length edgeXP;
            UnitsNet.Length edgeXM;
            UnitsNet.Length edgeYP;
            UnitsNet.Length edgeYM;
            if (Globals.Default.ToCurrentDesignUnit == 2)
            {
                offesetY = UnitsNet.Length.FromMillimeters(centerOffset);

                // For unit form 1, the X edges keep the joint-limited values; only a structure
                // above 1 with an edge of exactly 0 recomputes from distance plus extent. The Y
                // edges use distance plus extent when parsed and finite, and plus or minus 6000 mm
                // otherwise.
                if (obj.SelectedMasonryUnitForm.Value == 1)
                {
                    edgeXP = UnitsNet.Length.FromMillimeters(
                         higherStructure &&
                         EdgeXP == 0.0 ?
                         PXEdgeDistance + axp : EdgeXP);
                    // Convert to millimeters
                    edgeXM = UnitsNet.Length.FromMillimeters(
                         higherStructure &&
                         EdgeXM == 0.0 ?
                         -NXEdgeDistance + axm : EdgeXM);

                    edgeYP = UnitsNet.Length.FromMillimeters(
                        PYParsed && !EdgeYP_IsN_PositiveOrNegative ?
                        PYEdgeDistance + ayp : 6000);

                    // Convert to millimeters
                    edgeYM = UnitsNet.Length.FromMillimeters(
                        NYParsed && !EdgeYM_IsN_PositiveOrNegative ?
                        -NYEdgeDistance + aym : -6000);
                }
                else
                {
                    // Other unit forms ignore the joint-limited values and use distance plus
                    // extent on all four sides, falling back to plus or minus 6000 mm when a value
                    // failed to parse or is infinite.
                    edgeXP = UnitsNet.Length.FromMillimeters(
                        PXParsed && !EdgeXP_IsN_PositiveOrNegative ?
                        (PXEdgeDistance + axp) : 6000);
                    // Convert to millimeters
                    edgeXM = UnitsNet.Length.FromMillimeters(
                        NXParsed && !EdgeXM_IsN_PositiveOrNegative ?
                        -NXEdgeDistance + axm : -6000);

                    edgeYP = UnitsNet.Length.FromMillimeters(
                        PYParsed && !EdgeYP_IsN_PositiveOrNegative ?
                        (PYEdgeDistance + ayp) : 6000);

                    // Convert to millimeters
                    edgeYM = UnitsNet.Length.FromMillimeters(
                        NYParsed && !EdgeYM_IsN_PositiveOrNegative ?
                        -NYEdgeDistance + aym : -6000);
                }
            }
            else
            {
                // The US branch follows the same rules, with plus or minus 20 feet as the far-away
                // default.
                offesetY = UnitsNet.Length.FromInches(centerOffset);

                if (obj.SelectedMasonryUnitForm.Value == 1)
                {
                    edgeXP = UnitsNet.Length.FromInches(
                         higherStructure &&
                         EdgeXP == 0.0 ?
                         PXEdgeDistance + axp : EdgeXP);
                    edgeXM = UnitsNet.Length.FromInches(
                         higherStructure &&
                         EdgeXM == 0.0 ?
                         -NXEdgeDistance + axm : EdgeXM);

                    edgeYP = PYParsed && !EdgeYP_IsN_PositiveOrNegative ?
                        UnitsNet.Length.FromInches(PYEdgeDistance + ayp) :
                        UnitsNet.Length.FromFeet(20);
                    edgeYM = NYParsed && !EdgeYM_IsN_PositiveOrNegative ?
                        UnitsNet.Length.FromInches(-NYEdgeDistance + aym) :
                        UnitsNet.Length.FromFeet(-20);
                }
                else
                {
                    edgeXP = PXParsed && !EdgeXP_IsN_PositiveOrNegative ?
                        UnitsNet.Length.FromInches(PXEdgeDistance + axp) :
                        UnitsNet.Length.FromFeet(20);
                    edgeXM = NXParsed && !EdgeXM_IsN_PositiveOrNegative ?
                        UnitsNet.Length.FromInches(-NXEdgeDistance + axm) :
                        UnitsNet.Length.FromFeet(-20);

                    edgeYP = PYParsed && !EdgeYP_IsN_PositiveOrNegative ?
                        UnitsNet.Length.FromInches(PYEdgeDistance + ayp) :
                        UnitsNet.Length.FromFeet(20);
                    edgeYM = NYParsed && !EdgeYM_IsN_PositiveOrNegative ?
                        UnitsNet.Length.FromInches(-NYEdgeDistance + aym) :
                        UnitsNet.Length.FromFeet(-20);
                }
            }

            // Structures 2 and 3 shift both X edges by centerOffset, which is minus the midpoint
            // of the anchor X extents. For example, axp 4 and axm -2 give -1, which moves edges at
            // 14 and -12 to 13 and -13.
            if (obj.SelectedMasonryStructure.Value == 2
            || obj.SelectedMasonryStructure.Value == 3
                )
            {
                edgeXM += offesetY;
                edgeXP += offesetY;
            }

            // Unit strengths 1 to 4 map to 1500, 2000, 2500 and 3000 psi, held in megapascals
            // outside design unit 1; any other value gives zero strength. The resulting material
            // serves as both the unit material and the substrate material.
            UnitsNet.Pressure masonryStrength = obj.SelectedMasonryUnitStrength.Value switch
            {
                1 => Globals.Default.ToCurrentDesignUnit != 1
                    ? Pressure.FromMegapascals(Pressure.FromPoundsForcePerSquareInch(1500).Megapascals)
                    : Pressure.FromPoundsForcePerSquareInch(1500),
                2 => Globals.Default.ToCurrentDesignUnit != 1
                    ? Pressure.FromMegapascals(Pressure.FromPoundsForcePerSquareInch(2000).Megapascals)
                    : Pressure.FromPoundsForcePerSquareInch(2000),
                3 => Globals.Default.ToCurrentDesignUnit != 1
                    ? Pressure.FromMegapascals(Pressure.FromPoundsForcePerSquareInch(2500).Megapascals)
                    : Pressure.FromPoundsForcePerSquareInch(2500),
                4 => Globals.Default.ToCurrentDesignUnit != 1
                    ? Pressure.FromMegapascals(Pressure.FromPoundsForcePerSquareInch(3000).Megapascals)
                    : Pressure.FromPoundsForcePerSquareInch(3000),
                _ => Pressure.Zero
            };
            Material material = new Material
            {
                Name = new DesignElement(),
                Density = Density.Zero,
                ElasticModulus = Pressure.Zero,
                PossionsRatio = 0,
                YieldStrength = Pressure.Zero,
                UltimateStrength = masonryStrength
            };

            MasonryUnitForm unitMasonry;
            if (obj.SelectedMasonryUnitForm?.Value == 1)
            {
                unitMasonry = MasonryUnitForm.Standard;
            }
            else if (obj.SelectedMasonryUnitForm?.Value == 2)
            {
                unitMasonry = MasonryUnitForm.Standard;
            }
            else
            {
                unitMasonry = MasonryUnitForm.None;
            }

            // Most substrate properties are fixed: segment structure, vertical stacking, block
            // units, a standard surface finish, concave joints of type N mortar and a 0.375 in
            // joint. The unit's Depth and the substrate Thickness both come from the unit width.
            // The outline runs (XP,YP), (XP,YM), (XM,YM), (XM,YP), and the borehole uses the
            // selected embedment and drill hole size, each 0 when missing.
            return new SubstrateMasonry
            {
                Structure = MasonryWallStructureType.Segment,
                Pattern = MasonryStackingPattern.StackVertical,
                Grouted = obj.IsMasonryGrouting,
                Unit = new MasonryElementUnit
                {
                    Type = MasonryUnitClass.Block,
                    Size = new Cuboid
                    {
                        Height = Globals.Default.ToCurrentDesignUnit == 1 ?
                            UnitsNet.Length.FromInches(obj.SelectedMasonryUnitSize.Height) :
                             UnitsNet.Length.FromMillimeters(
                            obj.SelectedMasonryUnitSize.Height),
                        Depth = Globals.Default.ToCurrentDesignUnit == 1 ?
                            UnitsNet.Length.FromInches(obj.SelectedMasonryUnitSize.Width) :
                            UnitsNet.Length.FromMillimeters(
                            obj.SelectedMasonryUnitSize.Width),
                        Length = Globals.Default.ToCurrentDesignUnit == 1 ?
                            UnitsNet.Length.FromInches(
                            obj.SelectedMasonryUnitSize.Length) :
                            UnitsNet.Length.FromMillimeters(
                            obj.SelectedMasonryUnitSize.Length)
                    },
                    Material = material,
                    Form = unitMasonry,
                    Finish = MasonrySurfaceFinish.Standard
                },
                Joint = new MasonryElementJoint
                {
                    Finish = MasonryJointFinish.Concave,
                    Mortar = new MasonryElementMortar
                    {
                        Type = MasonryMortarType.N
                    },
                    Thickness = Globals.Default.ToCurrentDesignUnit == 1 ?
                     UnitsNet.Length.FromInches(0.375) :
                     UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(0.375).Millimeters)
                },
                Edges = new Boundry
                {
                    Outline = new List<PointXY>()
                        {
                            new PointXY(edgeXP, edgeYP),
                            new PointXY(edgeXP, edgeYM),
                            new PointXY(edgeXM, edgeYM),
                            new PointXY(edgeXM, edgeYP)
                        }
                },
                Boreholes = new Borehole
                {
                    Depth = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Length.FromInches(obj.SelectedHnom?.Value ?? 0) :
                         UnitsNet.Length.FromMillimeters(obj.SelectedHnom
                         ?.Value ?? 0),
                    Diameter = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Length.FromInches(
                             obj.SelectedInsertMaterialType?.DrillHoleSize ?? 0) :
                             UnitsNet.Length.FromMillimeters(
                             obj.SelectedInsertMaterialType
                             ?.DrillHoleSize ?? 0),
                    Means = DrillingMeans.Hammer, // STD by default
                    Moisture = obj.SelectedBoreholeMoistureLevel.Value == 1 ?
                        BoreholeMoistureLevel.DRY :
                        BoreholeMoistureLevel.SAT,
                    Orientation = UnitsNet.Angle.Zero
                },
                Thickness = Globals.Default.ToCurrentDesignUnit == 1 ?
                     UnitsNet.Length.FromInches(obj.SelectedMasonryUnitSize.Width) :
                     UnitsNet.Length.FromMillimeters(
                     obj.SelectedMasonryUnitSize.Width),
                Material = material
            };
        }


        /// <summary>
        /// Turns exactly two anchor coordinates into point holes, each with P1 equal to P2. Any
        /// other count returns null, so the caller's null-coalescing fallback supplies its default
        /// pair. The numbers are wrapped in the design unit.
        /// </summary>
        private static List<FixtureHole> TryBuildTwoAnchorHolesFromAnchorCoordinates(
            CMUWallBusinessObject obj,
            UnitsNet.Length holeDiameter)
        {
            if (AnchorCoordinates.Count != 2)
            {
                return null;
            }

            return AnchorCoordinates.Select(point => new FixtureHole
            {
                Diameter = holeDiameter,
                P1 = Globals.Default.ToCurrentDesignUnit == 1
                    ? new PointXY(
                        UnitsNet.Length.FromInches(point.X),
                        UnitsNet.Length.FromInches(point.Y))
                    : new PointXY(
                        UnitsNet.Length.FromMillimeters(point.X),
                        UnitsNet.Length.FromMillimeters(point.Y)),
                P2 = Globals.Default.ToCurrentDesignUnit == 1
                    ? new PointXY(
                        UnitsNet.Length.FromInches(point.X),
                        UnitsNet.Length.FromInches(point.Y))
                    : new PointXY(
                        UnitsNet.Length.FromMillimeters(point.X),
                        UnitsNet.Length.FromMillimeters(point.Y))
            }).ToList();
        }

        /// <summary>
        /// Same as the two-anchor builder, but it requires exactly four coordinates and keeps their
        /// list order.
        /// </summary>
        private static List<FixtureHole> TryBuildFourAnchorHolesFromAnchorCoordinates(
            CMUWallBusinessObject obj,
            UnitsNet.Length holeDiameter)
        {
            if (AnchorCoordinates.Count != 4)
            {
                return null;
            }

            return AnchorCoordinates.Select(point => new FixtureHole
            {
                Diameter = holeDiameter,
                P1 = Globals.Default.ToCurrentDesignUnit == 1
                    ? new PointXY(
                        UnitsNet.Length.FromInches(point.X),
                        UnitsNet.Length.FromInches(point.Y))
                    : new PointXY(
                        UnitsNet.Length.FromMillimeters(point.X),
                        UnitsNet.Length.FromMillimeters(point.Y)),
                P2 = Globals.Default.ToCurrentDesignUnit == 1
                    ? new PointXY(
                        UnitsNet.Length.FromInches(point.X),
                        UnitsNet.Length.FromInches(point.Y))
                    : new PointXY(
                        UnitsNet.Length.FromMillimeters(point.X),
                        UnitsNet.Length.FromMillimeters(point.Y))
            }).ToList();
        }

        /// <summary>
        /// The hole diameter takes the first positive of these: drill hole size, mechanical insert
        /// diameter, anchor diameter, nominal diameter, then insert nominal diameter. For example,
        /// drill size 0, insert diameter 0 and anchor diameter 0.5 give 0.5. Reading the mechanical
        /// properties may store their first entry on the business object.
        /// </summary>
        private static UnitsNet.Length GetFixtureHoleDiameter(
            CMUWallBusinessObject obj)
        {
            var selectedMechanicalProperties = GetSelectedMechanicalProperties(obj);
            var diameter = GetPreferredPositiveValue(
                obj?.SelectedInsertMaterialType?.DrillHoleSize ?? 0d,
                selectedMechanicalProperties?.AnchorDiameterInsert ?? 0d,
                selectedMechanicalProperties?.AnchorDiameter ?? 0d,
                selectedMechanicalProperties?.NominalDiameter ?? 0d,
                obj?.SelectedInsertSize?.NominalDiameter ?? 0d);

            return Globals.Default.ToCurrentDesignUnit == 1
                ? UnitsNet.Length.FromInches(diameter)
                : UnitsNet.Length.FromMillimeters(diameter);
        }

        /// <summary>
        /// Builds the fixture: a plate for type 2 with holes from the layout pattern, a ledger for
        /// type 3, and a null fixture with one hole at the origin otherwise. Holes for patterns 1,
        /// 2 to 5 and 9 depend on the static AnchorCoordinates, so MapCoordinateFrames must have
        /// run first.
        /// </summary>
        private static TFixture CreateDefaultFixture(CMUWallBusinessObject obj)
        {
            var holeDiameter = GetFixtureHoleDiameter(obj);
            List<FixtureHole> fixtureHoles;

            //Only package types were TFixturePlate is allowed
            if (obj.SelectedFixtureType?.Value == 2)
            {
                fixtureHoles = new List<FixtureHole>();

                // A null layout pattern falls to the default case and gets an empty hole list.
                switch (obj.SelectedLayoutPattern?.Value)
                {
                    case 1:
                        // Pattern 1 uses the single anchor only in fixture-local mode with exactly
                        // one coordinate. Otherwise the hole sits at a parameterless point.
                        var singleFixtureAnchor = UsesFixtureLocalCoordinates(obj) &&
                                                 AnchorCoordinates.Count == 1
                            ? AnchorCoordinates[0]
                            : new DALRONO.TORMEREX.Shared.PointXY();
                        fixtureHoles = new List<FixtureHole>
                        {
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(
                                            singleFixtureAnchor.X),
                                        UnitsNet.Length.FromInches(
                                            singleFixtureAnchor.Y))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(
                                            singleFixtureAnchor.X),
                                        UnitsNet.Length.FromMillimeters(
                                            singleFixtureAnchor.Y)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(
                                            singleFixtureAnchor.X),
                                        UnitsNet.Length.FromInches(
                                            singleFixtureAnchor.Y))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(
                                            singleFixtureAnchor.X),
                                        UnitsNet.Length.FromMillimeters(
                                            singleFixtureAnchor.Y))
                            }
                        };
                        break;
                    case 2:
                        // Patterns 2 and 3 fall back to two holes 2.5 in either side of the origin
                        // on the X axis, 5 in apart, when the coordinate count is not two. Metric
                        // stores the same positions in millimetres, 63.5 mm each side.
                        fixtureHoles = TryBuildTwoAnchorHolesFromAnchorCoordinates(obj, holeDiameter)
                                       ?? new List<FixtureHole>
                        {
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters), UnitsNet.Length.Zero),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.Zero)
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.Zero),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters), UnitsNet.Length.Zero)
                            }
                        };
                        break;
                    case 3:
                        // Pattern 3 builds the same holes as pattern 2, either from two
                        // coordinates or from the same fallback pair.
                        fixtureHoles = TryBuildTwoAnchorHolesFromAnchorCoordinates(obj, holeDiameter)
                                       ?? new List<FixtureHole>
                        {
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters), UnitsNet.Length.Zero),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters), UnitsNet.Length.Zero)
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters), UnitsNet.Length.Zero),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(0))
                                    : new PointXY(
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters), UnitsNet.Length.Zero)
                            }
                        };
                        break;
                    case 4:
                        // Patterns 4 and 5 fall back to the corners of a 5 in square centred on
                        // the origin, in the order (-2.5, 2.5), (2.5, 2.5), (-2.5, -2.5), (2.5,
                        // -2.5).
                        fixtureHoles = TryBuildFourAnchorHolesFromAnchorCoordinates(obj, holeDiameter)
                                       ?? new List<FixtureHole>
                        {
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters))
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters))
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters))
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters))
                            }
                        };
                        break;
                    case 5:
                        // Pattern 5 repeats pattern 4: four coordinates when available, otherwise
                        // the same square.
                        fixtureHoles = TryBuildFourAnchorHolesFromAnchorCoordinates(obj, holeDiameter)
                                       ?? new List<FixtureHole>
                        {
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters))
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters))
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(-2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters))
                            },
                            new FixtureHole
                            {
                                Diameter = holeDiameter,
                                P1 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters)),
                                P2 = Globals.Default.ToCurrentDesignUnit == 1
                                    ? new PointXY(
                                        UnitsNet.Length.FromInches(2.5), UnitsNet.Length.FromInches(-2.5))
                                    : new PointXY(UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(2.5).Millimeters),
                                        UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(-2.5).Millimeters))
                            }
                        };
                        break;
                    case 9:
                        // Pattern 9 adds one hole per anchor coordinate, however many there are,
                        // to the empty list created before the switch. With no coordinates the
                        // plate has no holes.
                        foreach (var point in AnchorCoordinates)
                        {
                            if (Globals.Default.ToCurrentDesignUnit == 1)
                            {
                                fixtureHoles.Add(new FixtureHole
                                {
                                    Diameter = holeDiameter,
                                    P1 = new PointXY(UnitsNet.Length.FromInches(point.X),
                                        UnitsNet.Length.FromInches(point.Y)),
                                    P2 = new PointXY(UnitsNet.Length.FromInches(point.X),
                                        UnitsNet.Length.FromInches(point.Y))
                                });
                            }
                            else
                            {
                                fixtureHoles.Add(new FixtureHole
                                {
                                    Diameter = holeDiameter,
                                    P1 = new PointXY(UnitsNet.Length.FromMillimeters(point.X),
                                        UnitsNet.Length.FromMillimeters(point.Y)),
                                    P2 = new PointXY(UnitsNet.Length.FromMillimeters(point.X),
                                        UnitsNet.Length.FromMillimeters(point.Y))
                                });
                            }
                        }
                        break;
                    default:
                        fixtureHoles = new List<FixtureHole>();
                        break;
                }

                // Plate corners are projected onto the same planes the centroid helper uses:
                // location 1 keeps X and Z, 2 keeps X and Y, and 3 uses Y and Z. An unknown
                // location adds a parameterless point for each corner, so the vertex count still
                // matches the corner count.
                List<Point3D> plateCorners = obj.PlateAndAnchorData.plateData.listPlateCoordiantes;

                List<PointXY> coordinatesFront = new List<PointXY>();

                foreach (Point3D plateCorners_Item in plateCorners)
                {
                    switch (obj.SelectedFixtureLocation.Value)
                    {
                        case 1: // Front

                            if (Globals.Default.ToCurrentDesignUnit == 1)
                            {
                                coordinatesFront.Add(new PointXY
                                {
                                    X = UnitsNet.Length.FromInches(plateCorners_Item.X),
                                    Y = UnitsNet.Length.FromInches(plateCorners_Item.Z)
                                });
                            }
                            else
                            {
                                coordinatesFront.Add(new PointXY
                                {
                                    X = UnitsNet.Length.FromMillimeters(plateCorners_Item.X),
                                    Y = UnitsNet.Length.FromMillimeters(plateCorners_Item.Z)
                                });
                            }
                            break;

                        case 2: // Top

                            if (Globals.Default.ToCurrentDesignUnit == 1)
                            {
                                coordinatesFront.Add(new PointXY
                                {
                                    X = UnitsNet.Length.FromInches(plateCorners_Item.X),
                                    Y = UnitsNet.Length.FromInches(plateCorners_Item.Y)
                                });
                            }
                            else
                            {
                                coordinatesFront.Add(new PointXY
                                {
                                    X = UnitsNet.Length.FromMillimeters(plateCorners_Item.X),
                                    Y = UnitsNet.Length.FromMillimeters(plateCorners_Item.Y)
                                });
                            }
                            break;

                        case 3: // Side

                            if (Globals.Default.ToCurrentDesignUnit == 1)
                            {
                                coordinatesFront.Add(new PointXY
                                {
                                    X = UnitsNet.Length.FromInches(plateCorners_Item.Y),
                                    Y = UnitsNet.Length.FromInches(plateCorners_Item.Z)
                                });
                            }
                            else
                            {
                                coordinatesFront.Add(new PointXY
                                {
                                    X = UnitsNet.Length.FromMillimeters(plateCorners_Item.Y),
                                    Y = UnitsNet.Length.FromMillimeters(plateCorners_Item.Z)
                                });
                            }
                            break;

                        default:
                            coordinatesFront.Add(new PointXY());
                            break;
                    }
                }

                // The plate sits at the origin with no standoff and no connection type, and its
                // thickness is the entered fixture thickness.
                return new FixturePlate
                {
                    AnchorFixtureConnection = AnchorFixtureConnectionType.None,
                    Material = new Material(),
                    Vertices = new Boundry
                    {
                        Outline = coordinatesFront
                    },
                    Position = new PointXY
                    {
                        X = UnitsNet.Length.Zero,
                        Y = UnitsNet.Length.Zero
                    },
                    Standoff = new StandoffNull(),
                    Thickness = Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.FixtureThickness)
                        : UnitsNet.Length.FromMillimeters(obj.FixtureThickness),
                    FixtureHoles = fixtureHoles
                };
            }
            else if (obj.SelectedFixtureType?.Value == 3)
            {
                // The loop body returns on its first pass, so a ledger is built once when at least
                // one anchor coordinate exists. With none, control falls through to the null
                // fixture.
                foreach (var point in AnchorCoordinates)
                {
                    UnitsNet.Length spacing;
                    // Layout patterns 6, 7 and 8 give ledger spacings of 8, 16 and 24 in (203.2,
                    // 406.4 and 609.6 mm); any other pattern gives zero spacing.
                    switch (obj.SelectedLayoutPattern.Value)
                    {
                        case 6:
                            spacing = Globals.Default.ToCurrentDesignUnit == 1
                                ? UnitsNet.Length.FromInches(8.0)
                                : UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(8.0).Millimeters);
                            break;
                        case 7:
                            spacing = Globals.Default.ToCurrentDesignUnit == 1
                                ? UnitsNet.Length.FromInches(16.0)
                                : UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(16.0).Millimeters);
                            break;
                        case 8:
                            spacing = Globals.Default.ToCurrentDesignUnit == 1
                                ? UnitsNet.Length.FromInches(24.0)
                                : UnitsNet.Length.FromMillimeters(UnitsNet.Length.FromInches(24.0).Millimeters);
                            break;
                        default:
                            spacing = UnitsNet.Length.Zero;
                            break;
                    }

                    // The ledger has one hole at the origin; the loop's point is not used for it.
                    fixtureHoles = new List<FixtureHole>
                    {
                        new FixtureHole
                        {
                            Diameter = holeDiameter,
                            P1 = Globals.Default.ToCurrentDesignUnit == 1
                                ? new PointXY(
                                    UnitsNet.Length.FromInches(0), UnitsNet.Length.FromInches(0))
                                : new PointXY(UnitsNet.Length.FromMillimeters(0), UnitsNet.Length.FromMillimeters(0)),
                            P2 = Globals.Default.ToCurrentDesignUnit == 1
                                ? new PointXY(
                                    UnitsNet.Length.FromInches(0), UnitsNet.Length.FromInches(0))
                                : new PointXY(
                                    UnitsNet.Length.FromMillimeters(0), UnitsNet.Length.FromMillimeters(0))
                        }
                    };

                    // Ledger length, leg height and thickness come from the selected ledger size.
                    // The length is used both as the parallel leg and as one side of the outline.
                    var ledgerLength = Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.SelectedLedgerSize.Length)
                        : UnitsNet.Length.FromMillimeters(obj.SelectedLedgerSize.Length);
                    var ledgerLeg = Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.SelectedLedgerSize.Height)
                        : UnitsNet.Length.FromMillimeters(obj.SelectedLedgerSize.Height);
                    var ledgerThickness = Globals.Default.ToCurrentDesignUnit == 1
                        ? UnitsNet.Length.FromInches(obj.SelectedLedgerSize.Thickness)
                        : UnitsNet.Length.FromMillimeters(obj.SelectedLedgerSize.Thickness);

                    // The outline is the rectangle Shapes.DrawRectangular returns for spacing and
                    // ledger length. Orientation value 2 marks the ledger as bottom-oriented.
                    return new FixtureLedger
                    {
                        AnchorFixtureConnection = AnchorFixtureConnectionType.None,
                        Vertices = new Boundry
                        {
                            Outline = Shapes.DrawRectangular(spacing, ledgerLength)
                        },
                        Material = new Material(),
                        Position = new PointXY
                        {
                            X = Globals.Default.ToCurrentDesignUnit == 1
                                ? UnitsNet.Length.FromInches(0)
                                : UnitsNet.Length.FromMillimeters(0),
                            Y = Globals.Default.ToCurrentDesignUnit == 1
                                ? UnitsNet.Length.FromInches(0)
                                : UnitsNet.Length.FromMillimeters(0)
                        },
                        Standoff = new StandoffNull(),
                        Thickness = ledgerThickness,
                        LegPerp = ledgerLeg,
                        LegPara = ledgerLength,
                        Spacing = spacing,
                        OrientationBottom = obj.SelectedLedgerOrientation.Value == 2,
                        FixtureHoles = fixtureHoles
                    };
                }
            }

            // Reached for fixture type 1, a missing type, any other type, and a ledger with no
            // anchor coordinates.
            return new FixtureNull
            {
                FixtureHoles = new List<FixtureHole>
                {
                    new FixtureHole
                    {
                        Diameter = holeDiameter,
                        P1 = Globals.Default.ToCurrentDesignUnit == 1
                            ? new PointXY(
                                UnitsNet.Length.FromInches(0), UnitsNet.Length.FromInches(0))
                            : new PointXY(UnitsNet.Length.FromMillimeters(0), UnitsNet.Length.FromMillimeters(0)),
                        P2 = Globals.Default.ToCurrentDesignUnit == 1
                            ? new PointXY(
                                UnitsNet.Length.FromInches(0), UnitsNet.Length.FromInches(0))
                            : new PointXY(
                                UnitsNet.Length.FromMillimeters(0), UnitsNet.Length.FromMillimeters(0))
                    }
                }
            };
        }

        /// <summary>
        /// Places the attachment at the business object's location plus the mean of the fixture
        /// holes' first points. Fixture-local coordinates skip that centring, because they were
        /// already shifted by the fixture origin. For example, holes at X 1 and 5 add 3 to
        /// LocationX.
        /// </summary>
        private static TAttachment CreateDefaultAttachment(
            CMUWallBusinessObject obj,
            TFixture fixture)
        {
            double fixtureCenterX = 0d;
            double fixtureCenterY = 0d;

            if (!UsesFixtureLocalCoordinates(obj) &&
                fixture?.FixtureHoles != null &&
                fixture.FixtureHoles.Count > 0)
            {
                // Value is the number in the unit the holes were built in, which is the same
                // design unit used to wrap the sum below.
                fixtureCenterX = fixture.FixtureHoles
                    .Average(h => h.P1.X.Value);
                fixtureCenterY = fixture.FixtureHoles
                    .Average(h => h.P1.Y.Value);
            }

            var position = new Position
            {
                Coordinate = new PointXY
                {
                    X = Globals.Default.ToCurrentDesignUnit ==
                                1
                            ? UnitsNet.Length
                                .FromInches(
                                    obj.LocationX +
                                    fixtureCenterX)
                            : UnitsNet.Length
                                .FromMillimeters(
                                    obj.LocationX +
                                    fixtureCenterX),
                    Y = Globals.Default.ToCurrentDesignUnit
                                == 1
                            ? UnitsNet.Length
                                .FromInches(
                                    obj.LocationY +
                                    fixtureCenterY)
                            : UnitsNet.Length
                                .FromMillimeters(
                                    obj.LocationY +
                                    fixtureCenterY)
                },
                Rotation = UnitsNet.Angle
                    .FromDegrees(obj.Rotation)
            };

            // Attachment type 0 gives an I-profile whose six dimensions are all zero, and every
            // other value gives a null attachment. Both carry the same position, with the rotation
            // read in degrees.
            if (obj.SelectedAttachmentType.Value == 0)
            {
                return new AttachmentProfileISharp(
                    UnitsNet.Length.Zero,
                    UnitsNet.Length.Zero,
                    UnitsNet.Length.Zero,
                    UnitsNet.Length.Zero,
                    UnitsNet.Length.Zero,
                    UnitsNet.Length.Zero)
                {
                    Position = position
                };
            }

            return new AttachmentNull
            {
                Position = position
            };
        }

        /// <summary>
        /// Maps the load state number to a seismic design category through a fixed table; value 7
        /// and unknown values give None. The two seismic condition numbers map to ductility modes:
        /// for N, both 3 and 4 mean Anchor, while for V, 4 maps to None.
        /// </summary>
        private static Loading CreateDefaultActions(CMUWallBusinessObject obj)
        {
            var loadingState = obj.SelectedLoadState.Value switch
            {
                2 => SDC.C,
                3 => SDC.A,
                4 => SDC.D,
                5 => SDC.B,
                6 => SDC.E,
                8 => SDC.F,
                _ => SDC.None
            };

            var ductilityN = obj.SelectedSeismicConditionN.Value switch
            {
                2 => SeismicDuctilityMode.Crushing,
                3 => SeismicDuctilityMode.Anchor,
                4 => SeismicDuctilityMode.Anchor,
                5 => SeismicDuctilityMode.Overstrength,
                _ => SeismicDuctilityMode.None
            };

            var ductilityV = obj.SelectedSeismicConditionV.Value switch
            {
                2 => SeismicDuctilityMode.Crushing,
                3 => SeismicDuctilityMode.Anchor,
                5 => SeismicDuctilityMode.Overstrength,
                _ => SeismicDuctilityMode.None
            };

            // Ledger fixtures (type 3) take Fx from the ledger load field, and every other type
            // uses the general Fx. Forces are lbf or kN, and moments are lbf·in or kN·m. The
            // linear load is lbf per foot, or the metric input times 1000 N/m, which treats that
            // input as kN/m.
            return new Loading
            {
                Resultant = new Resultant
                {
                    Fx = obj.SelectedFixtureType.Value == 3 ?
                        Globals.Default.ToCurrentDesignUnit == 1 ?
                            UnitsNet.Force.FromPoundsForce(obj.LoadFxLedger) :
                            UnitsNet.Force.FromKilonewtons(
                            obj.LoadFxLedger) :
                        Globals.Default.ToCurrentDesignUnit == 1 ?
                            UnitsNet.Force.FromPoundsForce(obj.LoadFx) :
                            UnitsNet.Force.FromKilonewtons(obj.LoadFx),
                    Fy = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Force.FromPoundsForce(obj.LoadFy) :
                        UnitsNet.Force.FromKilonewtons(obj.LoadFy),
                    Fz = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Force.FromPoundsForce(obj.LoadFz) :
                        UnitsNet.Force.FromKilonewtons(obj.LoadFz),
                    Mz = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Torque.FromPoundForceInches(obj.LoadMz) :
                        UnitsNet.Torque.FromKilonewtonMeters(obj.LoadMz),
                    My = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Torque.FromPoundForceInches(obj.LoadMy) :
                        UnitsNet.Torque.FromKilonewtonMeters(obj.LoadMy),
                    Mx = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Torque.FromPoundForceInches(obj.LoadMx) :
                        UnitsNet.Torque.FromKilonewtonMeters(obj.LoadMx),
                    Dy = Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.ForcePerLength.FromPoundsForcePerFoot(obj.LoadFyLinear) :
                        UnitsNet.ForcePerLength.FromNewtonsPerMeter(obj.LoadFyLinear) * 1000
                },
                SDC = loadingState,
                DuctilityN = ductilityN,
                DuctilityV = ductilityV
            };
        }

        /// <summary>
        /// Cracking follows the business object, while exposure A and corrosivity C2 are fixed.
        /// Temperatures come from the selected range, in Fahrenheit for design unit 1 and Celsius
        /// otherwise.
        /// </summary>
        private static ServiceConditions CreateDefaultEnviroment(
            CMUWallBusinessObject obj)
        {
            return new ServiceConditions
            {
                Cracking = obj.IsMasonryCracking,
                Exposure = ConcreteExposure.A,
                Corrosivity = CorrosivityCategory.C2,
                Temps = new ServiceTemp
                {
                    LongTerm =
                        Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Temperature.FromDegreesFahrenheit(
                        obj.SelectedTemperatureRange.LongTermValue) :
                        UnitsNet.Temperature.FromDegreesCelsius(
                        obj.SelectedTemperatureRange.LongTermValue),
                    ShortTerm =
                            Globals.Default.ToCurrentDesignUnit == 1 ?
                        UnitsNet.Temperature.FromDegreesFahrenheit(
                        obj.SelectedTemperatureRange.ShortTermValue) :
                        UnitsNet.Temperature.FromDegreesCelsius(
                        obj.SelectedTemperatureRange.ShortTermValue),
                }
            };
        }
    }
}
