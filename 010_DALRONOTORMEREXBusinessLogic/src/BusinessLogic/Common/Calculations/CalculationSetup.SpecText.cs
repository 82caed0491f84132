/*
 * Builds a one-line specification text for the anchor currently selected on the shared
 * BusinessObject and stores it both there and in the global settings. The anchor family, group and
 * connection style decide whether the material grade, size label and leading size text come from
 * the insert size, the insert material type or the anchor size. The anchor count comes from the
 * design's coordinates and the embedment from SelectedHnom. Any exception during the build leaves
 * SpecText empty and is logged instead of being thrown to the caller.
 */
using System;
using System.Linq;
using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {

        #region Common
        /// <summary>
        /// Reads every selection from BusinessObject, and only reads the passed design for its
        /// anchor classification and coordinate count; it returns nothing and reports its result
        /// only through SpecText and Globals.
        /// </summary>
        private void GenerateSpecTextForActiveAnchor(Design design)
        {
            try
            {
                var x = BusinessObject;
                var strQuantityAnchor = string.Empty;
                var strAnchorSize = string.Empty;
                var strMaterial = string.Empty;
                var strAnchorExtension = string.Empty;
                // The embedment is read before any branching, so it fills the W/ slot whichever
                // branch runs.
                double embedment = x.SelectedHnom.Value;
                // The outer test admits the listed family IDs, design classification 72, group 2
                // or connection style 2; the inner branches are then tried in order, so a group-2
                // anchor that is also in a listed family takes the adhesive branch. If no inner
                // branch matches, for example group 2 with no insert size and connection style
                // other than 2, all three strings stay empty.
                if (x.SelectedAnchor.AnchorFamilyID == 20 || x.SelectedAnchor.AnchorFamilyID == 36 || x.SelectedAnchor.AnchorFamilyID == 37 || x.SelectedAnchor.AnchorFamilyID == 38
                    || design.Anchor.Classification.AnchorFamilyId == 72 || x.SelectedAnchor.AnchorGroupId == 2
                    || (x.SelectedAnchorSize != null && x.SelectedAnchorSize.ConnectionStyleID == 2))
                {
                    if (x.SelectedAnchor.AnchorGroupId == 2 && x.SelectedInsertSize != null)
                    {
                        strMaterial = x.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null
                            ? x.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialGrade
                            : string.Empty;
                        // Both insert branches take the size label from the insert family name and
                        // the leading size text from the insert's nominal diameter.
                        strAnchorSize = x.SelectedInsertFamilyType.InsertFamilyName;
                        strQuantityAnchor = x.SelectedInsertSize.DisplayNominalDiameter;
                    }
                    else if ((x.SelectedAnchor.AnchorFamilyID == 20 || x.SelectedAnchor.AnchorFamilyID == 36 || x.SelectedAnchor.AnchorFamilyID == 37 || x.SelectedAnchor.AnchorFamilyID == 38
                              || design.Anchor.Classification.AnchorFamilyId == 72) && x.SelectedInsertSize != null)
                    {
                        strMaterial = x.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt != null
                            ? x.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialGrade
                            : string.Empty;
                        strAnchorSize = x.SelectedInsertFamilyType.InsertFamilyName;
                        strQuantityAnchor = x.SelectedInsertSize.DisplayNominalDiameter;
                    }
                    else if (x.SelectedAnchor.AnchorGroupId == 1 && x.SelectedAnchorSize != null && x.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        // Groups 1 and 3 share this logic: the grade comes from the insert
                        // material type only when it is present and its grade is not empty, while
                        // the leading size text comes from the anchor size.
                        strMaterial = x.SelectedInsertMaterialType != null && x.SelectedInsertMaterialType.MaterialGrade != string.Empty
                            ? x.SelectedInsertMaterialType.MaterialGrade
                            : string.Empty;
                        strAnchorSize = x.SelectedInsertFamilyType.InsertFamilyName;
                        strQuantityAnchor = x.SelectedAnchorSize.AnchorDisplaySize;
                    }
                    else if (x.SelectedAnchor.AnchorGroupId == 3 && x.SelectedAnchorSize != null && x.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        strMaterial = x.SelectedInsertMaterialType != null && x.SelectedInsertMaterialType.MaterialGrade != string.Empty
                            ? x.SelectedInsertMaterialType.MaterialGrade
                            : string.Empty;
                        strAnchorSize = x.SelectedInsertFamilyType.InsertFamilyName;
                        strQuantityAnchor = x.SelectedAnchorSize.AnchorDisplaySize;
                    }
                }
                else
                {
                    // For all other anchors only the leading size text and material come from the
                    // anchor size; the size label slot stays empty.
                    strQuantityAnchor = x.SelectedAnchorSize.AnchorDisplaySize;
                    strMaterial = x.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null
                        ? x.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialGrade
                        : string.Empty;
                }

                // Guarantees strMaterial is non-null from here on, since MaterialGrade in any
                // branch may be null.
                strMaterial = strMaterial ?? string.Empty;

                // With 4 coordinates, size text "S", material "G", label "L", family "F" and
                // embedment 6, the result is "(4) S ⌀ G L  F W/6 MIN.EMB"; the double space comes
                // from the always-empty extension slot.
                string sSpecText = string.Format("({0}) {1}", design.Anchor.Coordinates.Count, strQuantityAnchor) + string.Format(" ⌀ {0} {1} {2} {3} W/{4} MIN.EMB", new object[]
                                                                                                                                                                   {
                                                                                                                                                                   strMaterial, //  {0}
                                                                                                                                                                   strAnchorSize, //  {1}
                                                                                                                                                                   strAnchorExtension, //  {2}
                                                                                                                                                                   x.SelectedAnchor.AnchorFamilyName, //  {3}
                                                                                                                                                                   embedment //  {4}
                                                                                                                                                                   });


                BusinessObject.SpecText = sSpecText;
                // Globals is only updated after a successful build, so after an exception it keeps
                // its previous value.
                Globals.Default.SpecificationText = BusinessObject.SpecText;

            }
            catch (Exception ex)
            {
                // Clearing SpecText here means a failed build shows no text on the business object
                // rather than leftover text from an earlier selection.
                BusinessObject.SpecText = string.Empty;
                applicationLogger.ErrorAsync("Error while building Specification text for Rectangular Slab. ", ex);
            }
        }

        #endregion Common
    }
}
