/*
 * Turns a saved design project into the application's startup state and returns a startup message
 * describing it. FileOpen reads serialized content with either the preset-template loader or the
 * repository loader, then passes it to FileOpenContent, which makes every state change.
 * FileOpenContent deserializes the design XML into the business-logic singleton that matches the
 * content's preset, copies header fields and the design unit into Shared.Globals.Default, and
 * builds the message. The previous preset is read from globals before the new one is written back,
 * so the order of steps matters. A lazily created, lock-guarded instance lets callers share one
 * helper.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using System.Globalization;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    /// <summary>
    /// Holds one startup message and rebuilds it from saved content. A shared instance is reached
    /// through Instance, but the public constructors also allow separate instances, and each of
    /// those keeps its own message.
    /// </summary>
    public class StartupProjectMessageHelper
    {
        #region " Private "
        /// <summary>
        /// Guards the lazy creation in Instance so that two threads reading it at the same time
        /// cannot each build a separate helper.
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// Backing field for Instance. It stays null until the first read and is then reused for
        /// the rest of the process.
        /// </summary>
        private static StartupProjectMessageHelper _startupProjectMessageHelper;
        /// <summary>
        /// Startup message held by this helper. The parameterless constructor sets it to an empty
        /// message, and the file-path constructor sets it to the result of FileOpen.
        /// </summary>
        private Messages.StartUpProjectMessage _startupProjectMessage;
        #endregion

        #region " Properties "

        /// <summary>
        /// Creates the shared helper on first access with the parameterless constructor, so it
        /// starts with an empty message rather than a loaded file.
        /// </summary>
        public static StartupProjectMessageHelper Instance
        {
            get
            {
                // The null check and the creation both run inside the lock, so only the first
                // caller builds the instance and later callers get the same one.
                lock (_lockObject)
                {
                    if (_startupProjectMessageHelper == null)
                    {
                        _startupProjectMessageHelper = new StartupProjectMessageHelper();
                    }
                }
                return _startupProjectMessageHelper;
            }
        }

        /// <summary>
        /// Plain get and set over the backing field. Setting null is accepted and simply replaces
        /// the held message.
        /// </summary>
        public Messages.StartUpProjectMessage StartupProjectMessageValue
        {
            get => _startupProjectMessage;
            set
            {
                _startupProjectMessage = value;
            }
        }
        #endregion

        #region "Constructor"
        /// <summary>
        /// Loads the project at filePath straight away using the repository path, because FileOpen
        /// is called with the default flag value. Any exception from loading or deserializing
        /// propagates out of the constructor.
        /// </summary>
        public StartupProjectMessageHelper(string filePath)
        {
            StartupProjectMessageValue = FileOpen(filePath, null);
        }

        /// <summary>
        /// Starts with an empty StartUpProjectMessage, so StartupProjectMessageValue is not null
        /// before a file is opened.
        /// </summary>
        public StartupProjectMessageHelper()
        {
            StartupProjectMessageValue = new Messages.StartUpProjectMessage();
        }

        #endregion

        #region "Public methods"

        /// <summary>
        /// Reads the file into SerializedContent and delegates everything else to FileOpenContent.
        /// The same isDefaultPresetTemplate flag is passed on, so the file reader and the XML
        /// deserializer used later always come from the same source: LoadFile for preset templates
        /// and Repository otherwise.
        /// </summary>
        public Messages.StartUpProjectMessage FileOpen(string filePath, DesignUnit designUnit, bool isDefaultPresetTemplate = false)
        {
            SerializedContent content = new SerializedContent();

            LoadFile loadFile = new LoadFile();
            Repository repository = new Repository();

            // A preset template is read by LoadFile.Load. A user project is read by
            // Repository.Load. In both cases the empty SerializedContent created above is replaced
            // by the loaded one.
            if (isDefaultPresetTemplate)
            {
                content = loadFile.Load(filePath);
            }
            else
            {
                content = repository.Load(filePath);
            }

            // The file reading happens here and the global state changes happen in
            // FileOpenContent. Callers that already hold SerializedContent can therefore call
            // FileOpenContent directly and skip file access.
            return FileOpenContent(content, designUnit, isDefaultPresetTemplate);
        }

        /// <summary>
        /// Loads already-read content in a fixed order. It validates the preset, discards the
        /// previous design's singleton, deserializes the new design, pushes units, names and flags
        /// into Shared.Globals.Default, and builds the returned message. Callers rely on these
        /// global side effects as well as on the return value.
        /// </summary>
        public Messages.StartUpProjectMessage FileOpenContent(SerializedContent content, DesignUnit designUnit, bool isDefaultPresetTemplate = false)
        {
            // The preset is validated before any singleton is cleared or any global is changed, so
            // a rejection at this point, if the call throws, leaves the previously open design
            // untouched.
            Shared.FeatureFlags.ValidateDesignPreset(content.Presets);
            
            LoadFile loadFile = new LoadFile();
            Repository repository = new Repository();

            // Resets the accordion visibility flag for the newly opened design. The switch below
            // then discards the singleton selected by the preset that is still stored in globals.
            // That stored value is the previously open design, because SelectedDesignPreset is
            // only overwritten with content.Presets after the load.
            Shared.Globals.Default.IsAccordianPanelVisibilityChanged = false;
            //Clear singleton classes data
            switch (Shared.Globals.Default.SelectedDesignPreset)
            {
                // Each case sets one singleton's Instance to null. A preset not listed here clears
                // nothing.
                case Shared.DesignPresets.PIR_StarterBars:
                    StarterBar.Instance = null;
                    break;
                case Shared.DesignPresets.PIR_LapSplice:
                    LapSplice.Instance = null;
                    break;
                case Shared.DesignPresets.PIR_ShearDowels:
                    ShearDowels.Instance = null;
                    break;
                case Shared.DesignPresets.PIR_SpecialMomentFrame:
                    SpecialMomentFrame.Instance = null;
                    break;
                case Shared.DesignPresets.PIR_SpecialStructuralWall:
                    SpecialStructuralWall.Instance = null;
                    break;
                case Shared.DesignPresets.EDA_SoffitOfDeckMember:
                    RectangularSlab.Instance = null;
                    break;
                case Shared.DesignPresets.EDA_Straight_TaperedSteelAnchor:
                    SoffitOfDeckMember.Instance = null;
                    break;
                case Shared.DesignPresets.BMP_BaseMounted:
                    BaseMounted.Instance = null;
                    break;
                case Shared.DesignPresets.Masonry_CMUWall:
                    MasonryCMUWall.Instance = null;
                    break;
                case Shared.DesignPresets.CBP_RectangularSlab:
                    RectangularSlab.Instance = null;
                    break;
            }

            // Each case deserializes content.XML twice into the preset's singleton: once into the
            // working object and once into its Copy. It then refreshes the header fields on
            // content from the Copy and sets the unit globals. If the preset matches no case,
            // nothing is deserialized and the unit globals keep their earlier values, although the
            // preset and names are still updated after the switch.
            switch (content.Presets)
            {
                case Shared.DesignPresets.PIR_StarterBars:
                    if (isDefaultPresetTemplate)
                    {
                        // Load is called once for the working object and once for the Copy, so the
                        // two fields come from separate calls. The same two-call pattern is
                        // repeated in every case of this switch.
                        StarterBar.Instance._starterBarBusinessObject = loadFile.Load<StarterBarBusinessObject>(content.XML);
                        StarterBar.Instance._starterBarBusinessObjectCopy = loadFile.Load<StarterBarBusinessObject>(content.XML);
                    }
                    else
                    {
                        StarterBar.Instance._starterBarBusinessObject = repository.Load<StarterBarBusinessObject>(content.XML);
                        StarterBar.Instance._starterBarBusinessObjectCopy = repository.Load<StarterBarBusinessObject>(content.XML);
                    }
                    // These header fields on content are overwritten with the values stored inside
                    // the deserialized design. The returned message therefore reflects the design
                    // XML rather than the outer file header.
                    content.DesignName = StarterBar.Instance._starterBarBusinessObjectCopy.DesignName;
                    content.DesignDate = StarterBar.Instance._starterBarBusinessObjectCopy.DesignDate;
                    content.ProjectName = StarterBar.Instance._starterBarBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = StarterBar.Instance._starterBarBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = StarterBar.Instance._starterBarBusinessObjectCopy.DesignNotes;

                    // A SavedDesignUnitValue of 0 means no unit was saved, so the unit falls back
                    // to the file's DesignUnitValue. For example, a saved value of 2 gives 2,
                    // while a saved value of 0 with a content value of 1 gives 1.
                    Shared.Globals.Default.CurrentDesignUnit = StarterBar.Instance._starterBarBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : StarterBar.Instance._starterBarBusinessObject.SavedDesignUnitValue;
                    // The chained assignment sets To, Temp and From to the same current unit. This
                    // way no unit conversion is pending right after a file is opened.
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;

                    break;
                case Shared.DesignPresets.PIR_LapSplice:
                    if (isDefaultPresetTemplate)
                    {
                        LapSplice.Instance._lapspliceBusinessObject = loadFile.Load<LapSpliceBusinessObject>(content.XML);
                        LapSplice.Instance._lapspliceBusinessObjectCopy = loadFile.Load<LapSpliceBusinessObject>(content.XML);
                    }
                    else
                    {
                        LapSplice.Instance._lapspliceBusinessObject = repository.Load<LapSpliceBusinessObject>(content.XML);
                        LapSplice.Instance._lapspliceBusinessObjectCopy = repository.Load<LapSpliceBusinessObject>(content.XML);
                    }
                    content.DesignName = LapSplice.Instance._lapspliceBusinessObjectCopy.DesignName;
                    content.DesignDate = LapSplice.Instance._lapspliceBusinessObjectCopy.DesignDate;
                    content.ProjectName = LapSplice.Instance._lapspliceBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = LapSplice.Instance._lapspliceBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = LapSplice.Instance._lapspliceBusinessObjectCopy.DesignNotes;

                    // Same fallback as the other presets: a saved unit of 0 defers to
                    // content.DesignUnitValue, and all four unit globals end up equal.
                    Shared.Globals.Default.CurrentDesignUnit = LapSplice.Instance._lapspliceBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : LapSplice.Instance._lapspliceBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;
                    break;
                case Shared.DesignPresets.PIR_ShearDowels:
                    if (isDefaultPresetTemplate)
                    {
                        // The working object and the Copy are filled by separate Load calls,
                        // choosing the template loader or the repository to match how the file was
                        // read.
                        ShearDowels.Instance._shearDowelsBusinessObject = loadFile.Load<ShearDowelsBusinessObject>(content.XML);
                        ShearDowels.Instance._shearDowelsBusinessObjectCopy = loadFile.Load<ShearDowelsBusinessObject>(content.XML);
                    }
                    else
                    {
                        ShearDowels.Instance._shearDowelsBusinessObject = repository.Load<ShearDowelsBusinessObject>(content.XML);
                        ShearDowels.Instance._shearDowelsBusinessObjectCopy = repository.Load<ShearDowelsBusinessObject>(content.XML);
                    }
                    content.DesignName = ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignName;
                    content.DesignDate = ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignDate;
                    content.ProjectName = ShearDowels.Instance._shearDowelsBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = ShearDowels.Instance._shearDowelsBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = ShearDowels.Instance._shearDowelsBusinessObjectCopy.DesignNotes;
                    // The header values were copied from the Copy above, but the unit is read from
                    // the working object. Both come from the same XML at this point, so they
                    // agree.
                    Shared.Globals.Default.CurrentDesignUnit = ShearDowels.Instance._shearDowelsBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : ShearDowels.Instance._shearDowelsBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;
                    break;
                case Shared.DesignPresets.PIR_SpecialMomentFrame:
                    if (isDefaultPresetTemplate)
                    {
                        // Loads the working object and the Copy, then copies header fields and the
                        // unit exactly as in the other PIR cases.
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject = loadFile.Load<SpecialMomentFrameBusinessObject>(content.XML);
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy = loadFile.Load<SpecialMomentFrameBusinessObject>(content.XML);
                    }
                    else
                    {
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject = repository.Load<SpecialMomentFrameBusinessObject>(content.XML);
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy = repository.Load<SpecialMomentFrameBusinessObject>(content.XML);
                    }
                    content.DesignName = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignName;
                    content.DesignDate = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignDate;
                    content.ProjectName = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = SpecialMomentFrame.Instance._specialMomentFrameBusinessObjectCopy.DesignNotes;

                    Shared.Globals.Default.CurrentDesignUnit = SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;

                    break;
                case Shared.DesignPresets.PIR_SpecialStructuralWall:
                    if (isDefaultPresetTemplate)
                    {
                        // The last PIR case. Like the other PIR cases, it does not touch
                        // SelectedDesignMethod or IsTopoftheDeckSelected, so those globals keep
                        // whatever value they had before.
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject = loadFile.Load<SpecialStructuralWallBusinessObject>(content.XML);
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy = loadFile.Load<SpecialStructuralWallBusinessObject>(content.XML);
                    }
                    else
                    {
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject = repository.Load<SpecialStructuralWallBusinessObject>(content.XML);
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy = repository.Load<SpecialStructuralWallBusinessObject>(content.XML);
                    }
                    content.DesignName = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignName;
                    content.DesignDate = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignDate;
                    content.ProjectName = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = SpecialStructuralWall.Instance._specialStructuralWallBusinessObjectCopy.DesignNotes;

                    Shared.Globals.Default.CurrentDesignUnit = SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;

                    break;
                case Shared.DesignPresets.EDA_SoffitOfDeckMember:
                    if (isDefaultPresetTemplate)
                    {
                        // This preset deserializes into the RectangularSlab singleton. That is the
                        // same singleton the clearing switch nulls for this preset.
                        RectangularSlab.Instance._rectangularSlabBusinessObject = loadFile.Load<RectangularSlabBusinessObject>(content.XML);
                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = loadFile.Load<RectangularSlabBusinessObject>(content.XML);
                    }
                    else
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject = repository.Load<RectangularSlabBusinessObject>(content.XML);
                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = repository.Load<RectangularSlabBusinessObject>(content.XML);
                    }
                    content.DesignName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignName;
                    content.DesignDate = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignDate;
                    content.ProjectName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignNotes;

                    // Clears the top-of-deck flag before the unit globals are set. The CBP case
                    // later sets the same flag to true, so the flag distinguishes the two presets
                    // that share RectangularSlab.
                    Shared.Globals.Default.IsTopoftheDeckSelected = false;
                    Shared.Globals.Default.CurrentDesignUnit = RectangularSlab.Instance._rectangularSlabBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : RectangularSlab.Instance._rectangularSlabBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;
                    // The saved design method is restored only when reopening an existing design.
                    // When IsNewDesign is true, the method already chosen in globals is kept.
                    if (!Shared.Globals.Default.IsNewDesign)
                    {
                        Shared.Globals.Default.SelectedDesignMethod = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedDesignMethod;
                    }
                    
                    
                    break;
                case Shared.DesignPresets.EDA_Straight_TaperedSteelAnchor:
                    if (isDefaultPresetTemplate)
                    {
                        // Deserializes into the SoffitOfDeckMember singleton. That is the
                        // singleton the clearing switch nulls for this preset.
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject = loadFile.Load<SoffitOfDeckMemberBusinessObject>(content.XML);
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy = loadFile.Load<SoffitOfDeckMemberBusinessObject>(content.XML);
                    }
                    else
                    {
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject = repository.Load<SoffitOfDeckMemberBusinessObject>(content.XML);
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy = repository.Load<SoffitOfDeckMemberBusinessObject>(content.XML);
                    }
                    content.DesignName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignName;
                    content.DesignDate = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignDate;
                    content.ProjectName = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.DesignNotes;

                    Shared.Globals.Default.CurrentDesignUnit = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;
                    // Restores the saved design method only for an existing design, as in the
                    // RectangularSlab case.
                    if (!Shared.Globals.Default.IsNewDesign)
                    {
                        Shared.Globals.Default.SelectedDesignMethod = SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObjectCopy.SelectedDesignMethod;
                    }
                    break;
                case Shared.DesignPresets.CBP_RectangularSlab:
                    if (isDefaultPresetTemplate)
                    {
                        // Shares the RectangularSlab singleton and its loading steps with the
                        // deck-member case. The two differ only in the top-of-deck flag set at the
                        // end.
                        RectangularSlab.Instance._rectangularSlabBusinessObject = loadFile.Load<RectangularSlabBusinessObject>(content.XML);
                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = loadFile.Load<RectangularSlabBusinessObject>(content.XML);
                    }
                    else
                    {
                        RectangularSlab.Instance._rectangularSlabBusinessObject = repository.Load<RectangularSlabBusinessObject>(content.XML);
                        RectangularSlab.Instance._rectangularSlabBusinessObjectCopy = repository.Load<RectangularSlabBusinessObject>(content.XML);
                    }
                    content.DesignName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignName;
                    content.DesignDate = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignDate;
                    content.ProjectName = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.DesignNotes;

                    Shared.Globals.Default.CurrentDesignUnit = RectangularSlab.Instance._rectangularSlabBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : RectangularSlab.Instance._rectangularSlabBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;
                    if (!Shared.Globals.Default.IsNewDesign)
                    {
                        Shared.Globals.Default.SelectedDesignMethod = RectangularSlab.Instance._rectangularSlabBusinessObjectCopy.SelectedDesignMethod;
                    }
                    // Set last in this case, after the design method is restored, so that
                    // top-of-deck is reported as selected for this preset.
                    Shared.Globals.Default.IsTopoftheDeckSelected = true;
                    break;
                case Shared.DesignPresets.BMP_BaseMounted:
                    if (isDefaultPresetTemplate)
                    {
                        BaseMounted.Instance._baseMountedBusinessObject = loadFile.Load<BaseMountedBusinessObject>(content.XML);
                        BaseMounted.Instance._baseMountedBusinessObjectCopy = loadFile.Load<BaseMountedBusinessObject>(content.XML);
                    }
                    else
                    {
                        BaseMounted.Instance._baseMountedBusinessObject = repository.Load<BaseMountedBusinessObject>(content.XML);
                        BaseMounted.Instance._baseMountedBusinessObjectCopy = repository.Load<BaseMountedBusinessObject>(content.XML);
                    }
                    content.DesignName = BaseMounted.Instance._baseMountedBusinessObjectCopy.DesignName;
                    content.DesignDate = BaseMounted.Instance._baseMountedBusinessObjectCopy.DesignDate;
                    content.ProjectName = BaseMounted.Instance._baseMountedBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = BaseMounted.Instance._baseMountedBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = BaseMounted.Instance._baseMountedBusinessObjectCopy.DesignNotes;
                    // Unlike the other presets, this case also copies DesignType from the design
                    // into content. The other cases leave content.DesignType as it was read from
                    // the file.
                    content.DesignType = BaseMounted.Instance._baseMountedBusinessObjectCopy.DesignType;

                    Shared.Globals.Default.CurrentDesignUnit = BaseMounted.Instance._baseMountedBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : BaseMounted.Instance._baseMountedBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;
                    if (!Shared.Globals.Default.IsNewDesign)
                    {
                        Shared.Globals.Default.SelectedDesignMethod = BaseMounted.Instance._baseMountedBusinessObjectCopy.SelectedDesignMethod;
                    }
                    break;
                case Shared.DesignPresets.Masonry_CMUWall:
                    if (isDefaultPresetTemplate)
                    {
                        // Loads the CMU wall working object and its Copy through the same loader
                        // choice as the other presets.
                        MasonryCMUWall.Instance._CMUWallBusinessObject = loadFile.Load<CMUWallBusinessObject>(content.XML);
                        MasonryCMUWall.Instance._CMUWallBusinessObjectCopy = loadFile.Load<CMUWallBusinessObject>(content.XML);
                    }
                    else
                    {
                        MasonryCMUWall.Instance._CMUWallBusinessObject = repository.Load<CMUWallBusinessObject>(content.XML);
                        MasonryCMUWall.Instance._CMUWallBusinessObjectCopy = repository.Load<CMUWallBusinessObject>(content.XML);
                    }
                    content.DesignName = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignName;
                    content.DesignDate = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignDate;
                    content.ProjectName = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ProjectName;
                    content.ProjectAddress = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.ProjectAddress;
                    content.DesignNotes = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.DesignNotes;

                    // Top-of-deck is cleared for this preset too. The flag is true only after
                    // loading the CBP rectangular slab preset.
                    Shared.Globals.Default.IsTopoftheDeckSelected = false;
                    Shared.Globals.Default.CurrentDesignUnit = MasonryCMUWall.Instance._CMUWallBusinessObject.SavedDesignUnitValue == 0 ? content.DesignUnitValue : MasonryCMUWall.Instance._CMUWallBusinessObject.SavedDesignUnitValue;
                    Shared.Globals.Default.FromCurrentDesignUnit = Shared.Globals.Default.TempCurrentDesignUnit = Shared.Globals.Default.ToCurrentDesignUnit = Shared.Globals.Default.CurrentDesignUnit;
                    if (!Shared.Globals.Default.IsNewDesign)
                    {
                        Shared.Globals.Default.SelectedDesignMethod = MasonryCMUWall.Instance._CMUWallBusinessObjectCopy.SelectedDesignMethod;
                    }
                    break;
            }

            // These assignments run whatever the preset was, including a preset with no matching
            // case. Only now is SelectedDesignPreset replaced with the new preset, which the next
            // call's clearing switch will read.
            Shared.Globals.Default.CurrentDesignTypeName = content.DesignTypeName;
            Shared.Globals.Default.CurrentDesignMethodName = content.DesignMethodName;
            Shared.Globals.Default.SelectedDesignPreset = content.Presets;
            Shared.Globals.Default.IsCustomAnchorActive = content.IsCustomAnchor;
            // Looks up the unit matching the unit chosen above. The returned value is not stored
            // here, and the message's unit comes from the service locator instead.
            GetSavedDesignUnit(Shared.Globals.Default.CurrentDesignUnit);

            // The message combines header fields refreshed from the design XML, the method and
            // type names and values taken directly from content, and the DesignUnit registered in
            // the service locator. A date string that cannot be parsed becomes a null DesignDate.
            return new Messages.StartUpProjectMessage()
            {
                DesignDate = ParseDesignDate(content.DesignDate),
                DesignName = content.DesignName,
                DesignNotes = content.DesignNotes,
                ProjectName = content.ProjectName,
                ProjectAddress = content.ProjectAddress,
                SelectedDesignMethod = new BusinessObject.DesignMethod()
                {
                    Name = content.DesignMethodName,
                    Value = content.DesignMethodValue
                },
                SelectedDesignPreset = content.Presets,
                SelectedDesignType = new DesignType()
                {
                    Name = content.DesignTypeName,
                    Value = content.DesignTypeValue
                },
                SelectedDesignUnit = ServiceLocator.GetRequiredService<DesignUnit>(),
                ApplicationVersion = content.ApplicationVersion
            };
        }

        #endregion
        
        #region " Private methods "
        
        /// <summary>
        /// Turns a stored date string into a DateTime, or null when it is empty or no attempt
        /// succeeds. It never throws on bad input, because only TryParse and TryParseExact are
        /// used. The first attempt that succeeds wins, so an ambiguous day-month string takes the
        /// current culture's meaning before any other culture's.
        /// </summary>
        private DateTime? ParseDesignDate(string dateString)
        {
            // Empty, null or whitespace-only strings return null at once, skipping the loop over
            // every culture.
            if (string.IsNullOrWhiteSpace(dateString))
            {
                return null;
            }

            // First, try the simple parse which handles most standard formats
            if (DateTime.TryParse(dateString, out var result))
            {
                // Current-culture parse result, returned as soon as it succeeds.
                return result;
            }

            // If that fails, try with invariant culture
            if (DateTime.TryParse(dateString, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                // Invariant-culture result, used when the current culture's rules rejected the
                // string.
                return result;
            }

            // Try parsing with all cultures

            foreach (var culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                // Cultures are tried in the order GetCultures returns them, and the first one that
                // accepts the string decides the result. Strings reaching this point may try every
                // culture before falling through.
                if (DateTime.TryParse(dateString, culture, DateTimeStyles.None, out result))
                {
                    return result;
                }
            }

            // Try specific formats that might be stored without spaces (yyyyMMdd)
            if (DateTime.TryParseExact(dateString, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                // The exact eight-digit pattern is tried only after every culture-based parse has
                // failed. Any string that a culture accepted earlier never reaches this format.
                return result;
            }

            // All parsing attempts failed
            return null;
        }
        
        /// <summary>
        /// Finds the unit whose Value equals savedUnitValue among the loaded design units. It
        /// returns null when none match, and SingleOrDefault throws if more than one unit has that
        /// value.
        /// </summary>
        private DesignUnit GetSavedDesignUnit(int savedUnitValue)
        {
            return DesignUnit.LoadDesignUnits().SingleOrDefault((DesignUnit u) => u.Value == savedUnitValue);
        }
        #endregion
    }
}
