/*
 * Resolves a nut family id from a rectangular slab or CMU wall object by reading its selected
 * anchor size, anchor and insert size through dynamic binding. The steps run in a fixed order, and
 * each later step that finds a positive id replaces the earlier one. If nothing matches, the
 * result is 0. Any exception is logged and swallowed.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Shared.Utility;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public static partial class WarningsandRemarksforReport
    {
        /// <summary>
        /// Returns 0 for null input, for any type other than the two listed, or when no selection
        /// carries an id.
        /// </summary>
        public static int GetNutFamilyId(Object methodObj)
        {
            int anchorFamilyId = 0;

            try
            {
                if (methodObj != null)
                {
                    dynamic methodObjNew = null;

                    string nameType = methodObj.GetType().Name;
                    // Matching on the simple type name accepts only those exact classes; a
                    // subclass has a different Name and falls through, leaving methodObjNew null.
                    switch (nameType)
                    {
                        case "RectangularSlabBusinessObject":
                            // Member access on methodObjNew is bound at run time, so a missing
                            // property throws a binder exception, which the catch below logs.
                            methodObjNew = (RectangularSlabBusinessObject)methodObj;
                            break;
                        case "CMUWallBusinessObject":
                            methodObjNew = (CMUWallBusinessObject)methodObj;
                            break;
                    }

                    if (methodObjNew != null)
                    {
                        if (methodObjNew.SelectedAnchorSize != null)
                        {
                            // This is the base id. The first mechanical entry replaces it only
                            // when that entry's id is positive: with a size id of 5, an entry of 0
                            // keeps 5 and an entry of 7 gives 7.
                            anchorFamilyId = methodObjNew.SelectedAnchorSize.NutFamilyID;
                            if (methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors != null && methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Count > 0 && methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutFamilyID > 0)
                            {
                                anchorFamilyId = methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors[0].NutFamilyID;
                            }
                        }

                        // Both group checks run after the anchor-size step, so a positive id found
                        // here replaces the value set there.
                        if (methodObjNew.SelectedAnchor != null && methodObjNew.SelectedAnchor.AnchorGroupId == 2)
                        {
                            if (methodObjNew.SelectedInsertSize != null && methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors != null && methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Count > 0 && methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutFamilyID > 0)
                            {
                                anchorFamilyId = methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutFamilyID;
                            }
                        }

                        if (methodObjNew.SelectedAnchor != null && methodObjNew.SelectedAnchor.AnchorGroupId == 3)
                        {
                            if (methodObjNew.SelectedInsertSize != null)
                            {
                                // This assignment is unconditional, so for group 3 it can replace
                                // an earlier nonzero id with 0.
                                anchorFamilyId = methodObjNew.SelectedInsertSize.NutFamilyID;
                                if (methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts != null && methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts.Count > 0 && methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutFamilyID > 0)
                                {
                                    anchorFamilyId = methodObjNew.SelectedInsertSize.InsertSizeAdditionalPropertiesForCastInPlaceBolts[0].NutFamilyID;
                                }
                            }

                            // This check comes last, so a positive cast-in-place anchor entry wins
                            // over both insert-size values.
                            if (methodObjNew.SelectedAnchorSize != null && methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null && methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Count > 0 && methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutFamilyID > 0)
                            {
                                anchorFamilyId = methodObjNew.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors[0].NutFamilyID;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging replaces rethrowing, so the caller still receives whatever id was set
                // before the failure, possibly 0.
                applicationLogger.ErrorAsync("WarningsandRemarksforReport - Error in function GetNutFamilyId(): " + ex.Message + ex.StackTrace, ex);
            }

            return anchorFamilyId;
        }
    }
}
