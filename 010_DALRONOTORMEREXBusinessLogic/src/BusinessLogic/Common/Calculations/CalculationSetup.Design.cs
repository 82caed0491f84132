using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        /// <summary>
        /// Builds the design and the force of a calculation from the business object of the
        /// rectangular slab, base-mounted or soffit-of-deck module: details, member, anchor
        /// (classification, product attributes and layout), loads and fixture, then the spacings,
        /// edges, bond stress and specification text the checks read.
        /// </summary>
        private void SetDesign(string objName)
        {
            var x = BusinessObject;
            design = new Design();
            design.Errorskeys = new List<string>();
            design.ErrorsParametersList = new Dictionary<string, List<string>>();
            if (x == null)
            {
                force = new Force(design);
                return;
            }

            design.Details.MethodId = Globals.Default.SelectedDesignMethod?.Value ?? 0;
            design.Details.Method = Globals.Default.SelectedDesignMethod?.ToString();
            design.Details.UnitId = Globals.Default.ToCurrentDesignUnit;
            design.Details.PresetId = (int)Globals.Default.SelectedDesignPreset;
            design.Details.TypeId = Globals.Default.DesignType;
            design.Details.Title = x.DesignName;

            // Member: the base material and the state of the concrete.
            design.Member.Strength = (double)x.BaseMaterialStrength;
            design.Member.Thickness = (double)x.BaseMaterialThickness;
            design.Member.StateId = int.TryParse(Convert.ToString(x.SelectedState?.Value), out int state) ? state : 1;
            design.Member.State = state == 2 ? "Uncracked" : "Cracked";
            // Normal, sand-lightweight or all-lightweight concrete (1, 2, 3: lambda 1, 0.85, 0.75).
            design.Member.TypeId = int.TryParse(Convert.ToString(x.SelectedBaseMaterialType?.Value), out int materialType) ? materialType : 1;
            design.Member.EdgeXM = ParseEdge(Member(x, "EdgeCxMinus"));
            design.Member.EdgeXP = ParseEdge(Member(x, "EdgeCxPlus"));
            design.Member.EdgeYM = ParseEdge(Member(x, "EdgeCyMinus"));
            design.Member.EdgeYP = ParseEdge(Member(x, "EdgeCyPlus"));
            // The reinforcement choices: edge reinforcement (psi_c,V) and the tension and shear
            // reinforcement spacings.
            dynamic edge = Member(x, "SelectedEdge"), spacingN = Member(x, "SelectedSpacingTension"), spacingV = Member(x, "SelectedSpacingShear");
            design.Member.Reinforcement.TypeEdgeId = edge?.Value ?? 0;
            design.Member.Reinforcement.TypeEdge = edge?.Name;
            design.Member.Reinforcement.TypeSpacingNId = spacingN?.Value ?? 0;
            design.Member.Reinforcement.TypeSpacingN = spacingN?.Name;
            design.Member.Reinforcement.TypeSpacingVId = spacingV?.Value ?? 0;
            design.Member.Reinforcement.TypeSpacingV = spacingV?.Name;
            // Supplementary reinforcement (ACI condition A), the EN/AS screen's own choice there.
            design.Member.IsReinforcedSupplemental = Convert.ToBoolean(Member(x, design.Details.IsCEN_AS() ? "IsCENSupplemental" : "IsSupplemental"));
            // The installation screen's service temperatures (short-term, long-term), which pick the adhesive's temperature band.
            design.Enviroment.TempShort = double.TryParse((string)Member(x, "ShortTerm"), out double tempShort) ? tempShort : 0;
            design.Enviroment.TempLong = double.TryParse((string)Member(x, "LongTerm"), out double tempLong) ? tempLong : 0;
            // The installation screen's hole condition and drilling method, by which calculate all picks an adhesive's row.
            dynamic hole = Member(x, "SelectedHoleCondition"), drilling = Member(x, "SelectedMethod");
            design.Anchor.Installation.Direction = Convert.ToString(hole?.Value);
            design.Anchor.Installation.Drill.MethodId = drilling?.Value ?? 0;

            // Anchor: the selected family classifies it; the selected size (or insert) holds the
            // product data, copied member by member onto the attributes.
            if (x.SelectedAnchor != null)
            {
                design.Anchor.Classification.AnchorGroupId = x.SelectedAnchor.AnchorGroupId;
                design.Anchor.Classification.AnchorFamilyId = x.SelectedAnchor.AnchorFamilyID;
                design.Anchor.Classification.AnchorTypeId = x.SelectedAnchor.AnchorTypeID;
                design.Anchor.Classification.AnchorBrandId = x.SelectedAnchor.AnchorBrandId;
                design.Anchor.Classification.AnchorFamilyName = x.SelectedAnchor.AnchorFamilyName;
            }
            var size = x.SelectedAnchorSize;
            if (size != null)
            {
                design.Anchor.Classification.ConnectionStyleId = size.ConnectionStyleID;
                CopyMatching(size, design.Anchor.Attributes);
                CopyMatching(size.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors, design.Anchor.Attributes);
                CopyMatching(size.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors, design.Anchor.Attributes);
            }
            var insert = x.SelectedInsertSize;
            if (insert != null && design.Anchor.Classification.AnchorGroupId != 1)
            {
                CopyMatching(insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors, design.Anchor.Attributes);
                CopyMatching(insert.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt, design.Anchor.Attributes);
            }
            // A cast-in bolt's row under the design's names, as calculate-all's CIPBoltsMappings maps it: the insert
            // family the pull-out reads, the diameter, bearing area, standoff and crack approval.
            var bolt = insert?.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt;
            if (bolt != null && design.Anchor.Classification.IsCastInPlaceBolts())
            {
                design.Anchor.Classification.InsertFamilyId = bolt.InsertFamilyID;
                (design.Anchor.Attributes.DiameterNominal, design.Anchor.Attributes.AreaBearing) = (bolt.NominalDiameter, bolt.BearingArea);
                (design.Anchor.Classification.AllowStandoff, design.Anchor.Classification.AllowCracked) = (bolt.IsStandoffPermitted, bolt.IsAnchorCrackApproved);
            }
            // Then the product mappers of this class, which name the design's own fields (crack
            // approval, ductility, steel grade, ...).
            if (x.SelectedAnchor != null) MapFamily(x.SelectedAnchor, design);
            if (x.SelectedAnchorMaterial != null) MapMaterial(x.SelectedAnchorMaterial, design);
            if (size != null)
            {
                MapSizes(size, design);
                if (size.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors is { } mechanical)
                {
                    // The catalogue's cmin and smin under the design's names, as calculate-all's mappings set them
                    // (ComputePoint below moves them only between two pairs).
                    (design.Anchor.Attributes.MinSpacing, design.Anchor.Attributes.MinEdging) = (mechanical.Cmin, mechanical.Smin);
                    MapMechanicalProperties(mechanical, design);
                }
            }
            // The effective embedment hef the embedment list sets (a mechanical anchor's list
            // names its nominal embedment, whose row gives hef).
            if (x.Hef > 0)
            {
                design.Anchor.Attributes.EmbedmentEffective = (double)x.Hef;
            }
            // The adhesive's critical edge cac is worked out from this hef (MapAdhesiveProperties).
            if (insert != null && design.Anchor.Classification.AnchorGroupId != 1
                && insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null)
                MapAdhesiveProperties(insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors, design);
            // An adhesive anchor's embedment list names its embedment itself, nominal and effective
            // alike (the list runs from its hef,min to hef,max).
            if (design.Anchor.Classification.AnchorGroupId == 2 && x.SelectedHnom != null)
            {
                design.Anchor.Attributes.EmbedmentNominal = (double)x.SelectedHnom.Value;
            }

            // The Calculate developer window's anchors and plate corners stand for the layout's
            // when its "Use these" is ticked.
            var temporary = Globals.Default.TemporaryPoints?.UseThese == true ? Globals.Default.TemporaryPoints : null;
            var points = temporary?.AnchorLocations.Select(p => new PointXY(p.PointX, p.PointY)) ?? x.PlateAndAnchorData?.holeData?.listAnchorPoints as System.Collections.IEnumerable;
            design.Anchor.Coordinates = points == null
                ? new List<PointXY>()
                : points.Cast<dynamic>().Select(p => new PointXY((double)p.X, (double)p.Y)).ToList();
            design.Member.Coordinates = design.Anchor.Coordinates;

            // Loads.
            design.Actions.ForceX = (double)x.ForceXAxis;
            design.Actions.ForceY = (double)x.ForceYAxis;
            design.Actions.ForceZ = (double)x.ForceZAxis;
            design.Actions.MomentX = Convert.ToDouble(Member(x, "MomentXAxis"));
            design.Actions.MomentY = Convert.ToDouble(Member(x, "MomentYAxis"));
            design.Actions.MomentZ = Convert.ToDouble(Member(x, "MomentZAxis"));
            design.Actions.SustainedN = Convert.ToDouble(Member(x, "SustainedLoadN"));
            design.Actions.LoadReversalX = (double)x.LoadReversalX;
            design.Actions.LoadReversalY = (double)x.LoadReversalY;
            design.Actions.IsShortTerm = Convert.ToBoolean(Member(x, "IsShorttermLoading"));
            design.Actions.IsTorqued = (bool)x.IsTorquedAnchor;
            design.Actions.IsReducedTorqued = Convert.ToBoolean(Member(x, "IsReducedTorque"));
            design.Actions.SeismicConditionNId = x.SelectedSeismicConditionN?.Value ?? 0;
            design.Actions.SeismicConditionVId = x.SelectedSeismicConditionV?.Value ?? 0;
            // The seismic design the user picks is the load state (IsSeismic and PhiSeismic read
            // it as the seismic category), with the seismic conditions by name.
            design.Actions.SeismicCategoryId = x.SelectedLoadState?.Value ?? 0;
            design.Actions.SeismicCategory = x.SelectedLoadState?.Name;
            design.Actions.SeismicConditionN = x.SelectedSeismicConditionN?.Name;
            design.Actions.SeismicConditionV = x.SelectedSeismicConditionV?.Name;
            // The AS 5216 working life (1 50 years, 2 100 years), which picks the bond set.
            dynamic workingLife = Member(x, "SelectedWorkingLife");
            design.Actions.SelectedWorkingLifeValue = workingLife?.Value ?? 0;
            // Base-mounted equipment: its loads are the load wizard's wind and seismic forces on the
            // equipment.
            if (x is BaseMountedBusinessObject equipment) SetEquipment(equipment, design);

            // Fixture: the base plate outline.
            var plate = temporary?.BasePlatePoints.Select(p => new PointXY(p.PointX, p.PointY)) ?? x.PlateAndAnchorData?.plateData?.listPlateCoordiantes as System.Collections.IEnumerable;
            design.Fixture.Coordinates = plate == null
                ? new List<PointXY>()
                : plate.Cast<dynamic>().Select(p => new PointXY((double)p.X, (double)p.Y)).ToList();
            design.Fixture.HasFixture = design.Fixture.Coordinates.Count > 0;
            design.Fixture.Thickness = Convert.ToDouble(Member(x, "BasePlateThickness"));
            // The plate's material (the slab's), which the FEA input sends: E, nu and the yield strength times the safety factor.
            design.Fixture.Strength = Convert.ToDouble(Member(x, "Strength"));
            design.Fixture.ElasticityModulus = Convert.ToDouble(Member(x, "ElasticityModulus"));
            design.Fixture.PoissonsRatio = Convert.ToDouble(Member(x, "PoissonsRatio"));
            design.Fixture.SafetyFactor = Convert.ToDouble(Member(x, "SafetyFactor"));
            // The standoff type (1 none, 2 with grout, 3 without grout) and its distance.
            dynamic standoff = Member(x, "SelectedStandoffType");
            design.Fixture.Standoff = standoff?.Value ?? 1;
            design.Fixture.StandoffName = standoff?.Name;
            design.Fixture.Height = Convert.ToDouble(Member(x, "StandoffDistance"));
            // The plate's degree of restraint, alpha_M of the lever-arm steel shear V = alpha_M M / l
            // (1 free to rotate, 2 fully restrained); a design without one keeps 1.
            if (Member(x, "DegofRestraint") is int restraint && restraint > 0) design.Fixture.Restraint = restraint;
            // The grout pad's strength (its minimum, and grout at least as strong as the member bears as the plate).
            design.Geometry.SelectedStandoffType = standoff;
            design.Geometry.groutStrength = Convert.ToDouble(Member(x, "GroutStrength"));
            // Plate area and centroid, and each hole's slotting from the shared hole list.
            design.Fixture.ComputeProperties();
            if (temporary != null)
            {
                design.Fixture.SlottingX = temporary.AnchorLocations.Select(p => p.SlottedX).ToList();
                design.Fixture.SlottingY = temporary.AnchorLocations.Select(p => p.SlottedY).ToList();
            }

            SetMemberBoundaries();

            force = new Force(design);
            force.Nz = design.Anchor.Coordinates.Select(_ => 0.0).ToList();

            SetPlateCoordinates(design, objName);
            // That outline is the layout's; the window's corners, in their order, closed.
            if (temporary != null) design.Fixture.Coordinates = temporary.BasePlatePoints.Append(temporary.BasePlatePoints[0]).Select(p => new PointXY(p.PointX, p.PointY)).ToList();
            CalculateSpacingsAndEdges(design);
            if (insert?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null) ComputeTauFinal(design);
            // EN 1992-4 / AS 5216 adhesive anchors: the bond strength of the load state and
            // concrete state (TauS) and the displacement ratios, as calculate-all maps them.
            if (design.Details.IsCEN_AS() && design.Anchor.Classification.AnchorGroupId != 1 && insert?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null)
            {
                design.Anchor.Attributes.DispRatioN = ComputeDispRatioN(insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors);
                design.Anchor.Attributes.DispRatioV = ComputeDispRatioV(insert.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors);
            }
            GenerateSpecTextForActiveAnchor(design);
        }

        // The equipment and the load wizard's inputs, which the wind and seismic loads of the
        // base-mounted calculation read (its angle sweep steps by the wizard's angle increment).
        private static void SetEquipment(BaseMountedBusinessObject x, Design design)
        {
            var e = design.Equipment;
            e.Weight = x.EquipmentWeight;
            e.Height = x.EquipmentHeight;
            e.Length = x.EquipmentLength;
            e.Width = x.EquipmentWidth;
            e.Diameter = x.EquipmentDiameter;
            e.ShapeId = x.SelectedEquipmentShape?.Value ?? 0;
            e.ShapeName = x.SelectedEquipmentShape?.Name;
            e.CGx = x.CGx;
            e.CGy = x.CGy;
            e.CGz = x.CGz;
            e.IsRoofTop = x.Is_EQ_Location_Rooftop;
            e.RoofHeight = x.MeanRoofHeight;
            e.Elevation = x.EquipmentElevation;
            e.BuildingLength = x.BuildingLength;
            e.BuildingWidth = x.BuildingWidth;
            design.Member.IsHouseKeepingPadChecked = x.IsHouseKeepingPadChecked;
            design.Member.PadThickness = x.PadThickness;
            design.Member.AnchorTo = x.SelectedAnchorTo;

            var w = x.BMELoadWizard;
            var a = design.Actions;
            a.WindLoading = w.EQ_Wind_Loading;
            a.ExposureClassId = w.Wind_Exposure?.Value ?? 0;
            a.ExposureClassName = w.Wind_Exposure?.Name;
            a.WindVelocity = w.Wind_Velocity;
            a.SurfaceTypeId = w.EQ_Surface?.Value ?? 0;
            a.SurfaceTypeName = w.EQ_Surface?.Name;
            a.IsManualKd = w.User_Kd;
            a.DirectionalityFactor = w.L_Kd;
            a.ConsiderTopography = w.Active_Topo;
            a.IsUserKzt = w.User_Kzt;
            a.UserKzt = w.L_Kzt;
            a.TopographyTypeId = w.T_Type?.Value ?? 0;
            a.Lh = w.T_Lh;
            a.Height = w.T_Height;
            a.Distance = w.T_Distance;
            a.IsGroundElevated = w.IsGroundElevated;
            a.GroundElevation = w.GroundElevation;
            a.IsManualGust = w.User_Gust;
            a.Gust = w.L_Gust;
            a.IsActiveSeismic = w.Active_Seismic;
            a.SpectralAcceleration = w.LS_Spectral_Acc;
            a.ReponseFactor = w.LS_Response;
            a.ImportanceFactor = w.LS_Importance;
            a.AmplificationFactor = w.LS_Amplification;
            a.OverStrengthFactor = w.LS_Omega;
            a.AngleIncrement = w.Angle_Increment;
        }

        // The member edges as coordinates: each edge lies its edge distance beyond the outermost
        // anchor on that side; an edge without a distance (infinite) stays far away.
        private void SetMemberBoundaries()
        {
            var a = design.Anchor.Coordinates;
            if (a.Count == 0) return;
            design.Member.BoundryXM = a.Min(p => p.X) - design.Member.EdgeXM;
            design.Member.BoundryXP = a.Max(p => p.X) + design.Member.EdgeXP;
            design.Member.BoundryYM = a.Min(p => p.Y) - design.Member.EdgeYM;
            design.Member.BoundryYP = a.Max(p => p.Y) + design.Member.EdgeYP;
            // The same limits in the order XM, YM, XP, YP (EN geometry), and which of those edges
            // lie at a finite distance.
            design.Member.EdgeArray = new List<double> { design.Member.BoundryXM, design.Member.BoundryYM, design.Member.BoundryXP, design.Member.BoundryYP };
            design.Member.ActiveEdges = new List<bool> { design.Member.EdgeXM < 1e6, design.Member.EdgeYM < 1e6, design.Member.EdgeXP < 1e6, design.Member.EdgeYP < 1e6 };
            // The geometry measures each anchor's edge distances against these limits.
            design.Member.Boundrys = new Dictionary<BusinessObjects.CBP.EdgeEnum, double>
            {
                [BusinessObjects.CBP.EdgeEnum.YP] = design.Member.BoundryYP, [BusinessObjects.CBP.EdgeEnum.XP] = design.Member.BoundryXP,
                [BusinessObjects.CBP.EdgeEnum.YM] = design.Member.BoundryYM, [BusinessObjects.CBP.EdgeEnum.XM] = design.Member.BoundryXM,
            };
        }

        // A member the module's business object does not have (the soffit of deck has no edges,
        // moments, sustained load or plate): null, read as no edge, zero or false.
        private static object Member(object x, string name) => x.GetType().GetProperty(name)?.GetValue(x);

        private static double ParseEdge(object value) =>
            double.TryParse(Convert.ToString(value), out double edge) ? edge : 1e6;

        // Copies the values of the source's public properties onto the target's writable
        // properties of the same name and type.
        private static void CopyMatching(object source, object target)
        {
            if (source == null || target == null) return;
            var targetProps = target.GetType().GetProperties().Where(p => p.CanWrite).ToDictionary(p => p.Name);
            foreach (var p in source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                if (!targetProps.TryGetValue(p.Name, out var t)) continue;
                var value = p.GetValue(source);
                if (value == null) continue;
                var type = Nullable.GetUnderlyingType(t.PropertyType) ?? t.PropertyType;
                if (type.IsInstanceOfType(value)) t.SetValue(target, value);
                else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) t.SetValue(target, Convert.ChangeType(value, type));
            }
        }
    }
}
