/*
 * Looks up the anchor size record that matches the current selection on a CMU wall business
 * object. GetSelectedItemDetails resolves its repository and logger, picks the effective design
 * unit from global settings and, under the ETAG release test preset, rebuilds the AnchorGroups
 * tree from either the masonry anchor repository or an XML test file. It then flattens that tree
 * from groups down to sizes. It returns the first size whose group, family, material, embedment
 * and display size agree with the object. Steel bolts and other groups use different match rules,
 * and any failure ends in null.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;
using SerializeObjectToXML = DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using AnchorGroup = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorGroup;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab
{
    public partial class SelectedAnchorDetails : INotifyPropertyChanged
    {

        /// <summary>
        /// Tree of groups, types, connection styles, materials and sizes that the lookup flattens.
        /// The method replaces it only in the test-preset branch, so under other presets it reads
        /// whatever was stored here before the call.
        /// </summary>
        public ObservableCollection<AnchorGroup> AnchorGroups { get; set; }

        public AnchorSize GetSelectedItemDetails(CMUWallBusinessObject obj)
        {
            // Both dependencies are resolved on the first call and kept, so later calls reuse the
            // same repository and logger.
            if (_anchorRepository is null)
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            if (_applicationLogger is null)
                _applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

            AnchorSize selectedItem = null;
            try
            {
                ObservableCollection<AnchorSize> sizes = new ObservableCollection<AnchorSize>();
                // Starts as CurrentDesignUnit and switches to ToCurrentDesignUnit only when that
                // target differs from both TempCurrentDesignUnit and CurrentDesignUnit. For
                // example, Current 1, To 2, Temp 1 gives 2, while Current 1, To 2, Temp 2 stays 1.
                int designUnitType = Globals.Default.CurrentDesignUnit;
                if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    if (Globals.Default.CurrentDesignUnit != Globals.Default.ToCurrentDesignUnit)
                        designUnitType = Globals.Default.ToCurrentDesignUnit;

                if (Globals.Default.SelectedDesignPreset == DesignPresets.ETAGReleaseTest)
                {
                    // The test file name joins the selected design method value and the current
                    // culture inside the application's TestData/Anchors folder.
                    string testFileName = Path.Combine(Utilities.GetApplicationFolder(), "TestData", "Anchors", $"AnchorTree_{Globals.Default.SelectedDesignMethod.Value}{Globals.Default.CurrentCulture}.xml");

                    if (!File.Exists(testFileName))
                    {
                        // Repository rows are mapped to AnchorSize with names localized to the
                        // current culture. Nullable ids and diameter fall back to 0, and
                        // MaterialID and MaterialSteelID both take the row's MaterialID.
                        sizes = new ObservableCollection<AnchorSize>(_anchorRepository.GetAnchorTreeDataMasonry(Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture, 1).Select(item => new AnchorSize
                        {
                            AnchorFamilyName = item.GetLocalizedNameOnLang<AnchorTreeDataMasonryView>(Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyId = item.AnchorFamilyId,
                            AnchorGroupId = item.AnchorGroupId,
                            AnchorGroupName = item.GetLocalizedNameOnLang<AnchorTreeDataMasonryView>(Globals.Default.CurrentCulture, "AnchorGroup"),
                            AnchorTypeId = item.AnchorTypeID,
                            AnchorTypeName = item.GetLocalizedNameOnLang<AnchorTreeDataMasonryView>(Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrand = item.GetLocalizedNameOnLang<AnchorTreeDataMasonryView>(Globals.Default.CurrentCulture, "AnchorBrand"),
                            ConnectionStyleId = item.ConnectionStyleId,
                            Style = item.Style,
                            MaterialID = item.MaterialID ?? 0,
                            MaterialSteelID = item.MaterialID ?? 0,
                            MaterialGrade = item.GetLocalizedNameOnLang<AnchorTreeDataMasonryView>(Globals.Default.CurrentCulture, nameof(AnchorTreeDataMasonryView.MaterialGrade)),
                            Material = item.GetLocalizedNameOnLang<AnchorTreeDataMasonryView>(Globals.Default.CurrentCulture, "MaterialName"),
                            Diameter = item.Diameter ?? 0,
                            Embedment = (double)item.Embedment.Value,
                            Embedement = (double)item.Embedement.Value,
                            AnchorDisplaySize = item.AnchorDisplaySize,
                            InsertFamilyId = item.InsertFamilyId ?? 0,
                            InsertFamilyName = item.GetLocalizedNameOnLang<AnchorTreeDataMasonryView>(Globals.Default.CurrentCulture, "InsertFamilyName")
                        }));

                        // This filter uses the selection held by the MasonryCMUWall singleton, not
                        // the obj argument. The rows are narrowed to that object's anchor group
                        // and family before GetAnchorGroupsData turns them into the tree.
                        CMUWallBusinessObject selectedObj = MasonryCMUWall.Instance._CMUWallBusinessObject;
                        sizes = sizes.Where(item => item.AnchorGroupId == selectedObj.SelectedAnchor.AnchorGroupId && item.AnchorFamilyId == selectedObj.SelectedAnchor.AnchorFamilyID).ToObservableCollection();
                        AnchorGroups = sizes.GetAnchorGroupsData();
                    }
                    else
                    {
                        var repository = new SerializeObjectToXML.Repository();
                        // Here the tree is read from the test file through DecryptProfile instead
                        // of being built from repository rows.
                        AnchorGroups = repository.DecryptProfile<ObservableCollection<AnchorGroup>>(testFileName);
                    }
                }

                // A null AnchorGroups throws here, and the catch below returns null.
                if (AnchorGroups.Count > 0)
                {
                    // All sizes are flattened through every tree level and narrowed to the
                    // selected anchor group. This list serves the branches where the design unit
                    // is not 1.
                    var dataToSearch = AnchorGroups.SelectMany(x => x.AnchorType)
                                                             .SelectMany(x => x.AnchorConnectionstyles)
                                                             .SelectMany(x => x.AnchorMaterials)
                                                             .SelectMany(x => x.AnchorSizes)
                                                             .Where(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId).ToList().ToObservableCollectionFromList();
                    // Steel bolts match on product material, nominal display diameter, embedment
                    // and steel material id. Other groups instead need a selected anchor size and
                    // match on grade or material id.
                    if (obj.SelectedAnchor.AnchorGroupId == (int)AnchorGroupTypes.SteelBolt)
                    {
                        if (designUnitType == 1)
                        {
                            var dataMetric = AnchorGroups.SelectMany(x => x.AnchorType)
                                                              .SelectMany(x => x.AnchorConnectionstyles)
                                                              .SelectMany(x => x.AnchorMaterials)
                                                              .SelectMany(x => x.AnchorSizes).ToList();
                            // With unit 1 the search runs over every size and needs an exact
                            // embedment match. A null SelectedHnom makes that comparison false, so
                            // nothing is found.
                            selectedItem = dataMetric.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.Material == obj.SelectedInsertMaterialType.ProductMaterial && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && x.Embedement == obj.SelectedHnom?.Value && x.MaterialID == obj.SelectedInsertMaterialType?.MaterialSteelID);
                        }
                        else
                        {
                            // Embedment is accepted when it equals the Hnom value, equals the Hnom
                            // name parsed as a double, or equals the Hnom value after rounding to
                            // 3 or 2 decimals. For example, a stored 76.2004 rounds to 76.2 at 3
                            // decimals and matches an Hnom value of 76.2.
                            selectedItem = dataToSearch.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.Material == obj.SelectedInsertMaterialType.ProductMaterial && x.AnchorDisplaySize == obj.SelectedInsertSize.DisplayNominalDiameter && (x.Embedement == obj.SelectedHnom?.Value || x.Embedement == Convert.ToDouble(obj.SelectedHnom?.Name) || Math.Round(x.Embedement, 3) == obj.SelectedHnom?.Value || Math.Round(x.Embedement, 2) == obj.SelectedHnom?.Value) && x.MaterialID == obj.SelectedInsertMaterialType.MaterialSteelID);
                        }
                    }
                    else if (obj.SelectedAnchorSize != null)
                    {
                        // This branch is reached only with a selected anchor size. A group that is
                        // not a steel bolt and has no selected size leaves selectedItem null.
                        if (designUnitType == 1)
                        {
                            // When an insert material is chosen, its grade identifies the
                            // material. Otherwise the anchor material's id is compared with the
                            // size's MaterialID. Both paths require an exact embedment and
                            // display-size match. In other units, the search below needs both
                            // grade and steel material id to match within the group-filtered list.
                            if (obj.SelectedInsertMaterialType != null)
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                                                 .SelectMany(x => x.AnchorConnectionstyles)
                                                                 .SelectMany(x => x.AnchorMaterials)
                                                                 .SelectMany(x => x.AnchorSizes).FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && x.Embedement == obj.SelectedHnom.Value && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                            else
                                selectedItem = AnchorGroups.SelectMany(x => x.AnchorType)
                                                                 .SelectMany(x => x.AnchorConnectionstyles)
                                                                 .SelectMany(x => x.AnchorMaterials)
                                                                 .SelectMany(x => x.AnchorSizes).FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialID == obj.SelectedAnchorMaterial.MaterialID && x.Embedement == obj.SelectedHnom.Value && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                        }
                        else
                            selectedItem = dataToSearch.FirstOrDefault(x => x.AnchorGroupId == obj.SelectedAnchor.AnchorGroupId && x.AnchorFamilyId == obj.SelectedAnchor.AnchorFamilyID && x.MaterialGrade == obj.SelectedInsertMaterialType.MaterialGrade && x.MaterialSteelID == obj.SelectedInsertMaterialType.MaterialSteelID && x.Embedement == obj.SelectedHnom.Value && x.AnchorDisplaySize == obj.SelectedAnchorSize.AnchorDisplaySize);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the log call is not awaited, and the method
                // returns null.
                _applicationLogger.ErrorAsync("Error while run GetSelectedItemDetails()", ex);
            }
            // Null when nothing matched.
            return selectedItem;
        }

    }
}
