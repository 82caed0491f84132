/*
 * Builds XML cache files of anchor data in an AnchorsData_Temp folder under the system temp path,
 * with one file per combination of design inputs and culture. GenerateFiles creates that folder,
 * then runs the tree, CBP, SODM and PIR generators in turn. Each generator queries the shared
 * repository, maps the view rows into AnchorFamily, AnchorModel or AnchorSize objects and passes
 * them to Save, which serializes them and writes the file. Several mappings read Globals.Default
 * for culture, design type and design method, so that global state must be set before generation
 * starts.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using AnchorFamily = DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorFamily;
using AnchorSize = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using static DALRONO.TORMEREX.Shared.Globals;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// Holds no state besides the repository reference, and each public method can be called on its
    /// own. The file-writing methods expect the AnchorsData_Temp folder to exist already, or
    /// File.WriteAllText fails. The CBP, SODM and PIR methods catch that failure and return false,
    /// while AnchorTreeGenerator lets it escape to its caller.
    /// </summary>
    public static class AnchorFilesGenerator
    {
        /// <summary>
        /// Shared by every generator and set once by the static constructor. The Generate*Anchors
        /// methods resolve it again if it is ever null, but AnchorTreeGenerator uses it as it
        /// stands.
        /// </summary>
        private static IAnchorRepository _anchorRepository;

        /// <summary>
        /// Runs once, before the first use of any member. If the service lookup throws here, the
        /// runtime wraps the error in a TypeInitializationException and every later use of the
        /// class fails the same way. The repository service must therefore be registered before
        /// this class is first touched.
        /// </summary>
        static AnchorFilesGenerator()
        {
            _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
        }

        /// <summary>
        /// Regenerates the whole set of cache files for one culture, one call after another.
        /// Nothing here catches exceptions, so a failure in any AnchorTreeGenerator call stops the
        /// method and no CBP, SODM or PIR file is rewritten in that run. The bool results of the
        /// CBP, SODM and PIR generators are not checked, so a failed file of those kinds only shows
        /// up as a console message.
        /// </summary>
        public static void GenerateFiles(Cultures cultures)
        {
            // Every generator below writes into this folder without creating it, so the folder
            // must exist before the first write. The Exists check only skips CreateDirectory when
            // the folder is already there.
            if (!Directory.Exists(Path.Combine(Path.GetTempPath(), "AnchorsData_Temp")))
            {
                Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "AnchorsData_Temp"));
            }

            // Writes one anchor tree file per design value, seven files in all. Each file name is
            // AnchorTree_ followed by the value and the culture name with no separator between
            // them.
            AnchorTreeGenerator(1, cultures);
            AnchorTreeGenerator(2, cultures);
            AnchorTreeGenerator(3, cultures);
            AnchorTreeGenerator(4, cultures);
            AnchorTreeGenerator(57, cultures);
            AnchorTreeGenerator(38, cultures);
            AnchorTreeGenerator(40, cultures);

            //CBP
            GenerateCBPAnchors(1, 1, 2, 1, "RectangularSlab", cultures);
            // The RectangularSlab calls share design type 2 and base material 1 and vary only the
            // two methods. For example, (1, 40, 2, 1) writes CBPAnchors_1_40_2_1_RectangularSlab_
            // plus the culture and .xml. The (3, 40, 2, 1) call differs only in the selected
            // method, so it gets a file of its own.
            GenerateCBPAnchors(1, 2, 2, 1, "RectangularSlab", cultures);
            GenerateCBPAnchors(1, 3, 2, 1, "RectangularSlab", cultures);
            GenerateCBPAnchors(1, 4, 2, 1, "RectangularSlab", cultures);
            GenerateCBPAnchors(1, 38, 2, 1, "RectangularSlab", cultures);
            GenerateCBPAnchors(1, 40, 2, 1, "RectangularSlab", cultures);
            GenerateCBPAnchors(3, 40, 2, 1, "RectangularSlab", cultures);
            GenerateCBPAnchors(1, 57, 2, 1, "RectangularSlab", cultures);

            // The TopOfDeckMember calls use design type 2 with base material 3. In
            // GenerateCBPAnchors they go through the two top-of-deck queries, and family 72 is
            // dropped before the file is saved.
            GenerateCBPAnchors(1, 1, 2, 3, "TopOfDeckMember", cultures);
            GenerateCBPAnchors(1, 2, 2, 3, "TopOfDeckMember", cultures);
            GenerateCBPAnchors(1, 4, 2, 3, "TopOfDeckMember", cultures);
            GenerateCBPAnchors(1, 40, 2, 3, "TopOfDeckMember", cultures);
            GenerateCBPAnchors(1, 57, 2, 3, "TopOfDeckMember", cultures);

            // The BaseMounted calls pass design type 3 and base material 1. Inside
            // GenerateCBPAnchors, the adhesive view is chosen from Globals.Default.DesignType
            // rather than from this designType argument, so the global setting decides which
            // adhesive query these files get.
            GenerateCBPAnchors(1, 2, 3, 1, "BaseMounted", cultures);
            GenerateCBPAnchors(1, 1, 3, 1, "BaseMounted", cultures);
            GenerateCBPAnchors(1, 40, 3, 1, "BaseMounted", cultures);

            //SODM
            GenerateSODMAnchors(3, cultures);

            //PIR
            GeneratePIRAnchors(Shared.AnchorTypes.All, cultures);
        }

        /// <summary>
        /// Builds and writes one CBP cache file. designPreset picks the query set by exact,
        /// case-sensitive match: TopOfDeckMember and BaseMounted have their own branches, and any
        /// other string, RectangularSlab included, takes the last one. All queries and mappings
        /// finish before the old file is deleted, so an exception before that point leaves the
        /// previous file in place. Any exception is caught, printed to the console and reported as
        /// false.
        /// </summary>
        public static bool GenerateCBPAnchors(int selectedMethod, int actualMethod, int designType, int baseMaterial, string designPreset, Cultures language)
        {
            // Re-resolves the repository the same way the static constructor does, in case the
            // field is null.
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            // These collections start empty, so a branch that does not refill one contributes
            // nothing from it.
            ObservableCollection<AnchorFamily> mecAnchorsData = new ObservableCollection<AnchorFamily>();
            ObservableCollection<AnchorFamily> cipBolts = new ObservableCollection<AnchorFamily>();
            ObservableCollection<AnchorFamily> cipConcretes = new ObservableCollection<AnchorFamily>();
            ObservableCollection<AnchorFamily> adhesiveAnchorsData = new ObservableCollection<AnchorFamily>();
            try
            {
                // Gathers the rows to be saved. Rows are appended in the order each branch adds
                // its sources, and that order is kept in the written file.
                ObservableCollection<AnchorFamily> anchorsdata = new ObservableCollection<AnchorFamily>();

                // The file name encodes every argument, joined by underscores. For example,
                // selectedMethod 1, actualMethod 2, designType 2, baseMaterial 3, TopOfDeckMember
                // and culture L give CBPAnchors_1_2_2_3_TopOfDeckMember_L.xml. Calls that differ
                // in any argument therefore write different files.
                string filePath = Path.Combine(Path.GetTempPath(), "AnchorsData_Temp", "CBPAnchors_" + selectedMethod.ToString() + "_" + actualMethod.ToString() + "_" + designType.ToString() + "_" + baseMaterial.ToString() + "_" + designPreset + '_' + language.ToString() + ".xml");
                // The top-of-deck branch copies each language's names straight from the view
                // fields instead of going through GetLocalizedNameOnLang. The saved rows therefore
                // carry the separate per-language name fields as the views return them.
                if (designPreset == "TopOfDeckMember")
                {
                    mecAnchorsData = new ObservableCollection<AnchorFamily>();

                    // ApprovalStartDate.Value and ApprovalEndDate.Value throw
                    // InvalidOperationException when a row has no date. The collection constructor
                    // enumerates the Select at once, so the throw happens here and ends the whole
                    // call through the catch block, and no file is written. A missing revision
                    // date becomes DateTime.MinValue instead.
                    var mechanicalAnchorsDataCIPConcrete = new ObservableCollection<AnchorFamily>((_anchorRepository.GetMechanicalAnchorsForCBPTODM(Shared.AnchorTypes.Mechanical, selectedMethod, actualMethod, designType, baseMaterial, language)).Select(v => new AnchorFamily
                    {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = v.AnchorFamilyName,
                        AnchorFamilyNameEnglish = v.AnchorFamilyEnglishName,
                        AnchorFamilyNameFrench = v.AnchorFamilyFrenchName,
                        AnchorFamilyNameSpanish = v.AnchorFamilyFrenchName,
                        AnchorFamilyNameGerman = v.AnchorFamilyGermanName,
                        AnchorGroupId = v.AnchorGroupID,
                        AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = v.AnchorTypeName,
                        AnchorTypeEnglishName = v.AnchorTypeNameEnglish,
                        AnchorTypeFrenchName = v.AnchorTypeNameFrench,
                        AnchorTypeSpanishName = v.AnchorTypeNameSpanish,
                        AnchorTypeGermanName = v.AnchorTypeNameGerman,
                        IsDuctile = v.IsDuctile,
                        ImageID = v.ImageId,
                        ImageForTS = v.ImageforTS,
                        IsBendingAllowed = v.IsBendingAllowed,
                        ApprovalId = v.ApprovalID,
                        ApprovalReportNumber = v.ApprovalReportNumber,
                        ApprovalReportTitle = v.ApprovalReportTitle,
                        ApprovalStartDate = v.ApprovalStartDate.Value,
                        ApprovalEndDate = v.ApprovalEndDate.Value,
                        ApprovalDateRevision = v.ApprovalDateRevision ?? DateTime.MinValue,
                        OrganizationAbbreviation = v.OrganizationAbbreviation,
                        AnchorBrandId = v.AnchorBrandId,
                        AnchorBrandName = v.AnchorBrandName,
                        AnchorBrandNameEnglish = v.AnchorBrandNameEnglish,
                        AnchorBrandFrench = v.AnchorBrandNameFrench,
                        AnchorBrandSpanish = v.AnchorBrandNameSpanish,
                        AnchorBrandGerman = v.AnchorBrandNameGerman,
                        DisplayOrder = v.DisplayOrder,
                        SpecificationID = v.SpecificationID
                    }));
                    // This second query is called with AnchorTypes.Adhesive, and its rows are
                    // appended after the mechanical rows.
                    ObservableCollection<AnchorFamily> getAllAnchorFamilies = new ObservableCollection<AnchorFamily>();
                    getAllAnchorFamilies = new ObservableCollection<AnchorFamily>((_anchorRepository.GETCIPBoltsForCBPTODM(Shared.AnchorTypes.Adhesive, selectedMethod, actualMethod, designType, baseMaterial, language)).Select(v => new AnchorFamily
                    {
                        AnchorFamilyID = v.AnchorFamilyID,
                        AnchorFamilyName = v.AnchorFamilyName,
                        AnchorFamilyNameEnglish = v.AnchorFamilyNameEnglish,
                        AnchorFamilyNameFrench = v.AnchorFamilyNameFrench,
                        AnchorFamilyNameSpanish = v.AnchorFamilyNameSpanish,
                        AnchorFamilyNameGerman = v.AnchorFamilyNameGerman,
                        AnchorGroupId = v.AnchorGroupID,
                        AnchorGroupName = v.AnchorGroupName,
                        AnchorTypeID = v.AnchorTypeID,
                        AnchorTypeName = v.AnchorTypeName,                        
                        AnchorTypeEnglishName = v.AnchorTypeEnglishName,
                        AnchorTypeFrenchName = v.AnchorTypeFrenchName,                        
                        AnchorTypeSpanishName = v.AnchorTypeSpanishName,                        
                        AnchorTypeGermanName = v.AnchorTypeGermanName,                        
                        IsDuctile = v.IsDuctile,                        
                        ImageID = v.ImageID,                        
                        ImageForTS = v.ImageforTS,                        
                        IsBendingAllowed = v.IsBendingAllowed,                        
                        ApprovalId = v.ApprovalID,                        
                        ApprovalReportNumber = v.ApprovalReportNumber,                        
                        ApprovalReportTitle = v.ApprovalReportTitle,                        
                        ApprovalStartDate = v.ApprovalStartDate.Value,                        
                        ApprovalEndDate = v.ApprovalEndDate.Value,                        
                        ApprovalDateRevision = v.ApprovalDateRevision ?? DateTime.MinValue,                        
                        OrganizationAbbreviation = v.OrganizationAbbreviation,                        
                        AnchorBrandId = v.AnchorBrandId,                        
                        AnchorBrandName = v.AnchorBrandName,                        
                        AnchorBrandNameEnglish = v.AnchorBrandNameEnglish,                        
                        AnchorBrandFrench = v.AnchorBrandFrench,                        
                        AnchorBrandSpanish= v.AnchorBrandSpanish,                        
                        AnchorBrandGerman = v.AnchorBrandGerman,                        
                        DisplayOrder = v.DisplayOrder,                        
                        SpecificationID = v.SpecificationID
                    }));
                    // Mechanical rows go in first, then the rows from the second query. The family
                    // 72 filter further down runs over this combined list.
                    foreach (var item in mechanicalAnchorsDataCIPConcrete)
                    {
                        anchorsdata.Add(item);
                    }

                    foreach (var item in getAllAnchorFamilies)
                    {
                        anchorsdata.Add(item);
                    }
                }
                else if (designPreset == "BaseMounted")
                {
                    // Base-mounted mechanical rows. Family, type and brand names are resolved
                    // through GetLocalizedNameOnLang with Globals.Default.CurrentCulture, while
                    // the language argument reaches only the query and the file name. The names
                    // saved therefore depend on the global culture at the time of the call.
                    var mechanicalBaseMountedEquipment = new ObservableCollection<AnchorFamily>(_anchorRepository.GetMechanicalAnchorsForBME(Shared.AnchorTypes.Mechanical, selectedMethod, actualMethod, designType, baseMaterial, language)
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForBMEView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForBMEView>(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ApprovalId = item.ApprovalID,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate,
                            ApprovalEndDate = item.ApprovalEndDate,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForBMEView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                    // The adhesive view type comes from Globals.Default.DesignType, not from the
                    // designType argument. When the global equals 3, the query is typed to
                    // GetAdhesiveAnchorsForCBPView; otherwise it is typed to
                    // GetAdhesiveAnchorsForCBPNotDesignTypeView. Both branches map the same fields
                    // in the same way.
                    if (Globals.Default.DesignType == 3)
                    {
                        // ImageID follows Globals.Default.SelectedDesignMethod: when it equals 38,
                        // ImageforTS is used, otherwise ImageID, and a null gives 0. Reading
                        // .Value throws if no design method is set, but only when a row is mapped,
                        // so an empty result passes. Nullable IDs fall back to 0, and missing
                        // approval dates become DateTime.MinValue.
                        adhesiveAnchorsData = new ObservableCollection<AnchorFamily>((_anchorRepository.GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPView>(Shared.AnchorTypes.Adhesive, selectedMethod, actualMethod, designType, baseMaterial, language)).Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorTypeName"),
                            IsDuctile = item.IsDuctile,
                            ImageID = (Globals.Default.SelectedDesignMethod.Value != 38) ? item.ImageID ?? 0 : item.ImageforTS ?? 0,
                            IsBendingAllowed = item.IsBendingAllowed,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));
                    }
                    else
                    {
                        // Same mapping as the branch above; only the generic view type given to
                        // the repository and to GetLocalizedNameOnLang differs.
                        adhesiveAnchorsData = new ObservableCollection<AnchorFamily>(_anchorRepository.GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPNotDesignTypeView>(Shared.AnchorTypes.Adhesive, selectedMethod, actualMethod, designType, baseMaterial, language)
                            .Select(item => new AnchorFamily
                            {
                                AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPNotDesignTypeView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                                AnchorFamilyID = item.AnchorFamilyID,
                                AnchorGroupId = item.AnchorGroupID,
                                AnchorGroupName = item.AnchorGroupName,
                                AnchorTypeID = item.AnchorTypeID,
                                AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPNotDesignTypeView>(item, Globals.Default.CurrentCulture, "AnchorTypeName"),
                                IsDuctile = item.IsDuctile,
                                ImageID = (Globals.Default.SelectedDesignMethod.Value != 38) ? item.ImageID ?? 0 : item.ImageforTS ?? 0,
                                IsBendingAllowed = item.IsBendingAllowed,
                                ApprovalId = item.ApprovalID ?? 0,
                                ApprovalReportNumber = item.ApprovalReportNumber,
                                ApprovalReportTitle = item.ApprovalReportTitle,
                                ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                                ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                                ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                                OrganizationAbbreviation = item.OrganizationAbbreviation,
                                AnchorBrandId = item.AnchorBrandId ?? 0,
                                AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPNotDesignTypeView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                                DisplayOrder = item.DisplayOrder,
                                AnchorStatus = item.AnchorStatus,
                                AnchorStatusName = item.AnchorStatusName
                            }));
                    }

                    // Cast-in-place rows, queried with AnchorTypes.CastInPlace. Missing IDs,
                    // display order and status become 0. The approval dates use .Value, so a row
                    // without a start or end date throws and the method returns false.
                    cipConcretes = new ObservableCollection<AnchorFamily>(_anchorRepository.GetCastInPlaceAnchorsForCBP(Shared.AnchorTypes.CastInPlace, selectedMethod, actualMethod, designType, baseMaterial, language)
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID ?? 0,
                            AnchorGroupId = item.AnchorGroupID ?? 0,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID ?? 0,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ApprovalId = item.ApprovalID,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate.Value,
                            ApprovalEndDate = item.ApprovalEndDate.Value,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            DisplayOrder = item.DisplayOrder ?? 0,
                            AnchorStatus = item.AnchorStatus ?? 0,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                    // CIP bolt rows, queried with AnchorTypes.CIPConcreteBolt. The image switch on
                    // design method 38 matches the adhesive mapping, but reads ImageForTS, which
                    // this view spells with a capital F.
                    cipBolts = new ObservableCollection<AnchorFamily>(_anchorRepository.GetCIPBoltsForCBP(Shared.AnchorTypes.CIPConcreteBolt, selectedMethod, actualMethod, designType, baseMaterial, language)
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCIPBoltsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID ?? 0,
                            AnchorGroupId = item.AnchorGroupID ?? 0,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID ?? 0,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCIPBoltsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorTypeName"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ApprovalId = item.ApprovalID ?? 0,
                            ImageID = (Globals.Default.SelectedDesignMethod.Value != 38) ? item.ImageID ?? 0 : item.ImageForTS ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate.Value,
                            ApprovalEndDate = item.ApprovalEndDate.Value,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCIPBoltsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            DisplayOrder = item.DisplayOrder ?? 0,
                            AnchorStatus = item.AnchorStatus ?? 0,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                    // The base-mounted file holds mechanical, adhesive, cast-in-place and then
                    // bolt rows, in that order.
                    foreach (var item in mechanicalBaseMountedEquipment)
                    {
                        anchorsdata.Add(item);
                    }
                    foreach (var item in adhesiveAnchorsData)
                    {
                        anchorsdata.Add(item);
                    }
                    foreach (var item in cipConcretes)
                    {
                        anchorsdata.Add(item);
                    }
                    foreach (var item in cipBolts)
                    {
                        anchorsdata.Add(item);
                    }
                }
                else
                {
                    // Default branch, taken for RectangularSlab and any other preset string. This
                    // view's localization keys are AnchorFamily, AnchorType and AnchorBrand rather
                    // than the ...Name forms used by the other views, so keep each key with its
                    // own view when copying a mapping.
                    var mechanicalAnchorsDataSource = new ObservableCollection<AnchorFamily>(_anchorRepository.GetMechanicalAnchorsForCBP(Shared.AnchorTypes.Mechanical, selectedMethod, actualMethod, designType, baseMaterial, language)
                      .Select(item => new AnchorFamily
                      {
                          AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorFamily"),
                          AnchorFamilyID = item.AnchorFamilyID,
                          AnchorGroupId = item.AnchorGroupID,
                          AnchorGroupName = item.AnchorGroupName,
                          AnchorTypeID = item.AnchorTypeID,
                          AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorType"),
                          IsDuctile = item.IsDuctile,
                          ImageID = (Globals.Default.SelectedDesignMethod.Value != 38) ? item.ImageID ?? 0 : item.ImageforTS ?? 0,
                          IsBendingAllowed = item.IsBendingAllowed,
                          ApprovalId = item.ApprovalID ?? 0,
                          ApprovalReportNumber = item.ApprovalReportNumber,
                          ApprovalReportTitle = item.ApprovalReportTitle,
                          ApprovalStartDate = item.ApprovalStartDate.Value,
                          ApprovalEndDate = item.ApprovalEndDate.Value,
                          ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                          OrganizationAbbreviation = item.OrganizationAbbreviation,
                          AnchorBrandId = item.AnchorBrandId ?? 0,
                          AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorBrand"),
                          DisplayOrder = item.DisplayOrder,
                          AnchorStatus = item.AnchorStatus,
                          AnchorStatusName = item.AnchorStatusName
                      }));

                    // Same switch on the global DesignType as in the base-mounted branch. The two
                    // branches differ only in the mechanical query they start with.
                    if (Globals.Default.DesignType == 3)
                    {
                        adhesiveAnchorsData = new ObservableCollection<AnchorFamily>((_anchorRepository.GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPView>(Shared.AnchorTypes.Adhesive, selectedMethod, actualMethod, designType, baseMaterial, language)).Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorTypeName"),
                            IsDuctile = item.IsDuctile,
                            ImageID = (Globals.Default.SelectedDesignMethod.Value != 38) ? item.ImageID ?? 0 : item.ImageforTS ?? 0,
                            IsBendingAllowed = item.IsBendingAllowed,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,
                            ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));
                    }
                    else
                    {
                        adhesiveAnchorsData = new ObservableCollection<AnchorFamily>(_anchorRepository.GetAdhesiveAnchorsForCBP<GetAdhesiveAnchorsForCBPNotDesignTypeView>(Shared.AnchorTypes.Adhesive, selectedMethod, actualMethod, designType, baseMaterial, language)
                            .Select(item => new AnchorFamily
                            {
                                AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPNotDesignTypeView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                                AnchorFamilyID = item.AnchorFamilyID,
                                AnchorGroupId = item.AnchorGroupID,
                                AnchorGroupName = item.AnchorGroupName,
                                AnchorTypeID = item.AnchorTypeID,
                                AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPNotDesignTypeView>(item, Globals.Default.CurrentCulture, "AnchorTypeName"),                                
                                IsDuctile = item.IsDuctile,                                
                                ImageID = (Globals.Default.SelectedDesignMethod.Value != 38) ? item.ImageID ?? 0 : item.ImageforTS ?? 0,                             
                                IsBendingAllowed = item.IsBendingAllowed,                                
                                ApprovalId = item.ApprovalID ?? 0,                                
                                ApprovalReportNumber = item.ApprovalReportNumber,                                
                                ApprovalReportTitle = item.ApprovalReportTitle,                                
                                ApprovalStartDate = item.ApprovalStartDate ?? DateTime.MinValue,                                
                                ApprovalEndDate = item.ApprovalEndDate ?? DateTime.MinValue,                                
                                ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,                                
                                OrganizationAbbreviation = item.OrganizationAbbreviation,                                
                                AnchorBrandId = item.AnchorBrandId ?? 0,                                
                                AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAdhesiveAnchorsForCBPNotDesignTypeView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),                                
                                DisplayOrder = item.DisplayOrder,                                
                                AnchorStatus = item.AnchorStatus,                                
                                AnchorStatusName = item.AnchorStatusName                                
                            }));
                    }

                    // The cast-in-place and bolt mappings repeat those of the base-mounted branch.
                    // The two kinds of file stay consistent only if a change to these mappings is
                    // made in both branches.
                    cipConcretes = new ObservableCollection<AnchorFamily>(_anchorRepository.GetCastInPlaceAnchorsForCBP(Shared.AnchorTypes.CastInPlace, selectedMethod, actualMethod, designType, baseMaterial, language)
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID ?? 0,
                            AnchorGroupId = item.AnchorGroupID ?? 0,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID ?? 0,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,                            
                            ApprovalId = item.ApprovalID,                            
                            ApprovalReportNumber = item.ApprovalReportNumber,                            
                            ApprovalReportTitle = item.ApprovalReportTitle,                            
                            ApprovalStartDate = item.ApprovalStartDate.Value,                            
                            ApprovalEndDate = item.ApprovalEndDate.Value,                            
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,                            
                            OrganizationAbbreviation = item.OrganizationAbbreviation,                            
                            AnchorBrandId = item.AnchorBrandId,                            
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),                            
                            DisplayOrder = item.DisplayOrder ?? 0,                            
                            AnchorStatus = item.AnchorStatus ?? 0,                            
                            AnchorStatusName = item.AnchorStatusName                            
                        }));

                    cipBolts = new ObservableCollection<AnchorFamily>(_anchorRepository.GetCIPBoltsForCBP(Shared.AnchorTypes.CIPConcreteBolt, selectedMethod, actualMethod, designType, baseMaterial, language)
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCIPBoltsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID ?? 0,
                            AnchorGroupId = item.AnchorGroupID ?? 0,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID ?? 0,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCIPBoltsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorTypeName"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ApprovalId = item.ApprovalID ?? 0,
                            ImageID = (Globals.Default.SelectedDesignMethod.Value != 38) ? item.ImageID ?? 0 : item.ImageForTS ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate.Value,
                            ApprovalEndDate = item.ApprovalEndDate.Value,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId ?? 0,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCIPBoltsForCBPView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            DisplayOrder = item.DisplayOrder ?? 0,
                            AnchorStatus = item.AnchorStatus ?? 0,
                            AnchorStatusName = item.AnchorStatusName
                        }));

                    // This file holds mechanical, adhesive, cast-in-place and then bolt rows, in
                    // that order.
                    foreach (var item in mechanicalAnchorsDataSource)
                    {
                        anchorsdata.Add(item);
                    }
                    foreach (var item in adhesiveAnchorsData)
                    {
                        anchorsdata.Add(item);
                    }
                    foreach (var item in cipConcretes)
                    {
                        anchorsdata.Add(item);
                    }
                    foreach (var item in cipBolts)
                    {
                        anchorsdata.Add(item);
                    }
                }

                // Rows with AnchorFamilyID 72 are removed only for the two named presets, so
                // RectangularSlab files keep them. ToObservableCollection builds a new collection,
                // which replaces anchorsdata rather than editing it in place.
                if (designPreset == "BaseMounted" || designPreset == "TopOfDeckMember")
                {
                    anchorsdata = anchorsdata.Where(anchor => anchor.AnchorFamilyID != 72).ToObservableCollection();
                }

                // The old file is deleted only now, after every query and mapping has succeeded.
                // If Save throws after this point, no file is left for this combination of
                // arguments.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                var element = anchorsdata;
                // An empty anchorsdata is still passed to Save, and the call still reports true.
                Save(element, filePath);
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is printed; the exception type and stack trace are dropped, and
                // the caller sees just false.
                Console.WriteLine("Exception : {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the SODM cache for one base material. The design method comes from Globals.Default,
        /// so callers must set that state before calling this method.
        /// </summary>
        public static bool GenerateSODMAnchors(int baseMaterial, Cultures language)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            // Both collections start empty, so a null result from either query leaves that part of
            // the file empty instead of failing the call.
            ObservableCollection<AnchorFamily> mecAnchorsData = new ObservableCollection<AnchorFamily>();
            ObservableCollection<AnchorFamily> cipAnchorsData = new ObservableCollection<AnchorFamily>();
            try
            {
                // The file is named by base material and culture only. For example, base material
                // 3 and culture L give SODMAnchors_3_L.xml. Calls made under different
                // Globals.Default design methods therefore write to the same file, and the last
                // call wins.
                string filePath = Path.Combine(Path.GetTempPath(), "AnchorsData_Temp", "SODMAnchors_" + baseMaterial.ToString() + '_' + language.ToString() + ".xml");

                // The repository query takes the base material and culture from the baseMaterial
                // and language arguments, and the design method from Globals.Default.
                var mechanicalAnchorsSource = _anchorRepository.GetMechanicalAnchorsForSODM(Shared.AnchorTypes.Mechanical, baseMaterial, Globals.Default.SelectedDesignMethod.Value, language);

                // A null from the repository skips the mapping, and mecAnchorsData keeps its empty
                // collection.
                if (mechanicalAnchorsSource != null)
                {
                    // Approval dates are copied as they are, and nullable image and approval IDs
                    // fall back to 0. This view supplies the English type name as
                    // AnchorTypeName_English.
                    mecAnchorsData = new ObservableCollection<AnchorFamily>(mechanicalAnchorsSource
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForSODMView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            IsDuctile = item.IsDuctile,
                            IsBendingAllowed = item.IsBendingAllowed,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForSODMView>(item, Globals.Default.CurrentCulture, "AnchorTypeName"),
                            AnchorTypeEnglishName = item.AnchorTypeName_English,
                            ImageID = item.ImageId ?? 0,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate,
                            ApprovalEndDate = item.ApprovalEndDate,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetMechanicalAnchorsForSODMView>(item, Globals.Default.CurrentCulture, "AnchorBrandName"),
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName
                        }));
                }
                // This query is also driven by the baseMaterial and language arguments, and it
                // passes AnchorTypes.Mechanical as the anchor
                // type. Any change to the type passed here changes which rows land in the
                // cast-in-place part of the SODM file.
                var castInPlaceAnchorsSource = _anchorRepository.GetCastInPlaceAnchorsForSODM(Shared.AnchorTypes.Mechanical, baseMaterial, language);

                // Unlike the mechanical mapping, the approval dates here use .Value, so a row
                // without them throws and the method returns false. DisplayOrder, AnchorStatus and
                // AnchorStatusName are not set and keep their AnchorFamily defaults.
                if (castInPlaceAnchorsSource != null)
                {
                    cipAnchorsData = new ObservableCollection<AnchorFamily>(castInPlaceAnchorsSource
                        .Select(item => new AnchorFamily
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForSODMView>(item, Globals.Default.CurrentCulture, "AnchorFamily"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorGroupId = item.AnchorGroupID,
                            AnchorGroupName = item.AnchorGroupName,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForSODMView>(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            IsDuctile = item.IsDuctile,
                            IsBendingAllowed = item.IsBendingAllowed,
                            ImageID = item.ImageId ?? 0,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate.Value,
                            ApprovalEndDate = item.ApprovalEndDate.Value,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            AnchorBrandName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetCastInPlaceAnchorsForSODMView>(item, Globals.Default.CurrentCulture, "AnchorBrand")
                        }));
                }

                // Mechanical rows are added before cast-in-place rows.
                ObservableCollection<AnchorFamily> anchorsdata = new ObservableCollection<AnchorFamily>();

                // Both collections are created empty at the top and only ever replaced by new
                // collections, so this condition holds whenever execution reaches it.
                if (mecAnchorsData != null && cipAnchorsData != null)
                {
                    foreach (var item in mecAnchorsData)
                    {
                        anchorsdata.Add(item);
                    }

                    foreach (var item in cipAnchorsData)
                    {
                        anchorsdata.Add(item);
                    }
                }

                // anchorsdata was created just above, so this block always runs once both queries
                // have succeeded.
                if (anchorsdata != null)
                {
                    // When the settings folder is named PDA, every row with AnchorBrandId 3 is
                    // dropped before saving.
                    if (Globals.Default.AppSettingsFolder == "PDA")
                    {
                        // ToList takes a snapshot of the matches first, because removing items
                        // from the ObservableCollection while enumerating it directly would throw
                        // InvalidOperationException.
                        foreach (var item in anchorsdata.Where(p => p.AnchorBrandId == 3).ToList())
                        {
                            anchorsdata.Remove(item);
                        }
                    }
                    // As in the CBP method, the old file is removed only after all the data is
                    // ready.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    var element = anchorsdata;
                    Save(element, filePath);
                }
                // Returns true even when both queries yield nothing; an empty collection is saved
                // in that case.
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception : {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the PIR selector cache for one culture, as AnchorModel rows rather than
        /// AnchorFamily rows. It follows the SODM pattern: query, map if the result is non-null,
        /// delete the old file, save, and return false only when an exception is caught.
        /// </summary>
        public static bool GeneratePIRAnchors(Shared.AnchorTypes anchorType, Cultures language)
        {
            if (_anchorRepository is null)
            {
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }
            try
            {
                ObservableCollection<AnchorModel> anchorsdata = new ObservableCollection<AnchorModel>();

                // The query always asks for AnchorTypes.All, whatever anchorType was passed. The
                // anchorType argument affects only the file name below.
                var anchorSource = _anchorRepository.GetAnchorsForPIRAnchorSelector<GetAnchorForPIRAnchorSelectorAllView>(Shared.AnchorTypes.All, language);
                // GeneratePIRAnchors(AnchorTypes.All, L) writes PIRAnchors_L_All.xml, because the
                // enum member's name is placed after the culture.
                string filePath = Path.Combine(Path.GetTempPath(), "AnchorsData_Temp", "PIRAnchors_" + language.ToString() + '_' + anchorType.ToString() + ".xml");

                // If the repository returns null, anchorsdata stays the empty collection created
                // above, and that empty collection is still saved.
                if (anchorSource != null)
                {
                    // Family and type names go through GetLocalizedNameOnLang with
                    // Globals.Default.CurrentCulture, but AnchorBrandName is copied as the view
                    // returns it. No group fields are set on AnchorModel here. The .Value reads on
                    // the approval dates throw for a row without them, and the catch turns that
                    // into false.
                    anchorsdata = new ObservableCollection<AnchorModel>(anchorSource
                        .Select(item => new AnchorModel
                        {
                            AnchorFamilyName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAnchorForPIRAnchorSelectorAllView>(item, Globals.Default.CurrentCulture, "AnchorFamilyName"),
                            AnchorFamilyID = item.AnchorFamilyID,
                            AnchorTypeID = item.AnchorTypeID,
                            AnchorTypeName = DALRONO.TORMEREX.DataAccess.Helper.Utility.GetLocalizedNameOnLang<GetAnchorForPIRAnchorSelectorAllView>(item, Globals.Default.CurrentCulture, "AnchorType"),
                            AnchorTypeEnglishName = item.AnchorTypeEnglishName,
                            ImageID = item.ImageId ?? 0,
                            ApprovalId = item.ApprovalID ?? 0,
                            ApprovalReportNumber = item.ApprovalReportNumber,
                            ApprovalReportTitle = item.ApprovalReportTitle,
                            ApprovalStartDate = item.ApprovalStartDate.Value,
                            ApprovalEndDate = item.ApprovalEndDate.Value,
                            ApprovalDateRevision = item.ApprovalDateRevision ?? DateTime.MinValue,
                            OrganizationAbbreviation = item.OrganizationAbbreviation,
                            AnchorBrandId = item.AnchorBrandId,
                            DisplayOrder = item.DisplayOrder,
                            AnchorStatus = item.AnchorStatus,
                            AnchorStatusName = item.AnchorStatusName,
                            AnchorBrandName = item.AnchorBrandName,
                        }));
                }

                // anchorsdata is never null here, so the file is rewritten every time the query
                // and mapping succeed.
                if (anchorsdata != null)
                {
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    var element = anchorsdata;
                    Save(element, filePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception : {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes one anchor tree file for a design value and culture, always for mechanical
        /// anchors, which it passes to the repository as the enum's integer value. There is no
        /// try/catch and no null check on the repository here, so any failure propagates to the
        /// caller.
        /// </summary>
        public static void AnchorTreeGenerator(int designvalue, Cultures cultures)
        {
            var anchorSizeGroupNodes = new ObservableCollection<AnchorSize>();
            // The design value and culture are joined with no separator. For example, 38 and
            // culture L give AnchorTree_38L.xml.
            string filePath = Path.Combine(Path.GetTempPath(), "AnchorsData_Temp", "AnchorTree_" + designvalue.ToString() + cultures.ToString()+".xml");
            // The view rows are converted into an AnchorSize collection and then passed through
            // GetAnchorGroupsData, and whatever that returns is what Save serializes.
            // File.WriteAllText in Save replaces an existing file, so no delete step is needed
            // here.
            Save(_anchorRepository
                .GetAnchorTreeData(designvalue, cultures, (int)Shared.AnchorTypes.Mechanical)
                .ToObservableCollectionFromList<AnchorTreeDataView, AnchorSize>().GetAnchorGroupsData(), filePath);
        }

        /// <summary>
        /// Serializes obj with the shared XML helper and writes the text to fileName, creating the
        /// file or replacing its contents. T is fixed by the compile-time type of the argument at
        /// each call, for example ObservableCollection&lt;AnchorFamily&gt; in the CBP and SODM
        /// methods. The target folder must already exist, because File.WriteAllText does not create
        /// it.
        /// </summary>
        public static void Save<T>(T obj, string fileName)
        {
            // The using block disposes the helper once the XML has been produced and written, and
            // also if either step throws.
            using (Shared.Helpers.SerializeObjectToXML.Serialize serilaizeToXml = new Shared.Helpers.SerializeObjectToXML.Serialize())
            {
                // The whole XML document is built as one string in memory and then written in a
                // single call.
                var xml = serilaizeToXml.SerializeObject<T>(obj);
                File.WriteAllText(fileName, xml);
            }
        }
    }
}
