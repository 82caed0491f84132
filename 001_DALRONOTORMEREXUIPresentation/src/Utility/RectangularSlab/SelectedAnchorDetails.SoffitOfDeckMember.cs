/*
 * Finds the AnchorSize entry that matches the anchor the user picked for a soffit-of-deck-member
 * design. It fills _anchorRepository and _applicationLogger through the service locator when they
 * are unset. Under one design preset it rebuilds the shared AnchorGroups hierarchy from the
 * repository's soffit anchor data; under any other preset it searches whatever AnchorGroups
 * already holds. It then filters the sizes with criteria that depend on the selected anchor group,
 * connection style and inserts, and returns the first match, or null.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using System.ComponentModel;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;
using System;
using System.Linq;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;

namespace DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab;

public partial class SelectedAnchorDetails : INotifyPropertyChanged
{
    /// <summary>
    /// To get Selected Anchor Item 
    /// </summary>
    public AnchorSize GetSelectedItemDetailsSODM(SoffitOfDeckMemberBusinessObject obj)
    {
        // Only the preset branch below fills this collection; it then feeds the rebuild of
        // AnchorGroups.
        var connectorsList = new ObservableCollection<AnchorSize>();
        if (_anchorRepository == null)
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();

        // The logger is resolved before the try block because the catch handler below needs it.
        if (_applicationLogger == null)
            _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        // Every search below assigns this variable only through FirstOrDefault, so it stays null
        // when no branch runs or no size matches.
        AnchorSize selectedItem = null;
        try
        {
            // The unit code starts as the current design unit and changes only when a unit switch
            // is pending. For example, Current=1, To=2, Temp=1 gives 2, while To equal to Temp
            // keeps Current.
            var unitsValue = Globals.Default.CurrentDesignUnit;
            if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
            {
                // When the current unit already equals the target unit, assigning it again would
                // change nothing, so it is skipped.
                if (Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                    unitsValue = Globals.Default.ToCurrentDesignUnit;
            }

            // AnchorGroups is reloaded only for this preset; every other preset searches the
            // groups left from an earlier load.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.Composite_Slab_ACI_CMH8)
            {
                // A null result leaves AnchorGroups unchanged, and the search below uses its
                // earlier contents.
                var resultanchorData = _anchorRepository.GetSoffitAnchorData(Globals.Default.SelectedDesignMethod.Value);
                if (resultanchorData != null)
                {
                    // Each repository row becomes one AnchorSize. Missing ids default to 0, a
                    // missing approval date to DateTime.MinValue, and a missing sort diameter to
                    // 0.0. Names are localized to the current culture by a key for each field.
                    connectorsList = new ObservableCollection<AnchorSize>(resultanchorData.Select(item => new AnchorSize
                    {
                        AnchorFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorFamily"),
                        AnchorFamilyId = item.AnchorFamilyID ?? 0,
                        AnchorGroupId = item.AnchorGroupId ?? 0,
                        AnchorGroupName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorGroup"),
                        AnchorTypeId = item.AnchorTypeID ?? 0,
                        AnchorTypeName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorType"),
                        AnchorBrandId = item.AnchorBrandId ?? 0,
                        AnchorBrand = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "AnchorBrand"),
                        ConnectionStyleId = item.ConnectionStyleId ?? 0,
                        Style = item.Style,
                        MaterialID = item.MaterialID ?? 0,
                        MaterialSteelID = item.MaterialSteelID ?? 0,
                        MaterialGrade = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MaterialGrade"),
                        Material = item.Material,
                        Diameter = item.Diameter,
                        Embedement = item.Embedment ?? 0,
                        AnchorDisplaySize = item.AnchorDisplaySize,
                        InsertFamilyId = item.InsertFamilyId ?? 0,
                        InsertFamilyName = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "InsertFamilyName"),
                        ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                        AnchorSortDiameter = item.AnchorSortDiameter ?? 0.0
                    }));

                    // The flat list is regrouped into the hierarchy that the queries below walk:
                    // group, AnchorType, AnchorConnectionstyles, AnchorMaterials, AnchorSizes.
                    AnchorGroups = connectorsList.GetAnchorGroupsData();
                }
            }
            // With no groups loaded, no search runs and the method returns null.
            if (AnchorGroups.Count > 0)
            {
                // Flattens every size in the hierarchy and keeps only those in the selected anchor
                // group. Each "else" branch below filters this narrowed set.
                var query = from t in AnchorGroups.SelectMany(x => x.AnchorType)
                            from cs in t.AnchorConnectionstyles
                            from am in cs.AnchorMaterials
                            from anchorSize in am.AnchorSizes
                            where anchorSize.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId
                            select anchorSize;

                // The query runs once here, so the "else" branches search a fixed collection
                // rather than walking the hierarchy again.
                ObservableCollection<AnchorSize> list = query.ToList().ToObservableCollectionFromList<AnchorSize, AnchorSize>();

                // Group 2 is matched by family, steel material and insert nominal diameter.
                // Embedment and connection style play no part.
                if (obj.SelectedAnchor.AnchorGroupId == 2)
                {
                    // Unit code 1 searches the full hierarchy again. Other unit codes search the
                    // pre-filtered list with the same criteria, so the two paths differ only in
                    // their source.
                    if (unitsValue == 1)
                    {
                        selectedItem = (from t in AnchorGroups.SelectMany(x => x.AnchorType)
                                        from cs in t.AnchorConnectionstyles
                                        from am in cs.AnchorMaterials
                                        from anchorSize in am.AnchorSizes
                                        where anchorSize.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && anchorSize.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && anchorSize.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && anchorSize.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter
                                        select anchorSize).FirstOrDefault();
                    }
                    else
                    {
                        // The group filter here repeats the one already applied when the list was
                        // built.
                        selectedItem = (from item in list
                                        where item.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && item.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && item.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && item.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter
                                        select item).FirstOrDefault();
                    }
                }
                else if (obj.SelectedAnchor.AnchorGroupId == 1 && obj.SelectedAnchorSize.ConnectionStyleID == 2)
                {
                    // Group 1 with connection style 2 also matches embedment, material grade and
                    // steel material. When SelectedHnom is null, the "?." operator compares each
                    // Embedement with null instead of throwing.
                    if (unitsValue == 1)
                    {
                        selectedItem = (from t in AnchorGroups.SelectMany(x => x.AnchorType)
                                        from cs in t.AnchorConnectionstyles
                                        from am in cs.AnchorMaterials
                                        from anchorSize in am.AnchorSizes
                                        where anchorSize.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && anchorSize.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && anchorSize.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && anchorSize.Embedement == obj.SelectedHnom?.Value && anchorSize.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && anchorSize.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && anchorSize.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                        select anchorSize).FirstOrDefault();

                    }
                    else
                    {
                        // Same criteria as the hierarchy search above, applied to the
                        // group-filtered list.
                        selectedItem = (from item in list
                                        where item.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && item.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && item.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && item.Embedement == obj.SelectedHnom?.Value && item.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && item.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && item.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                        select item).FirstOrDefault();
                    }
                }
                else if (obj.SelectedAnchor.AnchorGroupId == 1 && obj.SelectedAnchorSize.ConnectionStyleID != 2)
                {

                    // Group 1 with any other connection style matches on embedment, connection
                    // style and display size only. Material type and grade play no part.
                    if (unitsValue == 1)
                    {
                        selectedItem = (from t in AnchorGroups.SelectMany(x => x.AnchorType)
                                        from cs in t.AnchorConnectionstyles
                                        from am in cs.AnchorMaterials
                                        from anchorSize in am.AnchorSizes
                                        where anchorSize.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && anchorSize.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && anchorSize.Embedement == obj.SelectedHnom?.Value && anchorSize.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && anchorSize.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                        select anchorSize).FirstOrDefault();
                    }
                    else
                    {
                        // Same criteria as the hierarchy search above, run on the pre-filtered
                        // list.
                        selectedItem = (from item in list
                                        where item.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && item.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && item.Embedement == obj.SelectedHnom?.Value && item.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && item.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                        select item).FirstOrDefault();
                    }

                }
                else if (obj.SelectedAnchorSize != null)
                {
                    // Reached only by sizes outside group 2 and group 1, and only when
                    // SelectedAnchorSize is set. Embedment and display size come from the selected
                    // size.
                    if (unitsValue == 1)
                    {
                        // When an insert material type is chosen, its grade and steel id narrow
                        // the match. Without it, only the anchor material id is used.
                        if (obj.SelectedInsertMaterialType != null)
                        {
                            selectedItem = (from t in AnchorGroups.SelectMany(x => x.AnchorType)
                                            from cs in t.AnchorConnectionstyles
                                            from am in cs.AnchorMaterials
                                            from anchorSize in am.AnchorSizes
                                            where anchorSize.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && anchorSize.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && anchorSize.MaterialID == obj.SelectedAnchorMaterial.MaterialID && anchorSize.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && anchorSize.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && anchorSize.Embedement == obj.SelectedHnom?.Value && anchorSize.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                            select anchorSize).FirstOrDefault();
                        }
                        else
                        {
                            // Without an insert material type, the match uses group, family,
                            // anchor material id, embedment and display size.
                            selectedItem = (from t in AnchorGroups.SelectMany(x => x.AnchorType)
                                            from cs in t.AnchorConnectionstyles
                                            from am in cs.AnchorMaterials
                                            from anchorSize in am.AnchorSizes
                                            where anchorSize.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && anchorSize.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && anchorSize.MaterialID == obj.SelectedAnchorMaterial.MaterialID && anchorSize.Embedement == obj.SelectedHnom?.Value && anchorSize.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                            select anchorSize).FirstOrDefault();
                        }
                    }
                    else
                    {
                        // Same choice as in the unit-1 path: grade and steel id are added only
                        // when an insert material type exists.
                        if (obj.SelectedInsertMaterialType != null)
                        {
                            // Same seven conditions as the hierarchy search, applied to the list.
                            selectedItem = (from item in list
                                            where item.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && item.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && item.MaterialID == obj.SelectedAnchorMaterial.MaterialID && item.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && item.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && item.Embedement == obj.SelectedHnom?.Value && item.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                            select item).FirstOrDefault();
                        }
                        else
                        {
                            // Same five conditions as the hierarchy search without an insert
                            // material type.
                            selectedItem = (from item in list
                                            where item.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && item.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && item.MaterialID == obj.SelectedAnchorMaterial.MaterialID && item.Embedement == obj.SelectedHnom?.Value && item.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize
                                            select item).FirstOrDefault();

                        }

                    }
                }
                else if (obj.SelectedAnchor.AnchorGroupId == 3)
                {
                    // The group 3 branch is reached only when SelectedAnchorSize is null, because
                    // the branch above handles every non-null size. Within it, only the listed
                    // family ids are matched; any other family leaves selectedItem null.
                    if (obj.SelectedAnchor.AnchorFamilyID == 20 || obj.SelectedAnchor.AnchorFamilyID == 36 || obj.SelectedAnchor.AnchorFamilyID == 37 || obj.SelectedAnchor.AnchorFamilyID == 38 || obj.SelectedAnchor.AnchorFamilyID == 72)
                    {
                        // Group 3 inserts also have to match the selected insert family and the
                        // insert's nominal diameter instead of an anchor size.
                        if (unitsValue == 1)
                        {
                            // The display size is compared with the insert's
                            // DisplayNominalDiameter, because this branch runs only when
                            // SelectedAnchorSize is null.
                            selectedItem = (from t in AnchorGroups.SelectMany(x => x.AnchorType)
                                            from cs in t.AnchorConnectionstyles
                                            from am in cs.AnchorMaterials
                                            from anchorSize in am.AnchorSizes
                                            where anchorSize.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && anchorSize.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && anchorSize.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && anchorSize.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && anchorSize.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId
                                            select anchorSize).FirstOrDefault();
                        }
                        else
                        {
                            // Same five conditions as the hierarchy search, applied to the
                            // group-filtered list.
                            selectedItem = (from item in list
                                            where item.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && item.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && item.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && item.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && item.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId
                                            select item).FirstOrDefault();
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception while loading or filtering, such as an unset selection that a
            // criterion reads, is logged here. Nothing is rethrown.
            _applicationLogger.ErrorAsync("Error while run GetSelectedItemDetailsSODM()", ex);
        }
        // When no branch assigns selectedItem, or when an exception is caught, the caller gets null.
        return selectedItem;

    }
}
