/*
 * For each mechanical masonry anchor result, loads its additional property rows from the
 * repository, converts units when the design is metric, and picks the row that best fits the
 * current embedment and the selected masonry unit's width. The chosen row then fills the item's
 * effective embedment, minimum thickness, drill bit, material text and minimum edge and spacing
 * values. Grouting and hole-location overrides are applied last. Results are written onto the
 * items in place; errors are logged, not rethrown.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        public void GetAdditionalValuesForMechanicalMasonry(ObservableCollection<AnchorData> mechanicalResults)
        {
            // The repository is a static field shared by every instance, so it is resolved from
            // the service locator only on first use.
            if (AnchorCalculateAllViewModel._anchorRepository == null)
            {
                AnchorCalculateAllViewModel._anchorRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.DataAccess.IRepository.IAnchorRepository>();
            }

            // One failure, such as an unparsable embedment, ends the loop; items handled before it
            // keep their updates and later items are left untouched.
            try
            {              

                foreach (var item in mechanicalResults)
                {

                    var anchorSizeAdditionalPropertiesForMechanicalAnchorsModel = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsMasonry<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView>(item.AnchorFamilyId, item.AnchorGroupId, item.AnchorTypeId, item.MaterialID, item.AnchorDisplaySize, 6, string.Empty);

                    if (anchorSizeAdditionalPropertiesForMechanicalAnchorsModel != null)
                    {
                        var objData = anchorSizeAdditionalPropertiesForMechanicalAnchorsModel.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                        if (objData != null && objData.Count > 0)
                        {
                            // AllowDecimalPoint alone rejects signs and thousands separators, and
                            // parsing uses the current culture, so a value like "-2" or "" throws
                            // into the catch.
                            var embedment = double.Parse(item.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint);
                            // The tree's rows are in in.; a metric design's rows, as the loader's property
                            // rows above, are in mm, and their forces in kN.
                            if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
                            {
                                // For example, 2 in becomes 50.8 mm, so the match against the
                                // rows' nominal embedment below compares in the same unit.
                                embedment = UnitsNet.Length.FromInches(embedment).Millimeters;
                                item.Embedment = embedment.ToString();
                                item.InitialEmbedment = UnitsNet.Length.FromInches(item.InitialEmbedment).Millimeters;
                                item.Diameter = UnitsNet.Length.FromInches(item.Diameter).Millimeters;
                                foreach (var row in objData)
                                {
                                    row.ForcesInKilonewtons();
                                }
                            }
                            // With no masonry unit size selected the width is 0, which makes the
                            // exact and smaller-thickness searches miss and the larger-thickness
                            // search pick the smallest Hmin.
                            var baseMaterialThickness = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitSize != null ? MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitSize.Width : 0;
                            // Rows are tried in order of preference: exact embedment and Hmin
                            // equal to the width, then the largest Hmin below the width, then the
                            // smallest above it. For example, with width 7.625 and rows of Hmin 6
                            // and 8 at the same embedment, the second step picks 6. Comparisons
                            // use exact double equality.
                            var selected = objData.FirstOrDefault(t => t.EmbedmentNominal == embedment && baseMaterialThickness == t.Hmin);
                            if (selected == null)
                            {
                                //development logic
                                selected =
                                    objData
                                        .Where(t => t.EmbedmentNominal == embedment && baseMaterialThickness > t.Hmin)
                                        .OrderByDescending(x => x.Hmin)
                                        .FirstOrDefault();
                            }

                            if (selected == null)
                            {
                                //Shrink logic
                                selected =
                                    objData.Where(t => t.EmbedmentNominal == embedment && baseMaterialThickness < t.Hmin)
                                        .OrderBy(x => x.Hmin)
                                        .FirstOrDefault();
                            }

                            if (selected == null)
                            {
                                // Falls back to the first row with the same nominal embedment,
                                // whatever its Hmin.
                                selected = objData.FirstOrDefault(t => t.EmbedmentNominal == embedment);
                            }
                            if (selected == null)
                            {
                                // Last resort is the row whose nominal embedment is closest.
                                // OrderBy is stable, so with embedment 2 and rows at 1.75 and 2.25
                                // the earlier row wins the tie.
                                selected = objData.OrderBy(x => Math.Abs(x.EmbedmentNominal - embedment)).FirstOrDefault();
                            }
                            if (selected != null)
                            {
                                item.MechanicalAdditionalProperties = selected;
                                // The full row list is kept on the item alongside the chosen row.
                                item.MechanicalAdditionalPropertiesList = objData;
                                // A grade already on the item takes precedence over the row's
                                // grade.
                                item.MaterialGrade = !string.IsNullOrWhiteSpace(item.MaterialGrade) ? item.MaterialGrade: selected.MaterialGrade;
                                item.Material = BuildMechanicalMaterialDisplayName(selected.MaterialType, item.MaterialGrade, selected.MaterialClassName);
                                item.Hef = selected.EmbedmentEffective;
                                item.Hmin = selected.Hmin;
                                item.A_Hmin = selected.EmbedmentEffective;
                                item.DrillBitId = selected.DrillBitID;
                                item.SelectedHnom = selected.EmbedmentNominal;
                                // When either CminS or Smin is zero, Cmin pairs with SminC
                                // unchanged. Otherwise each minimum is the smaller of its pair.
                                // For example, Cmin 4, CminS 3, Smin 6 and SminC 8 give Cmin 3 and
                                // Smin 6.
                                if (selected.CminS == 0 || selected.Smin == 0)
                                {
                                    item.Cmin = selected.Cmin;
                                    item.Smin = selected.SminC;
                                }
                                else
                                {
                                    item.Cmin = Math.Min(selected.Cmin, selected.CminS);
                                    item.Smin = Math.Min(selected.Smin, selected.SminC);
                                }
                                // For grouted masonry, positive grouted minimums replace the
                                // values just computed, while zero values leave them as they are.
                                if (MasonryCMUWall.Instance._CMUWallBusinessObject.IsMasonryGrouting)
                                {
                                    if (selected.EdgeMinGR > 0)
                                    {
                                        item.Cmin = selected.EdgeMinGR;
                                    }
                                    if (selected.SpacingMinGR > 0)
                                    {
                                        item.Smin = selected.SpacingMinGR;
                                    }
                                }

                                // This check runs after the grouting one, so a positive EndMinTOW
                                // wins over any grouted edge minimum.
                                if (selected.HoleLocationID == 8 && selected.EndMinTOW > 0)
                                {
                                    item.Cmin = selected.EndMinTOW;
                                }
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // The logging call is not awaited, so the method returns without waiting for the
                // log write.
                applicationLogger.ErrorAsync("Error at GetAdditionalValuesForMechanicalMasonry():", ex);
            }
        }
    }
}
