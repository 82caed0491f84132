/*
 * Part of the anchor calculate-all view model that handles one selected result row at a time. It
 * opens or re-activates the custom-anchor document panel, and recalculates the chosen row's forces
 * into the masonry, adhesive, CIP or mechanical result field, picked by the design preset and the
 * row's group id. It can clear the check marks on all three result lists and build a one-line
 * specification note for an anchor. It also starts the comparison report for the active preset and
 * packs formatted warning texts. These steps share the view model's _design, _designM and _force
 * state and the global preset in Globals.Default.SelectedDesignPreset.
 */
using BusinessObjects.BusinessObjects;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Nodes;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DevExpress.Mvvm;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpf.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Caching;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using static DALRONO.TORMEREX.BusinessLogic.Enums;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Data.Models.Conditions;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;
using DALRONO.TORMEREX.UIPresentation.UserControls.CustomAnchor.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using AnchorLocation = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorLocation;
    using CompareAnchorResult = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompareAnchorResult;
    using AnchorCompareResultObject = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject;
    using CompetitorCalculationResult = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompetitorCalculationResult;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Custom AnchorLayout Events

        public void LoadCustomAnchor(AnchorData _anchorData)
        {
            try
            {
                _rectangularSlabBusinessObjectCopy = RectangularSlab.Instance._rectangularSlabBusinessObject;

                // Panels are matched by Name, so after the first call this method finds its own
                // panel and activates it instead of adding a second one.
                var customAnchorTabItem = ((LayoutGroup)Form.DocumentConatainer).Items.Where(x => x.Name=="CustomAnchor").ToList();

                if (customAnchorTabItem != null && customAnchorTabItem.Count > 0)
                {
                    // The existing panel is taken by Name, since its caption is localized or a
                    // file name.
                    customAnchorTabItem[0].IsActive = true;
                }
                else
                {
                    // The panel is pinned into the document container: it cannot be closed,
                    // floated or hidden, and its tab changes colour only while active.
                    DocumentPanel dpanel = new DocumentPanel()
                    {
                        Caption = LocalizedText.CustomAnchorHeading,                        
                        Name = "CustomAnchor",
                        IsActive=true,
                        ShowCloseButton = false,
                        AllowFloat = false,
                        FloatOnDoubleClick = false,
                        AllowHide = false,
                        ShowHideButton = false,
                        AllowClose = false,
                        Appearance =
                        {
                            Normal =
                                {
                                    TabBackgroundColor = Color.FromRgb(0,0,0)
                                },
                            Active =
                                {
                                    TabBackgroundColor = Color.FromRgb(254, 189, 23),
                                    Foreground= Brushes.Black
                                },
                        },
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                        HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch,
                    };


                    // The anchor data reaches the view only here, when the panel is first built.
                    // Later calls only activate the existing panel, so its view keeps the data it
                    // was created with.
                    Frame frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2);
                    frame.Content = new CustomAnchor.View.CustomAnchor(_anchorData);
                    frame.HorizontalAlignment = HorizontalAlignment.Stretch;
                    frame.VerticalAlignment = VerticalAlignment.Stretch;
                    dpanel.Content = frame;
                    ((LayoutGroup)Form.DocumentConatainer).Add(dpanel);
                }
            }
            catch (Exception ex)
            {
                // The logging call is not awaited and the exception is swallowed, so the caller
                // gets no sign that the panel failed to open.
                applicationLogger.ErrorAsync($"Error while LoadCustomAnchor",ex,null);
            }
        }

        #endregion
        #region RadioButton Methods

        /// <summary>
        /// Anchor forces are reset first, so a row that matches no calculation case leaves them
        /// reset rather than holding the previous row's values. CMUWall rows go to the masonry
        /// overload with the CMU wall copy and _designM. Every other preset uses _design.
        /// </summary>
        public void SetNVIValuesForChecked(AnchorData _anchorData)
        {
            ResetAnchorForce();

            if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
            {
                CalculateRowData(_CMUWallBusinessObjectCopy, _anchorData);
            }
            else
            {
                CalculateRowData(_anchorData);
            }
        }

        /// <summary>
        /// Nothing is computed unless _designM is set and the row's group id is 2. For any other
        /// row, selectedMasonryAdhesiveAanchor keeps its previous value. The wall object is passed
        /// through ObjectCopier.Clone, as _design and _force are in the other overload.
        /// </summary>
        private void CalculateRowData(DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.CMUWallBusinessObject cMUWallobj, AnchorData _anchorData)
        {
            try
            {
                applicationLogger.DebugAsync("Processing Row Calculation", new Dictionary<string, object>
                {
                    { "DesignPreset", Globals.Default.SelectedDesignPreset },
                });

                if (_designM != null)
                {
                    // The ?. lets a null row fall through with no calculation, where the other
                    // overload would throw and log instead.
                    if (_anchorData?.AnchorGroupId == 2 && Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                    {
                        this.selectedMasonryAdhesiveAanchor = new ComputeAll().Calculate(_anchorData, _designM, _force, ObjectCopier.Clone(cMUWallobj));
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error in CalculateRowData()", ex, new Dictionary<string, object>
                {
                    { "DesignPreset", Globals.Default.SelectedDesignPreset },
                    { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value },
                });
            }
        }


        /// <summary>
        /// Each handled group id writes only its own result field: 1 to mechanical, 2 to adhesive,
        /// 3 to CIP. Any other id changes nothing. A null _anchorData throws at the switch and ends
        /// in the catch below.
        /// </summary>
        private void CalculateRowData(AnchorData _anchorData)
        {
            try
            {
                applicationLogger.DebugAsync("Processing Row Calculation", new Dictionary<string, object>
                {
                    { "DesignPreset", Globals.Default.SelectedDesignPreset },
                });

                if (_design != null)
                {
                    switch (_anchorData.AnchorGroupId)
                    {
                        case 2:
                            // LengthEffective is zeroed on the shared _design itself, before it is
                            // cloned. The zero therefore stays in _design for every later
                            // calculation, not just this one.
                            _design.Anchor.Attributes.LengthEffective = 0;
                            this.selectedAdhesiveAanchorForce = new ComputeAll().Calculate(_anchorData, ObjectCopier.Clone(_design), ObjectCopier.Clone(_force), out CalculationResult finalResult,out Force finalforce);
                            break;
                        case 3:
                            // Under the shear column preset the CIP calculation keeps the design's
                            // current LengthEffective. Every other preset zeroes it first, as
                            // group 2 does.
                            if(Globals.Default.SelectedDesignPreset == DesignPresets.ShearColumnDesignModel)
                            {
                               this.selectedCIPAanchorForce = new ComputeAll().Calculate(_anchorData, ObjectCopier.Clone(_design), ObjectCopier.Clone(_force), out CalculationResult finalResult2, out Force finalforce2);
                            }
                            else
                            {
                                _design.Anchor.Attributes.LengthEffective = 0;
                                this.selectedCIPAanchorForce = new ComputeAll().Calculate(_anchorData, ObjectCopier.Clone(_design), ObjectCopier.Clone(_force), out CalculationResult finalResult3, out Force finalforce3);
                            }
                            break;
                        case 1:
                            // The out results and forces are discarded in every case; only the
                            // returned force is kept.
                            this.selectedMechanicalAanchorForce = new ComputeAll().Calculate(_anchorData, ObjectCopier.Clone(_design), ObjectCopier.Clone(_force), out CalculationResult finalResult4, out Force finalforce4);
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error in CalculateRowData()", ex, new Dictionary<string, object>
                {
                    { "DesignPreset", Globals.Default.SelectedDesignPreset },
                    { "DesignMethod", Globals.Default.SelectedDesignMethod?.Value },
                });
            }
        }

        /// <summary>
        /// ToList takes a snapshot of each collection so that List.ForEach can set IsChecked on
        /// every item. A list that is null is skipped.
        /// </summary>
        private void SetIsCheckedToFalse()
        {
            try
            {
                if(MechanicalResults != null)
                {
                    MechanicalResults.ToList().ForEach(t => t.IsChecked = false);
                }
                if (AdhesiveResults != null)
                {
                    AdhesiveResults.ToList().ForEach(t => t.IsChecked = false);
                }
                if (CIPResults != null)
                {
                    CIPResults.ToList().ForEach(t => t.IsChecked = false);
                }                
            }
            catch(Exception ex)
            {
                applicationLogger.ErrorAsync($"Error occured in SetIsCheckedToFalse()", ex);
            }
        }

        #endregion
        #region Print Methods

        /// <summary>
        /// Builds text of the form "(count) drill ⌀ material insert type family W/embedment
        /// MIN.EMB". Any exception is logged and the method returns the empty string.
        /// </summary>
        private string GetSpecificationNotes(AnchorData SelectedAnchor)
        {
            string specificationNotes = string.Empty;
            try
            {
                string mat = string.Empty;
                string anctype = string.Empty, anctmp = string.Empty;
                string drill = string.Empty;
                double min_emb = 0;
                // With only AllowDecimalPoint, a sign, spaces or thousands separators make Parse
                // throw. No format provider is given, so the current culture's decimal separator
                // applies. For example, "3.5" gives 3.5 under en-US. A failed parse, including a
                // null Embedment, ends in the catch with an empty result.
                min_emb = double.Parse(SelectedAnchor.Embedment, NumberStyles.AllowDecimalPoint);
                // Rows in the listed families, adhesive group 2 rows and connection style 2 rows
                // take their insert name from InsertFamilyName. Any other row takes the later
                // branch, where the insert name stays empty.
                if (SelectedAnchor.AnchorFamilyId == 20
                    || SelectedAnchor.AnchorFamilyId == 36
                    || SelectedAnchor.AnchorFamilyId == 37
                    || SelectedAnchor.AnchorFamilyId == 38
                    || SelectedAnchor.AnchorFamilyId == 72
                    || SelectedAnchor.AnchorGroupId == 2 || SelectedAnchor.ConnectionStyleId == 2)
                {

                    // For adhesive rows the matching additional properties are looked up by the
                    // active preset's hole condition and stored back on SelectedAnchor. A preset
                    // not listed here keeps whatever properties the row already had.
                    if (SelectedAnchor.AnchorGroupId == 2)
                    {
                        if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab
                            || Globals.Default.SelectedDesignPreset == DesignPresets.ColumnPattern)
                        {
                            // FirstOrDefault leaves AdhesiveAdditionalProperties null when no row
                            // matches the hole condition; the null check below then leaves
                            // the drill size empty and the material to the row's own grade.
                            SelectedAnchor.AdhesiveAdditionalProperties =
                           SelectedAnchor.AdhesiveAdditionalPropertiesList.FirstOrDefault(x =>
                               x.HoleConditionID == Convert.ToInt32(RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedHoleCondition.Value));
                        }
                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                        {
                            // Same lookup as the slab branch, keyed on the base-mounted object's
                            // hole condition.
                            SelectedAnchor.AdhesiveAdditionalProperties =
                            SelectedAnchor.AdhesiveAdditionalPropertiesList.FirstOrDefault(x =>
                                x.HoleConditionID == Convert.ToInt32(DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.SelectedHoleCondition.Value));
                        }

                        else if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall && SelectedAnchor.AdhesiveAdditionalPropertiesList != null)
                        {
                            // The CMU wall lookup compares the borehole moisture level's Value
                            // directly, without Convert.ToInt32. It runs only when the properties
                            // list exists.
                            SelectedAnchor.AdhesiveAdditionalProperties =
                                    SelectedAnchor.AdhesiveAdditionalPropertiesList.FirstOrDefault(x =>
                                        x.HoleConditionID == MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedBoreholeMoistureLevel.Value);
                        }

                        // For adhesive rows the drill size is the nominal diameter from these
                        // properties. With no match it stays empty, while the other branches use
                        // AnchorDisplaySize.
                        if (SelectedAnchor.AdhesiveAdditionalProperties != null)
                        {
                            mat = SelectedAnchor.AdhesiveAdditionalProperties.MaterialGrade;
                            drill = SelectedAnchor.AdhesiveAdditionalProperties.DisplayNominalDiameter;
                        }

                        anctmp = SelectedAnchor.InsertFamilyName;
                    }
                    else if (SelectedAnchor.AnchorFamilyId == 20 || SelectedAnchor.AnchorFamilyId == 36 || SelectedAnchor.AnchorFamilyId == 37 ||
                         SelectedAnchor.AnchorFamilyId == 38 || SelectedAnchor.AnchorFamilyId == 72)
                    {
                        // For the listed family ids the material comes from the group's own
                        // properties. Group 1 uses the mechanical grade. Otherwise the bolt
                        // properties are used if present, else the CIP properties.
                        if (SelectedAnchor.AnchorGroupId == 1)
                        {
                            mat = SelectedAnchor.MechanicalAdditionalProperties.MaterialGrade;
                        }
                        else if (SelectedAnchor.AnchorGroupId == 2)
                        {
                            if (SelectedAnchor.AdhesiveAdditionalProperties != null)
                            {
                                mat = SelectedAnchor.AdhesiveAdditionalProperties.MaterialGrade;
                            }
                        }
                        else if (SelectedAnchor.CastInPlaceBoltAdditionalProperties != null)
                        {
                            mat = SelectedAnchor.CastInPlaceBoltAdditionalProperties.MaterialGrade;
                        }
                        else
                        {
                            // CIPAdditionalProperties is not null-checked here, so a null value
                            // throws and the method returns the empty string.
                            mat = SelectedAnchor.CIPAdditionalProperties.MaterialGrade;
                        }

                        anctmp = SelectedAnchor.InsertFamilyName;
                        drill = SelectedAnchor.AnchorDisplaySize;
                    }
                    else if (SelectedAnchor.AnchorGroupId == 1 && SelectedAnchor.ConnectionStyleId == 2)
                    {
                        mat = SelectedAnchor.MechanicalAdditionalProperties.MaterialGrade;
                        anctmp = SelectedAnchor.InsertFamilyName;
                        drill = SelectedAnchor.AnchorDisplaySize;
                    }
                    else if (SelectedAnchor.AnchorGroupId == 3 && SelectedAnchor.ConnectionStyleId == 2)
                    {
                        if (SelectedAnchor.CastInPlaceBoltAdditionalProperties != null)
                        {
                            mat = SelectedAnchor.CastInPlaceBoltAdditionalProperties.MaterialGrade;
                        }
                        else
                        {
                            mat = SelectedAnchor.MaterialGrade;
                        }
                        anctmp = SelectedAnchor.InsertFamilyName;
                        drill = SelectedAnchor.AnchorDisplaySize;
                    }
                }
                else
                {
                    // Rows outside the special families and styles print no insert family name,
                    // because anctmp is never set on this path.
                    drill = SelectedAnchor.AnchorDisplaySize;

                    if (SelectedAnchor.AnchorGroupId == 1)
                    {
                        // The mechanical and adhesive properties are dereferenced without a null
                        // check. A null there makes the note empty through the catch.
                        mat = SelectedAnchor.MechanicalAdditionalProperties.MaterialGrade ?? string.Empty;
                    }
                    else if (SelectedAnchor.AnchorGroupId == 2)
                    {
                        mat = SelectedAnchor.AdhesiveAdditionalProperties.MaterialGrade ?? string.Empty;
                    }
                    else if (SelectedAnchor.CastInPlaceBoltAdditionalProperties != null)
                    {
                        mat = SelectedAnchor.CastInPlaceBoltAdditionalProperties.MaterialGrade ?? string.Empty;
                    }
                    else if (SelectedAnchor.CIPAdditionalProperties != null)
                    {
                        mat = SelectedAnchor.CIPAdditionalProperties.MaterialGrade ?? string.Empty;
                    }
                }

                // The row's own grade stands in only where its properties gave none.
                mat = string.IsNullOrEmpty(mat) ? SelectedAnchor.MaterialGrade : mat;
                // MaterialGrade itself may be null, so this keeps mat non-null for the format
                // below.
                mat = (mat == null) ? string.Empty : mat;
                int number = 0;

                // CMU walls take their anchor count from the wall object. Every other preset
                // rebuilds the row's AnchorLocations from the global hole points and counts them.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    number = MasonryCMUWall.Instance._CMUWallBusinessObject.MasonryAnchorCount;
                }
                else
                {
                    SelectedAnchor.AnchorLocations = (from points in Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints
                                                      select new AnchorLocation
                                                      {
                                                          // Each hole point becomes a location. Shear is
                                                          // allowed along an axis only when the hole is not
                                                          // slotted along that axis.
                                                          PointX = points.X,
                                                          PointY = points.Y,
                                                          PointZ = points.Z,
                                                          AC_ShearX = !points.m_bIsSlottAlongX,
                                                          AC_ShearY = !points.m_bIsSlottAlongY
                                                      }).ToList().ToObservableCollection<AnchorLocation>();
                    // This replaces any collection the row held, so AnchorLocations always
                    // reflects the current plate's hole data after a call.
                    number = SelectedAnchor.AnchorLocations.Count;
                }



                // Example: count 4, drill 5/8, material A36, insert X, family F and embedment 3.5
                // give "(4) 5/8 ⌀ A36 X  F W/3.5 MIN.EMB". The double space comes from the empty
                // anctype placeholder.
                specificationNotes = string.Format("({0}) {1}", number, drill) +
                string.Format(" ⌀ {0} {1} {2} {3} W/{4} MIN.EMB", mat, anctmp, anctype,
                SelectedAnchor.AnchorFamily, min_emb);

                return specificationNotes;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error occured in GetSpecificationNotes()", ex);
                return specificationNotes;
            }
        }

        /// <summary>
        /// The method is async void, so callers cannot await it. Exceptions thrown inside the
        /// awaited report calls surface here and are only logged. The selected list is stored on
        /// the view model before any report method runs.
        /// </summary>
        private async void GeneratePDFforAnchorComparison(List<AnchorData> SelectedAnchorsLst)
        {
            try
            {
                this.SelectedAnchorsLst = SelectedAnchorsLst;
                Calculating = LocalizedText.LoadingReport;
                ShowLoadingPanel = true;

                if (Globals.Default.SelectedDesignPreset == DesignPresets.RectangularSlab
                    || Globals.Default.SelectedDesignPreset == DesignPresets.ColumnPattern)
                {
                    // The FEA comparison flag is set on the shared slab object before the results
                    // are calculated. compareAnchorResult is read only after
                    // CalculateCompareAnchorResults has run, so this order must stay.
                    RectangularSlab.Instance._rectangularSlabBusinessObject.CompareReportFEA = true;
                    CalculateCompareAnchorResults();
                    await GeneratePDFforAnchorComparisonCBP(compareAnchorResult);
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearColumnDesignModel)
                {
                    // The shear column path awaits the parameterless report method. It then calls
                    // the overload that takes compareAnchorResult without awaiting it.
                    await GeneratePDFforAnchorComparisonSODM();
                    GeneratePDFforAnchorComparisonSODM(compareAnchorResult);
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.BaseMountedEquipment)
                {
                    // The base-mounted rows and designs are collected first; the report is built from them.
                    GeneratePDFforAnchorComparison(new ProgressControl());
                    GeneratePDFforAnchorComparisonBME(SelectedAnchorsLst);
                }
                else if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                {
                    // A preset matching none of these branches shows the loading panel and then
                    // does nothing else here.
                    GeneratePDFforAnchorComparisonCMUWall();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error occured in GeneratePDFforAnchorComparison()", ex);
            }
        }

        /// <summary>
        /// Key keeps the raw template while Value holds the filled-in text. For example, "{0}
        /// exceeds {1}" with ["a", "b"] gives the Value "a exceeds b".
        /// </summary>
        private Warnings CreateWarnings(int count, string errorWarningValue, List<string> errorParameters)
        {
            Warnings warnings = new Warnings();
            try
            {
                warnings.Number = count;
                // A placeholder index beyond the parameter count, or unescaped braces, makes
                // Format throw. So does a null list. The returned warning then has only Number
                // set, because that assignment already ran.
                warnings.Value = string.Format(errorWarningValue, errorParameters.ToArray());
                warnings.Key = errorWarningValue;
                warnings.Errorparamters = errorParameters;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error occured in CreateWarnings()", ex);
            }
            return warnings;
        }
        #endregion
    }
}
