/*
 * Opens a saved design file into the singleton calculation object for the file's preset, and saves
 * the active preset's object back to disk. The file's unit, method and header values are also
 * copied into the shared Globals.Default state. FileOpen works in two passes: it first clears the
 * singleton of the preset active before the load, then deserializes the file's XML twice, once
 * into that preset's working object and once into its Copy, and reads the header fields from the
 * Copy. FileSave writes the working object of the preset named by
 * Globals.Default.SelectedDesignPreset, then reloads the written text into the Copy. FileOpen
 * updates that preset only at its end, so a save after an open targets the loaded preset.
 */
using System;
using System.Windows;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared;
using BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;

namespace DALRONO.TORMEREX.UIPresentation.ViewModels
{
    /// <summary>
    /// Holds no fields, and each call builds its own Repository. All state carried between an open
    /// and a later save lives in the preset singletons and in Globals.Default.
    /// </summary>
    public class RepositoryViewModel
    {

        /// <summary>
        /// Returns a StartUpProjectMessage built from the file's envelope. Along the way it
        /// rewrites the preset singleton and several Globals.Default values, so callers see those
        /// changes even though the message is the only return value. Any exception from loading or
        /// parsing leaves whatever changes came before it in place.
        /// </summary>
        internal StartUpProjectMessage FileOpen(string filePath, BusinessLogic.Models.DesignUnit designUnit)
        {
            Repository repository = new Repository();
            // The untyped Load reads the whole file into an envelope. The later steps rely on its
            // Presets, XML, DesignUnitValue, design method, design type and header fields, and the
            // typed Load calls below deserialize only its XML part.
            var loadedForm = (repository.Load(filePath));

            // Keys on the preset active before this load, not on the preset in the file, so the
            // two can differ. For example, opening a ShearDowels file while CBPRectangularSlab is
            // active clears RectangularSlab.Instance here, and the second switch then fills
            // ShearDowels.Instance. A preset with no case here clears nothing.
            switch (Globals.Default.SelectedDesignPreset)
            {
                case DesignPresets.PIRStarterBar:
                    StarterBar.Instance = null;
                    break;
                case DesignPresets.PIRLapSlices:
                    LapSplice.Instance = null;
                    break;
                case DesignPresets.PIRShearDowels:
                    ShearDowels.Instance = null;
                    break;
                case DesignPresets.PIRSpecialMomentFrames:
                    SpecialMomentFrame.Instance = null;
                    break;
                case DesignPresets.PIRSpecialStructuralWalls:
                    SpecialStructuralWall.Instance = null;
                    break;
                case DesignPresets.CBPRectangularSlab:
                    RectangularSlab.Instance = null;
                    break;
                case DesignPresets.AIDSoffitOfDeckMember:
                    SoffitOfDeckMember.Instance = null;
                    break;
                // DALRONORectangularSalb shares the RectangularSlab singleton with
                // CBPRectangularSlab. Either preset clears the same instance.
                case DesignPresets.DALRONORectangularSalb:
                    RectangularSlab.Instance = null;
                    break;
                case DesignPresets.BME:
                    BaseMounted.Instance = null;
                    break;
                case DesignPresets.MasonryCMUWall:
                    MasonryCMUWall.Instance = null;
                    break;
            }
            // The file's unit becomes the current, from, to and temporary unit all at once, so any
            // pending unit conversion starts with identical source and target.
            Globals.Default.CurrentDesignUnit = loadedForm.DesignUnitValue;
            // A chained assignment: TempCurrentDesignUnit is set first, and its value then goes to
            // FromCurrentDesignUnit.
            Globals.Default.FromCurrentDesignUnit = Globals.Default.TempCurrentDesignUnit = loadedForm.DesignUnitValue;
            Globals.Default.ToCurrentDesignUnit = loadedForm.DesignUnitValue;
            // Keys on the preset stored in the file. A preset with no case here loads no business
            // object, and loadedForm keeps the header values the envelope itself carried.
            switch (loadedForm.Presets)
            {
                // The PIR cases change neither SelectedDesignMethod nor IsTopoftheDeckSelected, so
                // both keep whatever value the previously active design left behind.
                case DesignPresets.PIRStarterBar:
                    // Load is called twice, so the working object and its Copy each come from
                    // their own deserialization of the same XML. Edits then go to the working
                    // object, while the Copy keeps the state as read from disk.
                    StarterBar.Instance._starterBarBusinessObject = repository.Load<StarterBarBusinessObject>(loadedForm.XML);
                    StarterBar.Instance._starterBarBusinessObjectCopy = repository.Load<StarterBarBusinessObject>(loadedForm.XML);
                    // The header fields read from the deserialized Copy overwrite the envelope's
                    // own values, so the returned message reflects what is stored inside the
                    // design XML.
                    loadedForm.DesignName = StarterBar.Instance._starterBarBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = StarterBar.Instance._starterBarBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = StarterBar.Instance._starterBarBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = StarterBar.Instance._starterBarBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = StarterBar.Instance._starterBarBusinessObjectCopy.DesignNotes;
                    break;
                case DesignPresets.PIRLapSlices:
                    LapSplice.Instance._lapspliceBusinessObject = repository.Load<LapSpliceBusinessObject>(loadedForm.XML);
                    LapSplice.Instance._lapspliceBusinessObjectCopy = repository.Load<LapSpliceBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = LapSplice.Instance._lapspliceBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = LapSplice.Instance._lapspliceBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = LapSplice.Instance._lapspliceBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = LapSplice.Instance._lapspliceBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = LapSplice.Instance._lapspliceBusinessObjectCopy.DesignNotes;
                    break;
                case DesignPresets.PIRShearDowels:
                    ShearDowels.Instance._shearDowelsBusinessObject = repository.Load<ShearDowelsBusinessObject>(loadedForm.XML);
                    ShearDowels.Instance._shearDowelsBusinessObjectCopy = repository.Load<ShearDowelsBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = ShearDowels.Instance._shearDowelsBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = ShearDowels.Instance._shearDowelsBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignNotes;
                    break;
                case DesignPresets.PIRSpecialMomentFrames:
                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObject = repository.Load<SpecialMomentFrameBusinessObject>(loadedForm.XML);
                    SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy = repository.Load<SpecialMomentFrameBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignNotes;
                    break;
                case DesignPresets.PIRSpecialStructuralWalls:
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObject = repository.Load<SpecialStructuralWallBusinessObject>(loadedForm.XML);
                    SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy = repository.Load<SpecialStructuralWallBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignNotes;
                    break;
                case DesignPresets.CBPRectangularSlab:
                    RectangularSlab.Instance._rectangularSlabBusinessObject = repository.Load<RectangularSlabBusinessObject>(loadedForm.XML);
                    RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = repository.Load<RectangularSlabBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignNotes;
                    // Top-of-deck is turned off for the CBP slab but turned on for the DALRONO
                    // slab further down. This flag is the only difference between the two presets
                    // when loading.
                    Globals.Default.IsTopoftheDeckSelected = false;
                    // For a design flagged as new, the global design method stays as the user
                    // picked it. Only when reopening an existing design does the method stored in
                    // the file replace it.
                    if (!Globals.Default.IsNewDesign)
                    {
                        Globals.Default.SelectedDesignMethod = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedDesignMethod;
                    }
                    break;
                // Unlike both slab cases and the CMU wall, the soffit case leaves
                // IsTopoftheDeckSelected at its previous value.
                case DesignPresets.AIDSoffitOfDeckMember:
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject = repository.Load<SoffitOfDeckMemberBusinessObject>(loadedForm.XML);
                    SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy = repository.Load<SoffitOfDeckMemberBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignNotes;
                    if (!Globals.Default.IsNewDesign)
                    {
                        Globals.Default.SelectedDesignMethod = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedDesignMethod;
                    }
                    break;
                case DesignPresets.DALRONORectangularSalb:
                    RectangularSlab.Instance._rectangularSlabBusinessObject = repository.Load<RectangularSlabBusinessObject>(loadedForm.XML);
                    RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = repository.Load<RectangularSlabBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignNotes;
                    if (!Globals.Default.IsNewDesign)
                    {
                        Globals.Default.SelectedDesignMethod = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedDesignMethod;
                    }
                    Globals.Default.IsTopoftheDeckSelected = true;
                    break;
                // The base-mounted case sets the design method like the slab and soffit cases, but
                // it does not touch IsTopoftheDeckSelected.
                case DesignPresets.BME:
                    BaseMounted.Instance._baseMountedBusinessObject = repository.Load<BaseMountedBusinessObject>(loadedForm.XML);
                    BaseMounted.Instance._baseMountedBusinessObjectCopy = repository.Load<BaseMountedBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = BaseMounted.Instance._baseMountedBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = BaseMounted.Instance._baseMountedBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = BaseMounted.Instance._baseMountedBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = BaseMounted.Instance._baseMountedBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = BaseMounted.Instance._baseMountedBusinessObjectCopy.DesignNotes;
                    if (!Globals.Default.IsNewDesign)
                    {
                        Globals.Default.SelectedDesignMethod = BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedDesignMethod;
                    }
                    break;
                // The CMU wall clears the top-of-deck flag, just as the CBP slab does.
                case DesignPresets.MasonryCMUWall:
                    MasonryCMUWall.Instance._CMUWallBusinessObject = repository.Load<CMUWallBusinessObject>(loadedForm.XML);
                    MasonryCMUWall.Instance._CMUWallBusinessObjectCopy = repository.Load<CMUWallBusinessObject>(loadedForm.XML);
                    loadedForm.DesignName = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignName;
                    loadedForm.DesignDate = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignDate;
                    loadedForm.ProjectName = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ProjectName;
                    loadedForm.ProjectAddress = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ProjectAddress;
                    loadedForm.DesignNotes = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignNotes;
                    Globals.Default.IsTopoftheDeckSelected = false;
                    if (!Globals.Default.IsNewDesign)
                    {
                        Globals.Default.SelectedDesignMethod = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedDesignMethod;
                    }
                    break;
            }
            // These globals are updated only after the loading switch. While the business objects
            // load, SelectedDesignPreset still names the previous preset, which is what the first
            // switch relied on.
            Globals.Default.CurrentDesignTypeName = loadedForm.DesignTypeName;
            Globals.Default.CurrentDesignMethodName = loadedForm.DesignMethodName;
            // From here on, FileSave and the other readers of SelectedDesignPreset act on the
            // preset taken from the file.
            Globals.Default.SelectedDesignPreset = loadedForm.Presets;
            Globals.Default.IsCustomAnchorActive = loadedForm.IsCustomAnchor;

            // The date is parsed from the header value set above. An empty or null string becomes
            // a null date instead of throwing. A non-empty string that DateTime.Parse cannot read
            // under the current culture throws a FormatException after the singletons and globals
            // have already been replaced.
            StartUpProjectMessage startUpProjectMessage = new StartUpProjectMessage
            {
                DesignDate = !string.IsNullOrEmpty(loadedForm.DesignDate) ? (DateTime?)DateTime.Parse(loadedForm.DesignDate) : null,
                DesignName = loadedForm.DesignName,
                DesignNotes = loadedForm.DesignNotes,
                ProjectName = loadedForm.ProjectName,
                ProjectAddress = loadedForm.ProjectAddress,
                SelectedDesignMethod = new BusinessObject.DesignMethod
                {
                    Name = loadedForm.DesignMethodName,
                    Value = loadedForm.DesignMethodValue
                },
                SelectedDesignPreset = loadedForm.Presets,
                SelectedDesignType = new BusinessLogic.Models.DesignType
                {
                    Name = loadedForm.DesignTypeName,
                    Value = loadedForm.DesignTypeValue
                },
                SelectedDesignUnit = ServiceLocator.GetRequiredService<BusinessLogic.Models.DesignUnit>(),
                ApplicationVersion = loadedForm.ApplicationVersion
            };
            return startUpProjectMessage;
        }

