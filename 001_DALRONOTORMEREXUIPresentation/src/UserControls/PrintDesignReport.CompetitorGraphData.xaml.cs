/*
 * Builds report data that compares a rectangular slab anchor design with a competitor's
 * calculation result, within the PrintDesignReport user control. The shear method turns the
 * competitor's shear result into an ordered list of GraphData rows, each with a design proof name,
 * demand, capacity and utilization, and stores it in CompetitorShearGraphdataProperties. The
 * comparison method builds one CompetitorResultObject from paired values: the own design's values
 * come from the business object held by the RectangularSlab singleton, and the competitor's values
 * come from the passed result. The singleton must already hold a calculated design before the
 * comparison object is built, because its result and selection objects are read directly. Both
 * methods catch every exception, log it through logger and do not rethrow.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Printing;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.Reports;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using UnitsNet.Units;
using DALRONO.TORMEREX.UIPresentation.UIPresentation.Windows.ViewModels;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for PrintDesignReport.xaml
    /// </summary>
    public partial class PrintDesignReport : UserControl
    {
        /// <summary>
        /// Rebuilds CompetitorShearGraphdataProperties from the competitor's shear result, one row
        /// per shear design proof, with DCR used as utilization. Rows come in the order steel,
        /// concrete breakout, pryout, steel with lever arm, and the second and fourth rows are
        /// conditional. Example: with no breakout result and standoff type "None", the list holds
        /// exactly two rows, steel and then pryout.
        /// </summary>
        private void GetCompetitorShearGraphdata(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorCalculationResult CompetitorResult)
        {
            try
            {
                // A null CompetitorResult or business object throws here and lands in the catch,
                // which leaves the property unchanged.
                Shear shearResults = CompetitorResult.RectangularSlabBusinessObject.result.Shear;
                // The list starts empty, so a missing shear result still ends with an empty,
                // non-null collection being assigned.
                List<GraphData> GraphDataProperties = new List<GraphData>();
                if (shearResults != null)
                {
                    // Steel strength is always the first row whenever shear results exist, and its
                    // utilization is the DCR value taken as is.
                    GraphData SteelStrengthGraphData = new GraphData
                    {
                        DesignProof = LocalizedText.SteelStrength,
                        Demand = shearResults.Steel.Demand,
                        Capacity = shearResults.Steel.Capacity,
                        Utilization = (shearResults.Steel.DCR)
                    };
                    GraphDataProperties.Add(SteelStrengthGraphData);

                    // Breakout is the only sub-result tested for null. When it is absent, its row
                    // is omitted and pryout moves up to second place.
                    if (shearResults.Breakout != null)
                    {
                        GraphData ConcreteBreakoutStrengthGraphData = new GraphData
                        {
                            DesignProof = LocalizedText.ConcreteBreakoutStrength,
                            Demand = shearResults.Breakout.Demand,
                            Capacity = shearResults.Breakout.Capacity,
                            Utilization = (shearResults.Breakout.DCR)
                        };
                        GraphDataProperties.Add(ConcreteBreakoutStrengthGraphData);
                    }

                    GraphData PryoutStrengthGraphData = new GraphData
                    {
                        DesignProof = LocalizedText.PryoutStrength,
                        Demand = shearResults.Pryout.Demand,
                        Capacity = shearResults.Pryout.Capacity,
                        Utilization = (shearResults.Pryout.DCR)
                    };
                    // The lever-arm row is created whenever shear results exist, but it is added
                    // below only when a standoff is selected.
                    GraphData SteelStrengthLeverArmGraphData = new GraphData
                    {
                        DesignProof = LocalizedText.SteelStrengthLeverArm,
                        Demand = shearResults.SteelLever.Demand,
                        Capacity = shearResults.SteelLever.Capacity,
                        Utilization = (shearResults.SteelLever.DCR)
                    };
                    // Pryout goes after the optional breakout row and before the optional
                    // lever-arm row, which fixes the display order.
                    GraphDataProperties.Add(PryoutStrengthGraphData);
                    // The lever-arm proof is added only when the standoff type's Name differs from
                    // the literal "None". Any other name, including a differently spelled one,
                    // adds the row.
                    if (CompetitorResult.RectangularSlabBusinessObject.SelectedStandoffType.Name != "None")
                    {
                        GraphDataProperties.Add(SteelStrengthLeverArmGraphData);
                    }
                }
                // The whole list is replaced in one assignment, so readers see either the previous
                // list or the complete new one. When shearResults is null, this sets an empty
                // list.
                CompetitorShearGraphdataProperties = GraphDataProperties;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed. Because the assignment above is skipped,
                // CompetitorShearGraphdataProperties keeps whatever list it held before.
                logger.ErrorAsync("Error in GetCompetitorShearGraphdata:", ex);

            }
        }
        private void GetMasonryCompetitorTensionGraphdata(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompetitorCalculationResult CompetitorResult)
        {

        }
        private void GetMasonryCompetitorShearGraphdata(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CompetitorCalculationResult CompetitorResult)
        {

        }
        /// <summary>
        /// Builds the side-by-side comparison record. In each property pair, the own value comes
        /// from the RectangularSlab singleton's business object and the competitor value comes from
        /// the passed result. The singleton's result, design and selection objects are read without
        /// checks, so it must already hold a calculated design. The method returns null when any
        /// read fails, so callers must handle a null record.
        /// </summary>
        private CompetitorResultObject AssignValuestoCompetitorObject(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorCalculationResult competitorCalculationResult)
        {
            try
            {
                CompetitorResultObject competitorResultObject = new CompetitorResultObject();
                // Own-design values come from shared singleton state rather than from the
                // argument. Calling this while the singleton holds a different design would mix
                // two designs in one record.
                competitorResultObject.DesignName = RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName;
                competitorResultObject.DesignDate = RectangularSlab.Instance._rectangularSlabBusinessObject.DesignDateforReport;
                competitorResultObject.AnchorImage = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.Image;
                competitorResultObject.CompetitorAnchorImage = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.Image;
                competitorResultObject.AnchorName = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName;
                competitorResultObject.CompetitorAnchorName = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName;
                competitorResultObject.AnchorMaterial = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorMaterial.AnchorTypeName;
                competitorResultObject.CompetitorAnchorMaterial = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchorMaterial.AnchorTypeName;
                competitorResultObject.AnchorType = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeName;
                competitorResultObject.CompetitorAnchorType = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorTypeName;
                // Chooses which size property supplies the own nominal diameter, based on anchor
                // group and family id. Group 2 uses the insert size. Group 3 with family 20, 36,
                // 37, 38 or 72 uses the insert size's cast-in-place bolt properties. Group 1 uses
                // the anchor size. Other group 3 families use AnchorDiameter. Any group other than
                // 1, 2 or 3 leaves Diameter at its default.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                {
                    competitorResultObject.Diameter = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.NominalDiameter;
                }
                else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3 &&
                    (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 20 ||
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 36 ||
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 37 ||
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 72 ||
                        RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 38))
                {
                    competitorResultObject.Diameter = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                }
                else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                {
                    // Within group 1, connection style 2 reads the nominal diameter from the
                    // mechanical-anchor additional properties. Every other style uses
                    // AnchorDiameter directly.
                    if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        competitorResultObject.Diameter = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NominalDiameter;
                    }
                    else
                    {
                        competitorResultObject.Diameter = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter;
                    }
                }
                else if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3 &&
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 20 &&
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 36 &&
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 37 &&
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 38 &&
                    RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 72)
                {
                    // This branch is the complement of the cast-in-place branch within group 3, so
                    // every group 3 anchor gets its diameter from exactly one of the two. Example:
                    // family 36 goes to the cast-in-place branch, while family 21 reaches here and
                    // uses AnchorDiameter.
                    competitorResultObject.Diameter = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter;
                }


                // Repeats the same selection for the competitor anchor and writes
                // CompetitorDiameter. The family ids are the same set listed in a different order,
                // so both sides classify an anchor the same way. Any change to these rules must be
                // made in both blocks.
                if (competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                {
                    competitorResultObject.CompetitorDiameter = competitorCalculationResult.RectangularSlabBusinessObject.SelectedInsertSize.NominalDiameter;
                }
                else if (competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3 &&
                    (competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 20 ||
                        competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 36 ||
                        competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 37 ||
                        competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 38 ||
                        competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID == 72))
                {
                    competitorResultObject.CompetitorDiameter = competitorCalculationResult.RectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                }
                else if (competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 1)
                {
                    if (competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        competitorResultObject.CompetitorDiameter = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NominalDiameter;
                    }
                    else
                    {
                        competitorResultObject.CompetitorDiameter = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter;
                    }
                }
                else if (competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 3 &&
                    competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 20 &&
                    competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 36 &&
                    competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 37 &&
                    competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 38 &&
                    competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyID != 72)
                {
                    competitorResultObject.CompetitorDiameter = competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameter;

                }

                // From here on, each own value is followed by the matching competitor value, read
                // from the same property on the other business object.
                competitorResultObject.Embedment = RectangularSlab.Instance._rectangularSlabBusinessObject.Hef;
                competitorResultObject.CompetitorEmbedment = competitorCalculationResult.RectangularSlabBusinessObject.Hef;
                competitorResultObject.Approval = RectangularSlab.Instance._rectangularSlabBusinessObject.Approval;
                competitorResultObject.CompetitorApproval = competitorCalculationResult.RectangularSlabBusinessObject.Approval;
                competitorResultObject.Issued = RectangularSlab.Instance._rectangularSlabBusinessObject.ValidFromDate;
                competitorResultObject.CompetitorIssued = competitorCalculationResult.RectangularSlabBusinessObject.ValidFromDate;
                competitorResultObject.Hmin = RectangularSlab.Instance._rectangularSlabBusinessObject.Hmin;
                competitorResultObject.CompetitorHmin = competitorCalculationResult.RectangularSlabBusinessObject.Hmin;
                competitorResultObject.Cmin = RectangularSlab.Instance._rectangularSlabBusinessObject.A_Cmin;
                competitorResultObject.CompetitorCmin = competitorCalculationResult.RectangularSlabBusinessObject.A_Cmin;
                competitorResultObject.Smin = RectangularSlab.Instance._rectangularSlabBusinessObject.A_Smin;
                competitorResultObject.CompetitorSmin = competitorCalculationResult.RectangularSlabBusinessObject.A_Smin;
                // Utilizations are read from the calculated results: tension DCR, shear DCR, and
                // the interaction value for the combination. A side without results throws here,
                // and the method then returns null.
                competitorResultObject.TensionUtilizitaion = RectangularSlab.Instance._rectangularSlabBusinessObject.result.Tension.DCR;
                competitorResultObject.CompetitorTensionUtilizitaion = competitorCalculationResult.RectangularSlabBusinessObject.result.Tension.DCR;
                competitorResultObject.ShearUtilizitaion = RectangularSlab.Instance._rectangularSlabBusinessObject.result.Shear.DCR;
                competitorResultObject.CompetitorShearUtilizitaion = competitorCalculationResult.RectangularSlabBusinessObject.result.Shear.DCR;
                competitorResultObject.CombinationUtilizitaion = RectangularSlab.Instance._rectangularSlabBusinessObject.result.Interaction.Interact;
                competitorResultObject.CompetitorCombinationUtilizitaion = competitorCalculationResult.RectangularSlabBusinessObject.result.Interaction.Interact;
                // Concrete state, base material strength and load state name are copied per side
                // exactly as each business object holds them.
                competitorResultObject.ConcreteState = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedState.Name;
                competitorResultObject.CompetitorConcreteState = competitorCalculationResult.RectangularSlabBusinessObject.SelectedState.Name;
                competitorResultObject.ConcreteStrength = RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialStrength;
                competitorResultObject.CompetitorConcreteStrength = competitorCalculationResult.RectangularSlabBusinessObject.BaseMaterialStrength;
                competitorResultObject.SeismicDesign = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedLoadState.Name;
                competitorResultObject.CompetitorSeismicDesign = competitorCalculationResult.RectangularSlabBusinessObject.SelectedLoadState.Name;
                // Validity is copied per side, so the record can mark one design valid and the
                // other not.
                competitorResultObject.IsDesignValid = RectangularSlab.Instance._rectangularSlabBusinessObject.design.IsDesignValid;
                competitorResultObject.CompetitorDesignValid = competitorCalculationResult.RectangularSlabBusinessObject.design.IsDesignValid;
                // SelectedHnom must be set on both sides, because its Value is read directly on
                // each.
                competitorResultObject.NominalEmbedment = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHnom.Value;
                competitorResultObject.CompetitorNominalEmbedment = competitorCalculationResult.RectangularSlabBusinessObject.SelectedHnom.Value;
                // The flag is true when either side, own or competitor, has brand id 3, so it
                // describes the comparison as a whole rather than a single anchor. Example: own
                // brand 1 with competitor brand 3 still sets it true.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId == 3 || competitorCalculationResult.RectangularSlabBusinessObject.SelectedAnchor.AnchorBrandId == 3)

                {
                    competitorResultObject.IsHiltiAnchorSelected = true;
                }
                else
                {
                    competitorResultObject.IsHiltiAnchorSelected = false;
                }


                return competitorResultObject;
            }
            catch (Exception ex)
            {
                // The exception is logged and null is returned instead of a partly filled record.
                logger.ErrorAsync($"Error while Assigning Values to Competitor Object", ex);
                return null;
            }

        }


    }
}
