/*
 * Looks up one catalog anchor size that matches the base-mounted selections held in a
 * BaseMountedBusinessObject. The method fills the repository and logger fields if they are unset
 * and picks the design unit to match in. Under the base-mounted preset it rebuilds the shared
 * AnchorGroups tree from the repository. It then picks one matching branch from the anchor group
 * id, the connection style and which selections are set, and takes the first catalog size whose
 * fields equal them. A missing selection or an empty tree ends in a null result, and any exception
 * is logged and also gives null.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab
{
    public partial class SelectedAnchorDetails : INotifyPropertyChanged
    {
        /// <summary>
        /// Finds the catalog anchor size matching the selections in obj and returns it; a call
        /// with no match returns null.
        /// </summary>
        public AnchorSize GetSelectedItemDetailsBME(BaseMountedBusinessObject obj)
        {
            // Starts empty and is filled only in the base-mounted preset branch; under any other
            // preset it is never read, and matching runs on the stored AnchorGroups tree instead.
            var data = new ObservableCollection<AnchorSize>();

            // The dependencies are resolved lazily through the service locator and only when they
            // have not been set, so a value set before the call is kept.
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            // The logger is resolved before the try block because the catch block calls it;
            // resolving it inside the try could leave it unset when an exception needs logging.
            if (_applicationLogger is null)
            {
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }

            // Stays null unless one of the branches below assigns it, so every path that matches
            // nothing ends with a null return.
            AnchorSize selectedItem = null;
            try
            {
                // Holds the unit code compared with 1 in every branch below; any value other than
                // 1 sends matching to the group subset in resultForinsertGroup.
                var unit = Globals.Default.CurrentDesignUnit;

                // The target unit wins only while a unit switch is pending, that is, when it
                // differs from both the temporary unit and the current unit. Otherwise the current
                // design unit is used for matching.
                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit
                    && Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                {
                    // Example: with current unit 2, temporary unit 2 and target unit 1, both tests
                    // hold and matching uses 1. If the target equals the temporary unit, the
                    // current unit is kept.
                    unit = Globals.Default.ToCurrentDesignUnit;
                }

                // The catalog is reloaded only for the base-mounted preset. Under any other
                // preset, AnchorGroups from an earlier call is reused, so it must already be
                // non-null before this method runs under another preset.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Anchor_BME)
                {
                    // The last argument 1 is passed through unchanged to the repository. Nullable
                    // catalog ids, diameter and embedment become 0, so a catalog row without an
                    // embedment can only match an hnom of 0.
                    data = new ObservableCollection<AnchorSize>(_anchorRepository.GetAnchorTreeData(Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture, 1).Select(item =>
                    {
                        // Builds one AnchorSize per repository row. MaterialGrade is read through
                        // the culture lookup, so the grade comparisons below compare text in the
                        // current culture.
                        return new AnchorSize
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
                        };
                    }));
                    // This replaces the stored group tree. Every branch below matches against this
                    // tree, not against the flat list in data.
                    AnchorGroups = data.GetAnchorGroupsData();
                }

                // With an empty tree no branch runs, and null is returned.
                if (AnchorGroups.Count > 0)
                {
                    // These are only the sizes of the selected anchor group, flattened out of
                    // group, type, connection style and material. When unit is 1, the branches
                    // below search the whole tree again with the group id as a condition, so both
                    // routes look in the same subset.
                    var resultList = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId).ToList();

                    // A separate collection built from resultList; every non-unit-1 branch
                    // searches this copy, and the unit-1 branches do not use it.
                    var resultForinsertGroup = resultList.ToObservableCollectionFromList<AnchorSize, AnchorSize>();

                    // Group 2 matches on the insert's nominal diameter and hnom rather than the
                    // anchor size's display text; the material is matched by comparing the catalog
                    // MaterialID with the selected insert's MaterialSteelID.
                    if (obj.SelectedAnchor.AnchorGroupId == 2)
                    {
                        // The branches are tried in order: group 2, then group 1 by connection
                        // style, then any group with a selected size, then group 3 with no
                        // selected size.
                        if (unit == 1)
                        {
                            // Every condition is an exact equality, including the numeric
                            // embedment against hnom, so values converted from another unit must
                            // equal the catalog values exactly. FirstOrDefault takes the first
                            // match in tree order and gives null when nothing matches.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes)
                                                              .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                  x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                  x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                                                                  x.Embedement == obj.SelectedHnom.Value &&
                                                                                  x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID);
                        }
                        else
                        {
                            // A catalog row matches only if both its MaterialSteelID and its
                            // MaterialID equal the selected insert material's MaterialSteelID.
                            selectedItem = resultForinsertGroup.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                   x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                   x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                                                                                   x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                                                                   x.Embedement == obj.SelectedHnom.Value &&
                                                                                   x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID);
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 1 && obj.SelectedAnchorSize.ConnectionStyleID == (int)DesignConnectionStyle.CouplerThreadedBar)
                    {
                        // The enclosing condition reads SelectedAnchorSize.ConnectionStyleID, so a
                        // group-1 selection without an anchor size throws here, and the catch
                        // returns null.
                        if (unit == 1)
                        {
                            // The selected display size is compared only after the coupler part is
                            // removed when it contains the lowercase word "coupler". Example: "M16
                            // coupler (x)" is split at "(" to give "M16 coupler ", the word is
                            // removed to give "M16  ", and Trim leaves "M16". A size without that
                            // word is compared as it is.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes)
                                                              .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                  x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                  x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                                                                                  x.Embedement == obj.SelectedHnom.Value &&
                                                                                  x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                                                                                  x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade &&
                                                                                  x.AnchorDisplaySize == (obj.SelectedAnchorSize.AnchorDisplaySize.IndexOf(("coupler")) != -1 ?
                                                                                                              obj.SelectedAnchorSize.AnchorDisplaySize.Split('(')[0].Replace("coupler", string.Empty).Trim() :
                                                                                                              obj.SelectedAnchorSize.AnchorDisplaySize));
                        }
                        else
                        {
                            // Outside unit 1, the coupler case matches the insert's nominal
                            // diameter text instead of the stripped anchor display size, and it
                            // does not compare the material grade.
                            selectedItem = resultForinsertGroup.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                   x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                   x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                                                                                   x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                                                                                   x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                                                                   x.Embedement == obj.SelectedHnom.Value);
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 1 && obj.SelectedAnchorSize.ConnectionStyleID != (int)DesignConnectionStyle.CouplerThreadedBar)
                    {
                        // This test is the complement of the coupler test, so every group-1
                        // selection that has an anchor size reaches one of these two branches.
                        if (unit == 1)
                        {
                            // The null-conditional reads turn a missing selection into a null
                            // comparison instead of an exception. If SelectedAnchorMaterial is
                            // null, for example, only catalog rows whose MaterialGrade is also
                            // null can match.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes)
                                                              .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor?.AnchorGroupId &&
                                                                                  x.AnchorFamilyId == obj.SelectedAnchor?.AnchorFamilyID &&
                                                                                  x.Embedement == obj.SelectedHnom?.Value &&
                                                                                  x.ConnectionStyleId == obj.SelectedAnchorSize?.ConnectionStyleID &&
                                                                                  x.AnchorDisplaySize == obj.SelectedAnchorSize?.AnchorDisplaySize &&
                                                                                  x.MaterialGrade == obj.SelectedAnchorMaterial?.MaterialGrade);
                        }
                        else
                        {
                            // Only the material grade is read null-conditionally here. A null
                            // SelectedAnchor, SelectedHnom or SelectedAnchorSize still throws and
                            // ends in the catch.
                            selectedItem = resultForinsertGroup.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                   x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                   x.Embedement == obj.SelectedHnom.Value &&
                                                                                   x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID &&
                                                                                   x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize &&
                                                                                   x.MaterialGrade == obj.SelectedAnchorMaterial?.MaterialGrade);
                        }
                    }
                    else if (obj.SelectedAnchorSize != null)
                    {
                        // This branch takes every group other than 1 and 2 whose anchor size is
                        // set, including group 3, so the group-3 branch below runs only when
                        // SelectedAnchorSize is null.
                        if (unit == 1)
                        {
                            // When an insert material is selected, matching is on its grade.
                            // Otherwise it is on the anchor material's id. With other units only
                            // the anchor material's id is used, so SelectedAnchorMaterial must be
                            // set there.
                            if (obj.SelectedInsertMaterialType is not null)
                            {
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes)
                                                              .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                  x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                  x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade &&
                                                                                  x.Embedement == obj.SelectedHnom.Value &&
                                                                                  x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                            }
                            else
                            {
                                // This search reads SelectedAnchorMaterial.MaterialID directly, so
                                // a null anchor material here throws and gives a null result
                                // through the catch.
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes)
                                                              .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                  x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                  x.MaterialID == obj.SelectedAnchorMaterial.MaterialID &&
                                                                                  x.Embedement == obj.SelectedHnom.Value &&
                                                                                  x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                            }
                        }
                        else
                        {
                            // The same conditions as the unit-1 anchor-material search, run over
                            // the group subset. An insert material selection, if there is one,
                            // plays no part in this branch.
                            selectedItem = resultForinsertGroup.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                   x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                   x.MaterialID == obj.SelectedAnchorMaterial.MaterialID &&
                                                                                   x.Embedement == obj.SelectedHnom.Value &&
                                                                                   x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 3)
                    {
                        // Only these five family ids of group 3 are searched; any other group-3
                        // family with no selected size leaves selectedItem null.
                        if (obj.SelectedAnchor.AnchorFamilyID == 20 || obj.SelectedAnchor.AnchorFamilyID == 36 || obj.SelectedAnchor.AnchorFamilyID == 37 || obj.SelectedAnchor.AnchorFamilyID == 38 || obj.SelectedAnchor.AnchorFamilyID == 72)
                        {
                            if (unit == 1)
                            {
                                // Matches on steel material id, insert nominal diameter text, hnom
                                // and insert family id, so SelectedInsertMaterialType,
                                // SelectedInsertSize, SelectedHnom and SelectedInsertFamilyType
                                // must all be set, or the catch returns null.
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes)
                                                                .FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
                                                                                    x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID &&
                                                                                    x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID &&
                                                                                    x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter &&
                                                                                    x.Embedement == obj.SelectedHnom.Value &&
                                                                                    x.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId);
                            }
                            else
                            {
                                // The same five conditions as the unit-1 search, applied to the
                                // group subset, so for an existing group both searches return the
                                // same first match when tree order is kept.
                                selectedItem = resultForinsertGroup.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId &&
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
            catch (Exception e)
            {
                // The log call is not awaited, and any failure, including a null selection on obj,
                // is swallowed here. The caller then receives null.
                _applicationLogger.ErrorAsync($"Error while run GetSelectedItemDetailsBME()", e);
            }

            // Null means no match, an empty tree, a selection that fits no branch, or an exception
            // caught above; callers cannot tell these apart from the return value.
            return selectedItem;
        }
    }
}