        /// <summary>
        /// Saves only the preset named by Globals.Default.SelectedDesignPreset. It returns true on
        /// every path that does not throw, including when nothing is written because the object is
        /// clean or the preset has no case.
        /// </summary>
        internal bool FileSave(string filepath, bool isSaveAs, bool isFileNamed, int saveTypeValue = 3)
        {
            // A fresh Repository is built for this call. Save both writes the file and returns the
            // serialized text that the Copy is rebuilt from.
            Repository repository = new Repository();
            LoadFile Loadfile = new LoadFile();

            // The preset comes from Globals.Default, not from the file path. The same path is
            // written with whichever design is active, and the stored envelope records that preset
            // so FileOpen can dispatch on it later.
            switch (Globals.Default.SelectedDesignPreset)
            {
                case DesignPresets.PIRStarterBar:
                    // Save As always writes. A plain save writes only when IsDirty() reports a
                    // change, so an unchanged design leaves the file on disk untouched.
                    if (isSaveAs ||
                        StarterBar.Instance.IsDirty())
                    {
                        // The working object is written together with the preset, the global
                        // design name and the fixed "Project" argument. The returned text is
                        // exactly what went into the file.
                        var serializecontent = (repository.Save(StarterBar.Instance._starterBarBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        // Rebuilding the Copy from the saved text gives it the same relationship
                        // to disk that FileOpen sets up. After a successful save, the Copy matches
                        // what the file now holds.
                        StarterBar.Instance._starterBarBusinessObjectCopy = repository.Load<StarterBarBusinessObject>(serializecontent);
                    }
                    break;
                case DesignPresets.PIRLapSlices:
                    if (isSaveAs ||
                        LapSplice.Instance.IsDirty())
                    {
                        var serializecontent = (repository.Save(LapSplice.Instance._lapspliceBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        LapSplice.Instance._lapspliceBusinessObjectCopy = repository.Load<LapSpliceBusinessObject>(serializecontent);
                    }
                    break;
                case DesignPresets.PIRShearDowels:
                    if (isSaveAs ||
                         ShearDowels.Instance.IsDirty())
                    {
                        var serializecontent = (repository.Save(ShearDowels.Instance._shearDowelsBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        ShearDowels.Instance._shearDowelsBusinessObjectCopy = repository.Load<ShearDowelsBusinessObject>(serializecontent);
                    }
                    break;
                case DesignPresets.PIRSpecialMomentFrames:
                    if (isSaveAs ||
                        SpecialMomentFrame.Instance.IsDirty())
                    {
                        var serializecontent = (repository.Save(SpecialMomentFrame.Instance._specialMomentFrameBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy = repository.Load<SpecialMomentFrameBusinessObject>(serializecontent);
                    }
                    break;
                case DesignPresets.PIRSpecialStructuralWalls:
                    if (isSaveAs ||
                        SpecialStructuralWall.Instance.IsDirty())
                    {
                        var serializecontent = (repository.Save(SpecialStructuralWall.Instance._specialStructuralWallBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy = repository.Load<SpecialStructuralWallBusinessObject>(serializecontent);
                    }
                    break;
                case DesignPresets.CBPRectangularSlab:
                    if (isSaveAs ||
                        RectangularSlab.Instance.IsDirty())
                    {
                        // The anchor-gallery unit-switch flag is stamped onto the object before it
                        // is serialized, so it is stored in the file. This happens only for the
                        // CBP slab, the soffit and the CMU wall. The DALRONO slab path saves
                        // without it.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsHnomSavedAfterSwitch = Globals.Default.UnitSwitchForAnchorGallery;
                        var serializecontent = (repository.Save(RectangularSlab.Instance._rectangularSlabBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = repository.Load<RectangularSlabBusinessObject>(serializecontent);
                    }
                    break;
                case DesignPresets.AIDSoffitOfDeckMember:
                    if (isSaveAs ||
                        SoffitOfDeckMember.Instance.IsDirty())
                    {
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.IsHnomSavedAfterSwitch = Globals.Default.UnitSwitchForAnchorGallery;
                        var serializecontent = (repository.Save(SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy = repository.Load<SoffitOfDeckMemberBusinessObject>(serializecontent);
                    }
                    break;
                // Although it shares RectangularSlab.Instance with the CBP slab, this case saves
                // the object as it stands, with no global value stamped onto it first.
                case DesignPresets.DALRONORectangularSalb:
                    if (isSaveAs ||
                       RectangularSlab.Instance.IsDirty())
                    {
                        var serializecontent = (repository.Save(RectangularSlab.Instance._rectangularSlabBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = repository.Load<RectangularSlabBusinessObject>(serializecontent);
                    }
                    break;
                // The dirty check and the Copy assignment reach BaseMounted through its full
                // namespace path, while the Save call uses the imported short name.
                case DesignPresets.BME:
                    if (isSaveAs ||
                        TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance.IsDirty())
                    {
                        var serializecontent = (repository.Save(BaseMounted.Instance._baseMountedBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObjectCopy = repository.Load<TORMEREX.BusinessLogic.BusinessObjects.BaseMountedBusinessObject>(serializecontent);
                    }
                    break;
                case DesignPresets.MasonryCMUWall:
                    if (isSaveAs ||
                        MasonryCMUWall.Instance.IsDirty())
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject.IsHnomSavedAfterSwitch = Globals.Default.UnitSwitchForAnchorGallery;
                        var serializecontent = (repository.Save(MasonryCMUWall.Instance._CMUWallBusinessObject, filepath, Globals.Default.SelectedDesignPreset, Globals.Default.DesignName, "Project"));
                        MasonryCMUWall.Instance._CMUWallBusinessObjectCopy = repository.Load<CMUWallBusinessObject>(serializecontent);
                    }
                    break;
            }
            // Exceptions from Save or Load propagate to the caller instead of turning into false.
            // A false result never comes from this method.
            return true;
        }
    }
}
