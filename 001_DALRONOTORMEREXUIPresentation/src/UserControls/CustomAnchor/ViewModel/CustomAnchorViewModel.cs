/*
 * Backs a panel for editing a custom anchor. It keeps a flat set of bindable anchor properties and
 * fills them from an AnchorData payload or from an imported slab object, both received by message.
 * It writes those properties back into the slab object held by the RectangularSlab singleton. On
 * creation it takes the singleton's current slab object as its working object and keeps a deep
 * clone, so a cancel can put the pre-edit object back. Saving copies the properties into the
 * working object, runs the slab calculation and writes the object to a .ddac file through
 * Repository. Anchor group id 1, 2 or 3, and in group 3 the family id, decide which nested
 * property set each value is read from and written to.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Xpf.Docking;
using FontAwesome;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using add = DevExpress.Xpo.DB;
using forms = System.Windows.Forms;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CustomAnchor.ViewModel
{
    /// <summary>
    /// Implements INotifyPropertyChanged with its own event, which every property setter raises.
    /// Commands come from CreateCommand and logging from Logger, both reached through
    /// LoggingViewModelBase. The properties are the only state the UI edits. The slab object
    /// changes only when AssignTheRectangularSlabObject copies the properties into it.
    /// </summary>
    public class CustomAnchorViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        #region All Variables declaration

        /// <summary>
        /// Working slab object, pointed at the singleton's object by the constructor.
        /// AssignTheRectangularSlabObject writes into it and returns it, so edits land directly on
        /// the object the slab calculation reads. ResetTheObject replaces the singleton's object
        /// but does not reassign this field, so afterwards this field can refer to a different
        /// object than the singleton.
        /// </summary>
        public RectangularSlabBusinessObject _rectangularSlabBusinessObject;
        /// <summary>
        /// ResetTheObject makes this the singleton's object again when the user answers No to the
        /// cancel prompt, or answers Yes and the save succeeds.
        /// </summary>
        public RectangularSlabBusinessObject _rectangularSlabBusinessObjectCopy;
        /// <summary>
        /// Set after an import to the result of AssignTheRectangularSlabObject. That method returns
        /// _rectangularSlabBusinessObject, so this becomes another reference to the working object
        /// rather than a separate copy.
        /// </summary>
        public RectangularSlabBusinessObject _rectangularSlabBusinessObjectTemp;
        private AnchorForce _anchorForce = new AnchorForce();
        private int _anchorGroupId;
        private int _anchorFamilyId;
        /// <summary>
        /// First open application window, cast with 'as' once when the view model is created. If
        /// that window is not a MainWindow the field is null. Every tab lookup through
        /// Form.DocumentConatainer then throws, and the calling method's catch handles it.
        /// </summary>
        readonly MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;

        private string _group;

        private string _subType, _style, _name, _brand, _apprOrg, _reportNumber, _reportTitle, _baseType;
        /// <summary>
        /// File name without extension, from the save dialog or from an imported object.
        /// AssignTheRectangularSlabObject stamps it on the slab object only when it is non-empty,
        /// so a null name leaves the object's existing name in place.
        /// </summary>
        public string CustomAnchorFileName;
        private DateTime _issued, _validUntil;
        bool _prePositioned, _throughFixtured, _flushMounted, _standOffAllowed, _clampingRequired, _crackedApproved, _bendingAllowed;
        private int _category, _settingTorque;
        private double _interactionExponent;
        private double _fixtureHoleSize;
        private string _drillingMethod;

        private string _drillBitType;
        private double _drillBitSize;
        private double _holeDepth;
        private double _hnom;
        private double _heff;
        private double _limitMin;
        private double _limitMax;
        private double _hmin;
        private string _cminR;
        private double _sminC;
        private double _smin;
        private double _cmin;
        private double _cminS;
        private double _cac;

        private double _nominalDiameter;
        private string _effectiveDiameter;
        private double _aseN;
        private double _aseV;
        private double _l;
        private double _le;
        private double _k;
        private double _kCracked;
        private double _psiCN;
        private double _psiCP;
        private double _abrg;

        private double _npuncr;
        private double _npcr;
        private double _npeq;
        private double _normalizationExponent;
        private double _strengthTestedAt;
        private double _phi;
        private double _normalizationExponentCr;
        private double _normalizationExponentUncr;

        private int _shortTermTemp;
        private int _longTermTemp;
        private double _shortTermLoadFactor;
        private double _tauCracked;
        private double _tauUncracked;

        private int _shortTermTemp2;
        private int _longTermTemp2;
        private double _shortTermLoadFactor2;
        private double _tauCracked2;
        private double _tauUncracked2;

        private int _shortTermTemp3;
        private int _longTermTemp3;
        private string _shortTermLoadFactor3;
        private double _tauCracked3;
        private double _tauUncracked3;

        private string _materialType;
        private string _materialGrade;
        private double _futaN;
        private double _fyaN;
        private double _futaV;
        private double _fyaV;
        private double _nsa;
        private double _vsa;
        private double _vsaEq;
        private bool _ductility;

        private string _groupInsert;
        private double _nominalDiameterInsert;
        private double _effectiveSteelAreaInsert;
        private double _threadsPerInchInsert;
        private int _headHeightInsert;
        private string _materialInsert;
        private bool _ductilityInsert;
        private double _yieldStrengthInsert;
        private double _ultimateStrengthInsert;
        private double _alphaSeismicInsert;
        /// <summary>
        /// When true, an import fills the properties without first sending the
        /// SelectedAnchorSizeFromAnchorTree message through SetAnchorToActive.
        /// </summary>
        public bool IsNewDesign = false;
        #endregion
        #region Constructor
        /// <summary>
        /// The clone is taken at construction, from the singleton as it is at that moment. Later
        /// changes to the singleton's object are not reflected in the clone, and a later
        /// replacement of the singleton's object is not seen by the working field.
        /// </summary>
        public CustomAnchorViewModel(IApplicationLogger logger)
            : base(logger)
        {
            // Commands and message handlers are set up before the slab fields are read. Handlers
            // that use those fields work only once the constructor has finished.
            InitializeCommands();
            RegisterMessengers();

            Globals.Default.IsCustomAnchorActive = true;
            // The working field holds the current singleton slab object; the copy is a deep clone
            // of it, so the edits written into the singleton do not reach it.
            _rectangularSlabBusinessObject = RectangularSlab.Instance._rectangularSlabBusinessObject;
            _rectangularSlabBusinessObjectCopy = ObjectCopier.Clone(RectangularSlab.Instance._rectangularSlabBusinessObject);
            // The flag is raised after the clone is taken. The clone therefore keeps the
            // IsCustomAnchor value from before the panel opened, and ResetTheObject brings that
            // value back.
            RectangularSlab.Instance._rectangularSlabBusinessObject.IsCustomAnchor = true;
        }

        #endregion

        #region Messengers
        /// <summary>
        /// Registers three message handlers under the key "CustomAnchorViewModel". Each token is
        /// unregistered for that key first, so registering from a newly created view model
        /// re-points the token at the new instance.
        /// </summary>
        private void RegisterMessengers()
        {
            Messenger.Default.Unregister("CustomAnchorViewModel", "SendValuesToCustomAnchor");
            // AnchorData payloads go to AssignValuesToCustomAnchor. That method only fills the
            // properties; it neither writes to the slab object nor runs a calculation.
            Messenger.Default.Register<AnchorData>("CustomAnchorViewModel", AssignValuesToCustomAnchor, "SendValuesToCustomAnchor");

            Messenger.Default.Unregister("CustomAnchorViewModel", "ImportCustomAnchorData");
            // Imported slab objects go to AssignValuesFromImportCustomAnchorData. That method
            // fills the properties, then writes them back into the working object and
            // recalculates.
            Messenger.Default.Register<RectangularSlabBusinessObject>("CustomAnchorViewModel", AssignValuesFromImportCustomAnchorData, "ImportCustomAnchorData");

            Messenger.Default.Unregister("CustomAnchorViewModel", "SaveCustomAnchorWithDesign");
            // Design-save requests go to OnMainDesignSave, which saves to a fixed relative path
            // without showing a dialog.
            Messenger.Default.Register<RectangularSlabBusinessObject>("CustomAnchorViewModel", OnMainDesignSave, "SaveCustomAnchorWithDesign");
        }
        #endregion

        #region Commands and its functions

        public ICommand ButtonSaveCustomAnchorClick { get; set; }
        public ICommand ButtonCancelCustomAnchorClick { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for CustomAnchor", new Dictionary<string, object>
            {
                { "ViewModelType", GetType().FullName }
            });

            // Both can-execute delegates return true, so the command itself never disables the
            // Save or Cancel button.
            ButtonSaveCustomAnchorClick = CreateCommand(() => OnButtonSaveCustomAnchorClick(), () => true, "ButtonSaveCustomAnchorClick");
            ButtonCancelCustomAnchorClick = CreateCommand(() => OnButtonCancelCustomAnchorClick(), () => true, "ButtonCancelCustomAnchorClick");

            Logger.DebugAsync("Commands initialized successfully");
        }

        /// <summary>
        /// Asks whether to save before leaving the panel. Yes saves, then restores the clone and
        /// closes the tab. No restores and closes without saving. Cancel changes nothing.
        /// Exceptions are logged and leave the state as far as it got.
        /// </summary>
        private void OnButtonCancelCustomAnchorClick()
        {
            try
            {
                Logger.LogEvent("Cancel button clicked on custom anchor setup.");
                switch (WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, LocalizedText.SaveError, WPFMessageBoxButtons.YesNoCancel))
                {
                    case WPFMessageBoxResult.Yes:
                        // The reset and close run only when SaveCustomAnchorData returns true. It
                        // returns false when the user cancels the file dialog or when the save
                        // throws, and in that case the tab stays open. The saved edits then exist
                        // only in the file, because ResetTheObject puts the pre-edit clone back
                        // into the singleton.
                        if (SaveCustomAnchorData(_rectangularSlabBusinessObject))
                        {
                            ResetTheObject();
                            closePanel();
                        }
                        Globals.Default.IsCustomAnchorActive = false;
                        // Acts on the singleton's object as it is now. That is the restored clone
                        // if the reset above ran, and the edited working object otherwise. Both
                        // flags are cleared whatever the save returned.
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsCustomAnchor = false;
                        break;
                    case WPFMessageBoxResult.No:
                        // Reset comes before close, so the singleton holds the pre-edit clone by
                        // the time the SetEnableSelectedAnchor message goes out.
                        ResetTheObject();
                        closePanel();
                        Globals.Default.IsCustomAnchorActive = false;
                        RectangularSlab.Instance._rectangularSlabBusinessObject.IsCustomAnchor = false;
                        break;
                    // Leaves the tab, both flags and the slab object as they are.
                    case WPFMessageBoxResult.Cancel:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close PrintProject", ex);
            }
        }


        /// <summary>
        /// Handles the design-save message. It copies the properties into the working object,
        /// recalculates, and writes the object without a dialog. If a CustomAnchor tab exists, the
        /// tab is then activated and renamed after the file.
        /// </summary>
        public void OnMainDesignSave(RectangularSlabBusinessObject _rectangularSlabBusinessObject)
        {
            try
            {
                // The object that gets saved is the working object returned by
                // AssignTheRectangularSlabObject, with the current property values already written
                // into it.
                _rectangularSlabBusinessObject = AssignTheRectangularSlabObject();
                CallCalculations(_rectangularSlabBusinessObject);
                Repository repository = new Repository();
                // Builds the name from the family name that AssignTheRectangularSlabObject has
                // just copied from Name. For example, family "F1" gives CustomAnchorFileName
                // "F1_CustomAnchor" and the path "CustomAnchor\F1_CustomAnchor.ddac". A null
                // family name gives "_CustomAnchor".
                _rectangularSlabBusinessObject.CustomAnchorFileName = _rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName + "_CustomAnchor";
                // The path is relative and is passed to Repository.Save as it is.
                // CustomAnchorFilepath and IsCustomAnchorSavedFile stay unchanged, so the next
                // Save button press still opens the file dialog if none was shown before.
                repository.Save(_rectangularSlabBusinessObject, "CustomAnchor\\" + _rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName + "_CustomAnchor" + ".ddac");
                // The tab is found by Name, since its caption is overwritten with the file name.
                if (((DevExpress.Xpf.Docking.LayoutGroup)Form.DocumentConatainer).Items.Where(x => x.Name == "CustomAnchor").ToList().Count > 0)
                {

                    DevExpress.Xpf.Docking.BaseLayoutItem lg = ((DevExpress.Xpf.Docking.LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "CustomAnchor");
                    lg.IsActive = true;
                    // The caption receives the name without folder or extension, for example
                    // "F1_CustomAnchor".
                    lg.Caption = _rectangularSlabBusinessObject.CustomAnchorFileName;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error OnMainDesignSave:", ex);
            }
        }


        /// <summary>
        /// Copies the properties into the working object, recalculates, then saves. The panel stays
        /// open whatever SaveCustomAnchorData returns; only the cancel flow closes it.
        /// </summary>
        private void OnButtonSaveCustomAnchorClick()
        {
            try
            {

                Logger.LogEvent("Save button clicked on custom anchor setup.");
                _rectangularSlabBusinessObject = AssignTheRectangularSlabObject();

                // The calculation runs before the save. Whatever CalculateRectangularSlab stores
                // on the singleton's object is therefore in place when the working object is
                // written, as long as both refer to the same object.
                CallCalculations(_rectangularSlabBusinessObject);

                SaveCustomAnchorData(_rectangularSlabBusinessObject);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error OnSaveClickCustomAnchor:", ex);
            }

        }

        /// <summary>
        /// Puts the clone taken at construction back as the singleton's slab object, then announces
        /// its anchor through SetAnchorToActive. Errors are logged and not rethrown.
        /// </summary>
        private void ResetTheObject()
        {
            try
            {
                RectangularSlabBusinessObject sa = _rectangularSlabBusinessObjectCopy;
                RectangularSlab.Instance._rectangularSlabBusinessObject = null;
                // After this, the singleton's object and _rectangularSlabBusinessObjectCopy are
                // the same instance. Later edits to the singleton therefore also change what a
                // second reset would restore.
                RectangularSlab.Instance._rectangularSlabBusinessObject = _rectangularSlabBusinessObjectCopy;
                // SetAnchorToActive reads the restored object's SelectedAnchor and SelectedHnom.
                // If either is null it throws, and SetAnchorToActive's own catch logs it.
                SetAnchorToActive(sa);
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error ResetObjectCustomAnchor:", ex);
            }

        }

        /// <summary>
        /// Removes the tab named CustomAnchor from the main window's document container, then
        /// re-enables anchor selection by message.
        /// </summary>
        public void closePanel()
        {
            try
            {
                // The cast and the Form access run in the outer try. A null Form or a container
                // that is not a LayoutGroup reaches the outer catch, which shows a message box.
                var documents = ((DevExpress.Xpf.Docking.LayoutGroup)Form.DocumentConatainer).Items;
                try
                {


                    // FirstOrDefault returns null when no tab is named CustomAnchor. Any exception
                    // from the removal or the send below is swallowed by the inner catch,
                    // silently.
                    var a = ((DevExpress.Xpf.Docking.LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "CustomAnchor");
                    ((DevExpress.Xpf.Docking.LayoutGroup)Form.DocumentConatainer).Items.Remove(a);
                    // Sent only after the removal returns without throwing. If the removal throws,
                    // anchor selection is not re-enabled by this method.
                    Messenger.Default.Send<bool>(true, "SetEnableSelectedAnchor");
                }
                catch (Exception)
                {

                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while closing in CustomAnchor", ex);
                // The message box text is built from two LocalizedText values plus the exception
                // message.
                WPFMessageBox.Show(LocalizedText.Reports, LocalizedText.ReportCloseError, ex.Message.ToString(), WPFMessageBoxButtons.OK);

            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// Each property setter here stores the new value only when it differs from the field, but
        /// raises PropertyChanged on every set, including a set with an equal value. AnchorGroupId
        /// chooses the branch in AssignTheRectangularSlabObject: 1, 2 or 3. Any other value writes
        /// only the SelectedAnchor name and approval fields. In AssignValuesToCustomAnchor, group 1
        /// takes this id again from MechanicalAdditionalProperties.
        /// </summary>
        public int AnchorGroupId
        {
            get
            {
                return _anchorGroupId;
            }
            set
            {
                if (value != _anchorGroupId)
                {
                    _anchorGroupId = value;
                }

                RaisePropertyChanged("AnchorGroupId");
            }
        }

        /// <summary>
        /// Matters only when AnchorGroupId is 3. Ids 20, 36, 37, 38 and 72 make
        /// AssignTheRectangularSlabObject write the bolt properties on SelectedInsertSize. Every
        /// other id writes the cast-in-place anchor properties on SelectedAnchorSize.
        /// </summary>
        public int AnchorFamilyId
        {
            get
            {
                return _anchorFamilyId;
            }
            set
            {
                if (value != _anchorFamilyId)
                {
                    _anchorFamilyId = value;
                }

                RaisePropertyChanged("AnchorFamilyId");
            }
        }

        /// <summary>
        /// Group, SubType, Name and Brand are filled from AnchorData or the imported SelectedAnchor
        /// for every group. AssignTheRectangularSlabObject writes them back to SelectedAnchor for
        /// every group, before any group-specific branch runs.
        /// </summary>
        public string Group
        {
            get
            {
                return _group;
            }
            set
            {
                if (value != _group)
                {
                    _group = value;
                }

                RaisePropertyChanged("Group");
            }
        }
        public string SubType
        {
            get
            {
                return _subType;
            }
            set
            {
                if (value != _subType)
                {
                    _subType = value;
                }

                RaisePropertyChanged("SubType");
            }
        }
        public string Style
        {
            get
            {
                return _style;
            }
            set
            {
                if (value != _style)
                {
                    _style = value;
                }

                RaisePropertyChanged("Style");
            }
        }
        /// <summary>
        /// Written back to SelectedAnchor.AnchorFamilyName. OnMainDesignSave builds its file name
        /// from that value.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }

                RaisePropertyChanged("Name");
            }
        }
        public string Brand
        {
            get
            {
                return _brand;
            }
            set
            {
                if (value != _brand)
                {
                    _brand = value;
                }

                RaisePropertyChanged("Brand");
            }
        }
        /// <summary>
        /// For groups 1 and 2, AnchorData supplies ApprOrg, ReportNumber and ReportTitle; group 3
        /// leaves them at their previous values. An import reads them from SelectedAnchor, and for
        /// group 2 it then overrides them from the adhesive insert size. They are written back to
        /// SelectedAnchor in every group.
        /// </summary>
        public string ApprOrg
        {
            get
            {
                return _apprOrg;
            }
            set
            {
                if (value != _apprOrg)
                {
                    _apprOrg = value;
                }

                RaisePropertyChanged("ApprOrg");
            }
        }
        public string ReportNumber
        {
            get
            {
                return _reportNumber;
            }
            set
            {
                if (value != _reportNumber)
                {
                    _reportNumber = value;
                }

                RaisePropertyChanged("ReportNumber");
            }
        }
        public string ReportTitle
        {
            get
            {
                return _reportTitle;
            }
            set
            {
                if (value != _reportTitle)
                {
                    _reportTitle = value;
                }

                RaisePropertyChanged("ReportTitle");
            }
        }
        public string BaseType
        {
            get
            {
                return _baseType;
            }
            set
            {
                if (value != _baseType)
                {
                    _baseType = value;
                }

                RaisePropertyChanged("BaseType");
            }
        }

        /// <summary>
        /// Group 3 AnchorData supplies Issued as IssuedDate, while groups 1 and 2 supply
        /// ApprovalStartDate. Issued and ValidUntil are both written back to SelectedAnchor's
        /// approval start and end dates.
        /// </summary>
        public DateTime Issued
        {
            get
            {
                return _issued;
            }
            set
            {
                if (value != _issued)
                {
                    _issued = value;
                }

                RaisePropertyChanged("Issued");
            }
        }
        public DateTime ValidUntil
        {
            get
            {
                return _validUntil;
            }
            set
            {
                if (value != _validUntil)
                {
                    _validUntil = value;
                }

                RaisePropertyChanged("ValidUntil");
            }
        }
        /// <summary>
        /// Written back only for groups 1 and 2, into the mechanical or adhesive property set. In
        /// group 3 an edit to Category is not stored on the slab object.
        /// </summary>
        public int Category
        {
            get
            {
                return _category;
            }
            set
            {
                if (value != _category)
                {
                    _category = value;
                }

                RaisePropertyChanged("Category");
            }
        }
        /// <summary>
        /// In group 1 it is written back as InstallationTorque. In group 2 it becomes
        /// IsTorquedAnchor through Convert.ToBoolean, so 0 gives false and any other value, such as
        /// 25, gives true.
        /// </summary>
        public int SettingTorque
        {
            get
            {
                return _settingTorque;
            }
            set
            {
                if (value != _settingTorque)
                {
                    _settingTorque = value;
                }

                RaisePropertyChanged("SettingTorque");
            }
        }
        /// <summary>
        /// PrePositioned, ThroughFixtured and FlushMounted are written back only in group 1, into
        /// the mechanical size properties.
        /// </summary>
        public bool PrePositioned
        {
            get
            {
                return _prePositioned;
            }
            set
            {
                if (value != _prePositioned)
                {
                    _prePositioned = value;
                }

                RaisePropertyChanged("PrePositioned");
            }
        }
        public bool ThroughFixtured
        {
            get
            {
                return _throughFixtured;
            }
            set
            {
                if (value != _throughFixtured)
                {
                    _throughFixtured = value;
                }

                RaisePropertyChanged("ThroughFixtured");
            }
        }
        public bool FlushMounted
        {
            get
            {
                return _flushMounted;
            }
            set
            {
                if (value != _flushMounted)
                {
                    _flushMounted = value;
                }

                RaisePropertyChanged("FlushMounted");
            }
        }
        /// <summary>
        /// StandOffAllowed, ClampingRequired and CrackedApproved are written back in group 1, group
        /// 2 and the five bolt families of group 3. The other group 3 families do not write them.
        /// </summary>
        public bool StandOffAllowed
        {
            get
            {
                return _standOffAllowed;
            }
            set
            {
                if (value != _standOffAllowed)
                {
                    _standOffAllowed = value;
                }

                RaisePropertyChanged("StandOffAllowed");
            }
        }

        public bool ClampingRequired
        {
            get
            {
                return _clampingRequired;
            }
            set
            {
                if (value != _clampingRequired)
                {
                    _clampingRequired = value;
                }

                RaisePropertyChanged("ClampingRequired");
            }
        }
        public bool CrackedApproved
        {
            get
            {
                return _crackedApproved;
            }
            set
            {
                if (value != _crackedApproved)
                {
                    _crackedApproved = value;
                }

                RaisePropertyChanged("CrackedApproved");
            }
        }
        /// <summary>
        /// Written back only in group 2, as SelectedAnchor.IsBendingAllowed. Neither AnchorData nor
        /// an import fills it.
        /// </summary>
        public bool BendingAllowed
        {
            get
            {
                return _bendingAllowed;
            }
            set
            {
                if (value != _bendingAllowed)
                {
                    _bendingAllowed = value;
                }

                RaisePropertyChanged("BendingAllowed");
            }
        }
        /// <summary>
        /// In group 1 it goes to the mechanical size properties' InteractionExponet. In group 2 it
        /// goes to InteractionExponet directly on SelectedAnchorSize.
        /// </summary>
        public double InteractionExponent
        {
            get
            {
                return _interactionExponent;
            }
            set
            {
                if (value != _interactionExponent)
                {
                    _interactionExponent = value;
                }

                RaisePropertyChanged("InteractionExponent");
            }
        }
        /// <summary>
        /// In group 1 it goes to AnchorDiameterFixture on the mechanical size properties. In group
        /// 2 it goes to AnchorDiameterFixture directly on SelectedAnchorSize.
        /// </summary>
        public double FixtureHoleSize
        {
            get
            {
                return _fixtureHoleSize;
            }
            set
            {
                if (value != _fixtureHoleSize)
                {
                    _fixtureHoleSize = value;
                }

                RaisePropertyChanged("FixtureHoleSize");
            }
        }
        public string DrillingMethod
        {
            get
            {
                return _drillingMethod;
            }
            set
            {
                if (value != _drillingMethod)
                {
                    _drillingMethod = value;
                }

                RaisePropertyChanged("DrillingMethod");
            }
        }
        public string DrillBitType
        {
            get
            {
                return _drillBitType;
            }
            set
            {
                if (value != _drillBitType)
                {
                    _drillBitType = value;
                }

                RaisePropertyChanged("DrillBitType");
            }
        }
        /// <summary>
        /// Written back only for the group 3 bolt families, as
        /// SelectedInsertMaterialType.DrillHoleSize.
        /// </summary>
        public double DrillBitSize
        {
            get
            {
                return _drillBitSize;
            }
            set
            {
                if (value != _drillBitSize)
                {
                    _drillBitSize = value;
                }

                RaisePropertyChanged("DrillBitSize");
            }
        }
        /// <summary>
        /// Written back only in group 1, to the mechanical size properties.
        /// </summary>
        public double HoleDepth
        {
            get
            {
                return _holeDepth;
            }
            set
            {
                if (value != _holeDepth)
                {
                    _holeDepth = value;
                }

                RaisePropertyChanged("HoleDepth");
            }
        }
        /// <summary>
        /// Written to SelectedHnom.Value in every branch of AssignTheRectangularSlabObject.
        /// SetAnchorToActive reads SelectedHnom.Name instead, so an edited Hnom is not what that
        /// message reports.
        /// </summary>
        public double Hnom
        {
            get
            {
                return _hnom;
            }
            set
            {
                if (value != _hnom)
                {
                    _hnom = value;
                }

                RaisePropertyChanged("Hnom");
            }
        }
        /// <summary>
        /// Written to the slab object's Hef in every branch. For group 3 AnchorData it is derived
        /// from Embedment minus DistanceH; elsewhere it is copied.
        /// </summary>
        public double Heff
        {
            get
            {
                return _heff;
            }
            set
            {
                if (value != _heff)
                {
                    _heff = value;
                }

                RaisePropertyChanged("Heff");
            }
        }
        /// <summary>
        /// LimitMin and LimitMax become HefMin and HefMax on the adhesive insert size in group 2,
        /// and on the bolt insert size for the group 3 bolt families.
        /// </summary>
        public double LimitMin
        {
            get
            {
                return _limitMin;
            }
            set
            {
                if (value != _limitMin)
                {
                    _limitMin = value;
                }

                RaisePropertyChanged("LimitMin");
            }
        }
        public double LimitMax
        {
            get
            {
                return _limitMax;
            }
            set
            {
                if (value != _limitMax)
                {
                    _limitMax = value;
                }

                RaisePropertyChanged("LimitMax");
            }
        }
        /// <summary>
        /// Group 1 writes Hmin to the mechanical size properties. Groups 2 and 3 write it to Hmin
        /// on the slab object itself.
        /// </summary>
        public double Hmin
        {
            get
            {
                return _hmin;
            }
            set
            {
                if (value != _hmin)
                {
                    _hmin = value;
                }

                RaisePropertyChanged("Hmin");
            }
        }
        public string CminR
        {
            get
            {
                return _cminR;
            }
            set
            {
                if (value != _cminR)
                {
                    _cminR = value;
                }

                RaisePropertyChanged("CminR");
            }
        }
        /// <summary>
        /// SminC and CminS are written back in group 1 and for group 3 families outside the bolt
        /// set, in each case to the size properties.
        /// </summary>
        public double SminC
        {
            get
            {
                return _sminC;
            }
            set
            {
                if (value != _sminC)
                {
                    _sminC = value;
                }

                RaisePropertyChanged("SminC");
            }
        }
        /// <summary>
        /// Written back as the mechanical Smin in group 1 and as SpacingMin in group 2. In group 3
        /// it goes to the slab object's A_Smin, which an import reads back into Smin.
        /// </summary>
        public double Smin
        {
            get
            {
                return _smin;
            }
            set
            {
                if (value != _smin)
                {
                    _smin = value;
                }

                RaisePropertyChanged("Smin");
            }
        }
        /// <summary>
        /// Written back as the mechanical Cmin in group 1, EdgeMin in group 2 and the cast-in-place
        /// Cmin for other group 3 families. The bolt families use A_Cmin on the slab object.
        /// </summary>
        public double Cmin
        {
            get
            {
                return _cmin;
            }
            set
            {
                if (value != _cmin)
                {
                    _cmin = value;
                }

                RaisePropertyChanged("Cmin");
            }
        }
        public double CminS
        {
            get
            {
                return _cminS;
            }
            set
            {
                if (value != _cminS)
                {
                    _cminS = value;
                }

                RaisePropertyChanged("CminS");
            }
        }
        /// <summary>
        /// Written back in every branch, each time to the Cac of the property set for that branch.
        /// </summary>
        public double Cac
        {
            get
            {
                return _cac;
            }
            set
            {
                if (value != _cac)
                {
                    _cac = value;
                }

                RaisePropertyChanged("Cac");
            }
        }
        /// <summary>
        /// Goes to EmbedmentNominal in group 1, to the adhesive NominalDiameter in group 2, and to
        /// NominalDiameter on the bolt insert size for the bolt families. The other group 3
        /// families write it to both EmbedmentNominal and NominalDiameter.
        /// </summary>
        public double NominalDiameter
        {
            get
            {
                return _nominalDiameter;
            }
            set
            {
                if (value != _nominalDiameter)
                {
                    _nominalDiameter = value;
                }

                RaisePropertyChanged("NominalDiameter");
            }
        }
        public string EffectiveDiameter
        {
            get
            {
                return _effectiveDiameter;
            }
            set
            {
                if (value != _effectiveDiameter)
                {
                    _effectiveDiameter = value;
                }

                RaisePropertyChanged("EffectiveDiameter");
            }
        }
        /// <summary>
        /// AseN and AseV are written back in group 1 and for group 3 families outside the bolt set.
        /// </summary>
        public double AseN
        {
            get
            {
                return _aseN;
            }
            set
            {
                if (value != _aseN)
                {
                    _aseN = value;
                }

                RaisePropertyChanged("AseN");
            }
        }
        public double AseV
        {
            get
            {
                return _aseV;
            }
            set
            {
                if (value != _aseV)
                {
                    _aseV = value;
                }

                RaisePropertyChanged("AseV");
            }
        }
        /// <summary>
        /// L and Le are written back only in group 1, as AnchorLength and AnchorLengthEffective.
        /// </summary>
        public double L
        {
            get
            {
                return _l;
            }
            set
            {
                if (value != _l)
                {
                    _l = value;
                }

                RaisePropertyChanged("L");
            }
        }
        public double Le
        {
            get
            {
                return _le;
            }
            set
            {
                if (value != _le)
                {
                    _le = value;
                }

                RaisePropertyChanged("Le");
            }
        }
        /// <summary>
        /// K and KCracked go to Kuncr and Kcr in group 1, and to KcUncracked and KcCracked in group
        /// 2.
        /// </summary>
        public double K
        {
            get
            {
                return _k;
            }
            set
            {
                if (value != _k)
                {
                    _k = value;
                }

                RaisePropertyChanged("K");
            }
        }
        public double KCracked
        {
            get
            {
                return _kCracked;
            }
            set
            {
                if (value != _kCracked)
                {
                    _kCracked = value;
                }

                RaisePropertyChanged("KCracked");
            }
        }
        /// <summary>
        /// PsiCN, PsiCP and Abrg are written back in group 1 and for group 3 families outside the
        /// bolt set.
        /// </summary>
        public double PsiCN
        {
            get
            {
                return _psiCN;
            }
            set
            {
                if (value != _psiCN)
                {
                    _psiCN = value;
                }

                RaisePropertyChanged("PsiCN");
            }
        }
        public double PsiCP
        {
            get
            {
                return _psiCP;
            }
            set
            {
                if (value != _psiCP)
                {
                    _psiCP = value;
                }

                RaisePropertyChanged("PsiCP");
            }
        }
        public double Abrg
        {
            get
            {
                return _abrg;
            }
            set
            {
                if (value != _abrg)
                {
                    _abrg = value;
                }

                RaisePropertyChanged("Abrg");
            }
        }
        /// <summary>
        /// Npuncr, Npcr and Npeq are doubles. Group 1 stores them as doubles, but the cast-in-place
        /// branch of group 3 stores them through Convert.ToInt32, so fractional values are rounded
        /// there.
        /// </summary>
        public double Npuncr
        {
            get
            {
                return _npuncr;
            }
            set
            {
                if (value != _npuncr)
                {
                    _npuncr = value;
                }

                RaisePropertyChanged("Npuncr");
            }
        }
        public double Npcr
        {
            get
            {
                return _npcr;
            }
            set
            {
                if (value != _npcr)
                {
                    _npcr = value;
                }

                RaisePropertyChanged("Npcr");
            }
        }
        public double Npeq
        {
            get
            {
                return _npeq;
            }
            set
            {
                if (value != _npeq)
                {
                    _npeq = value;
                }

                RaisePropertyChanged("Npeq");
            }
        }
        /// <summary>
        /// Written back only in group 1, as nExpUc. An import of a group 3 non-bolt anchor fills it
        /// from nExp.
        /// </summary>
        public double NormalizationExponent
        {
            get
            {
                return _normalizationExponent;
            }
            set
            {
                if (value != _normalizationExponent)
                {
                    _normalizationExponent = value;
                }

                RaisePropertyChanged("NormalizationExponent");
            }
        }
        /// <summary>
        /// Written back as TestStrength in group 1 and for group 3 families outside the bolt set.
        /// </summary>
        public double StrengthTestedAt
        {
            get
            {
                return _strengthTestedAt;
            }
            set
            {
                if (value != _strengthTestedAt)
                {
                    _strengthTestedAt = value;
                }

                RaisePropertyChanged("StrengthTestedAt");
            }
        }
        /// <summary>
        /// Written back only in group 2, to the adhesive insert size.
        /// </summary>
        public double Phi
        {
            get
            {
                return _phi;
            }
            set
            {
                if (value != _phi)
                {
                    _phi = value;
                }

                RaisePropertyChanged("Phi");
            }
        }
        /// <summary>
        /// NormalizationExponentCr and NormalizationExponentUncr are written back only in group 2,
        /// as nExpCr and nExpUncr. Neither AnchorData nor an import fills them.
        /// </summary>
        public double NormalizationExponentCr
        {
            get
            {
                return _normalizationExponentCr;
            }
            set
            {
                if (value != _normalizationExponentCr)
                {
                    _normalizationExponentCr = value;
                }

                RaisePropertyChanged("NormalizationExponentCr");
            }
        }

        public double NormalizationExponentUncr
        {
            get
            {
                return _normalizationExponentUncr;
            }
            set
            {
                if (value != _normalizationExponentUncr)
                {
                    _normalizationExponentUncr = value;
                }

                RaisePropertyChanged("NormalizationExponentUncr");
            }
        }

        /// <summary>
        /// The temperature and bond values come in three numbered slots. Each slot maps to the
        /// adhesive fields with the same suffix 1, 2 or 3, and only group 2 writes them back.
        /// </summary>
        public int ShortTermTemp
        {
            get
            {
                return _shortTermTemp;
            }
            set
            {
                if (value != _shortTermTemp)
                {
                    _shortTermTemp = value;
                }

                RaisePropertyChanged("ShortTermTemp");
            }
        }

        public int LongTermTemp
        {
            get
            {
                return _longTermTemp;
            }
            set
            {
                if (value != _longTermTemp)
                {
                    _longTermTemp = value;
                }

                RaisePropertyChanged("LongTermTemp");
            }
        }
        /// <summary>
        /// Only slots 1 and 2 have a numeric load factor, stored as ShortTermLF1 and ShortTermLF2
        /// in group 2.
        /// </summary>
        public double ShortTermLoadFactor
        {
            get
            {
                return _shortTermLoadFactor;
            }
            set
            {
                if (value != _shortTermLoadFactor)
                {
                    _shortTermLoadFactor = value;
                }

                RaisePropertyChanged("ShortTermLoadFactor");
            }
        }
        public double TauCracked
        {
            get
            {
                return _tauCracked;
            }
            set
            {
                if (value != _tauCracked)
                {
                    _tauCracked = value;
                }

                RaisePropertyChanged("TauCracked");
            }
        }
        public double TauUncracked
        {
            get
            {
                return _tauUncracked;
            }
            set
            {
                if (value != _tauUncracked)
                {
                    _tauUncracked = value;
                }

                RaisePropertyChanged("TauUncracked");
            }
        }

        public int ShortTermTemp2
        {
            get
            {
                return _shortTermTemp2;
            }
            set
            {
                if (value != _shortTermTemp2)
                {
                    _shortTermTemp2 = value;
                }

                RaisePropertyChanged("ShortTermTemp2");
            }
        }

        public int LongTermTemp2
        {
            get
            {
                return _longTermTemp2;
            }
            set
            {
                if (value != _longTermTemp2)
                {
                    _longTermTemp2 = value;
                }

                RaisePropertyChanged("LongTermTemp2");
            }
        }
        public double ShortTermLoadFactor2
        {
            get
            {
                return _shortTermLoadFactor2;
            }
            set
            {
                if (value != _shortTermLoadFactor2)
                {
                    _shortTermLoadFactor2 = value;
                }

                RaisePropertyChanged("ShortTermLoadFactor2");
            }
        }
        public double TauCracked2
        {
            get
            {
                return _tauCracked2;
            }
            set
            {
                if (value != _tauCracked2)
                {
                    _tauCracked2 = value;
                }

                RaisePropertyChanged("TauCracked2");
            }
        }
        public double TauUncracked2
        {
            get
            {
                return _tauUncracked2;
            }
            set
            {
                if (value != _tauUncracked2)
                {
                    _tauUncracked2 = value;
                }

                RaisePropertyChanged("TauUncracked2");
            }
        }

        public int ShortTermTemp3
        {
            get
            {
                return _shortTermTemp3;
            }
            set
            {
                if (value != _shortTermTemp3)
                {
                    _shortTermTemp3 = value;
                }

                RaisePropertyChanged("ShortTermTemp3");
            }
        }

        public int LongTermTemp3
        {
            get
            {
                return _longTermTemp3;
            }
            set
            {
                if (value != _longTermTemp3)
                {
                    _longTermTemp3 = value;
                }

                RaisePropertyChanged("LongTermTemp3");
            }
        }
        /// <summary>
        /// Unlike the first two slots, this load factor is held as text. Neither AnchorData nor an
        /// import fills it.
        /// </summary>
        public string ShortTermLoadFactor3
        {
            get
            {
                return _shortTermLoadFactor3;
            }
            set
            {
                if (value != _shortTermLoadFactor3)
                {
                    _shortTermLoadFactor3 = value;
                }

                RaisePropertyChanged("ShortTermLoadFactor3");
            }
        }
        public double TauCracked3
        {
            get
            {
                return _tauCracked3;
            }
            set
            {
                if (value != _tauCracked3)
                {
                    _tauCracked3 = value;
                }

                RaisePropertyChanged("TauCracked3");
            }
        }
        public double TauUncracked3
        {
            get
            {
                return _tauUncracked3;
            }
            set
            {
                if (value != _tauUncracked3)
                {
                    _tauUncracked3 = value;
                }

                RaisePropertyChanged("TauUncracked3");
            }
        }

        /// <summary>
        /// In groups 1 and 2 it goes both to the size property set and to
        /// SelectedAnchorMaterial.MaterialType. In group 3 it goes only to
        /// SelectedAnchorMaterial.MaterialType, and only for families outside the bolt set.
        /// </summary>
        public string MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                if (value != _materialType)
                {
                    _materialType = value;
                }

                RaisePropertyChanged("MaterialType");
            }
        }
        /// <summary>
        /// Groups 1 and 2 store it in SelectedAnchorMaterial.MaterialClassName. Group 3 non-bolt
        /// families store it in SelectedAnchorMaterial.MaterialGrade, and the bolt families store
        /// it in the bolt insert size's MaterialGrade.
        /// </summary>
        public string MaterialGrade
        {
            get
            {
                return _materialGrade;
            }
            set
            {
                if (value != _materialGrade)
                {
                    _materialGrade = value;
                }

                RaisePropertyChanged("MaterialGrade");
            }
        }
        /// <summary>
        /// FutaN, FutaV, FyaV, Vsa and VsaEq are written back in group 1 and for group 3 families
        /// outside the bolt set. FyaN is filled on input but is not among the values
        /// AssignTheRectangularSlabObject writes.
        /// </summary>
        public double FutaN
        {
            get
            {
                return _futaN;
            }
            set
            {
                if (value != _futaN)
                {
                    _futaN = value;
                }

                RaisePropertyChanged("FutaN");
            }
        }
        public double FyaN
        {
            get
            {
                return _fyaN;
            }
            set
            {
                if (value != _fyaN)
                {
                    _fyaN = value;
                }

                RaisePropertyChanged("FyaN");
            }
        }
        public double FutaV
        {
            get
            {
                return _futaV;
            }
            set
            {
                if (value != _futaV)
                {
                    _futaV = value;
                }

                RaisePropertyChanged("FutaV");
            }
        }
        public double FyaV
        {
            get
            {
                return _fyaV;
            }
            set
            {
                if (value != _fyaV)
                {
                    _fyaV = value;
                }

                RaisePropertyChanged("FyaV");
            }
        }
        /// <summary>
        /// Written back only in group 1, to the mechanical size properties.
        /// </summary>
        public double Nsa
        {
            get
            {
                return _nsa;
            }
            set
            {
                if (value != _nsa)
                {
                    _nsa = value;
                }

                RaisePropertyChanged("Nsa");
            }
        }
        public double Vsa
        {
            get
            {
                return _vsa;
            }
            set
            {
                if (value != _vsa)
                {
                    _vsa = value;
                }

                RaisePropertyChanged("Vsa");
            }
        }
        public double VsaEq
        {
            get
            {
                return _vsaEq;
            }
            set
            {
                if (value != _vsaEq)
                {
                    _vsaEq = value;
                }

                RaisePropertyChanged("VsaEq");
            }
        }
        /// <summary>
        /// Groups 1 and 2 write it to SelectedAnchor.IsDuctile rather than to the size properties.
        /// </summary>
        public bool Ductility
        {
            get
            {
                return _ductility;
            }
            set
            {
                if (value != _ductility)
                {
                    _ductility = value;
                }

                RaisePropertyChanged("Ductility");
            }
        }

        public string GroupInsert
        {
            get
            {
                return _groupInsert;
            }
            set
            {
                if (value != _groupInsert)
                {
                    _groupInsert = value;
                }

                RaisePropertyChanged("GroupInsert");
            }
        }
        /// <summary>
        /// Group 2 writes it as SelectedAnchorSize.AnchorDiameterInsert. For group 3 non-bolt
        /// families it goes to EmbedmentNominal, where the next write of NominalDiameter replaces
        /// it.
        /// </summary>
        public double NominalDiameterInsert
        {
            get
            {
                return _nominalDiameterInsert;
            }
            set
            {
                if (value != _nominalDiameterInsert)
                {
                    _nominalDiameterInsert = value;
                }

                RaisePropertyChanged("NominalDiameterInsert");
            }
        }
        /// <summary>
        /// Goes to the size properties in groups 1 and 2 and for the bolt families. Group 2 also
        /// copies it to SelectedInsertMaterialType, which is the only target for the other group 3
        /// families.
        /// </summary>
        public double EffectiveSteelAreaInsert
        {
            get
            {
                return _effectiveSteelAreaInsert;
            }
            set
            {
                if (value != _effectiveSteelAreaInsert)
                {
                    _effectiveSteelAreaInsert = value;
                }

                RaisePropertyChanged("EffectiveSteelAreaInsert");
            }
        }

        /// <summary>
        /// Written back in every branch: to the size properties in groups 1 and 2 and for the bolt
        /// families, and to SelectedInsertMaterialType for the other group 3 families.
        /// </summary>
        public double ThreadsPerInchInsert
        {
            get
            {
                return _threadsPerInchInsert;
            }
            set
            {
                if (value != _threadsPerInchInsert)
                {
                    _threadsPerInchInsert = value;
                }

                RaisePropertyChanged("ThreadsPerInchInsert");
            }
        }
        public int HeadHeightInsert
        {
            get
            {
                return _headHeightInsert;
            }
            set
            {
                if (value != _headHeightInsert)
                {
                    _headHeightInsert = value;
                }

                RaisePropertyChanged("HeadHeightInsert");
            }
        }
        public string MaterialInsert
        {
            get
            {
                return _materialInsert;
            }
            set
            {
                if (value != _materialInsert)
                {
                    _materialInsert = value;
                }

                RaisePropertyChanged("MaterialInsert");
            }
        }
        public bool DuctilityInsert
        {
            get
            {
                return _ductilityInsert;
            }
            set
            {
                if (value != _ductilityInsert)
                {
                    _ductilityInsert = value;
                }

                RaisePropertyChanged("DuctilityInsert");
            }
        }
        /// <summary>
        /// Goes to MaterialYield on the mechanical size properties in group 1. In group 2 and for
        /// group 3 non-bolt families it goes to SelectedInsertMaterialType.MaterialYield. The bolt
        /// families do not write it.
        /// </summary>
        public double YieldStrengthInsert
        {
            get
            {
                return _yieldStrengthInsert;
            }
            set
            {
                if (value != _yieldStrengthInsert)
                {
                    _yieldStrengthInsert = value;
                }

                RaisePropertyChanged("YieldStrengthInsert");
            }
        }
        /// <summary>
        /// Written back in group 1 to the mechanical size properties and, for group 3 non-bolt
        /// families, to SelectedInsertMaterialType.MaterialUltimate.
        /// </summary>
        public double UltimateStrengthInsert
        {
            get
            {
                return _ultimateStrengthInsert;
            }
            set
            {
                if (value != _ultimateStrengthInsert)
                {
                    _ultimateStrengthInsert = value;
                }

                RaisePropertyChanged("UltimateStrengthInsert");
            }
        }

        /// <summary>
        /// Written back only in group 2, as AlphaSeismic on the adhesive insert size.
        /// </summary>
        public double AlphaSeismicInsert
        {
            get
            {
                return _alphaSeismicInsert;
            }
            set
            {
                if (value != _alphaSeismicInsert)
                {
                    _alphaSeismicInsert = value;
                }

                RaisePropertyChanged("AlphaSeismicInsert");
            }
        }
        /// <summary>
        /// Target of the silent saves after the first. The first save assigns it.
        /// </summary>
        public string CustomAnchorFilepath { get; set; }


        /// <summary>
        /// Chooses between the file dialog and a silent save in SaveCustomAnchorData. It becomes
        /// true after the first successful save, and nothing in this class sets it back to false.
        /// </summary>
        public bool IsCustomAnchorSavedFile { get; set; }


        #endregion
        #region UI Functions

        /// <summary>
        /// Fills the properties from an AnchorData payload without touching the slab object. The
        /// four names are set for every group; the rest depend on AnchorGroupId and, in group 3, on
        /// AnchorFamilyId. Properties that a branch does not set keep the values of the anchor
        /// shown before. If a nested property object is null, the catch logs the error and the
        /// properties assigned before the throw stay changed.
        /// </summary>
        private void AssignValuesToCustomAnchor(AnchorData obj)
        {
            try
            {
                Group = obj.AnchorGroup;
                Brand = obj.AnchorBrand;
                Style = obj.Style;
                Name = obj.AnchorFamily;
                SubType = obj.AnchorType;

                AnchorGroupId = obj.AnchorGroupId;
                AnchorFamilyId = obj.AnchorFamilyId;

                // For group 1 the ids are taken again from MechanicalAdditionalProperties,
                // replacing the values just copied from the top level of obj.
                if (obj.AnchorGroupId == 1)
                {
                    AnchorGroupId = obj.MechanicalAdditionalProperties.AnchorGroupID;
                    AnchorFamilyId = obj.MechanicalAdditionalProperties.AnchorFamilyID;
                    ApprOrg = obj.MechanicalAdditionalProperties.OrganizationAbbr;
                    ReportNumber = obj.MechanicalAdditionalProperties.ApprovalReportNumber;
                    ReportTitle = obj.MechanicalAdditionalProperties.ApprovalReportTitle;
                    Issued = obj.MechanicalAdditionalProperties.ApprovalStartDate;
                    ValidUntil = obj.MechanicalAdditionalProperties.ApprovalEndDate;
                    Category = obj.MechanicalAdditionalProperties.Category;
                    SettingTorque = obj.MechanicalAdditionalProperties.InstallationTorque;
                    PrePositioned = obj.MechanicalAdditionalProperties.IsPrePositioned;
                    ThroughFixtured = obj.MechanicalAdditionalProperties.IsThroughFixtured;
                    FlushMounted = obj.MechanicalAdditionalProperties.IsFlushMounted;
                    StandOffAllowed = obj.MechanicalAdditionalProperties.IsStandoffPermitted;
                    ClampingRequired = obj.MechanicalAdditionalProperties.IsClampingRequired;
                    CrackedApproved = obj.MechanicalAdditionalProperties.IsAnchorCrackApproved;
                    InteractionExponent = obj.MechanicalAdditionalProperties.InteractionExponet;
                    FixtureHoleSize = obj.MechanicalAdditionalProperties.AnchorDiameterFixture;
                    HoleDepth = obj.MechanicalAdditionalProperties.HoleDepth;
                    // Hmin, Hnom, Heff and Smin come from top-level AnchorData fields; the rest of
                    // group 1 comes from MechanicalAdditionalProperties.
                    Hmin = obj.Hmin;
                    Hnom = obj.SelectedHnom;
                    Heff = obj.Hef;
                    Cmin = obj.MechanicalAdditionalProperties.Cmin;
                    SminC = obj.MechanicalAdditionalProperties.SminC;
                    Smin = obj.Smin;
                    CminS = obj.MechanicalAdditionalProperties.CminS;
                    Cac = obj.MechanicalAdditionalProperties.Cac;
                    NominalDiameter = obj.MechanicalAdditionalProperties.EmbedmentNominal;
                    EffectiveDiameter = obj.MechanicalAdditionalProperties.AnchorDiameter.ToString();
                    AseN = obj.MechanicalAdditionalProperties.AseN;
                    AseV = obj.MechanicalAdditionalProperties.AseV;
                    L = obj.MechanicalAdditionalProperties.AnchorLength;
                    Le = obj.MechanicalAdditionalProperties.AnchorLengthEffective;
                    PsiCN = obj.MechanicalAdditionalProperties.PsiCN;
                    PsiCP = obj.MechanicalAdditionalProperties.PsiCP;
                    Abrg = obj.MechanicalAdditionalProperties.Abrg;
                    Npuncr = obj.MechanicalAdditionalProperties.NpUncr;
                    Npcr = obj.MechanicalAdditionalProperties.NpCr;
                    Npeq = obj.MechanicalAdditionalProperties.NpEq;
                    NormalizationExponent = obj.MechanicalAdditionalProperties.nExpUc;
                    StrengthTestedAt = obj.MechanicalAdditionalProperties.TestStrength;
                    MaterialType = obj.MechanicalAdditionalProperties.MaterialType;
                    MaterialGrade = obj.MechanicalAdditionalProperties.MaterialGrade;
                    FutaN = obj.MechanicalAdditionalProperties.FutaN;
                    FutaV = obj.MechanicalAdditionalProperties.FutaV;
                    FyaV = obj.MechanicalAdditionalProperties.FyaV;
                    Nsa = obj.MechanicalAdditionalProperties.Nsa;
                    Vsa = obj.MechanicalAdditionalProperties.Vsa;
                    VsaEq = obj.MechanicalAdditionalProperties.VsaEq;
                    Ductility = obj.MechanicalAdditionalProperties.IsDuctile;
                    K = obj.MechanicalAdditionalProperties.Kuncr;
                    KCracked = obj.MechanicalAdditionalProperties.Kcr;
                    NominalDiameterInsert = obj.MechanicalAdditionalProperties.EmbedmentNominal;
                    EffectiveSteelAreaInsert = obj.MechanicalAdditionalProperties.EffectiveSteelArea;
                    ThreadsPerInchInsert = obj.MechanicalAdditionalProperties.ThreadsPerInch;
                    MaterialInsert = obj.MechanicalAdditionalProperties.MaterialType;
                    DuctilityInsert = obj.MechanicalAdditionalProperties.IsDuctile;
                    YieldStrengthInsert = obj.MechanicalAdditionalProperties.MaterialYield;
                    UltimateStrengthInsert = obj.MechanicalAdditionalProperties.MaterialUltimate;
                }
                else if (obj.AnchorGroupId == 2)
                {
                    ApprOrg = obj.AdhesiveAdditionalProperties.OrganizationAbbreviation;
                    ReportNumber = obj.AdhesiveAdditionalProperties.ApprovalReportNumber;
                    ReportTitle = obj.AdhesiveAdditionalProperties.ApprovalReportTitle;
                    Issued = obj.AdhesiveAdditionalProperties.ApprovalStartDate;
                    ValidUntil = obj.AdhesiveAdditionalProperties.ApprovalEndDate;
                    Category = obj.AdhesiveAdditionalProperties.Category;
                    StandOffAllowed = obj.AdhesiveAdditionalProperties.IsStandoffPermitted;
                    ClampingRequired = obj.AdhesiveAdditionalProperties.IsClampingRequired;
                    CrackedApproved = obj.AdhesiveAdditionalProperties.IsAnchorCrackApproved;
                    Hmin = obj.Hmin;
                    // Hnom, LimitMin and Heff all start from HefMin. With HefMin 2.375, for
                    // example, all three show 2.375 until edited.
                    Hnom = obj.AdhesiveAdditionalProperties.HefMin;
                    Smin = obj.AdhesiveAdditionalProperties.SpacingMin;
                    Cmin = obj.AdhesiveAdditionalProperties.EdgeMin;
                    Cac = obj.AdhesiveAdditionalProperties.Cac;
                    LimitMax = obj.AdhesiveAdditionalProperties.HefMax;
                    LimitMin = obj.AdhesiveAdditionalProperties.HefMin;
                    Heff = obj.AdhesiveAdditionalProperties.HefMin;
                    NominalDiameter = obj.AdhesiveAdditionalProperties.NominalDiameter;
                    EffectiveDiameter = obj.AdhesiveAdditionalProperties.DisplayNominalDiameter;
                    KCracked = obj.AdhesiveAdditionalProperties.KcCracked;
                    K = obj.AdhesiveAdditionalProperties.KcUncracked;
                    Phi = obj.AdhesiveAdditionalProperties.Phi;
                    LongTermTemp = obj.AdhesiveAdditionalProperties.A_TempLong1;
                    ShortTermTemp = obj.AdhesiveAdditionalProperties.A_TempShort1;
                    // Slot 3 gets no load factor from AnchorData; only slots 1 and 2 do.
                    ShortTermLoadFactor = obj.AdhesiveAdditionalProperties.ShortTermLF1;
                    TauCracked = obj.AdhesiveAdditionalProperties.TauCrackedT1;
                    TauUncracked = obj.AdhesiveAdditionalProperties.TauUnCrackedT1;
                    LongTermTemp2 = obj.AdhesiveAdditionalProperties.A_TempLong2;
                    ShortTermTemp2 = obj.AdhesiveAdditionalProperties.A_TempShort2;
                    ShortTermLoadFactor2 = obj.AdhesiveAdditionalProperties.ShortTermLF2;
                    TauCracked2 = obj.AdhesiveAdditionalProperties.TauCrackedT2;
                    TauUncracked2 = obj.AdhesiveAdditionalProperties.TauUnCrackedT2;
                    LongTermTemp3 = obj.AdhesiveAdditionalProperties.A_TempLong3;
                    ShortTermTemp3 = obj.AdhesiveAdditionalProperties.A_TempShort3;
                    TauCracked3 = obj.AdhesiveAdditionalProperties.TauCrackedT3;
                    TauUncracked3 = obj.AdhesiveAdditionalProperties.TauUnCrackedT3;
                    MaterialType = obj.AdhesiveAdditionalProperties.MaterialType;
                    MaterialGrade = obj.AdhesiveAdditionalProperties.MaterialGrade;
                    NominalDiameterInsert = obj.AdhesiveAdditionalProperties.NominalDiameter;
                    EffectiveSteelAreaInsert = obj.AdhesiveAdditionalProperties.EffectiveSteelArea;
                    ThreadsPerInchInsert = obj.AdhesiveAdditionalProperties.ThreadsPerInch;
                    MaterialInsert = obj.AdhesiveAdditionalProperties.MaterialType;
                    YieldStrengthInsert = obj.AdhesiveAdditionalProperties.MaterialYield;
                    UltimateStrengthInsert = obj.AdhesiveAdditionalProperties.MaterialUltimate;
                    AlphaSeismicInsert = obj.AdhesiveAdditionalProperties.AlphaSeismic;
                }
                else if (obj.AnchorGroupId == 3)
                {
                    // These five family ids select CastInPlaceBoltAdditionalProperties.
                    // AssignValuesFromImportCustomAnchorData and AssignTheRectangularSlabObject
                    // test the same five ids, so a change to the set must be made in all three
                    // places.
                    if (obj.AnchorFamilyId == 20 || obj.AnchorFamilyId == 36 || obj.AnchorFamilyId == 37 || obj.AnchorFamilyId == 38 || obj.AnchorFamilyId == 72)
                    {
                        Issued = obj.CastInPlaceBoltAdditionalProperties.IssuedDate;
                        ValidUntil = obj.CastInPlaceBoltAdditionalProperties.ApprovalEndDate;
                        StandOffAllowed = obj.CastInPlaceBoltAdditionalProperties.IsStandoffPermitted;
                        ClampingRequired = obj.CastInPlaceBoltAdditionalProperties.IsClampingRequired;
                        CrackedApproved = obj.CastInPlaceBoltAdditionalProperties.IsAnchorCrackApproved;
                        // double.Parse with only AllowDecimalPoint uses the current culture's
                        // decimal separator and rejects signs, spaces and group separators. "6.5"
                        // parses to 6.5 in a culture that uses a point, while " 6.5" or "1,006.5"
                        // throws FormatException, which stops the mapping in the catch.
                        Hnom = double.Parse(obj.Embedment, NumberStyles.AllowDecimalPoint);
                        // Hmin is Hnom plus the singleton's CoverBase; for example 6.5 + 1.5 gives
                        // 8. The same sum is assigned again after the Cmin and Smin choice.
                        Hmin = Hnom + RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase;
                        Cac = obj.CastInPlaceBoltAdditionalProperties.Cac;
                        LimitMax = obj.HefMax;
                        LimitMin = obj.HefMin;
                        // Embedment minus DistanceH, rounded to three places with Math.Round's
                        // default midpoint-to-even rule. For example, 6.5 - 0.3125 = 6.1875
                        // becomes 6.188.
                        Heff = Math.Round((double.Parse(obj.Embedment, NumberStyles.AllowDecimalPoint) - obj.CastInPlaceBoltAdditionalProperties.DistanceH), 3);

                        // Reads IsTorquedAnchor, CoverBase and CoverEdge from the singleton as it
                        // is when the message arrives. With nominal diameter 0.75, a torqued
                        // anchor gets Cmin = Smin = 4.5. Otherwise Cmin is CoverEdge and Smin is
                        // 3.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.IsTorquedAnchor)
                        {
                            Cmin = 6 * obj.CastInPlaceBoltAdditionalProperties.NominalDiameter;
                            Smin = 6 * obj.CastInPlaceBoltAdditionalProperties.NominalDiameter;
                        }
                        else
                        {
                            Cmin = RectangularSlab.Instance._rectangularSlabBusinessObject.CoverEdge;
                            Smin = 4 * obj.CastInPlaceBoltAdditionalProperties.NominalDiameter;
                        }

                        Hmin = Hnom + RectangularSlab.Instance._rectangularSlabBusinessObject.CoverBase;
                        NominalDiameter = obj.CastInPlaceBoltAdditionalProperties.NominalDiameter;
                        EffectiveDiameter = obj.CastInPlaceBoltAdditionalProperties.DisplayNominalDiameter;
                        MaterialType = obj.CastInPlaceBoltAdditionalProperties.MaterialType;
                        MaterialGrade = obj.CastInPlaceBoltAdditionalProperties.MaterialGrade;

                        NominalDiameterInsert = obj.CastInPlaceBoltAdditionalProperties.NominalDiameter;
                        EffectiveSteelAreaInsert = obj.CastInPlaceBoltAdditionalProperties.EffectiveSteelArea;
                        ThreadsPerInchInsert = (double)obj.CastInPlaceBoltAdditionalProperties.ThreadsPerInch;
                        MaterialInsert = obj.CastInPlaceBoltAdditionalProperties.MaterialType;
                        YieldStrengthInsert = obj.CastInPlaceBoltAdditionalProperties.MaterialYield;
                        UltimateStrengthInsert = obj.CastInPlaceBoltAdditionalProperties.MaterialUltimate;
                    }
                    else if (obj.AnchorFamilyId != 20 || obj.AnchorFamilyId != 36 || obj.AnchorFamilyId != 37 || obj.AnchorFamilyId != 38 || obj.AnchorFamilyId != 72)
                    {
                        // Every other group 3 family reads CIPAdditionalProperties. That includes
                        // Category, torque, tension values and exponents that the bolt branch does
                        // not set.
                        Issued = obj.CIPAdditionalProperties.IssuedDate;
                        ValidUntil = obj.CIPAdditionalProperties.ApprovalEndDate;
                        Category = obj.CIPAdditionalProperties.Category;
                        SettingTorque = obj.CIPAdditionalProperties.InstallationTorque;
                        PrePositioned = obj.CIPAdditionalProperties.IsPrePositioned;
                        ThroughFixtured = obj.CIPAdditionalProperties.IsThroughFixtured;
                        FlushMounted = obj.CIPAdditionalProperties.IsFlushMounted;
                        StandOffAllowed = obj.CIPAdditionalProperties.IsStandoffPermitted;
                        ClampingRequired = obj.CIPAdditionalProperties.IsClampingRequired;
                        CrackedApproved = obj.CIPAdditionalProperties.IsAnchorCrackApproved;
                        InteractionExponent = obj.CIPAdditionalProperties.InteractionExponet;
                        HoleDepth = obj.CIPAdditionalProperties.HoleDepth;
                        // Hnom is parsed from Embedment text under the same rules as the bolt
                        // branch, while Hmin and Heff are copied from AnchorData without
                        // derivation.
                        Hnom = double.Parse(obj.Embedment, NumberStyles.AllowDecimalPoint);
                        Hmin = obj.Hmin;
                        Heff = obj.Hef;
                        Cmin = obj.CIPAdditionalProperties.Cmin;
                        SminC = obj.CIPAdditionalProperties.SminC;
                        Smin = obj.Smin;
                        CminS = obj.CIPAdditionalProperties.CminS;
                        Cac = obj.CIPAdditionalProperties.Cac;
                        LimitMax = obj.HefMax;
                        LimitMin = obj.HefMin;
                        NominalDiameter = obj.CIPAdditionalProperties.NominalDiameter;
                        EffectiveDiameter = obj.CIPAdditionalProperties.DisplayNominalDiameter;
                        AseN = obj.CIPAdditionalProperties.AseN;
                        AseV = obj.CIPAdditionalProperties.AseV;
                        PsiCN = obj.CIPAdditionalProperties.PsiCN;
                        PsiCP = obj.CIPAdditionalProperties.PsiCP;
                        Abrg = obj.CIPAdditionalProperties.Abrg;
                        Npuncr = obj.CIPAdditionalProperties.NpUncr;
                        Npcr = obj.CIPAdditionalProperties.NpCr;
                        Npeq = obj.CIPAdditionalProperties.NpEq;
                        NormalizationExponent = obj.CIPAdditionalProperties.nExp;
                        StrengthTestedAt = obj.CIPAdditionalProperties.TestStrength;
                        MaterialType = obj.CIPAdditionalProperties.MaterialType;
                        MaterialGrade = obj.CIPAdditionalProperties.MaterialGrade;
                        FutaN = obj.CIPAdditionalProperties.FutaN;
                        FutaV = obj.CIPAdditionalProperties.FutaV;
                        FyaN = obj.CIPAdditionalProperties.FyaV;
                        FyaV = obj.CIPAdditionalProperties.FyaV;
                        Nsa = obj.CIPAdditionalProperties.Nsa;
                        Vsa = obj.CIPAdditionalProperties.Vsa;
                        VsaEq = obj.CIPAdditionalProperties.VsaEq;
                        Ductility = obj.CIPAdditionalProperties.IsDuctile;
                        NominalDiameterInsert = obj.CIPAdditionalProperties.NominalDiameter;
                        EffectiveSteelAreaInsert = obj.CIPAdditionalProperties.EffectiveSteelArea;
                        ThreadsPerInchInsert = (double)obj.CIPAdditionalProperties.ThreadsPerInch;
                        MaterialInsert = obj.CIPAdditionalProperties.MaterialType;
                        DuctilityInsert = obj.CIPAdditionalProperties.IsDuctile;
                        YieldStrengthInsert = obj.CIPAdditionalProperties.MaterialYield;
                        UltimateStrengthInsert = obj.CIPAdditionalProperties.MaterialUltimate;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error AssignToFormCustomAnchor:", ex);
            }
        }

        /// <summary>
        /// Fills the properties from an imported slab object, then writes them back into the
        /// working object and recalculates. Unlike AssignValuesToCustomAnchor, it reads the
        /// object's own SelectedHnom, Hef, Hmin, A_Smin and A_Cmin. Values that
        /// AssignTheRectangularSlabObject stored there therefore come back as they were saved. A
        /// null nested object throws, and the catch leaves the remaining properties at their
        /// earlier values and skips the recalculation.
        /// </summary>
        private void AssignValuesFromImportCustomAnchorData(RectangularSlabBusinessObject obj)
        {
            // Runs before the try, ahead of any property assignment, so the anchor selection
            // message goes out first. SetAnchorToActive catches and logs its own errors.
            if (!IsNewDesign)
            {
                SetAnchorToActive(obj);
            }

            try
            {
                // Kept so that AssignTheRectangularSlabObject can stamp the same name on the
                // working object at the end of this method.
                CustomAnchorFileName = obj.CustomAnchorFileName;
                Group = obj.SelectedAnchor.AnchorGroupName;
                Brand = obj.SelectedAnchor.AnchorBrandName;
                Name = obj.SelectedAnchor.AnchorFamilyName;
                SubType = obj.SelectedAnchor.AnchorTypeName;
                ApprOrg = obj.SelectedAnchor.OrganizationAbbreviation;
                ReportNumber = obj.SelectedAnchor.ApprovalReportNumber;
                ReportTitle = obj.SelectedAnchor.ApprovalReportTitle;
                Issued = obj.SelectedAnchor.ApprovalStartDate;
                ValidUntil = obj.SelectedAnchor.ApprovalEndDate;
                // Set for every group; group 1 then replaces it from the mechanical size
                // properties.
                Hmin = obj.Hmin;

                AnchorGroupId = obj.SelectedAnchor.AnchorGroupId;
                AnchorFamilyId = obj.SelectedAnchor.AnchorFamilyID;

                if (obj.SelectedAnchor.AnchorGroupId == 1)
                {
                    Heff = obj.Hef;
                    // Reads SelectedHnom.Value directly. A null SelectedHnom throws here and ends
                    // the mapping for this group.
                    Hnom = obj.SelectedHnom.Value;
                    Hmin = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Hmin;
                    Category = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Category;
                    SettingTorque = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.InstallationTorque;
                    PrePositioned = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsPrePositioned;
                    ThroughFixtured = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsThroughFixtured;
                    FlushMounted = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsFlushMounted;
                    StandOffAllowed = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted;
                    ClampingRequired = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsClampingRequired;
                    CrackedApproved = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsAnchorCrackApproved;
                    InteractionExponent = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.InteractionExponet;
                    FixtureHoleSize = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorDiameterFixture;
                    HoleDepth = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.HoleDepth;
                    Cmin = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Cmin;
                    SminC = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.SminC;
                    Smin = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Smin;
                    CminS = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.CminS;
                    Cac = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Cac;
                    NominalDiameter = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EmbedmentNominal;
                    // The double is stored as text under the current culture and parsed back on
                    // write-back, as in AssignValuesToCustomAnchor.
                    EffectiveDiameter = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EmbedmentEffective.ToString();
                    AseN = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AseN;
                    AseV = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AseV;
                    L = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorLength;
                    Le = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorLengthEffective;
                    PsiCN = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.PsiCN;
                    PsiCP = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.PsiCP;
                    Abrg = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Abrg;
                    Npuncr = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpUncr;
                    Npcr = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpCr;
                    Npeq = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpEq;
                    NormalizationExponent = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.nExpUc;
                    StrengthTestedAt = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.TestStrength;
                    MaterialType = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialType;
                    MaterialGrade = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialGrade;
                    FutaN = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FutaN;
                    FutaV = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FutaV;
                    FyaV = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FyaV;
                    Nsa = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Nsa;
                    Vsa = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Vsa;
                    VsaEq = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.VsaEq;
                    Ductility = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsDuctile;
                    K = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kuncr;
                    KCracked = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kcr;
                    NominalDiameterInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EmbedmentNominal;
                    EffectiveSteelAreaInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EffectiveSteelArea;
                    ThreadsPerInchInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.ThreadsPerInch;
                    MaterialInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialType;
                    DuctilityInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsDuctile;
                    YieldStrengthInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialYield;
                    UltimateStrengthInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialUltimate;
                }
                else if (obj.SelectedAnchor.AnchorGroupId == 2)
                {
                    // For group 2 the approval fields already set from SelectedAnchor are replaced
                    // by those on the adhesive insert size.
                    ApprOrg = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.OrganizationAbbreviation;
                    ReportNumber = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ApprovalReportNumber;
                    ReportTitle = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ApprovalReportTitle;
                    Issued = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ApprovalStartDate;
                    ValidUntil = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ApprovalEndDate;
                    Category = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Category;
                    StandOffAllowed = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsStandoffPermitted;
                    ClampingRequired = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsClampingRequired;
                    CrackedApproved = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsAnchorCrackApproved;
                    Hmin = obj.Hmin;
                    Hnom = obj.SelectedHnom.Value;
                    Smin = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.SpacingMin;
                    Cmin = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMin;
                    Cac = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Cac;
                    LimitMax = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.HefMax;
                    LimitMin = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.HefMin;
                    Heff = obj.Hef;
                    NominalDiameter = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter;
                    EffectiveDiameter = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.DisplayNominalDiameter;
                    KCracked = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KcCracked;
                    K = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KcUncracked;
                    Phi = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Phi;
                    LongTermTemp = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong1;
                    ShortTermTemp = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort1;
                    LongTermTemp2 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong2;
                    ShortTermTemp2 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort2;
                    LongTermTemp3 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong3;
                    ShortTermTemp3 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort3;
                    // Only slots 1 and 2 get a load factor from the file.
                    ShortTermLoadFactor = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ShortTermLF1;
                    ShortTermLoadFactor2 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ShortTermLF2;
                    TauCracked = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT1;
                    TauUncracked = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT1;
                    TauCracked2 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT2;
                    TauUncracked2 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT2;
                    TauCracked3 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT3;
                    TauUncracked3 = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT3;
                    MaterialType = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialType;
                    MaterialGrade = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialGrade;
                    NominalDiameterInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter;
                    EffectiveSteelAreaInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea;
                    ThreadsPerInchInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ThreadsPerInch;
                    MaterialInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialType;                 
                    YieldStrengthInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialYield;
                    UltimateStrengthInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialUltimate;
                    AlphaSeismicInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismic;
                }
                else if (obj.SelectedAnchor.AnchorGroupId == 3)
                {
                    // Same five family ids as in AssignValuesToCustomAnchor and
                    // AssignTheRectangularSlabObject.
                    if (obj.SelectedAnchor.AnchorFamilyID == 20 || obj.SelectedAnchor.AnchorFamilyID == 36 || obj.SelectedAnchor.AnchorFamilyID == 37 || obj.SelectedAnchor.AnchorFamilyID == 38 || obj.SelectedAnchor.AnchorFamilyID == 72)
                    {
                        StandOffAllowed = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsStandoffPermitted;
                        ClampingRequired = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsClampingRequired;
                        CrackedApproved = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsAnchorCrackApproved;
                        Hnom = obj.SelectedHnom.Value;
                        Hmin = obj.Hmin;
                        // A_Smin and A_Cmin hold what AssignTheRectangularSlabObject stored there,
                        // so Smin and Cmin come back as the user last saved them.
                        Smin = Convert.ToDouble(obj.A_Smin);

                        Cac = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.Cac;
                        LimitMax = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.HefMax;
                        LimitMin = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.HefMin;
                        Heff = obj.Hef;
                        Cmin = Convert.ToDouble(obj.A_Cmin);
                        NominalDiameter = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                        EffectiveDiameter = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.DisplayNominalDiameter;
                        MaterialType = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialType;
                        MaterialGrade = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialGrade;
                        NominalDiameterInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter;
                        EffectiveSteelAreaInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.EffectiveSteelArea;
                        ThreadsPerInchInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.ThreadsPerInch;
                        MaterialInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialType;
                        YieldStrengthInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialYield;
                        UltimateStrengthInsert = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialUltimate;
                    }
                    else if (obj.SelectedAnchor.AnchorFamilyID != 20 || obj.SelectedAnchor.AnchorFamilyID != 36 || obj.SelectedAnchor.AnchorFamilyID != 37 || obj.SelectedAnchor.AnchorFamilyID != 38 || obj.SelectedAnchor.AnchorFamilyID != 72)
                    {
                        // Other group 3 families read SelectedAnchorSize's cast-in-place
                        // properties. Smin still comes from A_Smin on the slab object, not from
                        // those properties.
                        Category = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Category;
                        SettingTorque = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.InstallationTorque;
                        PrePositioned = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsPrePositioned;
                        ThroughFixtured = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsThroughFixtured;
                        FlushMounted = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsFlushMounted;
                        StandOffAllowed = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsStandoffPermitted;
                        ClampingRequired = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsClampingRequired;
                        CrackedApproved = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsAnchorCrackApproved;
                        InteractionExponent = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.InteractionExponet;
                        HoleDepth = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.HoleDepth;
                        Hnom = obj.SelectedHnom.Value;
                        Heff = obj.Hef;
                        Hmin = obj.Hmin;
                        Cmin = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Cmin;
                        SminC = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.SminC;
                        Smin = Convert.ToDouble(obj.A_Smin);
                        CminS = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.CminS;
                        Cac = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Cac;
                        NominalDiameter = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.EmbedmentNominal;
                        EffectiveDiameter = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.DisplayNominalDiameter;
                        AseN = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AseN;
                        AseV = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AseV;
                        PsiCN = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.PsiCN;
                        PsiCP = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.PsiCP;
                        Abrg = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Abrg;
                        Npuncr = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NpUncr;
                        Npcr = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NpCr;
                        Npeq = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NpEq;
                        MaterialType = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialType;
                        MaterialGrade = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialGrade;
                        NormalizationExponent = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.nExp;
                        StrengthTestedAt = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.TestStrength;
                        FutaN = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FutaN;
                        FutaV = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FutaV;
                        FyaN = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FyaV;
                        FyaV = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FyaV;
                        Nsa = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Nsa;
                        Vsa = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Vsa;
                        VsaEq = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.VsaEq;
                        Ductility = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsDuctile;
                        EffectiveSteelAreaInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.EffectiveSteelArea;
                        ThreadsPerInchInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.ThreadsPerInch;
                        MaterialInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialType;
                        DuctilityInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.IsDuctile;
                        YieldStrengthInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialYield;
                        UltimateStrengthInsert = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialUltimate;
                    }
                }
                // Writes the freshly loaded properties back into the working object and
                // recalculates, so imported values take effect without pressing Save.
                _rectangularSlabBusinessObjectTemp = AssignTheRectangularSlabObject();
                CallCalculations(_rectangularSlabBusinessObjectTemp);

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error ImportCustomAnchor:", ex);
            }
        }

        /// <summary>
        /// Copies the properties into _rectangularSlabBusinessObject and returns that same
        /// instance; no new object is created. Name and approval fields go to SelectedAnchor for
        /// every group, and the rest go to the property set chosen by AnchorGroupId and, in group
        /// 3, AnchorFamilyId. If a nested object is null or a conversion throws, the catch logs the
        /// error and the object is returned holding only the writes made before the throw.
        /// </summary>
        private RectangularSlabBusinessObject AssignTheRectangularSlabObject()
        {
            try
            {
                _rectangularSlabBusinessObject.SelectedAnchor.AnchorBrandName = Brand;
                _rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupName = Group;
                _rectangularSlabBusinessObject.SelectedAnchor.AnchorTypeName = SubType;
                _rectangularSlabBusinessObject.SelectedAnchor.AnchorFamilyName = Name;
                _rectangularSlabBusinessObject.SelectedAnchor.OrganizationAbbreviation = ApprOrg;
                _rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportNumber = ReportNumber;
                _rectangularSlabBusinessObject.SelectedAnchor.ApprovalReportTitle = ReportTitle;
                _rectangularSlabBusinessObject.SelectedAnchor.ApprovalStartDate = Issued;
                _rectangularSlabBusinessObject.SelectedAnchor.ApprovalEndDate = ValidUntil;
                // Group 1 needs SelectedAnchorSize, its mechanical property set and SelectedHnom
                // to be non-null; the first null one ends the write-back.
                if (AnchorGroupId == 1)
                {
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Category = Category;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.InstallationTorque = SettingTorque;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsClampingRequired = ClampingRequired;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsAnchorCrackApproved = CrackedApproved;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsFlushMounted = FlushMounted;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsPrePositioned = PrePositioned;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsThroughFixtured = ThroughFixtured;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.IsStandoffPermitted = StandOffAllowed;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.InteractionExponet = InteractionExponent;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorDiameterFixture = FixtureHoleSize;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.HoleDepth = HoleDepth;
                    _rectangularSlabBusinessObject.SelectedHnom.Value = Hnom;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Hmin = Hmin;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Cmin = Cmin;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Smin = Smin;
                    _rectangularSlabBusinessObject.Hef = Convert.ToDouble(Heff);
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Cac = Cac;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.CminS = CminS;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.SminC = SminC;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EmbedmentNominal = NominalDiameter;
                    // The only text-to-number parse in group 1. A value that the current culture
                    // cannot read throws FormatException, and every group 1 write after this one
                    // is skipped.
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EmbedmentEffective = Convert.ToDouble(EffectiveDiameter);
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AseN = AseN;

                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AseV = AseV;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorLength = L;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorLengthEffective = Le;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kuncr = K;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Kcr = KCracked;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.PsiCN = PsiCN;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.PsiCP = PsiCP;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Abrg = Abrg;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpUncr = Npuncr;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpCr = Npcr;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.NpEq = Npeq;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.TestStrength = StrengthTestedAt;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialType = MaterialType;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialGrade = MaterialGrade;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FutaN = FutaN;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FutaV = FutaV;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.FyaV = FyaV;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Nsa = Nsa;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.Vsa = Vsa;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.VsaEq = VsaEq;
                    // Ductility is stored on SelectedAnchor, not on the size properties.
                    _rectangularSlabBusinessObject.SelectedAnchor.IsDuctile = Ductility;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.ThreadsPerInch = ThreadsPerInchInsert;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.EffectiveSteelArea = EffectiveSteelAreaInsert;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialUltimate = UltimateStrengthInsert;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialYield = YieldStrengthInsert;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.nExpUc = NormalizationExponent;

                    // The material is mirrored into SelectedAnchorMaterial, with the grade stored
                    // as MaterialClassName.
                    _rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialType = MaterialType;
                    _rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialClassName = MaterialGrade;
                }
                else if (AnchorGroupId == 2)
                {
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Category = Category;
                    // Convert.ToBoolean on an int is true for any non-zero value. A setting torque
                    // of 0 clears IsTorquedAnchor, and any other value sets it.
                    _rectangularSlabBusinessObject.IsTorquedAnchor = Convert.ToBoolean(SettingTorque);
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsClampingRequired = ClampingRequired;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsAnchorCrackApproved = CrackedApproved;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.IsStandoffPermitted = StandOffAllowed;
                    _rectangularSlabBusinessObject.SelectedAnchorSize.InteractionExponet = InteractionExponent;
                    _rectangularSlabBusinessObject.SelectedAnchor.IsBendingAllowed = BendingAllowed;
                    // Group 2 writes to SelectedAnchorSize as well as SelectedInsertSize, so both
                    // must be non-null.
                    _rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameterFixture = Convert.ToDouble(FixtureHoleSize);
                    _rectangularSlabBusinessObject.SelectedHnom.Value = Hnom;
                    _rectangularSlabBusinessObject.Hmin = Hmin;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.SpacingMin = Smin;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMin = Cmin;
                    _rectangularSlabBusinessObject.Hef = Convert.ToDouble(Heff);
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.HefMin = LimitMin;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.HefMax = LimitMax;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Cac = Cac;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.DisplayNominalDiameter = EffectiveDiameter;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.NominalDiameter = NominalDiameter;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea = EffectiveSteelAreaInsert;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KcCracked = KCracked;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.KcUncracked = K;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.Phi = Phi;
                    // The cracked and uncracked exponents come from NormalizationExponentCr and
                    // NormalizationExponentUncr, not from NormalizationExponent.
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.nExpCr = NormalizationExponentCr;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.nExpUncr = NormalizationExponentUncr;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort1 = ShortTermTemp;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong1 = LongTermTemp;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ShortTermLF1 = ShortTermLoadFactor;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT1 = TauCracked;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT1 = TauUncracked;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort2 = ShortTermTemp2;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong2 = LongTermTemp2;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ShortTermLF2 = ShortTermLoadFactor2;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT2 = TauCracked2;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT2 = TauUncracked2;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempShort3 = ShortTermTemp3;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.A_TempLong3 = LongTermTemp3;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauCrackedT3 = TauCracked3;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.TauUnCrackedT3 = TauUncracked3;
                    _rectangularSlabBusinessObject.SelectedAnchor.IsDuctile = Ductility;
                    // The insert diameter goes onto SelectedAnchorSize, not onto the adhesive
                    // insert properties.
                    _rectangularSlabBusinessObject.SelectedAnchorSize.AnchorDiameterInsert = Convert.ToDouble(NominalDiameterInsert);
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EffectiveSteelArea = EffectiveSteelAreaInsert;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.ThreadsPerInch = ThreadsPerInchInsert;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AlphaSeismic = AlphaSeismicInsert;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialType = MaterialType;
                    _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialGrade = MaterialGrade;

                    _rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialType = MaterialType;
                    _rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialClassName = MaterialGrade;
                    // Steel area and yield also go to SelectedInsertMaterialType, which must be
                    // non-null for group 2.
                    _rectangularSlabBusinessObject.SelectedInsertMaterialType.EffectiveSteelArea = EffectiveSteelAreaInsert;
                    _rectangularSlabBusinessObject.SelectedInsertMaterialType.MaterialYield = YieldStrengthInsert;
                }
                else if (AnchorGroupId == 3)
                {
                    // Group 3 families outside the five bolt ids take this branch and write to
                    // SelectedAnchorSize's cast-in-place properties.
                    if (AnchorFamilyId != 20 && AnchorFamilyId != 36 && AnchorFamilyId != 37 && AnchorFamilyId != 38 && AnchorFamilyId != 72 && AnchorGroupId == 3)
                    {
                        _rectangularSlabBusinessObject.SelectedHnom.Value = Hnom;
                        _rectangularSlabBusinessObject.Hmin = Hmin;
                        // Smin goes to A_Smin on the slab object itself, which is where an import
                        // reads it from.
                        _rectangularSlabBusinessObject.A_Smin = Convert.ToDouble(Smin);
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Cac = Cac;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Cmin = Cmin;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.CminS = CminS;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.SminC = SminC;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AseN = AseN;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AseV = AseV;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Abrg = Abrg;
                        // Convert.ToInt32 rounds half to even. For example, 2.5 gives 2 and 3.5
                        // gives 4, so half-step values lose precision.
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NpUncr = Convert.ToInt32(Npuncr);
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NpEq = Convert.ToInt32(Npeq);
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NpCr = Convert.ToInt32(Npcr);
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Vsa = Vsa;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.VsaEq = VsaEq;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FutaN = FutaN;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FyaV = FyaV;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.FutaV = FutaV;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.TestStrength = StrengthTestedAt;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.PsiCN = PsiCN;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.PsiCP = PsiCP;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.EmbedmentNominal = NominalDiameterInsert;
                        // Two writes to the same field in a row; the second wins, so
                        // EmbedmentNominal ends up equal to NominalDiameter.
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.EmbedmentNominal = NominalDiameter;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.DisplayNominalDiameter = EffectiveDiameter;
                        _rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialType = MaterialType;
                        // In this branch the grade is stored as MaterialGrade, while groups 1 and
                        // 2 store it as MaterialClassName.
                        _rectangularSlabBusinessObject.SelectedAnchorMaterial.MaterialGrade = MaterialGrade;
                        _rectangularSlabBusinessObject.SelectedInsertMaterialType.EffectiveSteelArea = EffectiveSteelAreaInsert;
                        _rectangularSlabBusinessObject.SelectedInsertMaterialType.ThreadsPerInch = ThreadsPerInchInsert;
                        _rectangularSlabBusinessObject.SelectedInsertMaterialType.MaterialUltimate = UltimateStrengthInsert;
                        _rectangularSlabBusinessObject.SelectedInsertMaterialType.MaterialYield = YieldStrengthInsert;
                        _rectangularSlabBusinessObject.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.NominalDiameter = NominalDiameter;
                        _rectangularSlabBusinessObject.Hef = Convert.ToDouble(Heff);
                    }
                    else if (AnchorFamilyId == 20 || AnchorFamilyId == 36 || AnchorFamilyId == 37 || AnchorFamilyId == 38 || AnchorFamilyId == 72)
                    {
                        if (AnchorGroupId == 3)
                        {
                            // The bolt families write to SelectedInsertSize's bolt properties and
                            // to SelectedInsertMaterialType, so both must be non-null.
                            _rectangularSlabBusinessObject.SelectedInsertMaterialType.DrillHoleSize = DrillBitSize;
                            _rectangularSlabBusinessObject.SelectedHnom.Value = Hnom;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsAnchorCrackApproved = CrackedApproved;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsClampingRequired = ClampingRequired;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.IsStandoffPermitted = StandOffAllowed;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.HefMax = LimitMax;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.HefMin = LimitMin;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialGrade = MaterialGrade;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.ThreadsPerInch = ThreadsPerInchInsert;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.EffectiveSteelArea = EffectiveSteelAreaInsert;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.Cac = Cac;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.DisplayNominalDiameter = EffectiveDiameter;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialGrade = MaterialGrade;
                            _rectangularSlabBusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.NominalDiameter = NominalDiameter;
                            _rectangularSlabBusinessObject.Hef = Convert.ToDouble(Heff);
                            _rectangularSlabBusinessObject.Hmin = Hmin;
                            // A_Smin and A_Cmin are what AssignValuesFromImportCustomAnchorData
                            // reads back into Smin and Cmin for this group.
                            _rectangularSlabBusinessObject.A_Smin = Convert.ToDouble(Smin);
                            _rectangularSlabBusinessObject.A_Cmin = Convert.ToDouble(Cmin);
                        }
                    }
                }

                if (!string.IsNullOrEmpty(CustomAnchorFileName))
                {
                    _rectangularSlabBusinessObject.CustomAnchorFileName = CustomAnchorFileName;
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error AssignToRectSlabCustomAnchor:", ex);
            }
            // Returned even after an exception, so callers go on to calculate and save a partly
            // updated object.
            return _rectangularSlabBusinessObject;
        }

        /// <summary>
        /// Describes obj's selected anchor as an AnchorSize and sends it as
        /// SelectedAnchorSizeFromAnchorTree. Ids come from SelectedAnchor, size values from
        /// SelectedAnchorSize and then SelectedInsertSize, and MaterialID from the property set for
        /// the group. A null SelectedAnchor or SelectedHnom, or a group whose required property set
        /// is null, throws; the catch logs it, and no message is sent.
        /// </summary>
        private void SetAnchorToActive(RectangularSlabBusinessObject obj)
        {
            try
            {
                AnchorSize sa;
                sa = new AnchorSize();
                sa.AnchorBrandId = obj.SelectedAnchor.AnchorBrandId;
                if (obj.SelectedAnchorSize != null)
                {
                    sa.AnchorDisplaySize = obj.SelectedAnchorSize.AnchorDisplaySize;
                    sa.ConnectionStyleId = obj.SelectedAnchorSize.ConnectionStyleID;
                    sa.Diameter = obj.SelectedAnchorSize.AnchorDiameter;
                }

                // Applied after the anchor size values, so when both sizes exist the insert's
                // display size and nominal diameter win. ConnectionStyleId still comes from
                // SelectedAnchorSize.
                if (obj.SelectedInsertSize != null)
                {
                    sa.AnchorDisplaySize = obj.SelectedInsertSize.DisplayNominalDiameter;
                    sa.Diameter = obj.SelectedInsertSize.NominalDiameter;
                }

                sa.AnchorFamilyId = obj.SelectedAnchor.AnchorFamilyID;
                sa.AnchorGroupId = obj.SelectedAnchor.AnchorGroupId;
                sa.AnchorTypeId = obj.SelectedAnchor.AnchorTypeID;
                // SelectedHnom.Name is text parsed with the current culture. "3.25" gives 3.25, a
                // null string gives 0, and non-numeric text throws, so no message is sent.
                sa.Embedement = Convert.ToDouble(obj.SelectedHnom.Name);
                if (obj.SelectedInsertFamilyType != null)
                {
                    sa.InsertFamilyId = obj.SelectedInsertFamilyType.InsertFamilyId;
                }
                // Group 2 takes MaterialID from the adhesive insert properties, so
                // SelectedInsertSize must be non-null there.
                if (sa.AnchorGroupId == 2)
                {
                    sa.MaterialID = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.MaterialID;
                }
                else if (sa.AnchorGroupId == 3)
                {
                    // Within group 3, a non-null bolt property set on the insert size decides the
                    // MaterialID. Otherwise the cast-in-place anchor size supplies it.
                    if (obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt != null) {
                        sa.MaterialID = obj.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt.MaterialID;
                    }
                    else {
                        sa.MaterialID = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.MaterialID;
                    }
                    
                }
                else
                {
                    // Every group id other than 2 and 3 reads the mechanical size properties.
                    sa.MaterialID = obj.SelectedAnchorSize.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.MaterialID;
                }

                // The insert material's ProductMaterial takes precedence. The anchor material's
                // AnchorTypeName is used only when no insert material is set, and Material stays
                // unset when neither is present.
                if (obj.SelectedInsertMaterialType != null)
                {
                    sa.Material = obj.SelectedInsertMaterialType.ProductMaterial;
                }
                else if (obj.SelectedAnchorMaterial != null)
                {
                    sa.Material = obj.SelectedAnchorMaterial.AnchorTypeName;
                }
                Messenger.Default.Send<AnchorSize>(sa, "SelectedAnchorSizeFromAnchorTree");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error SetToActiveCustomAnchor:", ex);
            }

        }
        /// <summary>
        /// Works through RectangularSlab.Instance: it sets CanCalculate on the singleton's slab
        /// object and calls CalculateRectangularSlab. Callers pass the working object, which is
        /// that same singleton object unless ResetTheObject has since installed the clone. Errors
        /// are logged and not rethrown.
        /// </summary>
        public void CallCalculations(RectangularSlabBusinessObject rectangularSlabBusinessObject)
        {
            try
            {
                RectangularSlab.Instance._rectangularSlabBusinessObject.CanCalculate = true;
                RectangularSlab.Instance.CalculateRectangularSlab();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error CallCalsCustomAnchor:", ex);
            }
        }

        /// <summary>
        /// Writes the given slab object to a .ddac file through Repository. It returns true on
        /// success and false when the dialog is cancelled or any step throws. The first successful
        /// call asks for a path; later calls reuse that path.
        /// </summary>
        public bool SaveCustomAnchorData(RectangularSlabBusinessObject _rectangularSlabBusinessObject)
        {
            try
            {
                forms.SaveFileDialog sfd = new forms.SaveFileDialog();
                Repository repository = new Repository();

                sfd.RestoreDirectory = true;
                sfd.Title = "Save Custom Anchor";
                sfd.CheckPathExists = true;
                sfd.DefaultExt = "ddac"; // Add .ddac as default extention
                sfd.Filter = "TORMEREX files(.ddac) | *.ddac"; // Set file filter
                sfd.FilterIndex = 2;
                // Path.Combine with a one-element array returns that element. The suggested name
                // is therefore CAAppSettingsFolderPath joined with the design name plus ".ddac"; a
                // design named "Design1" gives Design1.ddac in that folder.
                sfd.FileName = Path.Combine(new string[] { Path.Combine(Globals.Default.CAAppSettingsFolderPath, SerializedContent.Instance.DesignName + ".ddac") });
                // Only the first save shows the dialog. Once IsCustomAnchorSavedFile is true,
                // later saves write silently to CustomAnchorFilepath, which the first save
                // assigns.
                if (IsCustomAnchorSavedFile == false)
                {
                    // Cancelling returns false before anything is written or stored.
                    if (sfd.ShowDialog() == forms.DialogResult.Cancel) return false;
                    // Takes the chosen name without folder or extension; for example, a path
                    // ending in "Anchor1.ddac" gives "Anchor1".
                    CustomAnchorFileName = Path.GetFileNameWithoutExtension(sfd.FileName);
                    _rectangularSlabBusinessObject.CustomAnchorFileName = CustomAnchorFileName;
                    // The file is written before the path is stored and before the tab is renamed.
                    // If the tab lookup throws, the file exists but IsCustomAnchorSavedFile stays
                    // false and the method returns false, so the next save opens the dialog again.
                    repository.Save(_rectangularSlabBusinessObject, sfd.FileName);
                    CustomAnchorFilepath = sfd.FileName;

                    if (((DevExpress.Xpf.Docking.LayoutGroup)Form.DocumentConatainer).Items.Where(x => x.Name == "CustomAnchor").ToList().Count > 0)
                    {

                        DevExpress.Xpf.Docking.BaseLayoutItem lg = ((DevExpress.Xpf.Docking.LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "CustomAnchor");
                        lg.IsActive = true;
                        lg.Caption = CustomAnchorFileName;
                    }
                    IsCustomAnchorSavedFile = true;
                }
                else
                {
                    // Writes silently to the path from the first save. CustomAnchorFileName and
                    // the tab caption stay as the first save set them.
                    repository.Save(_rectangularSlabBusinessObject, CustomAnchorFilepath);
                    IsCustomAnchorSavedFile = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error saving Custom anchor data:", ex);
                return false;
            }
        }

        #endregion
        #region Events


        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call makes a set with no subscribers do nothing instead of
            // throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
