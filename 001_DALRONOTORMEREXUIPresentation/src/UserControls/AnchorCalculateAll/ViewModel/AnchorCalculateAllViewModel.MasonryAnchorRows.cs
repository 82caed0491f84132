/*
 * Builds the list of masonry anchor rows for the calculate-all grid by merging adhesive rows,
 * taken from the repository's masonry anchor tree, with mechanical rows assembled level by level.
 * LoadMasonryAnchorResults resolves the repository, runs the adhesive builder and then the
 * mechanical builder, drops duplicates by an eight-part key, and sorts what is left. The
 * mechanical builder walks anchors, then each anchor's materials, then each material's sizes, then
 * each size's embedment property rows. It emits one row per property row. Both builders read the
 * culture and design method from Globals.Default, and they use the repository field that the
 * loader sets first.
 */
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Duplicates are removed by keeping the first row of each key group in source order, so an
        /// adhesive row beats a mechanical row with the same key. Within a builder, the earlier row
        /// wins. For example, two mechanical rows that share family, material, size and embedment
        /// "2.5" but have Hmin 6 and 8 collapse to the Hmin 6 row, because the mechanical builder
        /// emits rows by embedment and then Hmin. Hmin is not part of the key.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<AnchorData> LoadMasonryAnchorResults()
        {
            // Both builders dereference _anchorRepository without a null check, so it has to be
            // resolved here before either builder is called.
            if (_anchorRepository == null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            var adhesiveAnchors = BuildMasonryAdhesiveAnchorRows();
            var mechanicalAnchors = BuildMasonryMechanicalAnchorRows();

            // The key includes IDs and the embedment string. The sort afterwards uses display
            // names and InitialEmbedment. Because OrderBy and ThenBy are stable, rows that tie on
            // every sort key keep the adhesive-then-mechanical order.
            var anchorResult = adhesiveAnchors
                .Concat(mechanicalAnchors)
                .GroupBy(item => new
                {
                    item.AnchorGroupId,
                    item.AnchorFamilyId,
                    item.AnchorTypeId,
                    item.AnchorBrandId,
                    item.MaterialID,
                    item.AnchorDisplaySize,
                    item.Embedment,
                    item.InsertFamilyId
                })
                .Select(group => group.First())
                .OrderBy(item => item.AnchorGroupId)
                .ThenBy(item => item.AnchorBrand)
                .ThenBy(item => item.AnchorFamily)
                .ThenBy(item => item.Material)
                .ThenBy(item => item.AnchorDisplaySize)
                .ThenBy(item => item.InitialEmbedment)
                .ToList();

            if (anchorResult != null)
            {
                return new System.Collections.ObjectModel.ObservableCollection<AnchorData>(anchorResult);
            }

            return new System.Collections.ObjectModel.ObservableCollection<AnchorData>();
        }

        /// <summary>
        /// Keeps only rows from the masonry tree whose group ID is Adhesive and maps each one to an
        /// AnchorData. When a nullable ID, diameter or embedment is missing, it becomes the type's
        /// default, which is 0 for numbers. MaterialID and MaterialSteelID both come from the
        /// tree's MaterialID.
        /// </summary>
        private List<AnchorData> BuildMasonryAdhesiveAnchorRows()
        {
            // The argument 1 is not applied: the tree holds the mechanical rows too, which the mechanical
            // builder lists, so only its adhesive rows are taken. Rows are sorted by
            // English material name and then embedment before mapping, which only decides which
            // duplicate comes first.
            return _anchorRepository.GetAnchorTreeDataMasonry(Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture, 1)
                .Where(a => a.AnchorGroupId == (int)Constants.AnchorGroup.Adhesive)
                .OrderBy(a => a.MaterialNameEnglish)
                .ThenBy(a => a.Embedment)
                .Select(item =>
                {
                    var data = new AnchorData
                    {
                        AnchorFamily = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorFamily"),
                        AnchorFamilyId = item.AnchorFamilyId,
                        AnchorGroupId = item.AnchorGroupId,
                        AnchorGroup = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorGroup"),
                        AnchorTypeId = item.AnchorTypeID,
                        AnchorType = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorType"),
                        AnchorBrandId = item.AnchorBrandId,
                        AnchorBrand = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "AnchorBrand"),
                        ConnectionStyleId = item.ConnectionStyleId,
                        Style = item.Style,
                        MaterialID = item.MaterialID.HasValue ? item.MaterialID.Value : default,
                        MaterialSteelID = item.MaterialID.HasValue ? item.MaterialID.Value : default,
                        MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(item.MaterialGrade)),
                        Material = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "MaterialName"),
                        Diameter = item.Diameter.HasValue ? item.Diameter.Value : default,
                        Embedment = item.Embedment.ToString() ?? "0.0",
                        // The size in in. by which set active looks up its materials (OnCtxMenuClicked).
                        InitialDiameter = item.InitialDiameter ?? default,
                        InitialEmbedment = item.InitialEmbedment.HasValue ? item.InitialEmbedment.Value : default,
                        AnchorDisplaySize = item.AnchorDisplaySize,
                        InsertFamilyId = item.InsertFamilyId.HasValue ? item.InsertFamilyId.Value : default,
                        InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, "InsertFamilyName")
                    };

                    return data;
                })
                // The tree holds in. (as the other trees): a metric design takes its diameters and embedments in mm.
                .ToList().ToObservableCollectionFromList<AnchorData, AnchorData>()
                .ToList();
        }

        /// <summary>
        /// Makes one repository call for the anchor list, one per anchor for materials, one per
        /// material for sizes and one per size for property rows. The number of queries therefore
        /// grows with the product of anchors, materials and sizes. Returns an empty list when no
        /// anchor yields any property rows.
        /// </summary>
        private List<AnchorData> BuildMasonryMechanicalAnchorRows()
        {
            // The wall type comes from the shared CMUWall singleton. It is 0 when no method is
            // selected there; otherwise it is the selected value converted to int.
            var walltype = MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod == null ? 0 : Convert.ToInt32(MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value);
            var results = new List<AnchorData>();
            var mechanicalAnchors = _anchorRepository.GetMechanicalAnchorsForMasonry(walltype, Globals.Default.SelectedDesignMethod.Value, Globals.Default.CurrentCulture);

            foreach (var anchor in mechanicalAnchors)
            {
                // Materials are fetched per anchor using the anchor's family, group and type IDs
                // together with the global design type and design method.
                var anchorMaterials = _anchorRepository.GetAnchorMaterialsForSelectedAnchorMasonry<GetAnchorMaterialsForSelectedAnchorMasonryMechanicalView>(
                    anchor.AnchorFamilyID,
                    anchor.AnchorGroupID,
                    anchor.AnchorTypeID,
                    Globals.Default.DesignType,
                    Globals.Default.SelectedDesignMethod.Value,
                    Globals.Default.CurrentCulture);

                foreach (var material in anchorMaterials)
                {
                    // Sizes are fetched per anchor and material pair. The literal 6 is passed as
                    // given.
                    var anchorSizes = _anchorRepository.GetAnchorsizesForSelectedAnchorMasonry<GetAnchorsizesForSelectedAnchorMasonryMechanicalView>(
                        anchor.AnchorFamilyID,
                        anchor.AnchorGroupID,
                        anchor.AnchorTypeID,
                        material.MaterialID,
                        Globals.Default.SelectedDesignMethod.Value,
                        6);

                    foreach (var size in anchorSizes)
                    {
                        // Property rows are also filtered by the material's English grade name, so
                        // a material with a missing English grade gets whatever rows the
                        // repository returns for that value.
                        var additionalProperties = _anchorRepository.LoadAdditionalPropertiesForMechanicalAnchorsMasonry<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView>(
                            anchor.AnchorFamilyID,
                            anchor.AnchorGroupID,
                            anchor.AnchorTypeID,
                            material.MaterialID,
                            size.AnchorDisplaySize,
                            6,
                            material.MaterialGradeEnglish);

                        // A size with no property rows produces no AnchorData rows at all.
                        if (additionalProperties == null || additionalProperties.Count == 0)
                        {
                            continue;
                        }

                        // This converted list is one instance that is assigned to every row built
                        // for this size. A change to one of its entries is therefore seen through
                        // all of those rows.
                        var additionalPropertiesList = additionalProperties.ToObservableCollectionFromList<LoadAdditionalPropertiesForMechanicalAnchorsMasonryView, AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
                        // When the selected design method value equals 38, the image comes from
                        // ImageforTS; otherwise it comes from ImageID. A missing ID becomes 0.
                        var imageId = Globals.Default.SelectedDesignMethod.Value == 38 ? anchor.ImageforTS.GetValueOrDefault() : anchor.ImageID.GetValueOrDefault();

                        // Stamps the anchor's image and approval data onto every converted entry.
                        // Missing approval dates become DateTime.MinValue rather than null.
                        foreach (var item in additionalPropertiesList)
                        {
                            item.ImageId = imageId;
                            item.Approval = anchor.ApprovalReportNumber;
                            item.ApprovalReportNumber = anchor.ApprovalReportNumber;
                            item.ApprovalReportTitle = anchor.ApprovalReportTitle;
                            item.ApprovalStartDate = anchor.ApprovalStartDate ?? DateTime.MinValue;
                            item.ApprovalEndDate = anchor.ApprovalEndDate ?? DateTime.MinValue;
                            item.ApprovalDateRevision = anchor.ApprovalDateRevision ?? DateTime.MinValue;
                            item.OrganizationAbbreviation = anchor.OrganizationAbbreviation;
                        }

                        // Rows are emitted by nominal embedment and then Hmin. A null value sorts
                        // before any number, so property rows without an embedment come first and
                        // are later shown as 0.
                        foreach (var additionalProperty in additionalProperties.OrderBy(item => item.EmbedmentNominal).ThenBy(item => item.Hmin))
                        {
                            // Finds the converted entry for this source row by embedment ID and
                            // Hmin, where a missing source Hmin compares as 0. If no entry
                            // matches, the row's MechanicalAdditionalProperties is null.
                            var selectedAdditionalProperty = additionalPropertiesList.FirstOrDefault(item => item.ACIMechanicalEmbedmentID == additionalProperty.ACIMechanicalEmbedmentID && item.Hmin == additionalProperty.Hmin.GetValueOrDefault());
                            var embedment = additionalProperty.EmbedmentNominal.HasValue ? additionalProperty.EmbedmentNominal.Value : 0;
                            var diameter = size.AnchorDiameter.HasValue ? size.AnchorDiameter.Value : 0;
                            // Each localized material part falls back to its English name when it
                            // is blank or whitespace, so a culture without translations still
                            // shows English text.
                            var materialGrade = Utility.GetLocalizedNameOnLang(material, Globals.Default.CurrentCulture, "MaterialGrade");
                            var materialType = Utility.GetLocalizedNameOnLang(material, Globals.Default.CurrentCulture, "MaterialType");
                            var materialClass = Utility.GetLocalizedNameOnLang(material, Globals.Default.CurrentCulture, "MaterialClass");
                            var materialGradeDisplay = !string.IsNullOrWhiteSpace(materialGrade) ? materialGrade : material.MaterialGradeEnglish;
                            var materialTypeDisplay = !string.IsNullOrWhiteSpace(materialType) ? materialType : material.MaterialTypeEnglish;
                            var materialClassDisplay = !string.IsNullOrWhiteSpace(materialClass) ? materialClass : material.MaterialClassNameEnglish;
                            // For example, with type "Carbon Steel", grade "Grade 5" and a blank
                            // class, the display name is "Grade 5 Carbon Steel".
                            var materialDisplayName = BuildMechanicalMaterialDisplayName(materialTypeDisplay, materialGradeDisplay, materialClassDisplay);

                            // MaterialSteelID falls back to the material's ID when the property
                            // row has none, and InitialDiameter repeats Diameter. Embedment is
                            // formatted with the invariant culture, so 2.5 becomes "2.5" even
                            // under a culture that uses a decimal comma. AnchorGroup takes the raw
                            // group name instead of a localized one.
                            results.Add(new AnchorData
                            {
                                AnchorFamily = Utility.GetLocalizedNameOnLang(anchor, Globals.Default.CurrentCulture, "AnchorFamily"),
                                AnchorFamilyId = anchor.AnchorFamilyID,
                                AnchorGroupId = anchor.AnchorGroupID,
                                AnchorGroup = anchor.AnchorGroupName,
                                AnchorTypeId = anchor.AnchorTypeID,
                                AnchorType = Utility.GetLocalizedNameOnLang(anchor, Globals.Default.CurrentCulture, "AnchorType"),
                                AnchorBrandId = anchor.AnchorBrandId ?? 0,
                                AnchorBrand = Utility.GetLocalizedNameOnLang(anchor, Globals.Default.CurrentCulture, "AnchorBrand"),
                                ConnectionStyleId = size.ConnectionStyleID,
                                MaterialID = material.MaterialID,
                                MaterialSteelID = additionalProperty.MaterialSteelID ?? material.MaterialID,
                                MaterialGrade = materialGradeDisplay,
                                Material = materialDisplayName,
                                Diameter = diameter,
                                InitialDiameter = diameter,
                                Embedment = embedment.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                InitialEmbedment = embedment,
                                AnchorDisplaySize = size.AnchorDisplaySize,
                                AnchorStatus = anchor.AnchorStatus,
                                NutGeometryID = size.NutGeometryID,
                                NutHeight = size.NutHeight,
                                WidthAcrossCorners = size.WidthAcrossCorners,
                                WidthAcrossFlats = size.WidthAcrossFlats,
                                WasherGeometryID = size.WasherGeometryID,
                                WasherOD = size.WasherOD,
                                WasherThickness = size.WasherThickness,
                                NutFamilyID = size.NutFamilyID,
                                WasherFamilyID = size.WasherFamilyID,
                                MechanicalAdditionalProperties = selectedAdditionalProperty,
                                MechanicalAdditionalPropertiesList = additionalPropertiesList
                            });
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Joins the non-blank parts with single spaces in the order grade, class, type, which
        /// differs from the parameter order. If all three parts are blank, the result is an empty
        /// string.
        /// </summary>
        private string BuildMechanicalMaterialDisplayName(string materialType, string materialGrade, string materialClass)
        {
            var displayParts = new List<string>();

            if (!string.IsNullOrWhiteSpace(materialGrade))
            {
                displayParts.Add(materialGrade);
            }

            if (!string.IsNullOrWhiteSpace(materialClass))
            {
                displayParts.Add(materialClass);
            }

            if (!string.IsNullOrWhiteSpace(materialType))
            {
                displayParts.Add(materialType);
            }

            return string.Join(" ", displayParts);
        }
    }
}
