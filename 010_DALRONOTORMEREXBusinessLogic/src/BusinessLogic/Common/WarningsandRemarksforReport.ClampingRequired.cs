/*
 * Decides whether a slab or CMU wall design needs clamping, reading it from the anchor or insert
 * data of the design. GetClamingRequired identifies the object's type by name, then reads the
 * IsClampingRequired flag from the property set that matches the selected anchor group. Any
 * exception is logged, and the method returns the result it had reached, so callers get a bool
 * rather than an exception.
 */
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static partial class WarningsandRemarksforReport
    {
        /// <summary>
        /// Returns true only when one of the checked flags is true; a null argument or an unmatched
        /// type returns false.
        /// </summary>
        public static bool GetClamingRequired(Object methodObj)
        {
            var value = false;
            try
            {
                if (methodObj != null)
                {
                    // Declared dynamic so the member accesses below bind at run time for either of
                    // the two business object types.
                    dynamic businessObject = null;
                    // Matching uses the short type name only, so a subclass with another name
                    // falls through and leaves businessObject null.
                    switch (methodObj.GetType().Name)
                    {
                        case "RectangularSlabBusinessObject":
                            businessObject = (RectangularSlabBusinessObject)methodObj;
                            break;
                        case "CMUWallBusinessObject":
                            businessObject = (CMUWallBusinessObject)methodObj;
                            break;
                    }
                    if (businessObject != null)
                    {
                        // Group checks are separate ifs; a null SelectedAnchor throws here, before
                        // value changes, and the handler below logs it.
                        if (businessObject.SelectedAnchor.AnchorGroupId == 1)
                        {
                            // Each assignment sits behind a test that the flag is true, so value
                            // can only move from false to true and a later false flag never resets
                            // it.
                            if (businessObject.SelectedAnchorSize != null && businessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null && businessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsClampingRequired)
                                value = businessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsClampingRequired;
                            // Only the first list entry is consulted; an empty list is skipped by
                            // the Count check.
                            if (businessObject.SelectedAnchorSize != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsClampingRequired)
                                value = businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsClampingRequired;
                        }
                        if (businessObject.SelectedAnchor.AnchorGroupId == 2)
                        {
                            if (businessObject.SelectedInsertSize != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsClampingRequired)
                                value = businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsClampingRequired;
                        }
                        if (businessObject.SelectedAnchor.AnchorGroupId == 3)
                        {
                            // For group 3 the cast-in-place bolt flag on the insert size wins; the
                            // cast-in-place anchor flag on the anchor size is checked only when
                            // this test fails.
                            if (businessObject.SelectedInsertSize != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsClampingRequired)
                                value = businessObject.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsClampingRequired;
                            else if (businessObject.SelectedAnchorSize != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsClampingRequired)
                                value = businessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsClampingRequired;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // The message and stack trace are joined into one text; the returned task is not
                // awaited.
                applicationLogger.ErrorAsync("WarningsandRemarksforReport - Error in function GetClamingRequired(): " + e.Message + e.StackTrace, e);
            }

            // For example, group 2 with an empty adhesive list returns false.
            return value;
        }
    }
}
