/*
 * Reads the nut and washer dimensions of the anchor selected on a rectangular-slab design, checks
 * the design's standoff distance against bounds built from those dimensions, and builds keyed,
 * localized error messages for base plate thickness and two plate/equipment conditions.
 * GetNutFamilyAndDiameter supplies the values, and ValidateStandOffDistance calls it before
 * comparing StandoffDistance with case-specific limits. Design unit, design method and design
 * preset come from the shared state in Shared.Globals.Default rather than from parameters, so the
 * same slab object can give different results as those settings change. The two dimension methods
 * catch every exception, log it through applicationLogger and return whatever they had computed.
 * The message builders run their work through Task.Factory.StartNew and hand back a task, so
 * callers await the message.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using MoreLinq;
using Shared = DALRONO.TORMEREX.Shared;
using ObjectsMessages= BusinessObjects.Messages;
using System;
using System.Collections.Generic;
using UnitsNet;
using UnitsNet.Units;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Threading.Tasks;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.Codes.AnchorGroup;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static partial class WarningsandRemarksforReport
    {
        /// <summary>
        /// Returns, by position, nut height, washer outer diameter, washer thickness, width across
        /// corners and nominal diameter for the selected anchor. Which size object is read depends
        /// on the anchor group: mechanical and cast-in-place head anchors use SelectedAnchorSize,
        /// adhesive anchors use SelectedAnchorSize for the base values and SelectedInsertSize for
        /// overrides, and cast-in-place bolts use SelectedInsertSize. Within each group the plain
        /// size values are read first, then replaced by the matching additional-properties record
        /// when that record exists and its NutHeight is above zero. A null slab, or an anchor group
        /// outside these three, returns five zeros.
        /// </summary>
        public static (double nutheight, double diameterwasher, double thicknesswasher, double widthwithcorners, double nominaldiameter) GetNutFamilyAndDiameter(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            // All five results start at zero, so any dimension the selected branch never assigns
            // is returned as 0.0. A caller cannot tell a missing value from a real zero.
            double nutheight = 0.0;
            double widthaccorners = 0.0;
            double diameterwasher = 0.0;
            double thicknesswasher = 0.0;
            double nominaldiameter = 0.0;

            // This factor multiplies the four nut and washer values only when the design method is
            // neither AISC360 nor AISC360METRIC. For those two methods the stored values pass
            // through unchanged, whatever the unit setting.
            double multiplytounit = 1;
            if (Shared.Globals.Default.ToCurrentDesignUnit == (short)Measurement.US)
            {
                // Worked example: the unit is US, the design method is not an AISC360 variant, and
                // the stored NutHeight is 0.5. The returned nut height is then 25.4 * 0.5 = 12.7.
                // With design method AISC360, the same input returns 0.5.
                multiplytounit = 25.4;
            }

            try
            {
                // A null slab skips every branch and returns all zeros without logging. A null
                // SelectedAnchor, by contrast, throws on the group check below, and the catch
                // block handles it.
                if (rectangularSlabBusinessObject != null)
                {
                    // The design method id is read once here and compared in every ternary below.
                    // The comparison is against both AISC360 and AISC360METRIC, so either of those
                    // methods leaves values unscaled.
                    int designId = Convert.ToInt32(Shared.Globals.Default.SelectedDesignMethod.Value);
                    //Mechanical Anchor
                    if (rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.MECHANICAL))
                    {
                        // The base values come from the anchor size itself. The guarded block
                        // after this one may overwrite all four of them, so the order of these two
                        // blocks decides which source wins.
                        if (rectangularSlabBusinessObject.SelectedAnchorSize != null)
                        {
                            // Each of these four ternaries applies the same rule. An AISC360 or
                            // AISC360METRIC design takes the stored value as is; any other method
                            // multiplies it by multiplytounit, which is 1 unless the unit is US.
                            nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight;
                            widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WidthAcrossCorners;//metric
                            diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WasherOD;//metric
                            thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness;//metric
                        }
                        // The override is gated on NutHeight alone. If NutHeight is positive, all
                        // four values, including a zero WasherOD or WasherThickness, replace the
                        // base values read just above.
                        if (rectangularSlabBusinessObject.SelectedAnchorSize != null &&
                              rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null
                            && rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NutHeight > 0)
                        {
                            nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NutHeight;//metric
                            widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.WidthAcrossCorners;//metric
                            diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.WasherOD;//metric
                            thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.WasherThickness;//metric

                        }
                        // Nominal diameter is taken raw, with no unit factor and no design-method
                        // check, unlike the other four values. It stays 0 unless AnchorDiameter is
                        // positive.
                        if (rectangularSlabBusinessObject.SelectedAnchorSize != null && rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter > 0)
                        {
                            // For mechanical anchors the nominal diameter comes from the anchor
                            // size's AnchorDiameter. Adhesive and cast-in-place anchors read it
                            // from the insert size's NominalDiameter instead.
                            nominaldiameter = rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter;
                        }
                    }
                    //Adhesive Anchor
                    else if (rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == Convert.ToInt32(AnchorGroup.ADHESIVE))
                    {
                        // Adhesive anchors take their base nut and washer values from the anchor
                        // size, but the override below reads the insert size. The two sources can
                        // therefore come from different objects.
                        if (rectangularSlabBusinessObject.SelectedAnchorSize != null)
                        {
                            nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight;
                            widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WidthAcrossCorners;//metric
                            diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WasherOD;//metric                            
                            thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness;//metric
                        }
                        // The insert's adhesive-specific properties replace all four base values
                        // when they exist and report a positive NutHeight. Otherwise the
                        // anchor-size values stay.
                        if (rectangularSlabBusinessObject.SelectedInsertSize != null && rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null && rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NutHeight > 0)
                        {
                            nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NutHeight;//metric
                            widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.WidthAcrossCorners;//metric
                            diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.WasherOD;//metric
                            thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.WasherThickness;//metric
                        }
                        // A null insert size, or a NominalDiameter of zero or less, leaves
                        // nominaldiameter at 0.
                        if (rectangularSlabBusinessObject.SelectedInsertSize != null && rectangularSlabBusinessObject.SelectedInsertSize.NominalDiameter > 0)
                        {
                            nominaldiameter = rectangularSlabBusinessObject.SelectedInsertSize.NominalDiameter;
                        }
                    }
                    //CastInPlaceAnchor
                    else if (Convert.ToInt32(rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId) == Convert.ToInt32(AnchorGroup.CASTINPLACE))
                    {
                        // IsCastInPlaceBolt decides which sub-branch runs. The bolt branch reads
                        // only SelectedInsertSize, and the head branch reads only
                        // SelectedAnchorSize.
                        if (IsCastInPlaceBolt(rectangularSlabBusinessObject.SelectedAnchor))//CIP Bolt
                        {
                            // For a cast-in-place bolt, both the base values and the override come
                            // from the insert size. A null insert size leaves all four at zero.
                            if (rectangularSlabBusinessObject.SelectedInsertSize != null)
                            {
                                nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.NutHeight;
                                widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.WidthAcrossCorners;//metric
                                diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.WasherOD;//metric
                                thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.WasherThickness;//metric
                            }
                            // The bolt-specific properties on the insert size override the base
                            // values only when their NutHeight is positive.
                            if (rectangularSlabBusinessObject.SelectedInsertSize != null
                               && rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt != null
                                && rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NutHeight > 0)
                            {
                                nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NutHeight;//metric
                                widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.WidthAcrossCorners;//metric
                                diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.WasherOD;//metric
                                thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.WasherThickness;//metric
                            }
                        }
                        else//CIP Anchor-Head
                        {
                            // For a cast-in-place head anchor, the base values come from the
                            // anchor size, with the same unit rule as the other branches.
                            if (rectangularSlabBusinessObject.SelectedAnchorSize != null)
                            {
                                nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.NutHeight;
                                widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WidthAcrossCorners;//metric
                                diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WasherOD;//metric
                                thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.WasherThickness;//metric
                            }
                            // The Count check guards the [0] index used below. Only the first
                            // entry of the list is ever read, and any further entries are ignored.
                            if (rectangularSlabBusinessObject.SelectedAnchorSize != null
                                && rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null
                                && rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0
                                && rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight > 0)
                            {
                                // The first cast-in-place record replaces all four values, with
                                // the same AISC360/AISC360METRIC test deciding whether
                                // multiplytounit is applied.
                                nutheight = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutHeight;//metric
                                widthaccorners = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossCorners : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WidthAcrossCorners;//metric
                                diameterwasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherOD : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherOD;//metric
                                thicknesswasher = Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360) || Convert.ToInt32(designId) == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.Codes.DesignMethod.AISC360METRIC) ? rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness : multiplytounit * rectangularSlabBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].WasherThickness;//metric
                            }
                        }
                        // Both cast-in-place sub-branches share this nominal-diameter rule. The
                        // value comes from the insert size even for head anchors, whose nut and
                        // washer values come from the anchor size.
                        if (rectangularSlabBusinessObject.SelectedInsertSize != null && rectangularSlabBusinessObject.SelectedInsertSize.NominalDiameter > 0)
                        {
                            nominaldiameter = rectangularSlabBusinessObject.SelectedInsertSize.NominalDiameter;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception the method still returns, handing back any values assigned
                // before the failure with the rest left at zero. For example, if the failure comes
                // after nutheight is set, the caller gets a nut height and four zeros.
                applicationLogger.ErrorAsync($"WarningsandRemarksforReport - Error in function GetNutFamilyAndDiameter(): {ex.Message}{ex.StackTrace}", ex);
            }
            // Tuple elements are positional, so this order (nut height, washer diameter, washer
            // thickness, width across corners, nominal diameter) is what callers deconstructing by
            // position receive; the element names in the signature follow the same order.
            return (nutheight, diameterwasher, thicknesswasher, widthaccorners, nominaldiameter);
        }


        /// <summary>
        /// Returns true only when the ACI318EIGHT or AISC360 preset is active,
        /// GetStandOffPermission allows a standoff, and the slab's StandoffDistance fits the rule
        /// for its standoff type. Every other path, including any exception, returns false. A
        /// standoff type not listed in the switch also returns false.
        /// </summary>
        public static bool ValidateStandOffDistance(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            // Defaults to false, so any preset, permission result or type that no branch handles
            // counts as invalid.
            bool isValidStandoffDistance = false;
            double nutheight = 0;
            double nominaldiameter = 0;
            double multiplytounit = 1;
            // The unit factor here scales only the fixed masonry limits (0.75 and 6). The bounds
            // built from nut values already carry the scaling applied in GetNutFamilyAndDiameter.
            if (Shared.Globals.Default.ToCurrentDesignUnit == (short)Measurement.US)
            {
                multiplytounit = 25.4;
            }
            try
            {
                // Other presets skip validation entirely and get false, not a pass.
                if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.ACI318EIGHT || Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.AISC360)
                {
                    Models.StandoffType standofftype = rectangularSlabBusinessObject.SelectedStandoffType;
                    (double nutHeightValue, double diameterwasher, double thicknesswasher, double widthaccorners, double nominalDiameterValue) = GetNutFamilyAndDiameter(rectangularSlabBusinessObject);
                    nutheight = nutHeightValue;
                    nominaldiameter = thicknesswasher;
                    // The permission check runs after the dimensions are read. When it returns
                    // false, the switch is skipped and the result stays false.
                    bool getStandOffPermission = GetStandOffPermission(rectangularSlabBusinessObject);
                    if (getStandOffPermission)
                    {
                        // A null SelectedStandoffType throws on .Value. The catch below logs the
                        // exception and the method returns false.
                        switch (standofftype.Value)
                        {
                            // For concrete over steel, only non-adhesive anchors can pass. For
                            // adhesive anchors this case leaves the result false.
                            case (int)StandoffType.CONCRETE_OVER_STEEL:
                                if (rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID != (int)Codes.AnchorType.ADHESIVE)
                                {
                                    // The lower bound is 2 * nutheight + 2 * nominaldiameter,
                                    // rounded to three decimals so that floating residue in the
                                    // sum does not push an equal distance out of range. With
                                    // nutheight 0.5 and nominaldiameter 0.25 the bound is 1.5.
                                    var standOffDistanceComparer = Math.Round(2 * nutheight + 2 * nominaldiameter, 3);
                                    // Both ends of the range are inclusive. The upper end comes
                                    // from Shared.Constants.StandOffValue().
                                    if (rectangularSlabBusinessObject.StandoffDistance >= standOffDistanceComparer && rectangularSlabBusinessObject.StandoffDistance <= Shared.Constants.StandOffValue())
                                    {
                                        isValidStandoffDistance = true;
                                    }
                                }
                                break;
                            // Metal deck uses half the steel bound (nutheight + nominaldiameter),
                            // so the same 0.5 and 0.25 give a lower bound of 0.75. Adhesive
                            // anchors again stay false.
                            case (int)StandoffType.CONCRETE_OVER_METAL_DECK:
                                if (rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID != (int)Codes.AnchorType.ADHESIVE)
                                {
                                    var standOffDistaceComparer1 = Math.Round(nutheight + nominaldiameter, 3);
                                    if (rectangularSlabBusinessObject.StandoffDistance >= standOffDistaceComparer1 && rectangularSlabBusinessObject.StandoffDistance <= Shared.Constants.StandOffValue())
                                    {
                                        isValidStandoffDistance = true;
                                    }
                                }
                                break;
                            // Masonry runs two checks in sequence, and the second can overwrite
                            // the first. The first check applies to every anchor type. The second
                            // applies only to non-adhesive anchors that need clamping.
                            case (int)StandoffType.CONCRETE_ON_MASONRY:
                                var standOffDistanceComparer2 = Math.Round(nutheight + nominaldiameter, 3);
                                // The lower bound is never below 0.75 * multiplytounit. Worked
                                // example: nutheight 0.3 and nominaldiameter 0.2 give 0.5, which
                                // is raised to 0.75, or to 19.05 when the unit is US.
                                var standOffDistanceComparer3 = (standOffDistanceComparer2 <= 0.75 * multiplytounit) ? 0.75 * multiplytounit : standOffDistanceComparer2;
                                // This bound uses the doubled formula of the steel case. It
                                // applies only when clamping is required.
                                var fillMasonryStandOffDistanceCompare = Math.Round(2 * nutheight + 2 * nominaldiameter, 3);
                                // GetClamingRequired is evaluated up front, and its result selects
                                // whether the second check below replaces the first check's
                                // verdict.
                                var clampingrequired = GetClamingRequired(rectangularSlabBusinessObject);
                                // Masonry has its own fixed upper limit of 6 * multiplytounit
                                // (152.4 in US units), not StandOffValue(). Worked example: a
                                // distance of 1.0 against a lower bound of 0.75 passes.
                                if (rectangularSlabBusinessObject.StandoffDistance >= standOffDistanceComparer3 && rectangularSlabBusinessObject.StandoffDistance <= 6 * multiplytounit)
                                {
                                    isValidStandoffDistance = true;
                                }
                                else if (rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID == (int)Codes.AnchorType.ADHESIVE)
                                {
                                    isValidStandoffDistance = false;
                                }
                                // For a non-adhesive anchor that needs clamping, this check
                                // decides the result alone. A distance that passed the first check
                                // but is below the doubled bound ends up false. For example, with
                                // bounds 0.75 and 1.0, a distance of 0.8 passes the first check
                                // and then fails here.
                                if (rectangularSlabBusinessObject.StandoffDistance >= fillMasonryStandOffDistanceCompare && rectangularSlabBusinessObject.StandoffDistance <= Shared.Constants.StandOffValue()
                                    && rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID != (int)Codes.AnchorType.ADHESIVE
                                    && clampingrequired)
                                {
                                    isValidStandoffDistance = true;
                                }
                                else if (rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID != (int)Codes.AnchorType.ADHESIVE
                                    && clampingrequired)
                                {
                                    isValidStandoffDistance = false;
                                }
                                break;
                            // Both fill-masonry types share one rule. A non-adhesive anchor is
                            // valid only when StandoffDistance is exactly zero, compared with ==.
                            // Adhesive anchors skip the block and stay false.
                            case (int)StandoffType.CONCRETE_OVER_FILL_MASONRY:
                            case (int)StandoffType.CONCRETE_ON_AND_OVER_FILL_MASONRY:
                                if (rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeID != (int)Codes.AnchorType.ADHESIVE)
                                {
                                    if (rectangularSlabBusinessObject.StandoffDistance == 0)
                                    {
                                        isValidStandoffDistance = true;
                                    }
                                    else
                                    {
                                        isValidStandoffDistance = false;
                                    }
                                }
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"WarningsandRemarksforReport - Error in function ValidateStandOffDistance(): {ex.Message}{ex.StackTrace}", ex);
            }

            // The caller sees false both for an invalid distance and for any logged exception. The
            // return value alone does not tell the two apart.
            return isValidStandoffDistance;
        }

        /// <summary>
        /// Builds the base plate thickness message on a task started through Task.Factory.StartNew.
        /// Every path assigns ErrorMessages, leaving an empty list when there is no error. With
        /// isForBlankMessage set to true, no error text is produced on any path, so the method
        /// returns a message with only its Key and an empty list.
        /// </summary>
        public static Task<ObjectsMessages.ErrorMessage.RandomErrorMessage> ValidateBasePlateThickness(double thickness, bool isForBlankMessage = false)
        {
            // The work runs through Task.Factory.StartNew, which uses the current task scheduler,
            // so callers get the result by awaiting the returned task.
            return Task.Factory.StartNew<ObjectsMessages.ErrorMessage.RandomErrorMessage>(() =>
            {
                ObjectsMessages.ErrorMessage.RandomErrorMessage errorMessage = new ObjectsMessages.ErrorMessage.RandomErrorMessage()
                {
                    Key = "BasePlateThicknessErrorMessage"
                };

                #region Set basePlateThickness error message

                // A thickness of zero or less gets the generic message under every preset, unless
                // a blank message was requested.
                if (thickness <= 0 && !isForBlankMessage)
                {
                    errorMessage.ErrorMessages = new List<string>();
                    errorMessage.Value = LocalizedText.BasePlateThicknessErrorMessage;
                    errorMessage.ErrorMessages.Add(errorMessage.Value);
                }
                else
                {
                    // Only the ACI318EIGHT preset applies a min/max range. Under other presets,
                    // any positive thickness yields an empty list.
                    if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.ACI318EIGHT)
                    {
                        // Both limits are exclusive failures: a thickness equal to
                        // BPThicknessMinLimit() or BPThicknessMaxLimit() passes.
                        if (thickness < Shared.Constants.BPThicknessMinLimit() || thickness > Shared.Constants.BPThicknessMaxLimit())
                        {
                            if (!isForBlankMessage)
                            {
                                errorMessage.ErrorMessages = new List<string>();
                                // The range message gets both limits as text followed by the
                                // localized inch label. The same two limits are also pushed as raw
                                // numbers into Errorparamters, so a caller can reformat them.
                                errorMessage.Value = string.Format(LocalizedText.BPThicknessErrorMessage,
                                                        Shared.Constants.BPThicknessMinLimit().ToString() + " " + LocalizedText.InchMeasurement,
                                                        Shared.Constants.BPThicknessMaxLimit().ToString() + " " + LocalizedText.InchMeasurement);

                                errorMessage.ErrorMessages.Add(errorMessage.Value);
                                errorMessage.Errorparamters.Add( Shared.Constants.BPThicknessMinLimit()); ;
                                errorMessage.Errorparamters.Add(Shared.Constants.BPThicknessMaxLimit());
                                // Returning here keeps the range error from being replaced by the
                                // empty list set further down.
                                return errorMessage;
                            }                            
                        }
                    }
                    if ((Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.AISC360) && thickness <= 0 && !isForBlankMessage)
                    {
                        errorMessage.ErrorMessages = new List<string>();
                        errorMessage.Value = LocalizedText.BasePlateThicknessErrorMessage;
                        errorMessage.ErrorMessages.Add(errorMessage.Value);
                    }
                    else
                    {
                        // A valid thickness, or any blank-message request, ends with an empty
                        // ErrorMessages list and no Value.
                        errorMessage.ErrorMessages = new List<string>();
                    }
                }

                #endregion

                return errorMessage;
            });
        }

        /// <summary>
        /// Performs no check of its own. Each call yields the plate-to-material message with its
        /// key and localized text, so the caller decides when the condition applies. ErrorMessages
        /// is not assigned here.
        /// </summary>
        public static Task<ObjectsMessages.ErrorMessage.RandomErrorMessage> ValidatePlateExtendsConcrete()
        {
            return Task.Factory.StartNew<ObjectsMessages.ErrorMessage.RandomErrorMessage>(() =>
            {
                ObjectsMessages.ErrorMessage.RandomErrorMessage errorMessage = new ObjectsMessages.ErrorMessage.RandomErrorMessage()
                {
                    Key = "PlateToMaterial3DComponentsErrorMessage"
                };

                // Only Value carries the text. Unlike ValidateBasePlateThickness, this message
                // does not copy the text into ErrorMessages.
                errorMessage.Value = LocalizedText.PlateToMaterial3DComponentsErrorMessage;

                return errorMessage;
            });

        }

        /// <summary>
        /// Like ValidatePlateExtendsConcrete, this returns its message unconditionally with Key and
        /// Value set, and leaves the condition test to the caller.
        /// </summary>
        public static Task<ObjectsMessages.ErrorMessage.RandomErrorMessage> ValidateCentroidInsideEquipment()
        {
            return Task.Factory.StartNew<ObjectsMessages.ErrorMessage.RandomErrorMessage>(() =>
            {
                ObjectsMessages.ErrorMessage.RandomErrorMessage errorMessage = new ObjectsMessages.ErrorMessage.RandomErrorMessage()
                {
                    Key = "EquipmentCGxDiameterValueErrorMessage"
                };
                errorMessage.Value = LocalizedText.EquipmentCGxDiameterValueErrorMessage;

                return errorMessage;
            });
        }
    }
}
