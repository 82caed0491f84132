/*
 * Finds the one anchor size entry in a nested catalogue that matches the anchor, insert, material
 * and embedment choices held on a rectangular slab object. The repository and logger are resolved
 * lazily, then the design unit in effect is settled. For two design presets, AnchorGroups is
 * rebuilt from repository rows before the search. The search flattens groups, then types,
 * connection styles, materials and sizes, and branches on group id, family id, connection style
 * and unit; each branch compares a different set of fields. AnchorGroups is state shared across
 * the partial class, so for other presets the search runs over whatever it already holds.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.Shared.Constants;


namespace DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab
{
    public partial class SelectedAnchorDetails : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the first catalogue entry that matches the current selection. If no branch
        /// matches, or an exception is caught, null is returned.
        /// </summary>
        public AnchorSize GetSelectedItemDetails(RectangularSlabBusinessObject obj)
        {
            // Resolved only on first use and kept in the field, so later calls reuse the same
            // repository instance.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            // The logger is resolved before the try block so that the catch block can always call
            // it.
            if (_applicationLogger == null)
            {
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }


            // Starts as null, so any path that matches nothing (no branch taken, no matching
            // entry, or a caught exception) returns null.
            AnchorSize selectedItem = null;

            try
            {
                // Filled only inside the preset branch below; it serves only as input for
                // rebuilding AnchorGroups.
                ObservableCollection<AnchorSize> anchors = new ObservableCollection<AnchorSize>();

                // The unit is CurrentDesignUnit unless a pending switch is detected. For example,
                // Current=1, To=2 and Temp=1 gives 2; with Temp=2 it stays 1; with Current=2 it is
                // 2 either way.
                int currentDesignUnit = Globals.Default.CurrentDesignUnit;

                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit &&
                    Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                {
                    currentDesignUnit = Globals.Default.ToCurrentDesignUnit;
                }

                // Only these two presets reload the catalogue from the repository. For any other
                // preset, the existing AnchorGroups content is searched unchanged.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Tensionless ||
                    (Globals.Default.SelectedDesignPreset == DesignPresets.ObvivelCarb))
                {
                    // Rows are requested for the selected design method, the current culture and
                    // the FastenerTracking prefix as an int. If SelectedDesignMethod has no value,
                    // .Value throws, the catch runs and the method returns null.
                    var anchorTreeDatas = _anchorRepository.GetAnchorTreeData(
                        Globals.Default.SelectedDesignMethod.Value,
                        Globals.Default.CurrentCulture, (int)PresetPrefix.FastenerTracking);

                    // Each flat row becomes one AnchorSize. Nullable ids, diameter and embedment
                    // default to 0. MaterialGrade is the localized text for the current culture,
                    // so the grade comparisons below compare against localized strings.
                    anchors = new ObservableCollection<BusinessLogic.BusinessObjects.AnchorTree.AnchorSize>(
                         anchorTreeDatas.Select(item => new AnchorSize
                         {
                             AnchorFamilyName = item.AnchorFamily,
                             AnchorFamilyId = item.AnchorFamilyId,

                             AnchorGroupId = item.AnchorGroupId,
                             AnchorGroupName = item.AnchorGroup,

                             AnchorTypeId = item.AnchorTypeID,
                             AnchorTypeName = item.AnchorType,

                             AnchorBrandId = item.AnchorBrandId,
                             AnchorBrand = item.AnchorBrand,

                             ConnectionStyleId = item.ConnectionStyleId,
                             Style = item.Style,

                             MaterialID = item.MaterialID ?? 0,
                             MaterialSteelID = item.MaterialSteelID ?? 0,

                             MaterialGrade = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialGrade"),
                             Material = item.Material,

                             Diameter = item.Diameter ?? 0,
                             Embedement = item.Embedment ?? 0,
                             AnchorDisplaySize = item.AnchorDisplaySize,

                             InsertFamilyId = item.InsertFamilyId ?? 0,
                             InsertFamilyName = item.InsertFamilyName
                         }));
                    // The grouped result replaces AnchorGroups, so every search below sees only
                    // the rows just loaded.
                    AnchorGroups = anchors.GetAnchorGroupsData();
                }


                // Searching stops here when AnchorGroups is empty, so selectedItem stays null.
                if (AnchorGroups.Count > 0)
                {
                    // Flattens every size in the tree and keeps those in the selected group. The
                    // non-imperial branches for groups 2, 1 and 3 search this list. Where keeps
                    // the original order, so searching it or the full tree with a group-id test
                    // returns the same first entry.
                    var anchorData = AnchorGroups.SelectMany(x => x.AnchorType)
                   .SelectMany(x => x.AnchorConnectionstyles)
                   .SelectMany(x => x.AnchorMaterials)
                   .SelectMany(x => x.AnchorSizes)
                .Where(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId)
                .ToList().ToObservableCollectionFromList<AnchorSize, AnchorSize>();

                    // Both unit branches for group 2 use the same predicate and differ only in the
                    // source list. Because that predicate also tests the group id, they return the
                    // same entry. Note that the size's MaterialID is compared with the insert
                    // material's MaterialSteelID.
                    if (obj.SelectedAnchor.AnchorGroupId == 2)
                    {
                        // Searches the whole flattened tree. The group-id test in the predicate
                        // makes the result equal to a search over anchorData.
                        if (currentDesignUnit == (int)eDesignUnit.Imperial)
                        {
                            var dataD = AnchorGroups.SelectMany(x => x.AnchorType)
                  .SelectMany(x => x.AnchorConnectionstyles)
                  .SelectMany(x => x.AnchorMaterials)
                  .SelectMany(x => x.AnchorSizes).ToList();
                            // The size matches on the insert's nominal diameter text rather than
                            // on SelectedAnchorSize. A null SelectedHnom makes the embedment
                            // operand null through ?., so the comparison does not throw.
                            selectedItem = dataD.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                              x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                              x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                              x.Embedement == obj.SelectedHnom?.Value &&
                                              x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID);
                        }
                        else
                        {
                            selectedItem = anchorData.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                           x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                           x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                           x.Embedement == obj.SelectedHnom?.Value &&
                                           x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID);
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 1)
                    {
                        // If SelectedAnchorSize is null, this test is false and control reaches
                        // the next test. That test reads ConnectionStyleID directly, so the
                        // exception is caught and the method returns null.
                        if (obj.SelectedAnchorSize?.ConnectionStyleID == 2)
                        {
                            if (currentDesignUnit == (int)eDesignUnit.Imperial)
                            {
                                // The display size is normalised before comparing when it contains
                                // "coupler". For example, "M16 coupler (long)" splits at '(' to
                                // "M16 coupler ", loses "coupler" and is trimmed to "M16".
                                // Otherwise the text is compared as is. This branch also requires
                                // both MaterialSteelID and MaterialGrade of the insert material.
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                    .SelectMany(x => x.AnchorConnectionstyles)
                                    .SelectMany(x => x.AnchorMaterials)
                                    .SelectMany(x => x.AnchorSizes)
                                    .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                        x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                        x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                                                        x.Embedement == obj.SelectedHnom?.Value &&
                                                        x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                                                        x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade &&
                                                        x.AnchorDisplaySize == ((obj.SelectedAnchorSize.AnchorDisplaySize.IndexOf("coupler") != -1) ? obj.SelectedAnchorSize.AnchorDisplaySize.Split('(')[0].Replace("coupler", string.Empty).Trim() : obj.SelectedAnchorSize.AnchorDisplaySize));
                            }
                            else
                            {
                                // The metric counterpart compares the insert's nominal diameter
                                // instead of the anchor size text, and it does not check
                                // MaterialGrade.
                                selectedItem = anchorData.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId
                                   && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID
                                   && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID
                                   && x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID
                                   && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter
                                   && x.Embedement == obj.SelectedHnom?.Value);
                            }
                        }
                        else if (obj.SelectedAnchor.AnchorGroupId == 1 && obj.SelectedAnchorSize.ConnectionStyleID != 2)
                        {
                            // For group 1 with any other connection style, matching uses
                            // SelectedAnchorMaterial, both its grade and its MaterialID, instead
                            // of the insert material type.
                            if (currentDesignUnit == (int)eDesignUnit.Imperial)
                            {

                                // Materialises the flattened sizes before searching. The predicate
                                // is identical to the metric branch below, so the two branches
                                // differ only in how the sequence is enumerated.
                                var data = AnchorGroups.SelectMany(x => x.AnchorType)
                                   .SelectMany(x => x.AnchorConnectionstyles)
                                   .SelectMany(x => x.AnchorMaterials)
                                   .SelectMany(x => x.AnchorSizes).ToList();
                                selectedItem = data.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                        x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                        x.Embedement == obj.SelectedHnom?.Value &&
                                                        x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                                                        x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize &&
                                                        x.MaterialGrade == obj.SelectedAnchorMaterial.MaterialGrade &&
                                                        x.MaterialID == obj.SelectedAnchorMaterial.MaterialID);

                            }
                            else
                            {
                                // Same predicate as the imperial branch, applied directly to the
                                // lazy flattened sequence.
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                 .SelectMany(x => x.AnchorConnectionstyles)
                                 .SelectMany(x => x.AnchorMaterials)
                                 .SelectMany(x => x.AnchorSizes)
                                 .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                        x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                        x.Embedement == obj.SelectedHnom?.Value &&
                                                        x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                                                        x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize &&
                                                        x.MaterialGrade == obj.SelectedAnchorMaterial.MaterialGrade &&
                                                        x.MaterialID == obj.SelectedAnchorMaterial.MaterialID);
                            }
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 3
                        && (obj.SelectedAnchor.AnchorFamilyID == 20
                            || obj.SelectedAnchor.AnchorFamilyID == 36
                            || obj.SelectedAnchor.AnchorFamilyID == 37
                            || obj.SelectedAnchor.AnchorFamilyID == 38
                            || obj.SelectedAnchor.AnchorFamilyID == 72))
                    {
                        // This branch covers group 3 only for the listed family ids; other group 3
                        // families fall through to the SelectedAnchorSize branch.
                        // SelectedHnom.Value is read without ?., so a null SelectedHnom throws,
                        // the exception is caught and null is returned. Both unit branches use the
                        // same predicate.
                        if (currentDesignUnit == (int)eDesignUnit.Imperial)
                        {
                            var data = AnchorGroups.SelectMany(x => x.AnchorType)
                            .SelectMany(x => x.AnchorConnectionstyles)
                            .SelectMany(x => x.AnchorMaterials)
                            .SelectMany(x => x.AnchorSizes).ToList();

                            // On top of the insert size, steel id and embedment, the entry must
                            // belong to the selected insert family.
                            selectedItem = data.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId
                           && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID
                           && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID
                           && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter
                           && x.Embedement == obj.SelectedHnom.Value
                           && x.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId);
                        }
                        else
                            selectedItem = anchorData.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId
                             && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID
                             && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID
                             && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter
                             && x.Embedement == obj.SelectedHnom.Value
                             && x.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId);
                    }
                    else if (obj.SelectedAnchorSize != null)
                    {
                        // This is the fallback for every remaining group and family. If
                        // SelectedAnchorSize is null here, no search runs and selectedItem stays
                        // null.
                        if (currentDesignUnit == (int)eDesignUnit.Imperial)
                        {
                            // When an insert material type is selected, the match is by its grade.
                            // Otherwise it is by SelectedAnchorMaterial.MaterialID. In both cases
                            // the display size comes from SelectedAnchorSize without the coupler
                            // normalisation.
                            if (obj.SelectedInsertMaterialType != null)
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                .SelectMany(x => x.AnchorConnectionstyles)
                                .SelectMany(x => x.AnchorMaterials)
                                .SelectMany(x => x.AnchorSizes)
                                .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId
                               && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID
                               && x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade
                               && x.Embedement == obj.SelectedHnom.Value
                               && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                            else
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                 .SelectMany(x => x.AnchorConnectionstyles)
                                 .SelectMany(x => x.AnchorMaterials)
                                 .SelectMany(x => x.AnchorSizes)
                                 .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId
                                 && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID
                                 && x.MaterialID == obj.SelectedAnchorMaterial.MaterialID
                                 && x.Embedement == obj.SelectedHnom.Value
                                 && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                        }
                        else
                        {
                            // The metric fallback requires both the grade and the steel id of the
                            // insert material type, and it reads SelectedInsertMaterialType
                            // without a null check. If that type is null, the catch returns null.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                .SelectMany(x => x.AnchorConnectionstyles)
                                .SelectMany(x => x.AnchorMaterials)
                                .SelectMany(x => x.AnchorSizes)
                                .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId
                                && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID
                                && x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade
                                && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID
                                && x.Embedement == obj.SelectedHnom.Value
                                && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The asynchronous log call is not awaited. The exception is swallowed and the
                // method returns null.
                _applicationLogger.ErrorAsync($"Error while run GetSelectedItemDetails()", ex);
            }
            return selectedItem;
        }
    }
}
