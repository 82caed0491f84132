/*
 * Decides whether a standoff is permitted for the anchor selected on a rectangular slab or CMU
 * wall business object. It recognises the object by its runtime type name and reads a dynamic view
 * of it. It then takes the IsStandoffPermitted flag from the additional-properties record that
 * matches the selected anchor's group id. Any exception is logged and does not propagate.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Logging;
using System;
using System.Security.Claims;



namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static partial class WarningsandRemarksforReport
    {
        public static bool GetStandOffPermission(object methodObj)
        {
            // Starts false, so null input, an unrecognised type, an unmatched group id or an early
            // exception all yield not permitted.
            bool isStandOffPermitted = false;
            try
            {
                if (methodObj != null)
                {
                    dynamic obj = null;
                    // Matches the exact runtime type name, so a subclass or any other type leaves
                    // obj null. The dynamic variable lets one property path serve both types,
                    // bound at runtime.
                    switch (methodObj.GetType().Name)
                    {
                        case "RectangularSlabBusinessObject":
                            obj = (RectangularSlabBusinessObject)methodObj;
                            break;
                        case "CMUWallBusinessObject":
                            obj = (CMUWallBusinessObject)methodObj;
                            break;

                    }
                    if (obj != null)
                    {
                        // Reading SelectedAnchor is not null-guarded; if it is null the binder
                        // throws, the catch logs it, and false is returned.
                        if (obj.SelectedAnchor.AnchorGroupId == 1)
                        {
                            // Group 1 checks two sources. Each assigns only when its flag is
                            // already true, so the result is true if either the selected
                            // mechanical properties or the first list entry permits it.
                            if (obj.SelectedAnchorSize != null && obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null && obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted)
                            {
                                isStandOffPermitted = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted;
                            }
                            // Only the first entry of the list is consulted; an empty list is
                            // skipped by the Count check.
                            if (obj.SelectedAnchorSize != null && obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsStandoffPermitted)
                            {
                                isStandOffPermitted = obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].IsStandoffPermitted;
                            }
                        }
                        if (obj.SelectedAnchor.AnchorGroupId == 2)
                        {
                            // Group 2 reads only the first adhesive insert-size entry.
                            if (obj.SelectedInsertSize != null && obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsStandoffPermitted)
                            {
                                isStandOffPermitted = obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].IsStandoffPermitted;
                            }
                        }
                        if (obj.SelectedAnchor.AnchorGroupId == 3)
                        {
                            // Group 3 prefers the cast-in-place bolt insert size and falls back to
                            // the cast-in-place anchor size only when the bolt check fails.
                            if (obj.SelectedInsertSize != null && obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsStandoffPermitted)
                            {
                                isStandOffPermitted = obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].IsStandoffPermitted;
                            }
                            else if (obj.SelectedAnchorSize != null && obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsStandoffPermitted)
                            {
                                isStandOffPermitted = obj.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].IsStandoffPermitted;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, execution continues to the return with whatever value was set
                // before the exception.
                applicationLogger.ErrorAsync("WarningsandRemarksforReport - Error in function GetStandOffPermission(): " + ex.Message + ex.StackTrace, ex, null);
            }
            return isStandOffPermitted;
        }
    }
}
