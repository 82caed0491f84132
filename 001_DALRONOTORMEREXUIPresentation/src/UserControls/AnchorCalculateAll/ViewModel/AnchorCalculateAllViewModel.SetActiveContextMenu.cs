/*
 * Checks a calculated anchor row chosen in the calculate-all grid against the active design preset
 * (CBP or HollowCore, BaseMounted or Masonry) and, if it passes, makes that row the active anchor.
 * The handler takes a SetActiveAnchorForCalcAll. For the preset and method in force, it asks
 * IAnchorRepository for insert sizes and material types, maps the material rows into
 * InsertMaterialType objects, and looks for the row's display size and material among them. A
 * failed rule shows an error box, unchecks the row, clears IsSetActiveAnchor and returns. A
 * passing row may still need the user to accept an embedded plate. After that the NVI values are
 * reset, the row is checked, an AnchorSize copy is sent through the Messenger, and the Anchors tab
 * handling or the masonry row calculation may follow.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using CBP = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    using AnchorSize = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree.AnchorSize;
    using CBP = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
    using Utility = global::DALRONO.TORMEREX.DataAccess.Helper.Utility;
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// OnCtxMenuClicked
        /// </summary>
        /// <param name="obj"></param>
        private void OnCtxMenuClicked(object obj)
        {


            // The repository is resolved on first use and then kept for later clicks.
            // GetRequiredService throws if none is registered, and that exception happens outside
            // the try block.
            if (_anchorRepository == null)
            {
                // Every repository call below reads this field, so it has to be set before the try
                // block's lookups run. As long as the locator returns a repository, later clicks
                // on the same view model never call the locator again.
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
            }

            // Both lists start empty rather than null. When the repository returns null, the
            // FirstOrDefault lookups further down yield null instead of throwing, and that null is
            // what the rejection checks test for.
            var filteredList = new ObservableCollection<AnchorSize>();
            // materialType holds InsertMaterialType objects, not the repository's view rows. Each
            // branch replaces it with a new collection projected from whichever view applies, so
            // the later FirstOrDefault always searches the same element type whatever view the
            // rows came from.
            var materialType = new ObservableCollection<InsertMaterialType>();

            // The try also covers the construction of the AnchorSize copy. A bad Embedment string
            // therefore throws inside it and is only logged, and since IsSetActiveAnchor was
            // already set to true, it stays true on that path.
            try
            {
                // These flags are set before any check. IsCalcallSetActive is cleared in the
                // finally block, while IsSetActiveAnchor is cleared by
                // each rejection path.
                Globals.Default.IsCalcallSetActive = true;
                // IsSavedDesignLoad is set to false here, and nothing in this method sets it back.
                // It stays false after every path: activation, rejection, the non-matching
                // argument case and a logged exception.
                Globals.Default.IsSavedDesignLoad = false;
                // IsSetActiveAnchor ends the method as true only when activation is reached, when
                // the embedded-plate prompt returns a result other than Yes, No or Close, or when
                // an exception is caught. Every rejection writes false.
                IsSetActiveAnchor = true;

                // An argument that is not a SetActiveAnchorForCalcAll skips all checks and
                // activation, and leaves IsSetActiveAnchor set to true.
                SetActiveAnchorForCalcAll rr = obj as SetActiveAnchorForCalcAll;

                // Because the argument goes through an as-cast followed by this test, a null
                // argument behaves exactly like an argument of another type. The body is skipped,
                // and only the finally block runs.
                if (rr is not null)
                {
                    // value is the grid row object itself. Rejections write its IsChecked, and
                    // LoadCustomAnchor and CalculateRowData receive it, while the broadcast
                    // carries only the copy. If AnchorData is null, the first property read below
                    // throws, and the catch only logs it.
                    var value = rr.AnchorData;
                    // The copy built next parses value.Embedment with
                    // NumberStyles.AllowDecimalPoint in the current culture. Example: "3.25"
                    // parses to 3.25 where the culture's decimal separator is a period. A sign,
                    // white space, a thousands separator or a null string makes Parse throw, and
                    // the catch takes over before any check runs.
                    var ctxMenuOption = rr.ContextMenuOption;


                    // A fresh AnchorSize is built from the calculated row so that the object
                    // broadcast at the end is separate from the row bound to the grid. Every size
                    // and material lookup below is keyed on this copy, not on the row.
                    AnchorSize anchorSizeCopy = new AnchorSize()
                    {
                        AnchorBrandId = value.AnchorBrandId,
                        AnchorDisplaySize = value.AnchorDisplaySize,
                        AnchorFamilyId = value.AnchorFamilyId,
                        AnchorGroupId = value.AnchorGroupId,
                        AnchorTypeId = value.AnchorTypeId,
                        ConnectionStyleId = value.ConnectionStyleId,
                        Diameter = value.Diameter,
                        Embedement = double.Parse(value.Embedment,NumberStyles.AllowDecimalPoint),
                        InsertFamilyId = value.InsertFamilyId,
                        MaterialID = value.MaterialID,
                        Material = value.Material,
                        MaterialGrade = value.MaterialGrade
                    };

                    // CBP and HollowCore share this branch, and every slab method inside it is
                    // read from the rectangular slab business object. BaseMounted and Masonry read
                    // their methods from their own singletons in the branches below. A preset that
                    // matches none of the four skips every check and goes straight on to the
                    // family 72 test and activation.
                    if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.CBP || Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.HollowCore)
                    {
                        // && binds tighter than ||, so this branch is entered when (slab method is
                        // 3 and the anchor is in group 2) or (design method is 1, 2, 4 or 40 and
                        // the anchor is in family 19). Any other CBP or HollowCore combination
                        // falls to the plain group checks in the final else below. Add parentheses
                        // before extending either side, or the grouping will change silently.
                        if (CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value == 3
                                                    && anchorSizeCopy.AnchorGroupId == 2 || (Globals.Default.SelectedDesignMethod.Value == 1 || Globals.Default.SelectedDesignMethod.Value == 2 || Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 40) && anchorSizeCopy.AnchorFamilyId == 19)
                        {
                            // Design methods 3 and 38 read insert sizes from the adhesive view.
                            // All other design methods read from the view for adhesive anchors
                            // under a different design method. Both calls pass the slab method and
                            // the design method, so the repository filters on both.
                            if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                            {
                                // Both insert-size lookups take their arguments in the same order:
                                // insert family, anchor family, group, type, display size, then
                                // the slab method and the design method. Only the view type
                                // parameter differs between the two calls, and that type also
                                // selects the conversion below.
                                var listInsertSizes = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView>(
                                      anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value, Globals.Default.SelectedDesignMethod.Value);

                                // A null result leaves filteredList as the empty collection
                                // created before the try. An empty result replaces it with another
                                // empty collection. Both end in the same size miss when the
                                // display size is searched for.
                                if (listInsertSizes is not null)
                                {
                                    // Each view row becomes an AnchorSize. This method reads only
                                    // DisplayNominalDiameter from the converted rows, comparing it
                                    // with the copy's AnchorDisplaySize, so no other column of the
                                    // size view affects acceptance.
                                    filteredList = listInsertSizes.ToObservableCollectionFromList<LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView, AnchorSize>();
                                }


                            }
                            else
                            {
                                // Example: design method 38 with slab method 3 and a group 2
                                // anchor passes the entry test on its first half and lands here,
                                // because 38 is one of the two methods excluded from the other
                                // view.
                                var listInsertSizes = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPAdhesiveView>(
                                        anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value, Globals.Default.SelectedDesignMethod.Value);

                                // The same null rule applies to this view: without a result, the
                                // earlier empty list stays and the size lookup misses.
                                if (listInsertSizes is not null)
                                {
                                    filteredList = listInsertSizes.ToObservableCollectionFromList<LoadAllInsertSizesForCBPAdhesiveView, AnchorSize>();
                                }
                            }

                            // Material types come from a different view per anchor group: 1
                            // mechanical, 2 adhesive, 3 cast-in-place. Any other group leaves
                            // materialType empty, and that counts as a material miss below.
                            if (anchorSizeCopy.AnchorGroupId == 1)
                            {
                                // Material lookups pass the row's InitialDiameter rather than the
                                // copy's Diameter, then the slab method, a literal 0 and
                                // Cultures.NA. Every material lookup in this method ends with that
                                // same 0 and Cultures.NA, whatever the preset.
                                var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPMechanicalView>(
                                  anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter, CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                // A null mechanical result keeps materialType empty, so the grade
                                // lookup misses and a group 1 anchor is refused, since only group
                                // 2 survives a single miss.
                                if (anchorSizeWithMTO is not null)
                                {
                                    // Nullable database fields map to 0 through ?? default. The
                                    // int casts drop any fractional part of yield, ultimate and
                                    // threads per inch. Names and grades are localized to the
                                    // current UI culture, and that localized grade is what line
                                    // 287 matches against.
                                    materialType = new ObservableCollection<InsertMaterialType>(anchorSizeWithMTO.ToList().ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPMechanicalView, LoadAllInsertMaterialTypesForCBPMechanicalView>().Select(item => new InsertMaterialType
                                    {
                                        InsertFamilyId = item.InsertFamilyId,
                                        InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                        AnchorFamilyId = item.AnchorFamilyId ?? default,
                                        DisplayNominalDiameter = item.DisplayNominalDiameter,
                                        NominalDiameter = item.NominalDiameter ?? default,
                                        DrillHoleSize = item.DrillHoleSize ?? default,
                                        MaterialYield = (int)(item.MaterialYield ?? default),
                                        IsBrittle = item.IsBrittle,
                                        EffectiveSteelArea = item.EffectiveSteelArea ?? default,
                                        MaterialUltimate = (int)(item.MaterialUltimate ?? default),
                                        ThreadsPerInch = (int)(item.ThreadsPerInch ?? default),
                                        LengthMax = item.LengthMax ?? default,
                                        MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? default,
                                        MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? default,
                                        CoatingID = item.CoatingID ?? default,
                                        MaterialSteelID = item.MaterialSteelID ?? default,
                                        MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.MaterialGrade)),
                                        ProductMaterial = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterial)),
                                        ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterialFilter)),
                                        ImageId = item.ImageId ?? default

                                    }));
                                }
                            }
                            else if (anchorSizeCopy.AnchorGroupId == 2)
                            {
                                // The adhesive view carries AnchorFamilyName but no
                                // EffectiveSteelArea, MaterialUltimate or ThreadsPerInch, so those
                                // stay at their defaults on adhesive material types.
                                var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPAdhesiveView>(
                                 anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter, CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                // For adhesive anchors this result alone decides the grade match,
                                // and a grade miss here is exactly what the slab method 3 rule in
                                // the one-missing block refuses.
                                if (anchorSizeWithMTO is not null)
                                {
                                    // Each view row becomes one InsertMaterialType, so rows that
                                    // repeat a grade stay repeated. The grade lookup then takes
                                    // the first element whose localized MaterialGrade equals the
                                    // row's MaterialGrade.
                                    materialType = new ObservableCollection<InsertMaterialType>(anchorSizeWithMTO.ToList().ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPAdhesiveView, LoadAllInsertMaterialTypesForCBPAdhesiveView>().Select(item => new InsertMaterialType
                                    {
                                        InsertFamilyId = item.InsertFamilyId,
                                        InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                        AnchorFamilyId = item.AnchorFamilyId ?? default,
                                        AnchorFamilyName = item.AnchorFamilyName,
                                        DisplayNominalDiameter = item.DisplayNominalDiameter,
                                        NominalDiameter = item.NominalDiameter ?? default,
                                        DrillHoleSize = item.DrillHoleSize ?? default,
                                        MaterialYield = (int)(item.MaterialYield ?? default),
                                        IsBrittle = item.IsBrittle,
                                        LengthMax = item.LengthMax ?? default,
                                        MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? default,
                                        MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? default,
                                        CoatingID = item.CoatingID ?? default,
                                        MaterialSteelID = item.MaterialSteelID ?? default,
                                        MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.MaterialGrade)),
                                        ProductMaterial = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterial)),
                                        ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterialFilter)),
                                        ImageId = item.ImageId ?? default

                                    }));
                                }
                            }

                            //* casting in place group is 3
                            else
                            {
                                // AnchorGroupId is compared as a plain number here, as in every
                                // other group test. Groups 1, 2 and 3 are the only groups that
                                // load material types in any preset, and masonry loads them only
                                // for group 2.
                                if (anchorSizeCopy.AnchorGroupId == 3)
                                {
                                    // Cast-in-place families 20, 36, 37 and 38 use the bolt view,
                                    // and every other cast-in-place family uses the plain
                                    // cast-in-place view. The two views fill different fields, so
                                    // keep this family list in sync with the repository views.
                                    if (anchorSizeCopy.AnchorFamilyId == 20 || anchorSizeCopy.AnchorFamilyId == 36 ||
                                        anchorSizeCopy.AnchorFamilyId == 37 ||
                                        anchorSizeCopy.AnchorFamilyId == 38)
                                    {
                                        // The bolt call and the plain cast-in-place call differ
                                        // only in their view type. Which one runs depends solely
                                        // on the family list above, not on the slab or design
                                        // method.
                                        var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView>(
                                            anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                            anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                            anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter,
                                            CBP.RectangularSlab.RectangularSlab.Instance
                                                ._rectangularSlabBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                        // A null bolt result leaves materialType empty, and a
                                        // group 3 anchor with no grade match is refused whether or
                                        // not its size was found, because only group 2 survives a
                                        // single miss.
                                        if (anchorSizeWithMTO is not null)
                                        {
                                            // The bolt view mapping sets no IsBrittle,
                                            // EffectiveSteelArea, MaterialUltimate or
                                            // ThreadsPerInch, so those keep their defaults for
                                            // these families.
                                            materialType = new ObservableCollection<InsertMaterialType>(
                                                anchorSizeWithMTO.ToList()
                                                    .ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView,
                                                        LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView>()
                                                    .Select(item => new InsertMaterialType
                                                    {
                                                        InsertFamilyId = item.InsertFamilyId,
                                                        InsertFamilyName = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                        AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                        AnchorFamilyName = item.AnchorFamilyName,
                                                        DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                        NominalDiameter = item.NominalDiameter ?? default,
                                                        DrillHoleSize = item.DrillHoleSize ?? default,
                                                        MaterialYield = (int)(item.MaterialYield ?? default),
                                                        LengthMax = item.LengthMax ?? default,
                                                        MaterialSteelOrganizationID =
                                                            item.MaterialSteelOrganizationID ?? default,
                                                        MaterialSteelSpecificationID =
                                                            item.MaterialSteelSpecificationID ?? default,
                                                        CoatingID = item.CoatingID ?? default,
                                                        MaterialSteelID = item.MaterialSteelID ?? default,
                                                        MaterialGrade = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture,
                                                            nameof(InsertMaterialType.MaterialGrade)),
                                                        ProductMaterial = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture,
                                                            nameof(InsertMaterialType.ProductMaterial)),
                                                        ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture,
                                                            nameof(InsertMaterialType.ProductMaterialFilter)),
                                                        ImageId = item.ImageId ?? default

                                                    }));
                                        }
                                    }
                                    else
                                    {
                                        // Every cast-in-place family not in the bolt list uses
                                        // this view, with the same arguments as the bolt call.
                                        var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPCastInPlaceView>(
                                            anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                            anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                            anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter,
                                            CBP.RectangularSlab.RectangularSlab.Instance
                                                ._rectangularSlabBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                        // Without a result, the empty material list stands and the
                                        // grade lookup misses, with the same outcome as for the
                                        // bolt view.
                                        if (anchorSizeWithMTO is not null)
                                        {
                                            // This mapping sets the same fields as the mechanical
                                            // mapping, and like it leaves AnchorFamilyName unset.
                                            // The difference from the bolt mapping is only in
                                            // which fields each view supplies.
                                            materialType = new ObservableCollection<InsertMaterialType>(
                                                anchorSizeWithMTO.ToList()
                                                    .ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPCastInPlaceView,
                                                        LoadAllInsertMaterialTypesForCBPCastInPlaceView>()
                                                    .Select(item => new InsertMaterialType
                                                    {
                                                        InsertFamilyId = item.InsertFamilyId,
                                                        InsertFamilyName = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                        AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                        DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                        NominalDiameter = item.NominalDiameter ?? default,
                                                        DrillHoleSize = item.DrillHoleSize ?? default,
                                                        MaterialYield = (int)(item.MaterialYield ?? default),
                                                        IsBrittle = item.IsBrittle,
                                                        EffectiveSteelArea = item.EffectiveSteelArea ?? default,
                                                        MaterialUltimate = (int)(item.MaterialUltimate ?? default),
                                                        ThreadsPerInch = (int)(item.ThreadsPerInch ?? default),
                                                        LengthMax = item.LengthMax ?? default,
                                                        MaterialSteelOrganizationID =
                                                            item.MaterialSteelOrganizationID ?? default,
                                                        MaterialSteelSpecificationID =
                                                            item.MaterialSteelSpecificationID ?? default,
                                                        CoatingID = item.CoatingID ?? default,
                                                        MaterialSteelID = item.MaterialSteelID ?? default,
                                                        MaterialGrade = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture,
                                                            nameof(
                                                                InsertMaterialType
                                                                    .MaterialGrade)),
                                                        ProductMaterial = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture,
                                                            nameof(
                                                                InsertMaterialType
                                                                    .ProductMaterial)),
                                                        ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item,
                                                            Globals.Default.CurrentCulture,
                                                            nameof(
                                                                InsertMaterialType
                                                                    .ProductMaterialFilter)),
                                                        ImageId = item.ImageId ?? default

                                                    }));
                                        }
                                    }
                                }
                            }
                            // An anchor is accepted only if its display size appears among the
                            // insert sizes, its material grade appears among the material types,
                            // or both. Material is matched here by the localized MaterialGrade
                            // text, so a grade string that differs in culture from the row's
                            // MaterialGrade counts as no match.
                            var insertSize = filteredList.FirstOrDefault(x => x.DisplayNominalDiameter == anchorSizeCopy.AnchorDisplaySize);
                            // The == test is an exact comparison, so grades that differ only in
                            // letter case or spacing count as a miss. Insert size and grade are
                            // looked up independently: a size match from one view row and a grade
                            // match from another still count as both found.
                            var mto = materialType.FirstOrDefault(x => x.MaterialGrade == anchorSizeCopy.MaterialGrade);

                            // When neither the size nor the material is found, the anchor never
                            // applies to this method. The row is unchecked, the set-active flag is
                            // cleared, and the method returns before the anchor is broadcast.
                            if (insertSize is null && mto is null)
                            {
                                // Each rejection has the same shape: an Error caption with a
                                // localized message, then the row unchecked and IsSetActiveAnchor
                                // cleared before returning. The result of Show is not read here,
                                // unlike the YesNo prompt for family 72.
                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                // IsChecked is written on the row object, not on anchorSizeCopy,
                                // so anyone holding that row sees it unchecked after the
                                // rejection.
                                value.IsChecked = false;
                                IsSetActiveAnchor = false;
                                // Returning here still runs the finally block, so
                                // IsCalcallSetActive is cleared. Nothing is sent through the
                                // Messenger, ResetNVIValues is not called and isSetHardStop keeps
                                // its value.
                                return;
                            }

                            // The cracked-concrete check comes after the both-missing test and
                            // before the one-missing test. A family 75, style 3 adhesive anchor
                            // under slab method 3 therefore gets the cracked-concrete message
                            // rather than the generic one, whenever the design does not allow
                            // cracked concrete.
                            if (CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value == 3 && anchorSizeCopy.AnchorGroupId == 2 && anchorSizeCopy.AnchorFamilyId == 75 && anchorSizeCopy.ConnectionStyleId == 3 && !_design.Anchor.Classification.AllowCracked)
                            {
                                // CrackedConcreteStateError replaces the generic text so the
                                // refusal names its own cause. Example: under slab method 3, a
                                // family 75, style 3 adhesive anchor whose size is found but whose
                                // grade is not, with AllowCracked false, sees this message instead
                                // of SetActiveError.
                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CrackedConcreteStateError, WPFMessageBoxButtons.OK);
                                value.IsChecked = false;
                                IsSetActiveAnchor = false;
                                // Like the other rejections, this exit leaves the row unchecked
                                // and skips NVI reset, the broadcast and the tab handling.
                                return;
                            }

                            // When exactly one of the two lookups failed, only adhesive anchors
                            // (group 2) may still continue. Every other group is rejected with the
                            // generic message.
                            if (insertSize is null || mto is null)
                            {
                                // Group 2 is the only group allowed past a single miss. Example: a
                                // group 1 anchor whose size is listed but whose grade is not found
                                // is refused here, and so is one whose grade is found but whose
                                // size is not.
                                if (anchorSizeCopy.AnchorGroupId != 2)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError,WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    return;
                                }
                                else
                                {
                                    // For an adhesive anchor, a material miss is rejected under
                                    // slab method 3. A size miss with a material match is let
                                    // through.
                                    if (anchorSizeCopy.AnchorGroupId == 2)
                                    {
                                        // This block is entered with insertSize or mto null but
                                        // not both, because the both-missing case has already
                                        // returned. So when mto is null here, insertSize holds a
                                        // found size and its DisplayNominalDiameter can be read.
                                        if (mto is null &&
                                            insertSize.DisplayNominalDiameter != anchorSizeCopy.AnchorDisplaySize)
                                        {
                                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError,WPFMessageBoxButtons.OK);
                                            value.IsChecked = false;
                                            IsSetActiveAnchor = false;
                                            return;
                                        }
                                        else if (mto is null &&
                                                 CBP.RectangularSlab.RectangularSlab.Instance
                                                     ._rectangularSlabBusinessObject.SelectedMethod.Value == 3)
                                        {
                                            // Under slab method 3, a grade miss refuses an
                                            // adhesive anchor, so the adhesive case that passes is
                                            // a size miss with a grade match. An adhesive anchor
                                            // that came in through family 19 under another slab
                                            // method passes with a grade miss, because this test
                                            // needs slab method 3.
                                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError,WPFMessageBoxButtons.OK);
                                            value.IsChecked = false;
                                            IsSetActiveAnchor = false;
                                            // Reaching the end of this block without returning
                                            // means the anchor goes on to the family 72 test and
                                            // then activation.
                                            return;
                                        }
                                    }
                                }

                            }

                        }

                        else if (CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value == 4
                             && Globals.Default.SelectedDesignMethod.Value == 38 && anchorSizeCopy.AnchorGroupId == 2)
                        {
                            // This branch is entered only for slab method 4, design method 38 and
                            // group 2. Families 50 and 71 skip every lookup and check inside it
                            // and continue straight to the family 72 test and activation.
                            if (anchorSizeCopy.AnchorFamilyId != 50 && anchorSizeCopy.AnchorFamilyId != 71)
                            {
                                // The view choice follows the same rule as the CBP branch: design
                                // methods 3 and 38 use the adhesive view, and every other design
                                // method uses the design-method view.
                                if (Globals.Default.SelectedDesignMethod.Value != 3 &&
                                    Globals.Default.SelectedDesignMethod.Value != 38)
                                {
                                    var listInsertSizes = _anchorRepository
                                        .LoadAllInsertSizesForCBP<
                                            LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView>(
                                            anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                            anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                            anchorSizeCopy.AnchorDisplaySize,
                                            CBP.RectangularSlab.RectangularSlab.Instance
                                                ._rectangularSlabBusinessObject.SelectedMethod.Value,
                                            Globals.Default.SelectedDesignMethod.Value);

                                    if (listInsertSizes is not null)
                                    {
                                        filteredList = listInsertSizes
                                            .ToObservableCollectionFromList<
                                                LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView,
                                                AnchorSize>();
                                    }
                                }
                                else
                                {
                                    // This call passes the values fixed by the branch condition,
                                    // slab method 4 and design method 38, so the repository
                                    // filters the adhesive sizes on those two values.
                                    var listInsertSizes = _anchorRepository
                                        .LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPAdhesiveView>(
                                            anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                            anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                            anchorSizeCopy.AnchorDisplaySize,
                                            CBP.RectangularSlab.RectangularSlab.Instance
                                                ._rectangularSlabBusinessObject.SelectedMethod.Value,
                                            Globals.Default.SelectedDesignMethod.Value);

                                    // As elsewhere, a null result leaves the empty list in place,
                                    // which becomes a size miss.
                                    if (listInsertSizes is not null)
                                    {
                                        // Only DisplayNominalDiameter from these rows is compared
                                        // afterwards, against the copy's AnchorDisplaySize.
                                        filteredList = listInsertSizes
                                            .ToObservableCollectionFromList<LoadAllInsertSizesForCBPAdhesiveView,
                                                AnchorSize>();
                                    }
                                }

                                if (anchorSizeCopy.AnchorGroupId == 1)
                                {
                                    // This mechanical lookup has the same shape as the one in the
                                    // CBP branch, with the slab method read from the same
                                    // rectangular slab object.
                                    var anchorSizeWithMTO = _anchorRepository
                                        .LoadAllInsertMaterialTypesForCBP<
                                            LoadAllInsertMaterialTypesForCBPMechanicalView>(
                                            anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                            anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                            anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter,
                                            CBP.RectangularSlab.RectangularSlab.Instance
                                                ._rectangularSlabBusinessObject.SelectedMethod.Value, 0,
                                            Cultures.NA);

                                    if (anchorSizeWithMTO is not null)
                                    {
                                        // The mapping copies the mechanical columns field for
                                        // field, as in the CBP branch, casting yield, ultimate and
                                        // threads per inch to int.
                                        materialType = new ObservableCollection<InsertMaterialType>(
                                            anchorSizeWithMTO.ToList()
                                                .ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPMechanicalView,
                                                    LoadAllInsertMaterialTypesForCBPMechanicalView>()
                                                .Select(item => new InsertMaterialType
                                                {
                                                    InsertFamilyId = item.InsertFamilyId,
                                                    InsertFamilyName = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                    AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                    DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                    NominalDiameter = item.NominalDiameter ?? default,
                                                    DrillHoleSize = item.DrillHoleSize ?? default,
                                                    MaterialYield = (int)(item.MaterialYield ?? default),
                                                    IsBrittle = item.IsBrittle,
                                                    EffectiveSteelArea = item.EffectiveSteelArea ?? default,
                                                    MaterialUltimate = (int)(item.MaterialUltimate ?? default),
                                                    ThreadsPerInch = (int)(item.ThreadsPerInch ?? default),
                                                    LengthMax = item.LengthMax ?? default,
                                                    MaterialSteelOrganizationID =
                                                        item.MaterialSteelOrganizationID ?? default,
                                                    MaterialSteelSpecificationID =
                                                        item.MaterialSteelSpecificationID ?? default,
                                                    CoatingID = item.CoatingID ?? default,
                                                    MaterialSteelID = item.MaterialSteelID ?? default,
                                                    MaterialGrade = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture,
                                                        nameof(InsertMaterialType.MaterialGrade)),
                                                    ProductMaterial = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture,
                                                        nameof(InsertMaterialType.ProductMaterial)),
                                                    ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture,
                                                        nameof(InsertMaterialType.ProductMaterialFilter)),
                                                    ImageId = item.ImageId ?? default

                                                }));
                                    }
                                }
                                else if (anchorSizeCopy.AnchorGroupId == 2)
                                {
                                    // The adhesive material lookup passes slab method 4 and the
                                    // row's InitialDiameter. Apart from the slab method value, it
                                    // matches the CBP adhesive call.
                                    var anchorSizeWithMTO = _anchorRepository
                                        .LoadAllInsertMaterialTypesForCBP<
                                            LoadAllInsertMaterialTypesForCBPAdhesiveView>(
                                            anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                            anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                            anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter,
                                            CBP.RectangularSlab.RectangularSlab.Instance
                                                ._rectangularSlabBusinessObject.SelectedMethod.Value, 0,
                                            Cultures.NA);

                                    if (anchorSizeWithMTO is not null)
                                    {
                                        // MaterialGrade is localized to the current culture here
                                        // too, because the hollow-core match below compares grade
                                        // text.
                                        materialType = new ObservableCollection<InsertMaterialType>(
                                            anchorSizeWithMTO.ToList()
                                                .ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPAdhesiveView,
                                                    LoadAllInsertMaterialTypesForCBPAdhesiveView>()
                                                .Select(item => new InsertMaterialType
                                                {
                                                    InsertFamilyId = item.InsertFamilyId,
                                                    InsertFamilyName = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                    AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                    AnchorFamilyName = item.AnchorFamilyName,
                                                    DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                    NominalDiameter = item.NominalDiameter ?? default,
                                                    DrillHoleSize = item.DrillHoleSize ?? default,
                                                    MaterialYield = (int)(item.MaterialYield ?? default),
                                                    IsBrittle = item.IsBrittle,
                                                    LengthMax = item.LengthMax ?? default,
                                                    MaterialSteelOrganizationID =
                                                        item.MaterialSteelOrganizationID ?? default,
                                                    MaterialSteelSpecificationID =
                                                        item.MaterialSteelSpecificationID ?? default,
                                                    CoatingID = item.CoatingID ?? default,
                                                    MaterialSteelID = item.MaterialSteelID ?? default,
                                                    MaterialGrade = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture,
                                                        nameof(InsertMaterialType.MaterialGrade)),
                                                    ProductMaterial = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture,
                                                        nameof(InsertMaterialType.ProductMaterial)),
                                                    ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item,
                                                        Globals.Default.CurrentCulture,
                                                        nameof(InsertMaterialType.ProductMaterialFilter)),
                                                    ImageId = item.ImageId ?? default

                                                }));
                                    }
                                }

                                //* casting in place group is 3
                                else
                                {
                                    if (anchorSizeCopy.AnchorGroupId == 3)
                                    {
                                        if (anchorSizeCopy.AnchorFamilyId == 20 || anchorSizeCopy.AnchorFamilyId == 36 ||
                                            anchorSizeCopy.AnchorFamilyId == 37 ||
                                            anchorSizeCopy.AnchorFamilyId == 38)
                                        {
                                            // This bolt lookup repeats the CBP bolt call. The
                                            // family list has to match the one in the CBP branch
                                            // for the two presets to pick the same view.
                                            var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView>(
                                                anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                                anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                                anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter,
                                                CBP.RectangularSlab.RectangularSlab.Instance
                                                    ._rectangularSlabBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                            if (anchorSizeWithMTO is not null)
                                            {
                                                materialType = new ObservableCollection<InsertMaterialType>(
                                                    anchorSizeWithMTO.ToList()
                                                        .ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView,
                                                            LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView>()
                                                        .Select(item => new InsertMaterialType
                                                        {
                                                            InsertFamilyId = item.InsertFamilyId,
                                                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                            AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                            AnchorFamilyName = item.AnchorFamilyName,
                                                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                            NominalDiameter = item.NominalDiameter ?? default,
                                                            DrillHoleSize = item.DrillHoleSize ?? default,
                                                            MaterialYield = (int)(item.MaterialYield ?? default),
                                                            LengthMax = item.LengthMax ?? default,
                                                            MaterialSteelOrganizationID =
                                                                item.MaterialSteelOrganizationID ?? default,
                                                            MaterialSteelSpecificationID =
                                                                item.MaterialSteelSpecificationID ?? default,
                                                            CoatingID = item.CoatingID ?? default,
                                                            MaterialSteelID = item.MaterialSteelID ?? default,
                                                            MaterialGrade = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture,
                                                                nameof(
                                                                    InsertMaterialType
                                                                        .MaterialGrade)),
                                                            ProductMaterial = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture,
                                                                nameof(
                                                                    InsertMaterialType
                                                                        .ProductMaterial)),
                                                            ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture,
                                                                nameof(
                                                                    InsertMaterialType
                                                                        .ProductMaterialFilter)),
                                                            ImageId = item.ImageId ?? default

                                                        }));
                                            }
                                        }
                                        else
                                        {
                                            // This is the plain cast-in-place lookup for families
                                            // outside the bolt list, with the same arguments as in
                                            // the CBP branch.
                                            var anchorSizeWithMTO = _anchorRepository
                                                .LoadAllInsertMaterialTypesForCBP<
                                                    LoadAllInsertMaterialTypesForCBPCastInPlaceView>(
                                                    anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId,
                                                    anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId,
                                                    anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter,
                                                    CBP.RectangularSlab.RectangularSlab.Instance
                                                        ._rectangularSlabBusinessObject.SelectedMethod.Value, 0,
                                                    Cultures.NA);

                                            if (anchorSizeWithMTO is not null)
                                            {
                                                // The fields set here are the same as in the CBP
                                                // plain cast-in-place mapping.
                                                materialType = new ObservableCollection<InsertMaterialType>(
                                                    anchorSizeWithMTO.ToList()
                                                        .ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPCastInPlaceView,
                                                            LoadAllInsertMaterialTypesForCBPCastInPlaceView>()
                                                        .Select(item => new InsertMaterialType
                                                        {
                                                            InsertFamilyId = item.InsertFamilyId,
                                                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                            AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                            NominalDiameter = item.NominalDiameter ?? default,
                                                            DrillHoleSize = item.DrillHoleSize ?? default,
                                                            MaterialYield = (int)(item.MaterialYield ?? default),
                                                            IsBrittle = item.IsBrittle,
                                                            EffectiveSteelArea = item.EffectiveSteelArea ?? default,
                                                            MaterialUltimate = (int)(item.MaterialUltimate ?? default),
                                                            ThreadsPerInch = (int)(item.ThreadsPerInch ?? default),
                                                            LengthMax = item.LengthMax ?? default,
                                                            MaterialSteelOrganizationID =
                                                                item.MaterialSteelOrganizationID ?? default,
                                                            MaterialSteelSpecificationID =
                                                                item.MaterialSteelSpecificationID ?? default,
                                                            CoatingID = item.CoatingID ?? default,
                                                            MaterialSteelID = item.MaterialSteelID ?? default,
                                                            MaterialGrade = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture,
                                                                nameof(
                                                                    InsertMaterialType
                                                                        .MaterialGrade)),
                                                            ProductMaterial = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture,
                                                                nameof(
                                                                    InsertMaterialType
                                                                        .ProductMaterial)),
                                                            ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item,
                                                                Globals.Default.CurrentCulture,
                                                                nameof(
                                                                    InsertMaterialType
                                                                        .ProductMaterialFilter)),
                                                            ImageId = item.ImageId ?? default

                                                        }));
                                            }
                                        }
                                    }
                                }
                            }

                            // These are the same size and grade matching rules as the CBP branch,
                            // but every failure here reports SetActiveErrorHollow.
                            var insertSize = filteredList.FirstOrDefault(x => x.DisplayNominalDiameter == anchorSizeCopy.AnchorDisplaySize);
                            // mto decides the slab method 4 rule below, so in this branch a
                            // missing grade refuses even an adhesive anchor whose size was found.
                            var mto = materialType.FirstOrDefault(x => x.MaterialGrade == anchorSizeCopy.MaterialGrade);

                            // When both the size and the material are missing, the anchor is
                            // rejected under the hollow-core message.
                            if (insertSize is null && mto is null)
                            {
                                // SetActiveErrorHollow is the text for this branch. The slab
                                // method 4 checks in the CBP fall-through and in masonry also show
                                // it.
                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveErrorHollow, WPFMessageBoxButtons.OK);
                                value.IsChecked = false;
                                IsSetActiveAnchor = false;
                                // Returning here skips NVI reset and the broadcast. The finally
                                // block still clears IsCalcallSetActive.
                                return;
                            }

                            // When one lookup failed, non-adhesive anchors are rejected. For
                            // adhesive anchors, a material miss is rejected under slab method 4.
                            if (insertSize is null || mto is null)
                            {
                                if (anchorSizeCopy.AnchorGroupId != 2)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveErrorHollow, WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    return;
                                }
                                else
                                {
                                    if (anchorSizeCopy.AnchorGroupId == 2)
                                    {
                                        // As in the CBP branch, mto can be null here only while
                                        // insertSize holds a found size, since the both-missing
                                        // case returned above.
                                        if (mto is null &&
                                            insertSize.DisplayNominalDiameter != anchorSizeCopy.AnchorDisplaySize)
                                        {
                                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveErrorHollow,WPFMessageBoxButtons.OK);
                                            value.IsChecked = false;
                                            IsSetActiveAnchor = false;
                                            return;
                                        }
                                        else if (mto is null &&
                                                 CBP.RectangularSlab.RectangularSlab.Instance
                                                     ._rectangularSlabBusinessObject.SelectedMethod.Value == 4)
                                        {
                                            // The slab method is 4 throughout this branch, so any
                                            // grade miss ends here with the hollow-core message.
                                            // The adhesive case that goes on is a size miss with a
                                            // grade match, or a full match.
                                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveErrorHollow,WPFMessageBoxButtons.OK);
                                            value.IsChecked = false;
                                            IsSetActiveAnchor = false;
                                            return;
                                        }
                                    }
                                }

                            }
                        }

                        else
                        {
                            // This covers the CBP and HollowCore combinations that neither branch
                            // above accepted. Under slab method 3 or 4, mechanical (1) and
                            // adhesive (2) anchors are refused outright. Cast-in-place anchors
                            // pass without any size or material lookup.
                            if (CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value == 3)
                            {
                                // Example: under slab method 3, a group 1 anchor misses the first
                                // branch, which needs group 2 or family 19 with design method 1,
                                // 2, 4 or 40, and misses the hollow-core branch, which needs group
                                // 2. Unless it is such a family 19 anchor, it is refused here.
                                if (anchorSizeCopy.AnchorGroupId == 2 ||
                                    anchorSizeCopy.AnchorGroupId == 1)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError,WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    // A cast-in-place anchor under slab method 3 passes this test
                                    // and the next one, so it reaches activation with no size or
                                    // material lookup.
                                    return;
                                }
                            }

                            // HollowCore Checks
                            if (CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedMethod.Value == 4)
                            {
                                // Example: slab method 4 with a group 2 anchor under design method
                                // 5 misses both branches above and is refused here with the
                                // hollow-core text. Slab methods other than 3 and 4 pass both
                                // tests, so such anchors go on to activation unchecked.
                                if (anchorSizeCopy.AnchorGroupId == 2 ||
                                    anchorSizeCopy.AnchorGroupId == 1)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveErrorHollow,WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    // This is the last rejection of the CBP and HollowCore branch.
                                    // Past it, control continues to the family 72 test shared by
                                    // all presets.
                                    return;
                                }
                            }
                        }
                    }
                    else if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.BaseMounted)
                    {

                        // For base-mounted equipment, only adhesive anchors under method 3 go
                        // through lookups. Inside this branch only families 19 and 75 are allowed,
                        // and any other adhesive family is rejected at the else below.
                        if (BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value == 3 && anchorSizeCopy.AnchorGroupId == 2)
                        {
                            // Families 19 and 75 go through lookups. Family 75 can still meet the
                            // cracked-concrete rule further down, while family 19 is checked only
                            // on size and material.
                            if (anchorSizeCopy.AnchorFamilyId == 19 || anchorSizeCopy.AnchorFamilyId == 75)
                            {
                                // As in CBP, design methods 3 and 38 take the adhesive view and
                                // the others take the design-method view. Here the method argument
                                // comes from the base-mounted business object.
                                if (Globals.Default.SelectedDesignMethod.Value != 3 && Globals.Default.SelectedDesignMethod.Value != 38)
                                {
                                    // The base-mounted SelectedMethod, which is 3 here, goes in
                                    // the slab-method position that the CBP calls fill from the
                                    // rectangular slab object.
                                    var listInsertSizes = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView>(
                                           anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, Globals.Default.SelectedDesignMethod.Value);

                                    // Without a result, the empty list stays and the display size
                                    // cannot be found.
                                    if (listInsertSizes is not null)
                                    {
                                        filteredList = listInsertSizes.ToObservableCollectionFromList<LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView, AnchorSize>();
                                    }
                                }
                                else
                                {
                                    // Same call with the adhesive view, again passing base-mounted
                                    // method 3 and the design method.
                                    var listInsertSizes = _anchorRepository.LoadAllInsertSizesForCBP<LoadAllInsertSizesForCBPAdhesiveView>(
                                     anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, Globals.Default.SelectedDesignMethod.Value);

                                    if (listInsertSizes is not null)
                                    {
                                        // The converted rows feed only the display-size comparison
                                        // further down.
                                        filteredList = listInsertSizes.ToObservableCollectionFromList<LoadAllInsertSizesForCBPAdhesiveView, AnchorSize>();
                                    }
                                }

                                if (anchorSizeCopy.AnchorGroupId == 1)
                                {
                                    // Unlike CBP and masonry, the base-mounted lookups pass the
                                    // copy's Diameter instead of the row's InitialDiameter.
                                    var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPMechanicalView>(
                                        anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, anchorSizeCopy.Diameter, BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                    if (anchorSizeWithMTO is not null)
                                    {
                                        // The base-mounted mechanical mapping assigns
                                        // ThreadsPerInch without the int cast used by the CBP
                                        // mapping of the same view. All other fields match that
                                        // mapping.
                                        materialType = new ObservableCollection<InsertMaterialType>(anchorSizeWithMTO.ToList().ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPMechanicalView, LoadAllInsertMaterialTypesForCBPMechanicalView>().Select(item => new InsertMaterialType
                                        {
                                            InsertFamilyId = item.InsertFamilyId,
                                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                            AnchorFamilyId = item.AnchorFamilyId ?? default,
                                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                                            NominalDiameter = item.NominalDiameter ?? default,
                                            DrillHoleSize = item.DrillHoleSize ?? default,
                                            MaterialYield = (int)(item.MaterialYield ?? default),
                                            IsBrittle = item.IsBrittle,
                                            EffectiveSteelArea = item.EffectiveSteelArea ?? default,
                                            MaterialUltimate = (int)(item.MaterialUltimate ?? default),
                                            ThreadsPerInch = item.ThreadsPerInch ?? default,
                                            LengthMax = item.LengthMax ?? default,
                                            MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? default,
                                            MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? default,
                                            CoatingID = item.CoatingID ?? default,
                                            MaterialSteelID = item.MaterialSteelID ?? default,
                                            MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.MaterialGrade)),
                                            ProductMaterial = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterial)),
                                            ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterialFilter)),
                                            ImageId = item.ImageId ?? default

                                        }));
                                    }
                                }
                                else if (anchorSizeCopy.AnchorGroupId == 2)
                                {
                                    // Within this branch, group 2 anchors use this adhesive
                                    // lookup. It passes the copy's Diameter and base-mounted
                                    // method 3.
                                    var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPAdhesiveView>(
                                        anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, anchorSizeCopy.Diameter, BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                    if (anchorSizeWithMTO is not null)
                                    {
                                        // A row with a null MaterialSteelID becomes 0 here, and
                                        // that value is what the base-mounted match below compares
                                        // with the anchor's MaterialID.
                                        materialType = new ObservableCollection<InsertMaterialType>(anchorSizeWithMTO.ToList().ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPAdhesiveView, LoadAllInsertMaterialTypesForCBPAdhesiveView>().Select(item => new InsertMaterialType
                                        {
                                            InsertFamilyId = item.InsertFamilyId,
                                            InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                            AnchorFamilyId = item.AnchorFamilyId ?? default,
                                            AnchorFamilyName = item.AnchorFamilyName,
                                            DisplayNominalDiameter = item.DisplayNominalDiameter,
                                            NominalDiameter = item.NominalDiameter ?? default,
                                            DrillHoleSize = item.DrillHoleSize ?? default,
                                            MaterialYield = (int)(item.MaterialYield ?? default),
                                            IsBrittle = item.IsBrittle,
                                            LengthMax = item.LengthMax ?? default,
                                            MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? default,
                                            MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? default,
                                            CoatingID = item.CoatingID ?? default,
                                            MaterialSteelID = item.MaterialSteelID ?? default,
                                            MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.MaterialGrade)),
                                            ProductMaterial = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterial)),
                                            ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterialFilter)),
                                            ImageId = item.ImageId ?? default

                                        }));
                                    }
                                }

                                //* casting in place group is 3
                                else
                                {
                                    if (anchorSizeCopy.AnchorGroupId == 3)
                                    {
                                        if (anchorSizeCopy.AnchorFamilyId == 20 || anchorSizeCopy.AnchorFamilyId == 36 || anchorSizeCopy.AnchorFamilyId == 37 ||
                                           anchorSizeCopy.AnchorFamilyId == 38)
                                        {
                                            // The same family list chooses between the bolt and
                                            // plain cast-in-place views as in the CBP branch, here
                                            // with the copy's Diameter.
                                            var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView>(
                                                anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, anchorSizeCopy.Diameter, BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                            if (anchorSizeWithMTO is not null)
                                            {
                                                materialType = new ObservableCollection<InsertMaterialType>(anchorSizeWithMTO.ToList().ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView, LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView>().Select(item => new InsertMaterialType
                                                {
                                                    InsertFamilyId = item.InsertFamilyId,
                                                    InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                    AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                    AnchorFamilyName = item.AnchorFamilyName,
                                                    DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                    NominalDiameter = item.NominalDiameter ?? default,
                                                    DrillHoleSize = item.DrillHoleSize ?? default,
                                                    MaterialYield = (int)(item.MaterialYield ?? default),
                                                    LengthMax = item.LengthMax ?? default,
                                                    MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? default,
                                                    MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? default,
                                                    CoatingID = item.CoatingID ?? default,
                                                    MaterialSteelID = item.MaterialSteelID ?? default,
                                                    MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.MaterialGrade)),
                                                    ProductMaterial = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterial)),
                                                    ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterialFilter)),
                                                    ImageId = item.ImageId ?? default

                                                }));
                                            }
                                        }
                                        else
                                        {
                                            // Plain cast-in-place lookup for families outside the
                                            // bolt list, passing the copy's Diameter and the
                                            // base-mounted method.
                                            var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForCBP<LoadAllInsertMaterialTypesForCBPCastInPlaceView>(
                                                 anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, anchorSizeCopy.Diameter, BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                            if (anchorSizeWithMTO is not null)
                                            {
                                                // The mapping fills the same fields as the
                                                // mechanical one, including the uncast
                                                // ThreadsPerInch used on this path.
                                                materialType = new ObservableCollection<InsertMaterialType>(anchorSizeWithMTO.ToList().ToObservableCollectionFromList<LoadAllInsertMaterialTypesForCBPCastInPlaceView, LoadAllInsertMaterialTypesForCBPCastInPlaceView>().Select(item => new InsertMaterialType
                                                {
                                                    InsertFamilyId = item.InsertFamilyId,
                                                    InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                                    AnchorFamilyId = item.AnchorFamilyId ?? default,
                                                    DisplayNominalDiameter = item.DisplayNominalDiameter,
                                                    NominalDiameter = item.NominalDiameter ?? default,
                                                    DrillHoleSize = item.DrillHoleSize ?? default,
                                                    MaterialYield = (int)(item.MaterialYield ?? default),
                                                    IsBrittle = item.IsBrittle,
                                                    EffectiveSteelArea = item.EffectiveSteelArea ?? default,
                                                    MaterialUltimate = (int)(item.MaterialUltimate ?? default),
                                                    ThreadsPerInch = item.ThreadsPerInch ?? default,
                                                    LengthMax = item.LengthMax ?? default,
                                                    MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? default,
                                                    MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? default,
                                                    CoatingID = item.CoatingID ?? default,
                                                    MaterialSteelID = item.MaterialSteelID ?? default,
                                                    MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.MaterialGrade)),
                                                    ProductMaterial = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterial)),
                                                    ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterialFilter)),
                                                    ImageId = item.ImageId ?? default

                                                }));
                                            }
                                        }
                                    }
                                }


                                // Sizes are still matched by display text against
                                // AnchorDisplaySize. Only the material test on the next line
                                // differs from CBP and masonry.
                                var insertSize = filteredList.FirstOrDefault(x => x.DisplayNominalDiameter == anchorSizeCopy.AnchorDisplaySize);
                                // Base-mounted matches material by MaterialSteelID against the
                                // anchor's MaterialID, not by grade text, so a change to
                                // localization does not affect this path.
                                var mto = materialType.FirstOrDefault(x => x.MaterialSteelID == anchorSizeCopy.MaterialID);

                                // Both lookups missing refuses the anchor with the generic text
                                // before the cracked-concrete rule is considered.
                                if (insertSize is null && mto is null)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    // As on every rejection, nothing is broadcast, and the finally
                                    // block clears IsCalcallSetActive.
                                    return;

                                }

                                // The cracked-concrete rule for family 75, connection style 3, is
                                // checked here with the base-mounted method.
                                if (BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value == 3 && anchorSizeCopy.AnchorGroupId == 2 && anchorSizeCopy.AnchorFamilyId == 75 && anchorSizeCopy.ConnectionStyleId == 3 && !_design.Anchor.Classification.AllowCracked)
                                {
                                    // The branch already requires base-mounted method 3 and group
                                    // 2, so here the rule depends only on family 75, connection
                                    // style 3 and AllowCracked. Example: family 75, style 3 with
                                    // AllowCracked false is refused whenever at least one lookup
                                    // matched.
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CrackedConcreteStateError, WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    return;
                                }

                                // As in CBP, the anchor is rejected when one lookup is missing for
                                // a non-adhesive anchor, or when the material is missing under
                                // method 3.
                                if (insertSize is null || mto is null)
                                {
                                    if (anchorSizeCopy.AnchorGroupId != 2)
                                    {
                                        WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                        value.IsChecked = false;
                                        IsSetActiveAnchor = false;
                                        return;
                                    }
                                    else
                                    {
                                        if (anchorSizeCopy.AnchorGroupId == 2)
                                        {
                                            // Here mto can be null only while insertSize holds a
                                            // found size, because the both-missing case returned
                                            // above.
                                            if (mto is null && insertSize.DisplayNominalDiameter != anchorSizeCopy.AnchorDisplaySize)
                                            {
                                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                                value.IsChecked = false;
                                                IsSetActiveAnchor = false;
                                                return;
                                            }
                                            else if (mto is null &&
                                                     BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod
                                                         .Value == 3)
                                            {
                                                // Method 3 is fixed by the entry test, so any
                                                // material miss is refused here. An adhesive anchor
                                                // passes only when some material row's
                                                // MaterialSteelID equals its MaterialID.
                                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                                value.IsChecked = false;
                                                IsSetActiveAnchor = false;
                                                return;
                                            }
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // Any adhesive family other than 19 or 75 under base-mounted
                                // method 3 is refused.
                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                // This rejection happens without any repository call: the family
                                // test alone refuses every adhesive family other than 19 and 75.
                                value.IsChecked = false;
                                IsSetActiveAnchor = false;
                                return;
                            }
                        }
                        else
                        {
                            // For base-mounted outside the adhesive method 3 path, method 3
                            // refuses mechanical and adhesive anchors. Every other method or group
                            // continues to activation unchecked.
                            if (BaseMounted.Instance._baseMountedBusinessObject.SelectedMethod.Value == 3)
                            {
                                // Example: base-mounted method 3 with a group 1 anchor misses the
                                // adhesive branch and is refused here. The same anchor under
                                // method 2 continues to activation with no lookup.
                                if (anchorSizeCopy.AnchorGroupId == 2 || anchorSizeCopy.AnchorGroupId == 1)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    // Cast-in-place anchors and any other groups pass this test
                                    // even under method 3.
                                    return;
                                }
                            }
                        }
                    }
                    else if (Shared.Globals.Default.SelectedDesignPreset == Shared.DesignPresets.Masonry)
                    {

                        // For masonry, the same precedence applies as in the CBP test. The branch
                        // is entered for CMU method 1 with a group 2 anchor, or for design method
                        // 1, 2, 4 or 40 with a family 19 anchor.
                        if ((MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value == 1 && anchorSizeCopy.AnchorGroupId == 2) || ((Globals.Default.SelectedDesignMethod.Value == 1 || Globals.Default.SelectedDesignMethod.Value == 2
                            || Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 40) && anchorSizeCopy.AnchorFamilyId == 19))
                        {
                            // Masonry uses its own repository methods. They are called with the
                            // CMU wall SelectedMethod and the design method, and a single size
                            // view serves every group in this branch.
                            var listInsertSizes = _anchorRepository.LoadAllInsertSizesForMasonryAdhesiveView<LoadAllInsertSizesForMasonryAdhesiveView>(
                                    anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value, Globals.Default.SelectedDesignMethod.Value);

                            // A null result leaves the empty list, so only the grade can then
                            // match.
                            if (listInsertSizes is not null)
                            {
                                // Only DisplayNominalDiameter from these rows is compared with the
                                // anchor's display size below.
                                filteredList = listInsertSizes.ToObservableCollectionFromList<LoadAllInsertSizesForMasonryAdhesiveView, AnchorSize>();
                            }
                            // Only adhesive material types are loaded for masonry. A non-adhesive
                            // anchor that reached this branch through family 19 ends with an empty
                            // material list and is rejected at the one-missing check.
                            if (anchorSizeCopy.AnchorGroupId == 2)
                            {
                                // This lookup passes the row's InitialDiameter, as CBP does, and
                                // the CMU wall method in the slab-method position.
                                var anchorSizeWithMTO = _anchorRepository.LoadAllInsertMaterialTypesForMasonry<LoadAllInsertMaterialTypesForMasonryAdhesiveView>(
                                    anchorSizeCopy.InsertFamilyId, anchorSizeCopy.AnchorFamilyId, anchorSizeCopy.AnchorGroupId, anchorSizeCopy.AnchorTypeId, anchorSizeCopy.AnchorDisplaySize, value.InitialDiameter, MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value, 0, Cultures.NA);

                                // Without a result, materialType stays empty and the grade test
                                // misses.
                                if (anchorSizeWithMTO is not null)
                                {
                                    // The masonry adhesive view sets no drill hole size, steel
                                    // area, ultimate, threads or LengthMax, so those stay 0.
                                    materialType = new ObservableCollection<InsertMaterialType>(anchorSizeWithMTO.ToList().ToObservableCollectionFromList<LoadAllInsertMaterialTypesForMasonryAdhesiveView, LoadAllInsertMaterialTypesForMasonryAdhesiveView>().Select(item => new InsertMaterialType
                                    {
                                        InsertFamilyId = item.InsertFamilyId,
                                        InsertFamilyName = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.InsertFamilyName)),
                                        AnchorFamilyId = item.AnchorFamilyId ?? default,
                                        AnchorFamilyName = item.AnchorFamilyName,
                                        DisplayNominalDiameter = item.DisplayNominalDiameter,
                                        NominalDiameter = item.NominalDiameter ?? default,
                                        MaterialYield = (int)(item.MaterialYield ?? default),
                                        IsBrittle = item.IsBrittle,
                                        MaterialSteelOrganizationID = item.MaterialSteelOrganizationID ?? default,
                                        MaterialSteelSpecificationID = item.MaterialSteelSpecificationID ?? default,
                                        CoatingID = item.CoatingID ?? default,
                                        MaterialSteelID = item.MaterialSteelID ?? default,
                                        MaterialGrade = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.MaterialGrade)),
                                        ProductMaterial = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterial)),
                                        ProductMaterialFilter = Utility.GetLocalizedNameOnLang(item, Globals.Default.CurrentCulture, nameof(InsertMaterialType.ProductMaterialFilter)),
                                        ImageId = item.ImageId ?? default

                                    }));
                                }
                            }
                            // Masonry matches by display size and by localized grade text, just as
                            // CBP does.
                            var insertSize = filteredList.FirstOrDefault(x => x.DisplayNominalDiameter == anchorSizeCopy.AnchorDisplaySize);
                            var mto = materialType.FirstOrDefault(x => x.MaterialGrade == anchorSizeCopy.MaterialGrade);

                            // Both lookups missing refuses the anchor before the cracked-concrete
                            // rule is checked.
                            if (insertSize is null && mto is null)
                            {
                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                value.IsChecked = false;
                                IsSetActiveAnchor = false;
                                return;
                            }

                            // The masonry form of the cracked-concrete rule reads the CMU wall
                            // method, tested against 3, together with family 75, connection style
                            // 3 and the design's AllowCracked flag.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value == 3 && anchorSizeCopy.AnchorGroupId == 2 && anchorSizeCopy.AnchorFamilyId == 75 && anchorSizeCopy.ConnectionStyleId == 3 && !_design.Anchor.Classification.AllowCracked)
                            {
                                WPFMessageBox.Show(LocalizedText.Error, LocalizedText.CrackedConcreteStateError, WPFMessageBoxButtons.OK);
                                value.IsChecked = false;
                                IsSetActiveAnchor = false;
                                return;
                            }

                            // The one-missing rules follow the CBP pattern: non-adhesive groups
                            // are refused, and adhesive anchors are refused on a grade miss under
                            // CMU method 3.
                            if (insertSize is null || mto is null)
                            {
                                if (anchorSizeCopy.AnchorGroupId != 2)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    return;
                                }
                                else
                                {
                                    if (anchorSizeCopy.AnchorGroupId == 2)
                                    {
                                        // mto can be null here only while insertSize holds a found
                                        // size, since the both-missing case has already returned.
                                        if (mto is null &&
                                            insertSize.DisplayNominalDiameter != anchorSizeCopy.AnchorDisplaySize)
                                        {
                                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                            value.IsChecked = false;
                                            IsSetActiveAnchor = false;
                                            return;
                                        }
                                        else if (mto is null &&
                                                 MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value == 3)
                                        {
                                            // Under CMU method 3, an adhesive anchor with no grade
                                            // match is refused. Under other CMU methods, a grade
                                            // miss lets the anchor go on.
                                            WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                            value.IsChecked = false;
                                            IsSetActiveAnchor = false;
                                            return;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Outside the masonry adhesive branch, CMU method 3 refuses mechanical
                            // and adhesive anchors with the generic text, and method 4 refuses
                            // them with the hollow-core text.
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value == 3)
                            {
                                // Example: CMU method 3 with a group 2 anchor misses the branch
                                // above, whose group 2 half needs method 1, and is refused here
                                // unless it is family 19 under design method 1, 2, 4 or 40.
                                if (anchorSizeCopy.AnchorGroupId == 2 ||
                                    anchorSizeCopy.AnchorGroupId == 1)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveError, WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    return;
                                }
                            }

                            // HollowCore Checks
                            if (MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMethod.Value == 4)
                            {
                                // CMU method 4 refuses the same two groups with the hollow-core
                                // text. Methods other than 3 and 4 let any anchor through
                                // unchecked, and so does group 3 under every method.
                                if (anchorSizeCopy.AnchorGroupId == 2 ||
                                    anchorSizeCopy.AnchorGroupId == 1)
                                {
                                    WPFMessageBox.Show(LocalizedText.Error, LocalizedText.SetActiveErrorHollow, WPFMessageBoxButtons.OK);
                                    value.IsChecked = false;
                                    IsSetActiveAnchor = false;
                                    return;
                                }
                            }
                        }
                    }

                    // Family 72 on a CBP design needs an embedded plate. The question is asked
                    // only while the design is not already marked embedded, so once the user has
                    // accepted it, later activations skip the prompt.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.CBP && anchorSizeCopy.AnchorFamilyId == 72 && !Globals.Default.IsEmbeddedAnchor)
                    {
                        // && binds before ||. The prompt appears for a non-rectangular shape
                        // (value not 4 and name not "RECTANGLE") that was edited, or for a shape
                        // whose original is "NONE" and whose value is not 4. ToUpper uses the
                        // current culture for both name comparisons.
                        if (CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.Value != 4 && CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() != "RECTANGLE" && Globals.Default.IsEditedPlateAndAnchor
                            || CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape.ToUpper() == "NONE" && CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.Value != 4)
                        {
                            // The prompt is a YesNo box, and its result alone decides whether a
                            // family 72 anchor on a shape that meets the test continues to
                            // activation.
                            switch (WPFMessageBox.Show(LocalizedText.ZalleVo,
                                LocalizedText.EmbeddedPlateWarning, WPFMessageBoxButtons.YesNo))
                            {
                                // Accepting marks the design as embedded and broadcasts the anchor
                                // family id, sent as a double, so listeners on
                                // "OnAnchorsTypeChange" can switch to the embedded layout before
                                // the anchor becomes active.
                                case WPFMessageBoxResult.Yes:
                                    // IsEmbeddedAnchor is set before the message is sent, so a
                                    // listener reading it while handling "OnAnchorsTypeChange"
                                    // sees it as true.
                                    Globals.Default.IsEmbeddedAnchor = true;
                                    // The id sent comes from the row, which holds the same
                                    // AnchorFamilyId as the copy, so the value is 72 here.
                                    Messenger.Default.Send<double>(value.AnchorFamilyId, "OnAnchorsTypeChange");
                                    // break continues to the NVI reset and the broadcast, so Yes
                                    // is the only answer that lets the anchor become active on
                                    // this path.
                                    break;
                                // Declining or closing cancels activation. Here the row's
                                // IsChecked is left as it was rather than cleared.
                                case WPFMessageBoxResult.No:
                                case WPFMessageBoxResult.Close:
                                    // No and Close both leave IsEmbeddedAnchor false, so the
                                    // prompt appears again the next time a family 72 anchor is
                                    // activated on such a shape.
                                    Globals.Default.IsEmbeddedAnchor = false;
                                    IsSetActiveAnchor = false;
                                    return;
                                // Any other result returns with IsSetActiveAnchor still true and
                                // IsEmbeddedAnchor unchanged. Only the finally block's reset
                                // happens.
                                default:
                                    return;
                            }
                        }
                    }

                    // NVI values are reset before the row is checked and the anchor is broadcast,
                    // so listeners of "SelectedAnchorSizeFromAnchorTree" do not see values left
                    // over from the previous anchor.
                    ResetNVIValues();
                    // This is the only place the method sets IsChecked to true. Every earlier exit
                    // either sets it to false or, on the embedded-plate prompt, leaves it as it
                    // was.
                    value.IsChecked = true;
                    // The copy, not the grid row, is sent. Receivers get Embedement as the parsed
                    // number, not the row's string.
                    Messenger.Default.Send(anchorSizeCopy, "SelectedAnchorSizeFromAnchorTree");
                    // isSetHardStop is cleared only after Send has returned, and only on this
                    // success path. Rejections and the embedded-plate exits leave it unchanged.
                    isSetHardStop = false;
                    // Context option 2 closes the "Anchors" document tab and then loads the anchor
                    // as a custom anchor. The tab is looked up by its Name, so renaming that panel
                    // breaks this step.
                    if (ctxMenuOption.Value is 2)
                    {
                        // The cast to LayoutGroup throws if DocumentConatainer is some other type.
                        // The catch then only logs it, after the anchor has already been broadcast
                        // and the row checked. If no item is named "Anchors", anchorTab is null
                        // and is passed to Remove as it is.
                        BaseLayoutItem anchorTab = ((LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "Anchors");
                        ((LayoutGroup)Form.DocumentConatainer).Items.Remove(anchorTab);
                        // LoadCustomAnchor receives the grid row, not the copy, so it sees the
                        // row's Embedment string rather than the parsed number.
                        LoadCustomAnchor(value);
                    }

                    // Only masonry recalculates the row here, using the CMU wall copy together
                    // with the row that has just been activated.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.Masonry)
                    {
                        // CalculateRowData runs after the broadcast and after any custom-anchor
                        // load, and receives the CMU wall copy and the activated row. CBP,
                        // HollowCore and base-mounted activations never call it here.
                        CalculateRowData(_CMUWallBusinessObjectCopy, value);
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed Embedment parse or a repository error, is only
                // logged. The user sees no message, and the method still falls through to clear
                // IsCalcallSetActive.
                applicationLogger.ErrorAsync("Error occured in OnCtxMenuClicked()", ex);
            }
            finally
            {
                // This reset runs on normal completion, after a logged exception and on every
                // early return inside the try block.
                Globals.Default.IsCalcallSetActive = false;
            }
        }
    }
}
