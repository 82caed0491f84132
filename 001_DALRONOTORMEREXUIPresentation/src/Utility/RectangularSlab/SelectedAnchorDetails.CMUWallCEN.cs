/*
 * Finds the catalogue anchor-size entry that matches the current selections on a masonry wall
 * object. It resolves the repository and logger if they are not set, works out the effective
 * design unit, and under one preset rebuilds the cached AnchorGroups tree from the repository. It
 * then flattens the group, type, connection style, material and size levels and returns the first
 * size whose fields equal the selection. The fields compared depend on anchor group, connection
 * style and unit. AnchorGroups is instance state: a reload here replaces the tree that later calls
 * and the slab variant in this class search.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab
{
    public partial class SelectedAnchorDetails : INotifyPropertyChanged
    {
        /// <summary>
        /// Every read of obj and its selections happens inside the try, so a missing selection that
        /// the chosen branch reads leads to the catch and a null result rather than an exception
        /// for the caller.
        /// </summary>
        public AnchorSize GetSelectedItemDetailsForCEN(CMUWallBusinessObject obj)
        {
            // Mapped catalogue rows are collected here only to be grouped into AnchorGroups. The
            // collection itself is never returned or searched.
            ObservableCollection<AnchorSize> anchorsList = new ObservableCollection<AnchorSize>();
            // Dependencies are resolved lazily, so the instance works even when it was not built
            // through the container.
            if (_anchorRepository is null)
            {
                // These resolutions sit before the try block, so a failure while resolving reaches
                // the caller instead of being logged.
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            if (_applicationLogger is null)
            {
                // The catch block calls _applicationLogger, so it has to be assigned before the
                // try starts.
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }
            // Declared outside the try so the value reaches the return after the catch. An
            // exception inside a search leaves it null because that assignment never completes.
            AnchorSize selectedItem = null;
            try
            {
                // The unit used for the search is normally the current design unit. A pending
                // target unit wins only when it differs from both the temporary unit and the
                // current unit.
                var value = Globals.Default.CurrentDesignUnit;
                // Example: with Current = 1, Temp = 1 and To = 2, To differs from both, so value
                // becomes 2. With Current = 1 and To = Temp = 2, value stays 1. Later branches
                // only tell 1 apart from every other value.
                if ((Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit) &&
                    (Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit))
                {
                    value = Globals.Default.ToCurrentDesignUnit;
                }
                // The catalogue is reloaded only under this preset. Under any other preset the
                // search reuses the AnchorGroups already held by this instance.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CSA)
                {
                    // Design method id and flag are passed as they stand. A null result leaves
                    // AnchorGroups unchanged rather than clearing it.
                    var resultList = _anchorRepository
                    .GetAnchorTreeDataCEN(Globals.Default.SelectedDesignMethod.Value, 1);
                    if (resultList != null)
                    {
                        // Missing ids fall back to 0, and a missing diameter or embedment falls
                        // back to 0.0, so a row without an embedment compares equal to a selected
                        // Hnom of 0.0. MaterialGrade is localised with the culture current at
                        // reload time, and later grade comparisons depend on that text.
                        anchorsList = new ObservableCollection<AnchorSize>
                        (resultList.Select(item => new AnchorSize
                        {
                            AnchorFamilyName = item.AnchorFamily,
                            AnchorFamilyId = item.AnchorFamilyId ?? 0,
                            AnchorGroupId = item.AnchorGroupId ?? 0,
                            AnchorGroupName = item.AnchorGroup,
                            AnchorTypeId = item.AnchorTypeID ?? 0,
                            AnchorTypeName = item.AnchorType,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrand = item.AnchorBrand,
                            ConnectionStyleId = item.ConnectionStyleId ?? 0,
                            Style = item.Style,
                            MaterialID = item.MaterialID ?? 0,
                            MaterialSteelID = item.MaterialSteelID ?? 0,
                            MaterialGrade = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialGrade"),
                            Material = item.Material,
                            Diameter = item.Diameter ?? 0.0,
                            Embedement = item.Embedment ?? 0.0,
                            AnchorDisplaySize = item.AnchorDisplaySize,
                            InsertFamilyId = item.InsertFamilyId ?? 0,
                            InsertFamilyName = item.InsertFamilyName
                        }));
                        // The grouped tree is kept on the instance and feeds every branch below.
                        AnchorGroups = anchorsList.GetAnchorGroupsData();
                    }
                }
                // The flat list below is built eagerly with ToList on every call, even for
                // branches that search the tree. Its Where reads obj.SelectedAnchor, so a missing
                // anchor selection throws there and is caught, as long as the tree holds any
                // sizes.
                if (AnchorGroups.Count > 0)
                {
                    // This flat list is already restricted to the selected anchor group. Searches
                    // used when the unit is not 1 run against it, while unit 1 searches walk the
                    // whole tree and apply the group filter in the predicate. Both see the same
                    // candidates.
                    var anchorsListFlat = AnchorGroups.SelectMany(x => x.AnchorType)
                        .SelectMany(x => x.AnchorConnectionstyles)
                        .SelectMany(x => x.AnchorMaterials)
                        .SelectMany(x => x.AnchorSizes)
                        .Where(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId)
                        .ToList()
                        .ToObservableCollectionFromList();
                    // Match on family, insert display diameter, embedment, and material id against
                    // the insert material's steel id.
                    if (obj.SelectedAnchor.AnchorGroupId == 2)
                    {
                        // Ties are settled by order: SelectMany and Where keep the group, type,
                        // connection style, material, size order, so the tree search and the
                        // flat-list search return the same earliest match.
                        if (value == 1)
                        {
                            // Because && short-circuits, the insert size, Hnom and insert material
                            // are read only for entries that already pass the group and family
                            // tests. If no entry passes them, a null SelectedInsertSize does not
                            // throw.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                            .SelectMany(x => x.AnchorConnectionstyles)
                            .SelectMany(x => x.AnchorMaterials)
                            .SelectMany(x => x.AnchorSizes)
                            .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                            x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                            x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                            x.Embedement == obj.SelectedHnom.Value &&
                            x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID);
                        }
                        else
                        {
                            // Embedment uses exact double equality, so the selected Hnom value
                            // must equal the stored catalogue value exactly. For example, 3.25
                            // against 3.2500001 does not match.
                            selectedItem = anchorsListFlat.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                            x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                            x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                            x.Embedement == obj.SelectedHnom.Value &&
                            x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID);
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 1 &&
                        obj.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        // For group 1 with a null SelectedAnchorSize, the condition above throws
                        // and ends in the catch. For other groups, the && stops before
                        // SelectedAnchorSize is read.
                        if (value == 1)
                        {
                            // The imperial search takes the size from the anchor size's display
                            // text and requires both the steel id and the grade of the insert
                            // material.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                            .SelectMany(x => x.AnchorConnectionstyles)
                            .SelectMany(x => x.AnchorMaterials)
                            .SelectMany(x => x.AnchorSizes)
                            .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                            x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                            x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                            x.Embedement == obj.SelectedHnom.Value &&
                            x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                            x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade &&
                            x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                        }
                        else
                        {
                            // The metric search takes the size from the insert's nominal diameter
                            // instead. The null-conditional reads mean a missing insert material
                            // does not throw here, and those two comparisons run against null.
                            selectedItem = anchorsListFlat.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                            x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                            (x.MaterialSteelID == obj.SelectedInsertMaterialType?.MaterialSteelID) &&
                            (x.MaterialGrade == obj.SelectedInsertMaterialType?.MaterialGrade) &&
                            (x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID) &&
                            (x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter) &&
                            (x.Embedement == obj.SelectedHnom.Value));
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 1 &&
                        obj.SelectedAnchorSize.ConnectionStyleID != 2)
                    {
                        // Connection styles other than 2 compare no insert fields at all, only the
                        // anchor size, the embedment and, in imperial units, the anchor material
                        // grade.
                        if (value == 1)
                        {
                            // Reads SelectedAnchorMaterial, which must be set once an entry passes
                            // the group, family, embedment, style and size tests.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                            .SelectMany(x => x.AnchorConnectionstyles)
                            .SelectMany(x => x.AnchorMaterials)
                            .SelectMany(x => x.AnchorSizes)
                            .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                            x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                            x.Embedement == obj.SelectedHnom.Value &&
                            x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                            x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize &&
                            x.MaterialGrade == obj.SelectedAnchorMaterial.MaterialGrade);
                        }
                        else
                        {
                            // The metric variant drops the material comparison, so the first entry
                            // matching family, embedment, style and size is returned whatever its
                            // material.
                            selectedItem = anchorsListFlat.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                            x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                            x.Embedement == obj.SelectedHnom.Value &&
                            x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                            x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                        }
                    }
                    else if (obj.SelectedAnchorSize != null)
                    {
                        // This branch is tested before the group 3 one, so any group other than 1
                        // or 2 with a selected anchor size, group 3 included, is searched here.
                        // The group 3 insert-family search runs only when SelectedAnchorSize is
                        // null.
                        if (value == 1)
                        {
                            // Without an insert material type, matching falls back to the anchor
                            // material id instead of the grade.
                            if (obj.SelectedInsertMaterialType != null)
                            {
                                // Matches on the insert material grade alone. Entries differing
                                // only in steel id are not told apart, and the earliest one wins.
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                .SelectMany(x => x.AnchorConnectionstyles)
                                .SelectMany(x => x.AnchorMaterials)
                                .SelectMany(x => x.AnchorSizes)
                                .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade &&
                                x.Embedement == obj.SelectedHnom.Value &&
                                x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                            }
                            else
                            {
                                // Here SelectedAnchorMaterial must be set. It is read as soon as
                                // an entry passes the group and family tests.
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                .SelectMany(x => x.AnchorConnectionstyles)
                                .SelectMany(x => x.AnchorMaterials)
                                .SelectMany(x => x.AnchorSizes)
                                .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                x.MaterialID == obj.SelectedAnchorMaterial.MaterialID &&
                                x.Embedement == obj.SelectedHnom.Value &&
                                x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                            }
                        }
                        else
                        {
                            // In other units the anchor material id is always used, whether or not
                            // an insert material is selected.
                            selectedItem = anchorsListFlat.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                            x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                            x.MaterialID == obj.SelectedAnchorMaterial.MaterialID &&
                            x.Embedement == obj.SelectedHnom.Value &&
                            x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 3)
                    {
                        // Any other family in this group reaches no search, and selectedItem stays
                        // null.
                        if (obj.SelectedAnchor.AnchorFamilyID == 20 ||
                            obj.SelectedAnchor.AnchorFamilyID == 36 ||
                            obj.SelectedAnchor.AnchorFamilyID == 37 ||
                            obj.SelectedAnchor.AnchorFamilyID == 38 ||
                            obj.SelectedAnchor.AnchorFamilyID == 72)
                        {
                            // These families also require the insert family to match.
                            // SelectedInsertMaterialType, SelectedInsertSize, and
                            // SelectedInsertFamilyType must all be set.
                            if (value == 1)
                            {
                                // Besides the fields used for group 2, the entry's insert family
                                // must equal the selected insert family type. Because of the
                                // short-circuit, SelectedInsertFamilyType is read only after the
                                // other five tests pass.
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                    .SelectMany(x => x.AnchorConnectionstyles)
                                    .SelectMany(x => x.AnchorMaterials)
                                    .SelectMany(x => x.AnchorSizes)
                                    .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                    x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                    x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                                    x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                    x.Embedement == obj.SelectedHnom.Value &&
                                    x.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId);
                            }
                            else
                            {
                                // Same predicate as the unit 1 search, run over the pre-filtered
                                // flat list, so both return the same entry.
                                selectedItem = anchorsListFlat.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                                x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                x.Embedement == obj.SelectedHnom.Value &&
                                x.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The logger call is not awaited. After a failure null is returned.
                _applicationLogger.ErrorAsync("Error while run GetSelectedItemDetailsCEN()", ex);
            }
            // If no branch runs, or AnchorGroups is empty, null is returned. A branch
            // that finds no match stores null, and the null-forgiving operator does not prevent
            // that.
            return selectedItem!;
        }
    }
}
