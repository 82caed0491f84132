/*
 * Routes per-field validation requests for the CMU wall layout to business-logic validators and
 * publishes each result through Shared.Utilities.SendWarningsAndErrorMessages. It also handles the
 * viewport toolbar toggles that show or hide groups of dimension entities and labels.
 * TriggerValidationAlert dispatches on a component string. Some branches only store a shared
 * global flag, one reruns the wall calculation, and most build a message from the validator
 * result's Key, Errorparamters and Value. Each click handler sends an "OnSaveProfileCompleted"
 * messenger notification, opens HidePopup, applies the visibility change from the button's checked
 * state and then refreshes the viewport. Exceptions are logged and not rethrown, with Eyeshot
 * exceptions logged separately.
 */
using DevExpress.Xpf.Core;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using PlateShape = DALRONO.TORMEREX.BusinessLogic.Codes.PlateShape;
    using FixtureLocationType = CMUWallLookupTableColumns.FixtureLocation;
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Picks exactly one branch by comparing Component against fixed keys; a value that matches
        /// no key does nothing. Flag means different things per branch: it is stored as-is, stored
        /// inverted, forwarded to a validator, or ignored. Most branches read instance fields such
        /// as _edgeCxMinus or _mz rather than parameters, so those fields must already hold the
        /// edited value before this is called.
        /// </summary>
        private void TriggerValidationAlert(string Component, bool Flag)
        {
            // An exception from any validator or from the wall calculation is logged and
            // swallowed, so the caller gets no sign that a check did not run; ErrorAsync is called
            // without awaiting.
            try
            {
                #region If Component=ANCHOR-2-PROFILE => Calliing UI validation for Anchor to Profiles
                // == on strings is an ordinal, case-sensitive match. Some keys are upper case
                // ("ANCHOR-2-PROFILE") and others mixed case ("EdgeCXMinus", "MomentZAxis"), so
                // callers must use the exact spelling.
                if (Component == "ANCHOR-2-PROFILE")
                {
                    // Only the shared flag is set here; no message is sent in this branch, so the
                    // display depends on whatever reads IsSteelProfileWarning.
                    Shared.Globals.Default.IsSteelProfileWarning = Flag;
                }
                #endregion
                #region If Component=ANCHOR-2-LEDGER => Calliing UI validation for Anchor to Ledger
                else if (Component == "ANCHOR-2-LEDGER")
                {
                    // Same store-only pattern as the profile branch, writing the flag to
                    // IsLedgerOverlap.
                    Shared.Globals.Default.IsLedgerOverlap = Flag;
                }
                #endregion
                #region If Component=PROFILE-2-PLATE => Calliing UI validation for Profile to Plate
                else if (Component == "PROFILE-2-PLATE")
                {
                    // With no base plate mesh the caller's Flag is overridden to true. Example:
                    // Flag=false and BPMesh null gives IsProfileExtends = true.
                    if (BPMesh == null)
                    {
                        Flag = true;
                    }
                    // With a mesh present the caller's Flag is stored unchanged.
                    Shared.Globals.Default.IsProfileExtends = Flag;
                }
                #endregion
                #region If Component=ROD-TO-MATERIAL => Calliing UI validation for Anchor rod to Material
                else if (Component == "ROD-TO-MATERIAL")
                {
                    // Hmin is rounded to two decimals before the check, e.g. 3.14159 becomes 3.14.
                    // Unlike most branches, the message below uses the two-argument constructor
                    // without Errorparamters.
                    var rodtomaterial = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateRodToMaterial3DComponents(Flag, Math.Round(_valuesTo3D.Hmin, 2));
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(rodtomaterial.Result.Key, rodtomaterial.Result.Value));
                    // The flag is stored after the message is sent, so both happen for every call
                    // of this branch that does not throw.
                    Shared.Globals.Default.IsRodToMaterialWarning = Flag;
                }
                #endregion
                #region If Component=PLATE-2-BM => Calliing UI validation for Plate to BM
                else if (Component == "PLATE-2-BM")
                {
                    // Same null-mesh override as the profile branch. With no mesh, Flag becomes
                    // true and IsPlateExtendsConcrete therefore ends up false.
                    if (BPMesh == null)
                    {
                        Flag = true;
                    }
                    // IsPlateExtendsConcrete is the inverse of Flag. Example: mesh present and
                    // Flag=false gives IsPlateExtendsConcrete = true; Flag=true gives false.
                    if (!Flag)
                    {
                        Shared.Globals.Default.IsPlateExtendsConcrete = true;
                    }
                    else
                    {
                        Shared.Globals.Default.IsPlateExtendsConcrete = false;
                    }
                    // IsCalcallSetActive is set true immediately before the wall recalculation and
                    // false right after it, so CalculateCMUWall runs with the flag raised. This is
                    // the only branch here that triggers a full recalculation.
                    Shared.Globals.Default.IsCalcallSetActive = true;
                    BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance.CalculateCMUWall();
                    Shared.Globals.Default.IsCalcallSetActive = false;
                }
                #endregion
                #region If Component=SHORTTERM => Calliing UI validation for ShortTerm
                else if (Component == "SHORTTERM")
                {
                    ShorttermValidation(Convert.ToDouble(shortTerm), Convert.ToDouble(BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.LongTerm));
                }
                #endregion
                #region If Component=LONGTERM => Calliing UI validation for LongTerm
                else if (Component == "LONGTERM")
                {
                    // Mirror of the short-term branch: the stored ShortTerm is paired with the
                    // control's longTerm field.
                    LongtermValidation(Convert.ToDouble(BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ShortTerm), Convert.ToDouble(longTerm));
                }
                #endregion
                #region If Component=STRENGTH => Calliing UI validation for BMShape Strength
                else if (Component == "STRENGTH")
                {
                    // this.strength is needed because the local variable is also named strength;
                    // without the qualifier the field would be shadowed.
                    var strength = BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.ValidateStrength(this.strength, selectedType);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(strength.Result.Key, strength.Result.Errorparamters, strength.Result.Value));
                }
                #endregion
                #region If Component=BasePlateThickness => Calliing UI validation for BasePlateThickness
                else if (Component == "BasePlateThickness")
                {
                    // Sends the thickness range result with its Errorparamters, so the message can
                    // carry the limits the validator supplies.
                    var basePlateThickness = BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.ValidateMasonryFixtureThicknessRange(_basePlateThickness);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(basePlateThickness.Result.Key, basePlateThickness.Result.Errorparamters, basePlateThickness.Result.Value));
                }
                #endregion
                #region If Component=BASEPLATESTRENGTH => Calliing UI validation for BasePlateStrength
                else if (Component == "BASEPLATESTRENGTH")
                {
                    // The base plate strength check runs only when the FEAEnabled app setting is
                    // exactly "false". A missing setting (null) or any other spelling such as
                    // "False" skips the check, and no message is sent.
                    if (System.Configuration.ConfigurationManager.AppSettings["FEAEnabled"] == "false")
                    {
                        // The second argument is true only when the business object's selected
                        // plate shape equals PlateShape.LockPlate; otherwise the check runs with
                        // false.
                        var basePlateStrength = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateBasePlateStrength(_strength, BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPlateShape.Value == (long)PlateShape.LockPlate);
                        Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(basePlateStrength.Result.Key, basePlateStrength.Result.Errorparamters, basePlateStrength.Result.Value));
                    }
                }
                #endregion
                #region If Component=EdgeCXMinus => Calliing UI validation for EdgeCXMinus
                else if (Component == "EdgeCXMinus")
                {
                    // First sends whatever the empty check returns, whether that is an error key
                    // or not.
                    var empttyCheck = BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations.MasonryValidations.ValidateEdgeCxMinusEmptyCheck(_edgeCxMinus);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(empttyCheck.Result.Key, empttyCheck.Result.Errorparamters, empttyCheck.Result.Value));
                    // These keys spell the axis "Cx" while the component key spells it "CX"; the
                    // strings must match the keys the validator returns for the skip test below to
                    // work.
                    string[] topErrorMessages = { "EdgeCxMinusErrorMessage", "EdgeCxMinusCminErrorMessage", "EdgeCxMinusMaxLimitErrorMessage" };

                    // Every key in the list that differs from the check's key is sent again with a
                    // null string argument, and the check's own key is skipped so the message sent
                    // above is not sent twice. Example: if the check returns
                    // "EdgeCxMinusCminErrorMessage", null is sent for "EdgeCxMinusErrorMessage"
                    // and "EdgeCxMinusMaxLimitErrorMessage". If it returns a key not in the list,
                    // all three are sent with null.
                    for (int i = 0; i < topErrorMessages.Length; i++)
                    {
                        if (topErrorMessages[i] != empttyCheck.Result.Key)
                        {
                            Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(topErrorMessages[i], (string)null));
                        }
                    }
                }
                #endregion
                #region If Component=EdgeCXPlus => Calliing UI validation for EdgeCXPlus
                else if (Component == "EdgeCXPlus")
                {
                    // Same empty-check-then-resend pattern as EdgeCXMinus, applied to _edgeCxPlus
                    // and its three keys.
                    var empttyCheck = BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations.MasonryValidations.ValidateEdgeCxPlusEmptyCheck(_edgeCxPlus);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(empttyCheck.Result.Key, empttyCheck.Result.Errorparamters, empttyCheck.Result.Value));
                    string[] topErrorMessages = { "EdgeCxPlusErrorMessage", "EdgeCxPlusCminErrorMessage", "EdgeCxPlusMaxLimitErrorMessage" };

                    // Skips only the key the check returned, as in the CXMinus loop.
                    for (int i = 0; i < topErrorMessages.Length; i++)
                    {
                        if (topErrorMessages[i] != empttyCheck.Result.Key)
                        {
                            Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(topErrorMessages[i], (string)null));
                        }
                    }
                }
                #endregion
                #region If Component=EdgeCYPlus => Calliing UI validation for EdgeCYPlus
                else if (Component == "EdgeCYPlus")
                {
                    // Same pattern for _edgeCyPlus.
                    var empttyCheck = BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations.MasonryValidations.ValidateEdgeCyPlusEmptyCheck(_edgeCyPlus);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(empttyCheck.Result.Key, empttyCheck.Result.Errorparamters, empttyCheck.Result.Value));
                    string[] topErrorMessages = { "EdgeCyPlusErrorMessage", "EdgeCyPlusCminErrorMessage", "EdgeCyPlusMaxLimitErrorMessage" };

                    // Skips only the key the check returned, as in the CXMinus loop.
                    for (int i = 0; i < topErrorMessages.Length; i++)
                    {
                        if (topErrorMessages[i] != empttyCheck.Result.Key)
                        {
                            Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(topErrorMessages[i], (string)null));
                        }
                    }
                }
                #endregion
                #region If Component=EdgeCYMinus => Calliing UI validation for EdgeCYMinus
                else if (Component == "EdgeCYMinus")
                {
                    // Same pattern for _edgeCyMinus.
                    var empttyCheck = BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations.MasonryValidations.ValidateEdgeCyMinusEmptyCheck(_edgeCyMinus);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(empttyCheck.Result.Key, empttyCheck.Result.Errorparamters, empttyCheck.Result.Value));
                    string[] topErrorMessages = { "EdgeCyMinusErrorMessage", "EdgeCyMinusCminErrorMessage", "EdgeCyMinusMaxLimitErrorMessage" };

                    // Skips only the key the check returned, as in the CXMinus loop.
                    for (int i = 0; i < topErrorMessages.Length; i++)
                    {
                        if (topErrorMessages[i] != empttyCheck.Result.Key)
                        {
                            Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(topErrorMessages[i], (string)null));
                        }
                    }
                }
                #endregion
                #region If Component=GROUTSTRENGTH => Calliing UI validation for GroutStrength
                else if (Component == "GROUTSTRENGTH")
                {
                    // The second argument to ValidateGroutStrength is always true in this branch;
                    // Flag is not used.
                    var groutStrength = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateGroutStrength(_groutStrength, true);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(groutStrength.Result.Key, groutStrength.Result.Errorparamters, groutStrength.Result.Value));
                }
                #endregion
                #region If Component=ROTATION => Calliing UI validation for Rotation
                else if (Component == "ROTATION")
                {
                    // Rotation is validated with the rectangular slab validator, and its message
                    // carries Errorparamters like the other field checks.
                    var rotation = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateBaseSteelProfileRotation(_rotation);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(rotation.Result.Key, rotation.Result.Errorparamters, rotation.Result.Value));
                }
                #endregion
                #region If Component=MomentZAxis => Calliing UI validation for MomentZAxis
                else if (Component == "MomentZAxis")
                {
                    // The three moment branches each validate one field (_mz, _my, _mx) and send
                    // its result independently; changing one moment does not re-check the others.
                    var momentZAxis = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateMomentZ(_mz);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(momentZAxis.Result.Key, momentZAxis.Result.Errorparamters, momentZAxis.Result.Value));
                }
                #endregion
                #region If Component=MomentYAxis => Calliing UI validation for MomentYAxis
                else if (Component == "MomentYAxis")
                {
                    // Checks _my alone, so the other two moments keep whatever messages they
                    // already had.
                    var momentYAxis = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateMomentY(_my);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(momentYAxis.Result.Key, momentYAxis.Result.Errorparamters, momentYAxis.Result.Value));
                }
                #endregion
                #region If Component=MomentXAxis => Calliing UI validation for MomentXAxis
                else if (Component == "MomentXAxis")
                {
                    // Checks _mx alone, so the other two moments keep whatever messages they
                    // already had.
                    var momentXAxis = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateMomentX(_mx);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(momentXAxis.Result.Key, momentXAxis.Result.Errorparamters, momentXAxis.Result.Value));
                }
                #endregion
                #region If Component=LOADREVERSALX => Calliing UI validation for LoadReversalX
                else if (Component == "LOADREVERSALX")
                {
                    // The variable is named momentXAxis but holds the LoadReversalX result for
                    // _loadReversalX.
                    var momentXAxis = BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalX(_loadReversalX);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(momentXAxis.Result.Key, momentXAxis.Result.Errorparamters, momentXAxis.Result.Value));
                }
                #endregion
                #region If Component=LOADREVERSALY => Calliing UI validation for LoadReversalY
                else if (Component == "LOADREVERSALY")
                {
                    // Load reversal Y is checked on its own; the X result is not touched.
                    var loadReversalY = BusinessLogic.BusinessLogic.GeneralValidations.CommonValidations.LoadReversalY(_loadReversalY);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(loadReversalY.Result.Key, loadReversalY.Result.Errorparamters, loadReversalY.Result.Value));
                }
                #endregion
                #region If Component=SUSTAINEDLOADN => Calliing UI validation for SustainedLoadN
                else if (Component == "SUSTAINEDLOADN")
                {
                    // Validates _sustainedLoadN with the rectangular slab validator and sends the
                    // result with its Errorparamters.
                    var sustainedLoadN = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.SustainedLoadN(_sustainedLoadN);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(sustainedLoadN.Result.Key, sustainedLoadN.Result.Errorparamters, sustainedLoadN.Result.Value));
                }
                #endregion
                #region If Component=COVERBASE => Calliing UI validation for CoverBase
                else if (Component == "COVERBASE")
                {
                    // Validates _coverBase; the edge cover is handled in its own branch below.
                    var coverBase = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateCoverBase(_coverBase);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(coverBase.Result.Key, coverBase.Result.Errorparamters, coverBase.Result.Value));
                }
                #endregion
                #region If Component=COVEREDGE => Calliing UI validation for CoverEdge
                else if (Component == "COVEREDGE")
                {
                    // Validates _coverEdge independently of the base cover value.
                    var coverEdge = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateCoverEdge(_coverEdge);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(coverEdge.Result.Key, coverEdge.Result.Errorparamters, coverEdge.Result.Value));
                }
                #endregion
                #region If Component=BASEPLATEDIMENSION => Calliing UI validation for Baseplate Dimension Warning
                else if (Component == "BASEPLATEDIMENSION")
                {
                    // Flag is passed straight to the validator, so the caller's flag alone decides
                    // the base plate dimension warning.
                    var baseplate = BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations.RectangularSlabValidations.ValidateBasePlateDimension(Flag);
                    Shared.Utilities.SendWarningsAndErrorMessages(new BusinessObjects.Messages.ErrorMessage.RandomErrorMessage(baseplate.Result.Key, baseplate.Result.Errorparamters, baseplate.Result.Value));
                }
                #endregion
            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function TriggerValidationAlert() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function TriggerValidationAlert(): ", ex); }
        }
        #region Show or Hide Base Plate Dimensions  
        /// <summary>
        /// Toggles the base plate dimension set from the button's current checked state.
        /// </summary>
        private void btn_HideBPDimentions_Click(object sender, RoutedEventArgs e)
        {
            // Every failure is logged; on an exception partway through, the later steps (including
            // the refresh) are skipped.
            try
            {
                // A bool true is broadcast on the messenger under the "OnSaveProfileCompleted"
                // token before the visibility change.
                Shared.Utility.Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;
                // Reads btn_HideBPDimentions.IsChecked itself, so by this point the button must
                // already hold its new state.
                ShowOrHideBasePlateDimensions();
                // Visibility changes on entities and labels do not show until the viewport is
                // refreshed.
                ViewportLayout_CMUWall.Refresh();
            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function btn_HideBPDimentions_Click() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function btn_HideBPDimentions_Click(): ", ex); }
        }
        #endregion

        #region event for show and hide Base Material dimensions
        /// <summary>
        /// Same notify, open-popup, toggle and refresh sequence as the base plate handler, for base
        /// material dimensions.
        /// </summary>
        private void btn_HideBMDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same "OnSaveProfileCompleted" broadcast is sent before the change.
                Shared.Utility.Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;
                ShowOrHideBaseMaterialDimensions();
                ViewportLayout_CMUWall.Refresh();
            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function btn_HideBMDimentions_Click() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function btn_HideBMDimentions_Click(): ", ex); }
        }
        #endregion
        #region Method to set visiblity of Anchor spacing dimensions
        /// <summary>
        /// Same sequence for anchor spacing dimensions.
        /// </summary>
        private void btn_AnchorSpacing_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same "OnSaveProfileCompleted" broadcast is sent before the change.
                Shared.Utility.Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;
                ShowOrHideAnchorSpacingDimensions();
                ViewportLayout_CMUWall.Refresh();
            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function btn_AnchorSpacing_Click() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function btn_AnchorSpacing_Click(): ", ex); }
        }
        #endregion

        #region Method to set visiblity of Loads dimensions
        /// <summary>
        /// Same sequence for load display.
        /// </summary>
        private void btn_LoadsDimentions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same "OnSaveProfileCompleted" broadcast is sent before the change.
                Shared.Utility.Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;
                ShowOrHideLoads();
                ViewportLayout_CMUWall.Refresh();
            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function btn_LoadsDimentions_Click() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function btn_LoadsDimentions_Click(): ", ex); }
        }
        #endregion

        #region Method to set visiblity of CMU Wall
        /// <summary>
        /// Toggles the CMU wall entities rather than dimensions, and keeps the state in _showCmu.
        /// </summary>
        private void btn_ShowHideCMU_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Shared.Utility.Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;
                // If IsChecked is null (indeterminate), the previous _showCmu is kept instead of
                // throwing.
                _showCmu = btn_ShowHideCMU.IsChecked ?? _showCmu;
                // The toolbar icon swap happens only in the QA environment; elsewhere only the
                // entity visibility changes.
                if (IsQAEnvironment)
                {
                    // Buttons[10] is the eleventh toolbar button; an index beyond the toolbar's
                    // size throws and is logged. Image and HoverImage are set together so hovering
                    // shows the same icon state.
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].Image = _showCmu ? activeCmuToggleIcon : cmuToggleIcon;
                    ViewportLayout_CMUWall.ActiveViewport.ToolBar.Buttons[10].HoverImage = _showCmu ? activeCmuToggleIcon : cmuToggleIcon;
                }
                // Called only after _showCmu has been updated from the button.
                ApplyWallEntityVisibility();
                ViewportLayout_CMUWall.Refresh();
            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function btn_ShowHideCMU_Click() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function btn_ShowHideCMU_Click(): ", ex); }
        }
        #endregion
        #region Method to Show and Hide base plate dimensions
        /// <summary>
        /// This method is used for Show or Hide base plate dimensions
        /// </summary>
        public void ShowOrHideBasePlateDimensions()
        {
            // The (bool) cast on IsChecked throws when it is null; the exception is logged and
            // nothing changes.
            try
            {
                // The two sets swap places. Checked hides the named base plate, ledger and height
                // dimensions and shows the AnchorToPlateEdge entities and labels. Unchecked does
                // the reverse, so exactly one set is visible after either branch.
                if ((bool)btn_HideBPDimentions.IsChecked)
                {
                    HideEntityFromViewport("BasePlateHorizontalDim", true);
                    HideEntityFromViewport("BasePlateVerticalDim", true);
                    HideEntityFromViewport("ledgerDim", true);
                    // The height dimension is toggled only when BPHeightDim exists.
                    if (BPHeightDim != null)
                    {
                        HideEntityFromViewport(DALRONO.TORMEREX.Shared.Constants.Const_BpHeightDim, true);
                    }
                    // Entities are matched by LineTypeName prefix, so every entity whose name
                    // begins with "AnchorToPlateEdge" is shown. Null entities and null names are
                    // skipped.
                    var bottomDimentions = ViewportLayout_CMUWall.Entities.ToList();
                    foreach (var bottomDimention in bottomDimentions)
                    {
                        if (bottomDimention != null && bottomDimention.LineTypeName != null && bottomDimention.LineTypeName.StartsWith("AnchorToPlateEdge"))
                        {
                            bottomDimention.Visible = true;
                        }
                    }
                    // Labels are matched by Uid prefix on three families; a label with a null or
                    // empty Uid is left alone.
                    var viewPortLabels = ViewportLayout_CMUWall.ActiveViewport.Labels.ToList();
                    foreach (var viewPortLabel in viewPortLabels)
                    {
                        if (!string.IsNullOrEmpty(viewPortLabel.Uid))
                        {
                            if (viewPortLabel.Uid.StartsWith("AnchorToPlateEdge") || viewPortLabel.Uid.StartsWith("LedgerHorizontalDimText") || viewPortLabel.Uid.StartsWith("LedgerVerticalDimText"))
                            {
                                viewPortLabel.Visible = true;
                            }
                        }
                    }
                }
                else
                {
                    // Mirror of the checked branch: the named dimensions are shown and the
                    // anchor-to-edge and ledger text labels are hidden.
                    HideEntityFromViewport("BasePlateHorizontalDim", false);
                    HideEntityFromViewport("BasePlateVerticalDim", false);
                    HideEntityFromViewport("ledgerDim", false);
                    if (BPHeightDim != null)
                    {
                        HideEntityFromViewport(DALRONO.TORMEREX.Shared.Constants.Const_BpHeightDim, false);
                    }
                    // The same prefix match as above, here setting the AnchorToPlateEdge entities
                    // invisible.
                    var bottomDimentions = ViewportLayout_CMUWall.Entities.ToList();
                    foreach (var bottomDimention in bottomDimentions)
                    {
                        if (bottomDimention != null && bottomDimention.LineTypeName != null && bottomDimention.LineTypeName.StartsWith("AnchorToPlateEdge"))
                        {
                            bottomDimention.Visible = false;
                        }
                    }
                    // The same three label prefixes are matched and hidden.
                    var viewPortLabels = ViewportLayout_CMUWall.ActiveViewport.Labels.ToList();
                    foreach (var viewPortLabel in viewPortLabels)
                    {
                        if (!string.IsNullOrEmpty(viewPortLabel.Uid))
                        {
                            if (viewPortLabel.Uid.StartsWith("AnchorToPlateEdge") || viewPortLabel.Uid.StartsWith("LedgerHorizontalDimText") || viewPortLabel.Uid.StartsWith("LedgerVerticalDimText"))
                            {
                                viewPortLabel.Visible = false;
                            }
                        }
                    }
                }
            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function ShowOrHideBasePlateDimensions() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function ShowOrHideBasePlateDimensions(): ", ex); }

        }
        #endregion

        #region Method to Show and Hide Base Material dimenion
        /// <summary>
        /// This method handles the visibility toggling of dimension elements in the viewport
        /// based on the state of the `HideBMDimentions` checkbox. When the checkbox is checked (hidden = true),
        /// the dimension entities related to the base material (BM) and connectors are hidden.
        /// Conversely, when the checkbox is unchecked (hidden = false), the dimensions are made visible.
        /// </summary> 
        public void ShowOrHideBaseMaterialDimensions()
        {
            try
            {
                // IsChecked.Value throws when the state is null; the exception is caught and
                // logged with nothing toggled. Each branch applies the same nine names: four edge
                // dimensions, the BM height dimension and four connectors.
                if (btn_HideBMDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport("EdgeCXMinus", true);
                    HideEntityFromViewport("EdgeCXPlus", true);
                    HideEntityFromViewport("EdgeCYMinus", true);
                    HideEntityFromViewport("EdgeCYPlus", true);
                    HideEntityFromViewport("BmHeightDim", true);
                    HideEntityFromViewport("EdgeCXMinusDimConnector", true);
                    HideEntityFromViewport("EdgeCXPlusDimConnector", true);
                    HideEntityFromViewport("EdgeCYMinusDimConnector", true);
                    HideEntityFromViewport("EdgeCYPlusDimConnector", true);
                }
                else
                {
                    // Same nine names as the checked branch, passed with false so all of them
                    // become visible.
                    HideEntityFromViewport("EdgeCXMinus", false);
                    HideEntityFromViewport("EdgeCXPlus", false);
                    HideEntityFromViewport("EdgeCYMinus", false);
                    HideEntityFromViewport("EdgeCYPlus", false);
                    HideEntityFromViewport("BmHeightDim", false);
                    HideEntityFromViewport("EdgeCXMinusDimConnector", false);
                    HideEntityFromViewport("EdgeCXPlusDimConnector", false);
                    HideEntityFromViewport("EdgeCYMinusDimConnector", false);
                    HideEntityFromViewport("EdgeCYPlusDimConnector", false);
                }

            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in function ShowOrHideBaseMaterialDimensions() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in function ShowOrHideBaseMaterialDimensions(): ", ex); }
        }
        #endregion

        #region Method to Show and Hide Anchor spacing dimenion
        /// <summary>
        /// Manages the visibility of anchor to anchor dimension elements in the viewport based on 
        /// user toggle of the 'Hide Anchor Spacing' checkbox. Filters dimensions based on the selected fixture location.
        /// </summary> 
        public void ShowOrHideAnchorSpacingDimensions()
        {
            try
            {
                // The checked state is read once and applied to every dimension toggled below.
                bool hidden = btn_AnchorSpacing.IsChecked.Value;
                // The fixture location is compared against the enum cast to long; .Value throws if
                // no location is set, and the exception is logged.
                int selectedLocation = _valuesTo3D.SelectedFixtureLocation.Value;
                string[] dimensionPrefixes = { "EdgeXMinusAnchor2Anchor", "EdgeYPlusAnchor2Anchor" };
                // For ledger angle to concrete, names are collected from what is actually in the
                // viewport. Every distinct entity LineTypeName and label Uid starting with either
                // prefix is toggled, with no anchor count involved.
                if (selectedLocation == (long)FixtureLocationType.LedgerAngleToConcrete)
                {
                    foreach (string prefix in dimensionPrefixes)
                    {
                        // The null-conditional chain yields null when the viewport or its entity
                        // collection is missing, and that case is skipped below.
                        var entitiesToHide = ViewportLayout_CMUWall?.Entities?.Where(e => e != null && e.LineTypeName != null && e.LineTypeName.StartsWith(prefix)).Select(e => e.LineTypeName).Distinct().ToList();
                        if (entitiesToHide != null)
                            foreach (var lineTypeName in entitiesToHide) HideEntityFromViewport(lineTypeName, hidden);
                        // Labels are collected separately because dimension text lives in the
                        // viewport's label list, not in Entities.
                        var labelsToHide = ViewportLayout_CMUWall?.ActiveViewport?.Labels?.Where(l => l.Uid != null && l.Uid.StartsWith(prefix)).Select(l => l.Uid).Distinct().ToList();
                        if (labelsToHide != null) foreach (var uid in labelsToHide) HideEntityFromViewport(uid, hidden);
                    }
                }
                else
                {
                    // Otherwise, the number of spacing dimensions is derived from the anchor
                    // points rather than from the viewport contents.
                    List<Shared.AnchorPoint> XMinusAnchorList = null;
                    List<Shared.AnchorPoint> YPlusAnchorList = null;
                    if (TempAnchorPointsList != null)
                    {
                        XMinusAnchorList = GetFilteredPointList(TempAnchorPointsList, Constants.XMinus);
                        if (XMinusAnchorList != null)
                        {
                            // If every X-minus anchor shares one X value, the X-plus edge is used
                            // instead. Example: anchors at (-2,1) and (-2,3) have one distinct X,
                            // so the XPlus list replaces it. An empty list has zero groups, so it
                            // does not switch.
                            if (XMinusAnchorList.GroupBy(a => a.X).Count() == 1)
                            {
                                XMinusAnchorList = GetFilteredPointList(TempAnchorPointsList, Constants.XPlus);
                            }
                        }
                        YPlusAnchorList = GetFilteredPointList(TempAnchorPointsList, Constants.YPlus);
                        if (YPlusAnchorList != null)
                        {
                            // Same rule for the Y-plus edge: one distinct Y value switches to the
                            // Y-minus anchors.
                            if (YPlusAnchorList.GroupBy(a => a.Y).Count() == 1)
                            {
                                YPlusAnchorList = GetFilteredPointList(TempAnchorPointsList, Constants.YMinus);
                            }
                        }
                    }
                    if (XMinusAnchorList != null)
                    {
                        // A list of n anchors has n-1 gaps, so names with indices 0 to n-2 are
                        // toggled. Example: 4 anchors toggle EdgeXMinusAnchor2Anchor0, 1 and 2.
                        // The prefix stays "EdgeXMinus" even when the XPlus list was chosen.
                        var SortXMinusAnchorlist = XMinusAnchorList.OrderByDescending(a => a.X).ToList();
                        for (int i = 0; i < SortXMinusAnchorlist.Count() - 1; i++)
                        {
                            HideEntityFromViewport("EdgeXMinusAnchor2Anchor" + i, hidden);
                        }
                    }
                    if (YPlusAnchorList != null)
                    {
                        // Same n-1 count for the Y list, always using the "EdgeYPlus" prefix; a
                        // list with one anchor toggles nothing.
                        var SortYPlusAnchorlist = YPlusAnchorList.OrderByDescending(a => a.Y).ToList();
                        for (int i = 0; i < SortYPlusAnchorlist.Count() - 1; i++)
                        {
                            HideEntityFromViewport("EdgeYPlusAnchor2Anchor" + i, hidden);
                        }
                    }
                }

            }
            catch (EyeshotException ex) { applicationLogger.ErrorAsync("Eyeshot : Error in ShowOrHideAnchorSpacingDimensions() : ", ex); }
            catch (Exception ex) { applicationLogger.ErrorAsync($"CMUWall - Error in ShowOrHideAnchorSpacingDimensions(): ", ex); }

        }
        #endregion
    }
}
