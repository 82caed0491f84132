/*
 * Looks up the single anchor catalogue row that matches a rectangular slab's current anchor
 * selection. When the design preset is Custom or CEN, it loads CEN anchor tree rows from the
 * repository, maps them to AnchorSize objects and rebuilds the shared AnchorGroups hierarchy from
 * them. Otherwise it searches whatever AnchorGroups already holds. It then flattens that hierarchy
 * down to sizes and chooses a match predicate from the selected anchor group id, the connection
 * style id and methodId. The repository and logger fields are resolved lazily on first use, and
 * any exception inside the lookup is logged and turned into a null result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;
using DevExpress.DocumentView;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Office.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpo.DB;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Grid.Native;



namespace DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab
{
    public partial class SelectedAnchorDetails : INotifyPropertyChanged
    {
        
/// <summary>
/// Finds the catalogue entry for the slab's current anchor selection and returns it. When
/// nothing matches, or the lookup throws, null is returned.
/// </summary>
public AnchorSize GetSelectedItemDetailsForCEN(RectangularSlabBusinessObject obj)
        {


            // Only filled in the Custom/CEN branch; when it stays empty, the search below still
            // runs against the AnchorGroups left from earlier calls.
            ObservableCollection<AnchorSize> customAnchorDetails = new ObservableCollection<AnchorSize>();
            // Resolved outside the try block, so a failure here reaches the caller instead of
            // being logged.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            // The logger has to be set before the try block because the catch block calls it.
            if (_applicationLogger == null)
            {
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            }
            AnchorSize selectedItem = null;
            try
            {
                var methodId = Globals.Default.CurrentDesignUnit;

                // methodId switches to ToCurrentDesignUnit only when that value differs from both
                // TempCurrentDesignUnit and CurrentDesignUnit. For example, Current=1, To=2,
                // Temp=1 gives methodId 2, while Current=1, To=2, Temp=2 keeps methodId at 1.
                if(Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit && Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                {
                    methodId = Globals.Default.ToCurrentDesignUnit;
                }
                // For any other preset AnchorGroups is not rebuilt here, so the result depends on
                // what earlier code stored in it.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.Custom || Globals.Default.SelectedDesignPreset == DesignPresets.CEN)
                {
                    // SelectedDesignMethod is read through .Value, so an unset design method
                    // throws and the method returns null through the catch block.
                    var anchorCENTreeData = _anchorRepository.GetAnchorTreeDataCEN(Globals.Default.SelectedDesignMethod.Value, 1);
                    if (anchorCENTreeData != null)
                    {
                        // Every nullable id on a tree row becomes 0, so such a row can only match
                        // a selection whose id is also 0. MaterialGrade is the name localized for
                        // the current culture, and the grade comparisons below depend on that.
                        customAnchorDetails = new ObservableCollection<AnchorSize>(anchorCENTreeData.Select(item => new AnchorSize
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
                            Diameter = item.Diameter ?? 0,
                            Embedement = item.Embedment ?? 0,
                            AnchorDisplaySize = item.AnchorDisplaySize,
                            InsertFamilyId = item.InsertFamilyId ?? 0,
                            InsertFamilyName = item.InsertFamilyName
                        }));
                        // Replacing AnchorGroups changes the hierarchy that later calls search
                        // when the preset is neither Custom nor CEN.
                        AnchorGroups = customAnchorDetails.GetAnchorGroupsData();
                    }
                }
                // With no groups, none of the branches run and null is returned.
                if (AnchorGroups.Count > 0)
                {
                    // Flattens groups, types, connection styles, materials and sizes, keeping only
                    // rows in the selected anchor group. The methodId 1 branches flatten again
                    // without this filter but test the group id in their own predicates, so both
                    // search the same rows in the same order.
                    var customAnchorDetailsData = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId).ToList().ToObservableCollectionFromList();
                    // Group 2 matches on family, the insert's display nominal diameter, embedment
                    // equal to SelectedHnom, and the row's MaterialID against the insert
                    // material's MaterialSteelID. Both methodId paths use the same predicate.
                    if (obj.SelectedAnchor.AnchorGroupId == 2)
                    {
                        if (methodId == 1)
                        {
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && x.Embedement == obj.SelectedHnom.Value && x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID)).FirstOrDefault();
                        }
                        else
                        {
                            selectedItem = customAnchorDetailsData.FirstOrDefault(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && x.Embedement == obj.SelectedHnom.Value && x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID));
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 1 && obj.SelectedAnchorSize.ConnectionStyleID == 2)
                    {
                        if (methodId == 1)
                        {
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => ((x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId) && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && x.Embedement == obj.SelectedHnom.Value && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize)).FirstOrDefault();
                        }
                        else
                        {
                            selectedItem = customAnchorDetailsData.FirstOrDefault(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialSteelID == obj.SelectedInsertMaterialType?.MaterialSteelID && x.MaterialGrade == obj.SelectedInsertMaterialType?.MaterialGrade && x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && x.Embedement == obj.SelectedHnom.Value));
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 1 && obj.SelectedAnchorSize.ConnectionStyleID != 2)
                    {
                        if (methodId == 1)
                        {
                            // When methodId is 1, the anchor material grade is also part of the
                            // match. The other path at line 140 matches on the grade as well.
                            selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.Embedement == obj.SelectedHnom.Value && x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize && x.MaterialGrade == obj.SelectedAnchorMaterial.MaterialGrade)).FirstOrDefault();
                        }
                        else
                        {
                            selectedItem = customAnchorDetailsData.FirstOrDefault(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.Embedement == obj.SelectedHnom.Value && x.ConnectionStyleId == obj.SelectedAnchorSize.ConnectionStyleID && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize && x.MaterialGrade == obj.SelectedAnchorMaterial.MaterialGrade));
                        }
                    }
                    else if (obj.SelectedAnchorSize != null)
                    {
                        if (methodId == 1)
                        {
                            // With methodId 1, a present insert material is matched by grade.
                            // Without one, the anchor material's MaterialID is used, and that is
                            // also the only criterion in the path for any other methodId.
                            if (obj.SelectedInsertMaterialType != null)
                            {
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && x.Embedement == obj.SelectedHnom.Value && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize)).FirstOrDefault();
                            }
                            else
                            {
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialID == obj.SelectedAnchorMaterial.MaterialID && x.Embedement == obj.SelectedHnom.Value && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize)).FirstOrDefault();
                            }
                        }
                        else
                        {
                            selectedItem = customAnchorDetailsData.FirstOrDefault(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialID == obj.SelectedAnchorMaterial.MaterialID && x.Embedement == obj.SelectedHnom.Value && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize));
                        }
                    }
                    else if (obj.SelectedAnchor.AnchorGroupId == 3)
                    {
                        // Group 3 is looked up only for these family ids. Any other group 3 family
                        // leaves selectedItem null.
                        if(obj.SelectedAnchor.AnchorFamilyID == 20 || obj.SelectedAnchor.AnchorFamilyID == 36 || obj.SelectedAnchor.AnchorFamilyID == 37 || obj.SelectedAnchor.AnchorFamilyID == 38 || obj.SelectedAnchor.AnchorFamilyID == 72)
                        {
                            // Group 3 also requires the row's InsertFamilyId to equal the selected
                            // insert family. Both paths share the predicate, and it reads
                            // SelectedInsertMaterialType, SelectedInsertSize and
                            // SelectedInsertFamilyType without null checks.
                            if(methodId == 1)
                            {
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType).SelectMany(x => x.AnchorConnectionstyles).SelectMany(x => x.AnchorMaterials).SelectMany(x => x.AnchorSizes).Where(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && x.Embedement == obj.SelectedHnom.Value && x.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId)).FirstOrDefault();
                            }
                            else
                            {
                                selectedItem = customAnchorDetailsData.FirstOrDefault(x => (x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && x.Embedement == obj.SelectedHnom.Value && x.InsertFamilyId == obj.SelectedInsertFamilyType.InsertFamilyId));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is called without being awaited, so logging does not delay the
                // return. The method then falls through and returns null.
                _applicationLogger.ErrorAsync("Error while run GetSelectedItemDetailsCEN()", ex, null);
            }
            // Null when no branch applies, no row satisfies the chosen predicate, or an exception
            // was logged. Otherwise this is the first matching row in hierarchy order.
            return selectedItem;
        }
    }

}
