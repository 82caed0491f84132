/*
 * Marks the result row that matches a chosen base-mounted object and fills its utilisation
 * columns, runs the ComputeAll calculations over the result collections for the active design
 * preset, picks per-deck property rows for mechanical anchors, and turns on embedment editing.
 * SetCheckedBMEAnchor keeps previousSelectedItem and previousEmbedement between calls, so each
 * call can clear the old tick before it sets a new one. FilterMechPropertiesForSODM narrows an
 * anchor's property list by embedment, passes it to the hole-location and deck-size lookup, and
 * copies the chosen row onto the anchor. Every method catches and logs its own exceptions instead
 * of rethrowing.
 */
using DevExpress.Mvvm.Native;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.View;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AnchorData = BusinessObjects.BusinessObjects.AnchorData;
using SelectedAnchorDetails = DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab.SelectedAnchorDetails;
using SODMManager = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using AnchorFamilies = global::DALRONO.TORMEREX.BusinessLogic.AnchorFamilies;
    using AnchorGroups = global::DALRONO.TORMEREX.BusinessLogic.AnchorGroups;
    using AnchorSize = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region METHODS

        #region Key Configurations for Selected Anchor Results

        /// <summary>
        /// Using this method check the anchor matching 
        /// criteria with the results anchor values.
        /// </summary>
        /// <param name="obj"></param>
        private void SetCheckedBMEAnchor(BaseMountedBusinessObject obj)
        {
            // Stays null when the selected object has no matching anchor details, which decides
            // below whether a row is ticked or only the embedment is remembered.
            AnchorSize anchorSizeData = null;

            SelectedAnchorDetails selectedCIP = new SelectedAnchorDetails();
            try
            {
                if (AnchorSize != null)
                {
                    // Cleared before any row changes, so the rows are updated from a reset state.
                    ResetAnchorCalculateData(obj);
                    // Clears the tick left by the previous call: rows equal to the last selected
                    // item in every key field, with its remembered embedment, are unchecked.
                    // Embedment text is parsed with AllowDecimalPoint only, so text with a sign or
                    // grouping throws, and the catch below logs it.
                    if (previousSelectedItem != null)
                    {
                        AnchorSize.ToList().Where(i => i.AnchorDisplaySize == previousSelectedItem.AnchorDisplaySize && i.ConnectionStyleId == previousSelectedItem.ConnectionStyleId
                                                             && double.Parse(i.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint) == previousEmbedement
                                                             && i.InsertFamilyId == previousSelectedItem.InsertFamilyId
                                                             && i.MaterialID == previousSelectedItem.MaterialID
                                                             && i.MaterialGrade == previousSelectedItem.MaterialGrade
                                                             && i.AnchorFamilyId == previousSelectedItem.AnchorFamilyId
                                                             && i.AnchorGroupId == previousSelectedItem.AnchorGroupId
                                                             && i.AnchorTypeId == previousSelectedItem.AnchorTypeId
                                                             && i.Diameter == previousSelectedItem.Diameter).ForEach(t => t.IsChecked = false);
                    }

                    // Every row gets its compare checkbox enabled again, whichever row ends up
                    // ticked.
                    AnchorSize.ToList().ForEach(t => t.ChkCompareEnabled = true);

                    anchorSizeData = selectedCIP.GetSelectedItemDetailsBME(obj);

                    // A null result means the object matches no listed anchor, so no row is ticked
                    // and the remembered item is kept.
                    if (anchorSizeData != null)
                    {
                        // FirstOrDefault takes the first row equal in every key field; when more
                        // than one row matches, only that first one is ticked.
                        AnchorData sData = AnchorSize.FirstOrDefault(i => i.AnchorDisplaySize == anchorSizeData.AnchorDisplaySize && i.ConnectionStyleId == anchorSizeData.ConnectionStyleId &&
                            double.Parse(i.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint) == anchorSizeData.Embedement && i.InsertFamilyId == anchorSizeData.InsertFamilyId && i.MaterialID == anchorSizeData.MaterialID &&
                            i.AnchorFamilyId == anchorSizeData.AnchorFamilyId && i.AnchorGroupId == anchorSizeData.AnchorGroupId && i.AnchorTypeId == anchorSizeData.AnchorTypeId && i.AnchorDisplaySize == anchorSizeData.AnchorDisplaySize &&
                            i.Diameter == anchorSizeData.Diameter && i.MaterialGrade == anchorSizeData.MaterialGrade);

                        if (sData != null)
                        {
                            sData.IsChecked = true;
                            // Both values are kept so that the next call's uncheck step can find
                            // this row again.
                            previousSelectedItem = sData;
                            previousEmbedement = anchorSizeData.Embedement;
                        }

                        // Utilisation text is written only while the calculate-all set is active;
                        // otherwise the row is ticked and left without output values.
                        if (sData != null && Globals.Default.IsCalcallSetActive)
                        {
                            // Each ratio becomes a percentage rounded to two places, for example
                            // 0.45678 × 100 = 45.678, shown as "45.68 %", using the current
                            // culture's number format.
                            sData.OutputValue1 = Math.Round(obj.result.Tension.DCR * 100, 2).ToString() + " %";

                            sData.OutputValue2 = Math.Round(obj.result.Shear.DCR * 100, 2).ToString() + " %";

                            sData.OutputValue3 = Math.Round(obj.result.Interaction.Interact * 100, 2).ToString() + " %";

                            sData.IsValidAnchor = (obj.design.IsDesignValid) ? LocalizedText.Valid : LocalizedText.Invalid;
                        }
                    }

                    if (anchorSizeData == null)
                    {
                        // With no matching row, only the embedment is updated;
                        // previousSelectedItem still points at the last ticked row for the next
                        // uncheck.
                        previousEmbedement = obj.SelectedHnom.Value;
                    }

                    // Called whether or not a match was found, so it also receives null.
                    CellValueChanged(anchorSizeData);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so rows unchecked before the failure stay
                // unchecked.
                applicationLogger.ErrorAsync($"Error occured in SetCheckedBMEAnchor : ", ex);
            }
        }
        #endregion

        #region Common Methods
      
        /// <summary>
        /// The results come from the ComputeAll constructors; the objects themselves are discarded.
        /// The ticks and texts set by SetCheckedBMEAnchor are unaffected.
        /// </summary>
        public async Task LoadNVIValues()
        {
            try
            {
                //Clear Previous Cached Data
                ResetAnchorForce();

                List<AnchorData> cipBoltAndScrewList = new List<AnchorData>();
                List<AnchorData> cipAnchorData = new List<AnchorData>();
                // CIPResults is split by family so that the two groups can be passed to ComputeAll
                // separately.
                foreach (var item in CIPResults)
                {
                    // These five families go to the bolt and screw group; every other family goes
                    // to cipAnchors.
                    if (item.AnchorFamilyId == (int)AnchorFamilies.ScrewAnchor || item.AnchorFamilyId == (int)AnchorFamilies.StudAnchor ||
                        item.AnchorFamilyId == (int)AnchorFamilies.HexBolt ||
                        item.AnchorFamilyId == (int)AnchorFamilies.Acor ||
                        item.AnchorFamilyId == (int)AnchorFamilies.HeadedEmbedPlate)
                    {
                        cipBoltAndScrewList.Add(item);
                    }
                    else
                    {
                        cipAnchorData.Add(item);
                    }
                }

                // The new collections hold the same items as the lists, so they are wrapped in the
                // collection type that ComputeAll is called with.
                ObservableCollection<AnchorData> cipBolts = new ObservableCollection<AnchorData>(cipBoltAndScrewList);
                ObservableCollection<AnchorData> cipAnchors = new ObservableCollection<AnchorData>(cipAnchorData);

                // Under this preset only the mechanical results and cipAnchors are calculated, in
                // parallel; AdhesiveResults and cipBolts are not calculated here.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.NVIDesign)
                {
                    Task<ComputeAll> taskMech = Task.Run(() => new ComputeAll(MechanicalResults, _design, _force)); ;
                    Task<ComputeAll> taskCIPAnchor = Task.Run(() => new ComputeAll(cipAnchors, _design, _force));
                    // Waits for both tasks; a failure in either is rethrown by the await and
                    // logged by the catch.
                    await Task.WhenAll(taskMech, taskCIPAnchor);
                }
                else
                {
                    // One group after another: an EN 1992-4 / AS 5216 design in US units is calculated with the
                    // program's units switched to SI (CENCalculations), which a group calculated alongside would read.
                    await Task.Run(() =>
                    {
                        new ComputeAll(MechanicalResults, _design, _force);
                        new ComputeAll(AdhesiveResults, _design, _force);
                        new ComputeAll(cipBolts, _design, _force);
                        new ComputeAll(cipAnchors, _design, _force);
                    });
                }
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error occured in LoadNVIValues:", ex); }
        }

        /// <summary>
        /// Runs the masonry calculation for the mechanical and adhesive results in parallel, each
        /// against its own copy of the wall object.
        /// </summary>
        public async Task LoadMasonryNVIValues()
        {
            try
            {
                //Clear Previous Cached Data
                ResetAnchorForce();

                Task taskMech = Task.Run(() =>
                {
                    // Each task clones separately, so the two parallel runs never share one wall
                    // object.
                    var CMUWallBusinessObjectCopy = ObjectCopier.Clone(_CMUWallBusinessObjectCopy);// we had to clone since LFTRDParameters property cache fills everytime when we call.
                    // The flag is switched off on the clone only; _CMUWallBusinessObjectCopy
                    // itself keeps its value.
                    CMUWallBusinessObjectCopy.CanCalculate = false;
                    ComputeAll computeAll = new ComputeAll(CMUWallBusinessObjectCopy, MechanicalResults, _designM, _force);
                });

                Task taskAdhesive = Task.Run(() =>
                {
                    var CMUWallBusinessObjectCopy = ObjectCopier.Clone(_CMUWallBusinessObjectCopy); // we had to clone since LFTRDParameters property cache fills everytime when we call.
                    CMUWallBusinessObjectCopy.CanCalculate = false;
                    ComputeAll computeAll = new ComputeAll(CMUWallBusinessObjectCopy, AdhesiveResults, _designM, _force);
                });

                // Both calculations must finish before the method completes; an exception from
                // either is logged by the catch.
                await Task.WhenAll(taskMech, taskAdhesive);
            }
            catch (Exception ex) { applicationLogger.ErrorAsync("Error occured in LoadNVIValues:", ex); }
        }
      

        /// <summary>
        /// Returns the property row for the current hole location whose deck size is the largest
        /// one not above the lower flute width, or null when the list is empty, nothing matches, or
        /// the lookup throws.
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType(List<DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors> nearestMinHmins)
        {
            try
            {
                if (nearestMinHmins == null || nearestMinHmins.Count == 0)
                {
                    return null;
                }

                // Keeps only rows for the hole location now selected on the shared soffit business
                // object.
                var tempHmins = nearestMinHmins.Where(t => t.HoleLocationID == SODMManager.Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value).ToList();

                if (tempHmins == null || tempHmins.Count == 0)
                {
                    return null;
                }

                // For example, with deck sizes 1.5, 3 and 4.5 and a lower flute width of 3.5, the
                // rows under 4.5 are dropped and the row with deck size 3 is returned.
                // OrderByDescending is a stable sort, so rows that tie keep the order the caller
                // gave them.
                var tempHminsForHoleLocation = tempHmins
                                               .Where(t => t.DeckSize <= SODMManager.Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower)
                                               .OrderByDescending(x => x.DeckSize).FirstOrDefault();

                if (tempHminsForHoleLocation == null)
                {
                    return null;
                }

                return tempHminsForHoleLocation;

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error occured in GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType : ", ex);
                // Callers treat null the same as "no matching row", so a failure here shows up as
                // no property row.
                return null;
            }
        }

        /// <summary>
        /// Returns the same anchor object it was given, updated from the chosen property row, or
        /// null when the anchor is not mechanical or no row fits.
        /// </summary>
        private AnchorData FilterMechPropertiesForSODM(AnchorData _tempadditionalPropertyForMechanicalSoffit)
        {
            try
            {
                // This new instance is always overwritten, by the input anchor or by null, before
                // it is returned.
                AnchorData selectedSODMAnchor = new AnchorData();

                // Only property rows whose nominal embedment equals the anchor's embedment text,
                // parsed as a decimal, are kept, both rounded to 2 places as the hnom selector
                // compares them: a metric row's embedment is converted from in. (60.324999 mm),
                // the metric table's is 60.32. They are ordered by descending Hmin, so when deck
                // sizes tie, the row with the largest Hmin is chosen first.
                var AddPropListForMedata = _tempadditionalPropertyForMechanicalSoffit.MechanicalAdditionalPropertiesList
                                                                                    .Where(t => Math.Round(t.EmbedmentNominal, 2) == Math.Round(double.Parse(_tempadditionalPropertyForMechanicalSoffit.Embedment, System.Globalization.NumberStyles.AllowDecimalPoint), 2))
                                                                                    .OrderByDescending(X => X.Hmin).ToList();

                AnchorSizeAdditionalPropertiesForMechanicalAnchors propList = null;

                // Only mechanical anchors take part in the lookup; for every other group propList
                // stays null and the method returns null.
                if (_tempadditionalPropertyForMechanicalSoffit.AnchorGroupId == (int)AnchorGroups.MechanicalAnchors)
                {
                    propList = GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType(AddPropListForMedata);
                }

                if (propList != null)
                {
                    // The chosen row is copied onto the input anchor, so the caller's object is
                    // changed in place. Hef and A_Hmin both receive the row's effective embedment,
                    // and Smin takes SminC.
                    _tempadditionalPropertyForMechanicalSoffit.MechanicalAdditionalProperties = propList;
                    _tempadditionalPropertyForMechanicalSoffit.Hef = propList.EmbedmentEffective;
                    _tempadditionalPropertyForMechanicalSoffit.Hmin = propList.Hmin;
                    _tempadditionalPropertyForMechanicalSoffit.Cmin = propList.Cmin;
                    _tempadditionalPropertyForMechanicalSoffit.Smin = propList.SminC;
                    _tempadditionalPropertyForMechanicalSoffit.DrillBitId = propList.DrillBitID;
                    _tempadditionalPropertyForMechanicalSoffit.A_Hmin = propList.EmbedmentEffective;
                    selectedSODMAnchor = _tempadditionalPropertyForMechanicalSoffit;
                }
                else { selectedSODMAnchor = null; }

                return selectedSODMAnchor;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error occured in FilterMechPropertiesForSODM : ", ex);
                return null;
            }

        }

        /// <summary>
        /// Enables embedment editing on the result rows. All is used as a loop: the assignment
        /// returns true, so every element is visited.
        /// </summary>
        private void SetEmbedmentEditable()
        {
            try
            {
                // Only the masonry branch checks AdhesiveResults for null; the other branch uses
                // both collections directly.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.MasonryDesign)
                {
                    if (AdhesiveResults != null)
                    {
                        AdhesiveResults.All(t => t.IsEmbedmentEditingEnabled = true);
                    }
                }
                else
                {
                    // All adhesive rows are enabled before the cast-in-place rows are filtered.
                    AdhesiveResults.All(t => t.IsEmbedmentEditingEnabled = true);
                    // Cast-in-place anchors of the BRATERIO brand keep their editing flag
                    // unchanged.
                    CIPResults.Where(e => e.AnchorBrand != "BRATERIO").All(t => t.IsEmbedmentEditingEnabled = true);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop partway, leaving some rows enabled; it is logged and
                // not rethrown.
                applicationLogger.ErrorAsync("Error in SetEmbedmentEditable():", ex);
            }
        }
        #endregion
        #endregion
    }
}
