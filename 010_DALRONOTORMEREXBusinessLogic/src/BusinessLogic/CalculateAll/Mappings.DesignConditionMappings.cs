/*
 * Loads masonry anchor properties for a chosen adhesive or mechanical anchor into a CMU wall
 * business object, then runs masonryCalculator.ComputeMasonry on that object. Both methods fall
 * back to the singleton MasonryCMUWall object when no obj is passed, so without one they change
 * shared state. AdhesiveMappings copies the caller's AnchorData onto the selected insert, when it
 * is given, and queries the anchor repository for matching property rows, retrying with a second
 * query when the first returns none. It then picks one row and writes its strength, geometry and
 * hardware values onto obj. MechanicalMappings gets a mechanical property set through helpers of
 * the same partial class and derives minimum edge and spacing distances from it. Both methods log
 * and return null when anything inside their try block throws.
 */
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
    public partial class Mappings
    {
        #region Public Members

        /// <summary>
        /// Fills obj from adhesive anchor rows and returns the masonry calculation result. It
        /// returns null when neither lookup yields rows or a step inside the try block throws. When
        /// anchorData is given, its group, embedment, diameter and material drive the lookup;
        /// otherwise these come from obj's current selections.
        /// </summary>
        public CalculationResult AdhesiveMappings(AnchorData anchorData, DesignCondition design, CMUWallBusinessObject obj = null)
        {
            // The repository and logger are resolved from the ServiceLocator on first use and kept
            // in the class fields, so later calls on this instance reuse them. A failed resolve
            // throws to the caller, since it sits outside the try block.
            _anchorRepository ??= ServiceLocator.GetRequiredService<IAnchorRepository>();
            _applicationLogger ??= ServiceLocator.GetRequiredService<IApplicationLogger>();
            // Without an explicit obj, the singleton's business object is mutated, so the mapping
            // is visible to everything else that reads MasonryCMUWall.Instance.
            if (obj == null)
                obj = MasonryCMUWall.Instance._CMUWallBusinessObject;

            // Any SelectedFixtureLocation value other than 2, and a null selection, gives 7.
            var fixtureLocationId = (obj.SelectedFixtureLocation?.Value == 2) ? 8 : 7; //static id, hardcoded for calculations, 7 is outside, 8 is inside
            // Read from obj, so a caller passing its own obj gets its own moisture level; a null
            // SelectedBoreholeMoistureLevel throws here, outside the try block.
            var HoleConditionID = obj.SelectedBoreholeMoistureLevel.Value;

            ObservableCollection<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView> modelAdhes = new ObservableCollection<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView>();
            // The calculation rows hold inches, as the lookups' stored values (the insert selector looks its rows up
            // by the size's OriginalDiameter): a metric design's mm are looked up in inches.
            double InRowUnits(double value) => Globals.Default.ToCurrentDesignUnit == 2 ? Math.Round(value / 25.4, 4) : value;


            // Only when anchorData is given are the selected family, material and size created if
            // missing and then overwritten from it. The one empty entry added to the hardware list
            // guarantees that the [0] index written further down exists on this path.
            if (anchorData != null)
            {
                obj.SelectedInsertFamilyType ??= new Models.CBP.InsertFamilyType();
                obj.SelectedInsertMaterialType ??= new Models.CBP.InsertMaterialType();

                obj.SelectedInsertSize ??= new Models.CBP.InsertSize();

                obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors ??= new InsertSizeAdditionalPropertiesForAdhesiveAnchors();
                obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors ??= new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
                if (!obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Any())
                {
                    obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors.Add(new InsertSizeAdditionalPropertiesForAdhesiveAnchors());
                }
                // Family id and name go to both the family type and the size, and the display size
                // and diameter go to both the size and the material, so all of the selections
                // agree with anchorData before the lookup.
                obj.SelectedInsertFamilyType.InsertFamilyId = anchorData.InsertFamilyId;
                obj.SelectedInsertFamilyType.InsertFamilyName = anchorData.InsertFamilyName;
                obj.SelectedInsertSize.InsertFamilyId = anchorData.InsertFamilyId;
                obj.SelectedInsertSize.InsertFamilyName = anchorData.InsertFamilyName;
                obj.SelectedInsertSize.DisplayNominalDiameter = anchorData.AnchorDisplaySize;
                obj.SelectedInsertSize.NominalDiameter = anchorData.Diameter;

                obj.SelectedInsertMaterialType.DisplayNominalDiameter = anchorData.AnchorDisplaySize;
                obj.SelectedInsertMaterialType.NominalDiameter = anchorData.Diameter;
            }
            try
            {
                var data = _anchorRepository.GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculations<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView>(
                    anchorData != null ? anchorData.AnchorGroupId : obj.SelectedAnchor.AnchorGroupId,
                InRowUnits(Convert.ToDouble(anchorData != null ? anchorData.Embedment : obj.SelectedHnom?.Value.ToString())),
                InRowUnits(anchorData != null ? anchorData.Diameter : obj.SelectedInsertSize.NominalDiameter),
               HoleConditionID,
               anchorData != null ? anchorData.Material : obj.SelectedInsertMaterialType?.ProductMaterial,
               fixtureLocationId,
               obj.IsMasonryGrouting
                );

                // An empty first lookup is retried with the row-calculations query and identical
                // arguments. If that also returns nothing, the method returns null without calling
                // the calculator.
                if (data.Count == 0)
                {
                    data = _anchorRepository.GetAdditionalPropertiesForMasonryAdhesiveAnchorsForRowCalculations<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView>(
                    anchorData != null ? anchorData.AnchorGroupId : obj.SelectedAnchor.AnchorGroupId,
                InRowUnits(Convert.ToDouble(anchorData != null ? anchorData.Embedment : obj.SelectedHnom?.Value.ToString())),
                InRowUnits(anchorData != null ? anchorData.Diameter : obj.SelectedInsertSize.NominalDiameter),
               HoleConditionID,
               anchorData != null ? anchorData.Material : obj.SelectedInsertMaterialType?.ProductMaterial,
               fixtureLocationId,
               obj.IsMasonryGrouting
                );
                }

                // When any rows come back, ComputeMasonry runs even if no row matches below; in
                // that case obj keeps whatever values it already had.
                if (data.Count > 0)
                {
                    modelAdhes = Utilities.ToObservableCollectionFromList<GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView, GetAdditionalPropertiesForMasonryAdhesiveAnchorsForCalculationsView>(data);
                    // In the unit mode with value 2, rows of the target diameter are kept (the
                    // lookup already holds the embedment in their HefMin-HefMax range); rows of
                    // another diameter are kept only when their HefMin equals the target embedment.
                    // The rows hold inches, so a metric design's mm diameter drops them all here.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                        modelAdhes = modelAdhes.Where(x => (x.NominalDiameter == (anchorData !=
                        null ? anchorData.Diameter : obj.SelectedInsertSize.NominalDiameter) &&
                        x.HefMin == Convert.ToDouble(anchorData != null ?
                        anchorData.Embedment : obj.SelectedHnom?.Value.ToString())) ||
                        (x.NominalDiameter != (anchorData != null ? anchorData.Diameter : obj.SelectedInsertSize.NominalDiameter) ?
                        x.HefMin == Convert.ToDouble(anchorData != null ?
                        anchorData.Embedment : obj.SelectedHnom?.Value.ToString()) : true)).ToObservableCollection();

                    // The first row that matches the hole condition, anchor family and display
                    // size is used, so when several rows match, the order of the repository result
                    // decides which one is used.
                    var currentRow = modelAdhes.FirstOrDefault(x => x.HoleConditionID == HoleConditionID && x.AnchorFamilyID ==
                        (anchorData != null ? anchorData.AnchorFamilyId : obj.SelectedAnchor.AnchorFamilyID) &&
                        x.DisplayNominalDiameter == (anchorData != null ? anchorData.AnchorDisplaySize : obj.SelectedInsertSize?.DisplayNominalDiameter));

                    // Defaults to 0 when no row matched or the row has no drill bit. It only feeds
                    // the Hmin calculation below.
                    var DrillBitTypeIDCol = currentRow != null && currentRow.DrillBitID.HasValue ? currentRow.DrillBitID.Value : 0;
                    if (currentRow != null)
                    {

                        // Values are copied only when the selected size carries its adhesive
                        // property object, which the anchorData branch above always creates.
                        if (obj.SelectedInsertSize?.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null)
                        {
                            //----- TAB 1 ------//
                            obj.SelectedInsertMaterialType.DrillHoleSize = currentRow.DrillHoleSize;
                            // The chained assignment sets both the size's and the material's
                            // diameter to the row's value, replacing the diameter copied from
                            // anchorData.
                            obj.SelectedInsertSize.NominalDiameter = obj.SelectedInsertMaterialType.NominalDiameter = currentRow.NominalDiameter;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ThreadsPerInch = currentRow.ThreadsPerInch.HasValue ? currentRow.ThreadsPerInch.Value : 0.0;
                            obj.SelectedInsertMaterialType.EffectiveSteelArea = currentRow.EffectiveSteelArea;

                            obj.SelectedInsertMaterialType.MaterialYield = currentRow.MaterialYield;

                            obj.SelectedInsertMaterialType.MaterialUltimate = currentRow.MaterialUltimate;
                            obj.SelectedInsertMaterialType.DisplayNominalDiameter = currentRow.DisplayNominalDiameter;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ShortTermLF1 = currentRow.ShortTermLF1.HasValue ? currentRow.ShortTermLF1.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismicN = currentRow.AlphaSeismicN.HasValue ? currentRow.AlphaSeismicN.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismicV = currentRow.AlphaSeismicV.HasValue ? currentRow.AlphaSeismicV.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSat = currentRow.AlphaSat.HasValue ? currentRow.AlphaSat.Value : 0;
                            // Fields read with .Value, unlike those guarded by HasValue, throw
                            // InvalidOperationException when the row holds null. The catch then
                            // logs the error and the method returns null, with obj already partly
                            // updated.
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong1 = currentRow.A_TempLong1.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort1 = currentRow.A_TempShort1.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT1 = currentRow.TauUnCrackedT1.HasValue ? currentRow.TauUnCrackedT1.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT1 = currentRow.TauCrackedT1.HasValue ? currentRow.TauCrackedT1.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauSeisT1C1 = currentRow.TauSeisT1C1.HasValue ? currentRow.TauSeisT1C1.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong2 = currentRow.A_TempLong2.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort2 = currentRow.A_TempShort2.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT2 = currentRow.TauUnCrackedT2.HasValue ? currentRow.TauUnCrackedT2.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT2 = currentRow.TauCrackedT2.HasValue ? currentRow.TauCrackedT2.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauSeisT2C1 = currentRow.TauSeisT2C1.HasValue ? currentRow.TauSeisT2C1.Value : 0;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea = currentRow.EffectiveSteelArea;

                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Category = currentRow.Category;

                            // The embedment range of the chosen row is stored, so later steps can
                            // check the requested embedment against HefMin and HefMax.
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.HefMin = currentRow.HefMin.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.HefMax = currentRow.HefMax.Value;

                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMinTOWEnd = currentRow.EdgeMinTOWEnd.Value;
                            // Unit mode 1 takes the imperial Km columns, and every other mode
                            // takes the metric ones.
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KmCracked = Globals.Default.ToCurrentDesignUnit == 1 ? currentRow.KmCracked.Value : currentRow.KmCrackedMetric.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KmUncracked = Globals.Default.ToCurrentDesignUnit == 1 ? currentRow.KmUncracked.Value : currentRow.KmUncrackedMetric.Value;

                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkUncrackedT1 = currentRow.NkUncrackedT1.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkUncrT1 = currentRow.VkUncrT1.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkCrackedT1 = currentRow.NkCrackedT1.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkCrT1 = currentRow.VkCrT1.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkUncrackedT2 = currentRow.NkUncrackedT2.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkUncrT2 = currentRow.VkUncrT2.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkCrackedT2 = currentRow.NkCrackedT2.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.VkCrT2 = currentRow.VkCrT2.Value;

                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT1ST = currentRow.TauCrackedT1ST.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUncrackedT1ST = currentRow.TauUnCrackedT1ST.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT2ST = currentRow.TauCrackedT2ST.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUncrackedT2ST = currentRow.TauUnCrackedT2ST.Value;

                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkCrackedT1ST = currentRow.NkCrackedT1ST.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkUncrackedT1ST = currentRow.NkUncrackedT1ST.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkCrackedT2ST = currentRow.NkCrackedT2ST.Value;
                            obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NkUncrackedT2ST = currentRow.NkUncrackedT2ST.Value;
                            //-- End Tab 1 ------//

                            obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].NutHeight = currentRow.NutHeight.GetValueOrDefault();
                            // These hardware dimensions are written to the first list entry and,
                            // below, to the selected size and anchor size. A null in the row
                            // becomes 0 through GetValueOrDefault.
                            obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WidthAcrossCorners = currentRow.WidthAcrossCorners.GetValueOrDefault();
                            obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherOD = currentRow.WasherOD.GetValueOrDefault();
                            obj.SelectedInsertSize.InsertSizeAdditionalPropertiesForAdhesiveAnchors[0].WasherThickness = currentRow.WasherThickness.GetValueOrDefault();

                            //---- Mapping Hmin --//
                            if (obj.SelectedHnom != null)
                                obj.SelectedHnom.Value = Convert.ToDouble(anchorData != null ? anchorData.Embedment : obj.SelectedHnom?.Value.ToString());

                            // The minimum edge and spacing come straight from the row, with no
                            // grouting or end-distance rules as in the mechanical path.
                            obj.A_Cmin = Convert.ToDouble(currentRow.EdgeMin.Value);
                            obj.A_Smin = Convert.ToDouble(currentRow.SpacingMin.Value);

                            if (obj.SelectedHnom != null)
                            {
                                // Hmin uses the diameter as given, not the inch value passed to
                                // the lookups. The 0.0 fallback applies only when there is no
                                // anchorData and no selected size.
                                double NominalDiameter = anchorData != null ? anchorData.Diameter : (obj.SelectedInsertSize != null ? obj.SelectedInsertSize.NominalDiameter : 0.0);

                                // Hmin depends on the drill bit id from the matched row (0 when it
                                // has none), the embedment and the diameter, so changing any of
                                // the three changes the minimum thickness check.
                                obj.Hmin = DataAccess.Helper.Utility.Calc_Hmins_ADH_Masonry(
                                    DrillBitTypeIDCol,
                                    Convert.ToDouble(anchorData != null ? anchorData.Embedment : obj.SelectedHnom.Value.ToString()),
                                    NominalDiameter);
                            }
                            // The same dimensions are copied here so that every object read by
                            // later calculation steps carries them, whichever one that step reads.
                            if (obj.SelectedInsertSize != null)
                            {
                                obj.SelectedInsertSize.NutHeight = currentRow.NutHeight.GetValueOrDefault();
                                obj.SelectedInsertSize.WidthAcrossCorners = currentRow.WidthAcrossCorners.GetValueOrDefault();
                                obj.SelectedInsertSize.WasherOD = currentRow.WasherOD.GetValueOrDefault();
                                obj.SelectedInsertSize.WasherThickness = currentRow.WasherThickness.GetValueOrDefault();
                            }

                            // When an anchor size is selected, it is also synced to the row's
                            // display size and diameter, so the anchor and insert selections
                            // describe the same size.
                            if (obj.SelectedAnchorSize != null)
                            {
                                obj.SelectedAnchorSize.AnchorDisplaySize = currentRow.DisplayNominalDiameter;
                                obj.SelectedAnchorSize.AnchorDiameter = currentRow.NominalDiameter;
                                obj.SelectedAnchorSize.NutHeight = currentRow.NutHeight.GetValueOrDefault();
                                obj.SelectedAnchorSize.WidthAcrossCorners = currentRow.WidthAcrossCorners.GetValueOrDefault();
                                obj.SelectedAnchorSize.WasherOD = currentRow.WasherOD.GetValueOrDefault();
                                obj.SelectedAnchorSize.WasherThickness = currentRow.WasherThickness.GetValueOrDefault();
                            }
                        }
                    }

                    // The result is computed from obj as mapped above, so any field left unset on
                    // a partial match feeds in its earlier value.
                    return masonryCalculator.ComputeMasonry(obj); ;
                }
                return null;
            }
            catch (Exception ex)
            {

                // The exception is logged and null returned, so callers cannot tell a failed
                // mapping from an empty lookup by the return value alone.
                _applicationLogger.ErrorAsync("Mappings : Error in function AdhesiveMappings() - Masonry : ", ex);
                return null;
            }
        }

        /// <summary>
        /// Maps a mechanical anchor selection onto obj, sets Hmin and the minimum edge and spacing
        /// from the selected property set, and returns the masonry calculation result, or null when
        /// a step inside the try block throws.
        /// </summary>
        public CalculationResult MechanicalMappings(AnchorData anchorData, DesignCondition design, CMUWallBusinessObject obj = null)
        {
            _anchorRepository ??= ServiceLocator.GetRequiredService<IAnchorRepository>();
            _applicationLogger ??= ServiceLocator.GetRequiredService<IApplicationLogger>();

            // As in AdhesiveMappings, a missing obj means the singleton's business object is read
            // and changed.
            if (obj == null)
                obj = MasonryCMUWall.Instance._CMUWallBusinessObject;
            try
            {

                // The property set may be null. It is passed to the mapping step as is, and when
                // it is null the edge and spacing step is skipped but ComputeMasonry still runs.
                AnchorSizeAdditionalPropertiesForMechanicalAnchors selectedMap = GetSelectedMechanicalPropertiesForMasonry(anchorData, obj);

                MapMechanicalSelectionForMasonry(anchorData, selectedMap, obj);


                if (selectedMap != null)
                {
                    ///// Setting Edge & Spacing Distance /////
                    obj.Hmin = selectedMap.Hmin;
                    // When CminS or Smin is 0, Cmin is used alone; otherwise the smaller of Cmin
                    // and CminS is used. For example, Cmin 4 and CminS 3 give 3, while CminS 0
                    // gives 4.
                    double cmin = (selectedMap.CminS == 0 || selectedMap.Smin == 0) ? selectedMap.Cmin : Math.Min(selectedMap.Cmin, selectedMap.CminS);
                    // The same test picks the spacing: SminC alone when CminS or Smin is 0,
                    // otherwise the smaller of Smin and SminC. For example, Smin 2 and SminC 6
                    // give 2, while CminS 0 gives 6.
                    double sminc = (selectedMap.CminS == 0 || selectedMap.Smin == 0) ? selectedMap.SminC : Math.Min(selectedMap.Smin, selectedMap.SminC);

                    if (obj.IsMasonryGrouting)
                    {
                        // Grouted walls replace each value with its grouted counterpart only when
                        // that counterpart is positive, so a 0 in EdgeMinGR or SpacingMinGR keeps
                        // the ungrouted result.
                        cmin = selectedMap.EdgeMinGR > 0 ? selectedMap.EdgeMinGR : cmin;
                        sminc = selectedMap.SpacingMinGR > 0 ? selectedMap.SpacingMinGR : sminc;
                    }
                    // A hole location of 8 with a positive end distance overrides cmin last, so it
                    // wins over the grouted edge value as well. Spacing is not affected.
                    if (selectedMap.HoleLocationID == 8 && selectedMap.EndMinTOW > 0)
                        cmin = selectedMap.EndMinTOW;

                    obj.A_Cmin = cmin;
                    obj.A_Smin = sminc;
                }

                // Runs whether or not a property set was found, so with a null set obj keeps its
                // previous Hmin, A_Cmin and A_Smin.
                return masonryCalculator.ComputeMasonry(obj); ;

            }
            catch (Exception ex)
            {
                // Any exception, including one from the helper calls above, is logged and turned
                // into a null result.
                _applicationLogger.ErrorAsync("Mappings : Error in function MechanicalMappings() - Masonry : ", ex);
                return null;
            }
        }
        #endregion
    }
}
