/*
 * Runs the field-by-field validations of the rectangular slab layout and shows or hides groups of
 * dimension annotations in the 3D viewport. TriggerValidationAlert maps a component key to one
 * validator. It wraps the result's key, parameters and value in a RandomErrorMessage and hands it
 * to Utilities.SendWarningsAndErrorMessages. Its inputs come from fields of this control and from
 * the RectangularSlab singleton's business object, so they must be current before a key is
 * dispatched. The stand-off and grout strength checks share the two heat-map disable flags, and
 * with FEA enabled they send an FEA warning over the Messenger. The hide buttons each send a save
 * notice, open the hide popup, apply their checked state by entity name through
 * HideEntityFromViewport, and then refresh the viewport.
 */
#region Using Directives

using BusinessObjects.Messages;
using BusinessObjects.Messages.ErrorMessage;
using DevExpress.Utils.Extensions;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Enums;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Configuration;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxResult = System.Windows.MessageBoxResult;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBox = System.Windows.MessageBox;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using System.Xml.Linq;
using DevExpress.Xpo;
using DevExpress.Xpf.Docking;
using System.Windows.Controls;
using System.Windows;
using DevExpress.Xpf.Ribbon;
using System.Windows.Media.Animation;
using System.Windows.Input;
#endregion

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using PlateShape = DALRONO.TORMEREX.BusinessLogic.Codes.PlateShape;
    using RectangularSlab = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        /// <summary>
        /// Dispatches one validation by component key and posts its result through
        /// Utilities.SendWarningsAndErrorMessages. Keys are case-sensitive string literals, and a
        /// key matching no case does nothing. Flag is passed on to the validators that take it.
        /// Exceptions are logged and not rethrown, so a failed validation shows no message and
        /// leaves the Globals flags and heat-map flags unchanged.
        /// </summary>
        private void TriggerValidationAlert(string Component, bool Flag)
        {
            // The whole dispatch, including reads of the slab singleton and its nested properties,
            // runs inside the try. A null reference in any case ends the call at that point, but
            // messages already sent by earlier steps of the same case stay sent.
            try
            {
                // Matching is by exact string equality, and a null Component matches no case, so
                // nothing happens. The two stand-off keys share one case body, and the key itself
                // is also passed to the stand-off validator as an argument.
                switch (Component)
                {
                    // Each case follows one pattern: run a validator, build a RandomErrorMessage
                    // from the result's Key, optional Errorparamters and Value, and send it. A new
                    // case should keep that shape so its message reaches the same display path.
                    case "ANCHOR-2-PROFILE":
                        var _wefrom_ANCHOR2PROFILE = RectangularSlabValidations.ValidateAnchorToProfile3DComponents(Flag);
                        // This constructor takes only Key and Value, so no Errorparamters travel
                        // with the anchor-to-profile message.
                        RandomErrorMessage erroranchortoprofile = new RandomErrorMessage(_wefrom_ANCHOR2PROFILE.Result.Key, _wefrom_ANCHOR2PROFILE.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(erroranchortoprofile);
                        // Stores the caller's Flag, not the validation result, so the global
                        // follows the caller's Flag.
                        Globals.Default.IsSteelProfileWarning = Flag;
                        break;
                    case "PROFILE-2-PLATE":
                        // With no base plate mesh, Flag is forced to true before validating,
                        // whatever the caller passed. The same forced value is stored in
                        // Globals.Default.IsProfileExtends and sent on "SteelProfileExtendsBP".
                        if (BPMesh == null)
                        {
                            // Assigning the parameter changes only this method's local copy; the
                            // caller's own value is not affected.
                            Flag = true;
                        }
                        var validateprofiletoplate = RectangularSlabValidations.ValidateProfileToPlate3DComponents(Flag);
                        RandomErrorMessage errorprotoplate = new RandomErrorMessage(validateprofiletoplate.Result.Key, validateprofiletoplate.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorprotoplate);
                        Globals.Default.IsProfileExtends = Flag;
                        // Sent after the global is written, so a listener on
                        // "SteelProfileExtendsBP" that reads Globals.Default.IsProfileExtends sees
                        // the same value it receives.
                        Messenger.Default.Send<bool>(Flag, "SteelProfileExtendsBP");
                        break;
                    case "PLATE-2-BM":
                        // With no base plate mesh, Flag is forced to true here too before the
                        // plate-to-material check.
                        if (BPMesh == null)
                        {
                            Flag = true;
                        }
                        // Unlike the two cases above, this one writes no global and sends no
                        // Messenger notice; only the message is posted.
                        var validateplatetobm = RectangularSlabValidations.ValidatePlateToMaterial3DComponents(Flag);
                        RandomErrorMessage errorplatetobm = new RandomErrorMessage(validateplatetobm.Result.Key, validateplatetobm.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorplatetobm);
                        break;
                    case "STAND_OFF_CONDITION":
                    case "StandOffDim":
                        // Both permissions are read from the current business object before
                        // validating, because the stand-off validator needs them as inputs.
                        bool StandoffPermission = WarningsandRemarksforReport.GetStandOffPermission(RectangularSlab.Instance._rectangularSlabBusinessObject);
                        // GetClamingRequired's result is held as ClampingValid and passed as the
                        // last argument of the stand-off validator.
                        bool ClampingValid = WarningsandRemarksforReport.GetClamingRequired(RectangularSlab.Instance._rectangularSlabBusinessObject);
                        // Both branches of this anchor-size test run the same validator with the
                        // same arguments and the same heat-map update. The outcome therefore does
                        // not depend on whether an anchor size is selected.
                        if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchorSize != null)
                        {
                            // StandOffDistance, Flag, the trigger key and both permissions are
                            // passed. The three-argument message constructor keeps the result's
                            // Errorparamters with the message.
                            var _viparams = RectangularSlabValidations.ValidateBasePlateStandoffDistance(StandOffDistance, Flag, Component, StandoffPermission, ClampingValid);
                            RandomErrorMessage errorparams = new RandomErrorMessage(_viparams.Result.Key, _viparams.Result.Errorparamters, _viparams.Result.Value);
                            Utilities.SendWarningsAndErrorMessages(errorparams);

                            // Compared as an exact string, so a missing setting or a different
                            // casing counts as not enabled and skips the heat-map update.
                            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                            {
                                // IsHeatMapButtonDisableSD is set only while
                                // IsHeatMapButtonDisableGS is false. The grout-strength case
                                // checks the reverse, so at most one of the two flags is switched
                                // on by these checks. SelectedStandoffType.Value is read without a
                                // null check when a message value exists.
                                if (errorparams.Value != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == 2 && !IsHeatMapButtonDisableGS)
                                {
                                    IsHeatMapButtonDisableSD = true;
                                    // The token is the enum member's name as a string, so a
                                    // listener must register under that same name. The stand-off
                                    // flag is already set when this warning goes out.
                                    DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send<FEAStatus>(FEAStatus.Warnings, FEAOptimization.OptimizedThickness.ToString());
                                }
                                else
                                    IsHeatMapButtonDisableSD = false;
                            }
                        }
                        else
                        {
                            // Same call as in the branch above; a change to the stand-off
                            // validation has to be made in both branches to keep them in step.
                            var validateBpsd = RectangularSlabValidations.ValidateBasePlateStandoffDistance(StandOffDistance, Flag, Component, StandoffPermission, ClampingValid);
                            RandomErrorMessage errorparams = new RandomErrorMessage(validateBpsd.Result.Key, validateBpsd.Result.Errorparamters, validateBpsd.Result.Value);
                            Utilities.SendWarningsAndErrorMessages(errorparams);

                            if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                            {
                                // Any other outcome clears the stand-off flag, so the grout
                                // strength check can set its own flag on its next run. For
                                // example, if the grout case has already set
                                // IsHeatMapButtonDisableGS, a stand-off message with type 2 still
                                // leaves SD false and sends no FEA warning.
                                if (errorparams.Value != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == 2 && !IsHeatMapButtonDisableGS)
                                {
                                    IsHeatMapButtonDisableSD = true;
                                    DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send<FEAStatus>(FEAStatus.Warnings, FEAOptimization.OptimizedThickness.ToString());
                                }
                                else
                                    IsHeatMapButtonDisableSD = false;
                            }
                        }

                        break;
                    // errorparams is also declared in nested blocks of the stand-off case and
                    // again in LONGTERM. Without these braces the declarations would clash in the
                    // switch block's shared scope.
                    case "SHORTTERM":
                        {
                            // shortTerm is validated together with the name of its message. The
                            // limit check below uses a different name, so one input can produce
                            // two separate messages.
                            var viparam = RectangularSlabValidations.ValidateTemperature((shortTerm), "ShortTermTemperatureErrorMessage");
                            RandomErrorMessage errorparams = new RandomErrorMessage(viparam.Result.Key, viparam.Result.Value);
                            Utilities.SendWarningsAndErrorMessages(errorparams);

                            // For anchor group 2, only the temperature check runs. The break
                            // leaves the whole switch and skips the short-term limit check.
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                                break;

                            // The second argument is null here. This message also carries the
                            // result's Errorparamters, unlike the temperature message above, which
                            // uses only Key and Value.
                            var _errorcommon = CommonValidations.ValidateShortTerm(shortTerm, null, "ShortTermLimitErrorMessage");
                            RandomErrorMessage errors = new RandomErrorMessage(_errorcommon.Result.Key, _errorcommon.Result.Errorparamters, _errorcommon.Result.Value);
                            Utilities.SendWarningsAndErrorMessages(errors);
                        }
                        break;
                    case "LONGTERM":
                        {
                            // Mirrors SHORTTERM, using longTerm and the long-term message names.
                            var viparamlt = RectangularSlabValidations.ValidateTemperature((longTerm), "LongTermTemperatureErrorMessage");
                            RandomErrorMessage errorparams = new RandomErrorMessage(viparamlt.Result.Key, viparamlt.Result.Value);
                            Utilities.SendWarningsAndErrorMessages(errorparams);

                            // As for short term, anchor group 2 skips the long-term limit check.
                            if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedAnchor.AnchorGroupId == 2)
                                break;

                            // Reached only when the selected anchor's group is not 2. A null
                            // SelectedAnchor throws just above, is logged, and skips this limit
                            // check.
                            var errorcommonlt = CommonValidations.ValidateLongTerm(longTerm, null, "LongTermLimitErrorMessage");
                            RandomErrorMessage errors = new RandomErrorMessage(errorcommonlt.Result.Key, errorcommonlt.Result.Errorparamters, errorcommonlt.Result.Value);
                            Utilities.SendWarningsAndErrorMessages(errors);
                        }
                        break;
                    case "STRENGTH":
                        // Both strength and selectedType feed this check, so both need to be set
                        // before this key is dispatched.
                        var validatestrength = CommonValidations.ValidateStrength(strength, selectedType);
                        RandomErrorMessage strengthparams = new RandomErrorMessage(validatestrength.Result.Key, validatestrength.Result.Errorparamters, validatestrength.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(strengthparams);
                        break;
                    case "ELASTICMODULUS":
                        // This check and the Poisson's ratio and safety factor checks that follow
                        // each take only their single field value and no Flag.
                        var validateelasticity = CommonValidations.ValidateElasticityModulusLimit(elasticmodulus);
                        RandomErrorMessage elasticityparams = new RandomErrorMessage(validateelasticity.Result.Key, validateelasticity.Result.Errorparamters, validateelasticity.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(elasticityparams);
                        break;
                    case "POISSONSRATIO":
                        var validatepoissionratio = CommonValidations.ValidatePoissonsRatioLimit(poissonsRatio);
                        RandomErrorMessage poissonratioparams = new RandomErrorMessage(validatepoissionratio.Result.Key, validatepoissionratio.Result.Errorparamters, validatepoissionratio.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(poissonratioparams);
                        break;
                    case "SAFETYFACTOR":
                        var validatesafetyfactor = CommonValidations.ValidateSafetyFactorLimit(safetyfactor);
                        RandomErrorMessage safetyfactorparams = new RandomErrorMessage(validatesafetyfactor.Result.Key, validatesafetyfactor.Result.Errorparamters, validatesafetyfactor.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(safetyfactorparams);
                        break;
                    case "BasePlateThickness":
                        // The second argument is true only for a rectangular plate shape, so other
                        // shapes are validated under the non-rectangle rule.
                        var validatebaseplatethickness = CommonValidations.ValidateBasePlateThickness(_basePlateThickness, RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.Value == (int)PlateShape.Rectangle);
                        RandomErrorMessage errorBasePlateThickness = new RandomErrorMessage(validatebaseplatethickness.Result.Key, validatebaseplatethickness.Result.Errorparamters, validatebaseplatethickness.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorBasePlateThickness);
                        break;
                    case "BASEPLATESTRENGTH":

                        // Runs only when the setting is exactly "false". A missing setting matches
                        // neither this nor "true", so the plate strength check is skipped
                        // entirely.
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "false")
                        {
                            // With FEA enabled, this key therefore produces no base plate strength
                            // message at all.
                            var validateplatestrength = RectangularSlabValidations.ValidateBasePlateStrength(_strength, RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.Value == (int)PlateShape.Rectangle);
                            RandomErrorMessage errorBasePlateStrength = new RandomErrorMessage(validateplatestrength.Result.Key, validateplatestrength.Result.Errorparamters, validateplatestrength.Result.Value);
                            Utilities.SendWarningsAndErrorMessages(errorBasePlateStrength);
                        }
                        break;
                    case "EdgeCXMinus":
                        // Only the empty-value check runs for this edge. Keys for the other edges
                        // match no case here and do nothing.
                        var validateedgeCXminusemptycheck = RectangularSlabValidations.ValidateEdgeCxMinusEmptyCheck(_edgeCxMinus);
                        RandomErrorMessage errorEdgeCXMinusemptycheck = new RandomErrorMessage(validateedgeCXminusemptycheck.Result.Key, validateedgeCXminusemptycheck.Result.Errorparamters, validateedgeCXminusemptycheck.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorEdgeCXMinusemptycheck);
                        break;
                    case "GROUTSTRENGTH":
                        // The heat-map flag is updated before the message is sent, so listeners
                        // reacting to the message see the new flag state.
                        var validategroutstrength = RectangularSlabValidations.ValidateGroutStrength(_groutStrength, true);
                        RandomErrorMessage errorGroutStrength = new RandomErrorMessage(validategroutstrength.Result.Key, validategroutstrength.Result.Errorparamters, validategroutstrength.Result.Value);
                        if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                        {
                            // Set only while the stand-off flag is off, mirroring the stand-off
                            // case so the two checks do not both claim the heat-map disable.
                            if (errorGroutStrength.Value != null && RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == 2 && !IsHeatMapButtonDisableSD)
                            {
                                // For example, with FEA enabled, a message value present,
                                // stand-off type 2 and SD false, GS becomes true and the FEA
                                // warning goes out before the message itself.
                                IsHeatMapButtonDisableGS = true;
                                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send<FEAStatus>(FEAStatus.Warnings, FEAOptimization.OptimizedThickness.ToString());
                            }
                            else
                                IsHeatMapButtonDisableGS = false;

                        }
                        // Sent whatever the FEAEnabled setting is; only the flag handling above
                        // depends on it.
                        Utilities.SendWarningsAndErrorMessages(errorGroutStrength);
                        break;
                    case "ROTATION":
                        var validaterotation = RectangularSlabValidations.ValidateBaseSteelProfileRotation(_rotation);
                        RandomErrorMessage errorRotation = new RandomErrorMessage(validaterotation.Result.Key, validaterotation.Result.Errorparamters, validaterotation.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorRotation);
                        break;
                    case "MomentZAxis":
                        // Each moment key validates a single axis field, so a caller has to
                        // dispatch all three keys to check every axis.
                        var validatemomentz = RectangularSlabValidations.ValidateMomentZ(_momentZAxis);
                        RandomErrorMessage errorMomentZ = new RandomErrorMessage(validatemomentz.Result.Key, validatemomentz.Result.Errorparamters, validatemomentz.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorMomentZ);
                        break;
                    case "MomentYAxis":
                        var validatemomenty = RectangularSlabValidations.ValidateMomentY(_momentYAxis);
                        RandomErrorMessage errorMomentY = new RandomErrorMessage(validatemomenty.Result.Key, validatemomenty.Result.Errorparamters, validatemomenty.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorMomentY);
                        break;
                    case "MomentXAxis":
                        var validatemomentx = RectangularSlabValidations.ValidateMomentX(_momentXAxis);
                        RandomErrorMessage errorMomentX = new RandomErrorMessage(validatemomentx.Result.Key, validatemomentx.Result.Errorparamters, validatemomentx.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorMomentX);
                        break;
                    case "LOADREVERSALX":
                        // The load reversal checks come from CommonValidations rather than from
                        // the slab-specific validations.
                        var validateloadreversalx = CommonValidations.LoadReversalX(_loadReversalX);
                        RandomErrorMessage errorLoadReversalX = new RandomErrorMessage(validateloadreversalx.Result.Key, validateloadreversalx.Result.Errorparamters, validateloadreversalx.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorLoadReversalX);
                        break;
                    case "LOADREVERSALY":
                        var validateloadreversaly = CommonValidations.LoadReversalY(_loadReversalY);
                        RandomErrorMessage errorLoadReversalY = new RandomErrorMessage(validateloadreversaly.Result.Key, validateloadreversaly.Result.Errorparamters, validateloadreversaly.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorLoadReversalY);
                        break;
                    case "SUSTAINEDLOADN":
                        // _sustainedLoadN is checked on its own, with no other inputs.
                        var validatesustainedload = RectangularSlabValidations.SustainedLoadN(_sustainedLoadN);
                        RandomErrorMessage errorSustainedload = new RandomErrorMessage(validatesustainedload.Result.Key, validatesustainedload.Result.Errorparamters, validatesustainedload.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorSustainedload);
                        break;
                    case "COVERBASE":
                        // Base cover and edge cover are validated independently, and each key
                        // sends its own message.
                        var validatecoverbase = RectangularSlabValidations.ValidateCoverBase(_coverBase);
                        RandomErrorMessage errorCoverBase = new RandomErrorMessage(validatecoverbase.Result.Key, validatecoverbase.Result.Errorparamters, validatecoverbase.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorCoverBase);
                        break;
                    case "COVEREDGE":
                        var validatecoveredge = RectangularSlabValidations.ValidateCoverEdge(_coverEdge);
                        RandomErrorMessage errorCoverEdge = new RandomErrorMessage(validatecoveredge.Result.Key, validatecoveredge.Result.Errorparamters, validatecoveredge.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(errorCoverEdge);
                        break;
                    case "BASEPLATEDIMENSION":
                        // Like the anchor-to-profile case, this passes the caller's Flag straight
                        // through, without the BPMesh override used in the plate cases.
                        var validatebaseplatedimension = RectangularSlabValidations.ValidateBasePlateDimension(Flag);
                        RandomErrorMessage baseplatedimension = new RandomErrorMessage(validatebaseplatedimension.Result.Key, validatebaseplatedimension.Result.Errorparamters, validatebaseplatedimension.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(baseplatedimension);
                        break;

                    case "BASEPLATE_MINIMUM_ANGLE":
                        // Also passes Flag unchanged, with no BPMesh override.
                        var validatebaseplateminangle = RectangularSlabValidations.ValidateBasePlateMinAngle(Flag);
                        RandomErrorMessage baseplateminangle = new RandomErrorMessage(validatebaseplateminangle.Result.Key, validatebaseplateminangle.Result.Errorparamters, validatebaseplateminangle.Result.Value);
                        Utilities.SendWarningsAndErrorMessages(baseplateminangle);
                        break;
                }
            }
            catch (devDept.EyeshotException EyeEx)
            {
                // EyeshotException is caught before Exception. C# rejects a specific catch placed
                // after a catch of its base type, so this order must stay.
                applicationLogger.ErrorAsync($@"Eyeshot : Error in function TriggerValidationAlert() : ", EyeEx);
            }
            catch (Exception ex)
            {
                // The failure is only logged. The caller gets no sign that the validation did not
                // run or did not finish.
                applicationLogger.ErrorAsync("CBP - Error in function TriggerValidationAlert(): ", ex, null);
            }
        }

        /// <summary>
        /// Returns the box centre in X and Y only; Z stays 0. Each axis is Max minus half the size.
        /// For example, Max.X = 50 and Size.X = 100 give a centre X of 0. If no sign branch
        /// matches, that is Max &lt; 0 with Min &gt;= 0, the coordinate stays 0. On an exception
        /// the partly filled point is returned.
        /// </summary>
        private Point3D GetCenterForBox(Size3D BoxSize, Point3D BoxMax, Point3D BoxMin)
        {
            // Starts at the origin, so Z is always 0 in the result and any axis whose branch test
            // fails keeps 0.
            Point3D centerPoint = new Point3D(0, 0, 0);
            double half_width = 0;
            double half_height = 0;
            try
            {
                // Only the X and Y halves are taken; BoxSize.Z is never read.
                half_width = BoxSize.X / 2;
                half_height = BoxSize.Y / 2;

                // BoxMin is read only in these branch tests and never enters the arithmetic. For a
                // box whose Min does not exceed Max, the unhandled case of Max < 0 with Min >= 0
                // cannot occur.
                if ((BoxMax.X >= 0) && (BoxMin.X >= 0))
                {
                    centerPoint.X = BoxMax.X - half_width;
                }
                else if (BoxMax.X >= 0 && BoxMin.X < 0)
                {
                    centerPoint.X = BoxMax.X - half_width;
                }
                else if (BoxMax.X < 0 && BoxMin.X < 0)
                {
                    centerPoint.X = BoxMax.X - half_width;
                }

                // For example, Max.Y = -10, Min.Y = -30 and Size.Y = 20 take the third branch and
                // give -10 - 10 = -20.
                if ((BoxMax.Y >= 0) && (BoxMin.Y >= 0))
                {
                    centerPoint.Y = BoxMax.Y - half_height;
                }
                else if ((BoxMax.Y >= 0) && (BoxMin.Y < 0))
                {
                    centerPoint.Y = BoxMax.Y - half_height;
                }
                else if ((BoxMax.Y < 0) && (BoxMin.Y < 0))
                {
                    centerPoint.Y = BoxMax.Y - half_height;
                }
            }
            catch (Exception ex)
            {
               // The error is logged and the method still returns a point instead of throwing.
               applicationLogger.ErrorAsync("CBP - Error in function GetCenterForBox(): ", ex, null);
            }
            return centerPoint;
        }

        /// <summary>
        /// Sends "OnSaveProfileCompleted" before toggling, then opens the popup, applies the
        /// checkbox state to the dimensions, and refreshes. Without the refresh, the viewport keeps
        /// drawing the old visibility until its next redraw.
        /// </summary>
        private void btn_HideBPDimentions_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Sent with true before any visibility change, so listeners receive the save
                // notice even if the toggle below fails.
                Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                // The popup opens on every click, whether the button has just become checked or
                // unchecked.
                HidePopup.IsOpen = true;
                ShowOrHideBasePlateDimensions();
                ViewportLayout_CBP.Refresh();
            }
            catch (devDept.EyeshotException EyeEx)
            {
                // Same catch order as in TriggerValidationAlert. A failure leaves the popup state
                // and dimension visibility as far as they had got.
                applicationLogger.ErrorAsync($@"Eyeshot : Error in function btn_HideBPDimentions_Click() : ", EyeEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function btn_HideBPDimentions_Click(): ", ex, null);
            }
        }

        /// <summary>
        /// Same sequence as the base plate handler, for the base material edge and height
        /// dimensions.
        /// </summary>
        private void btn_HideBMDimentions_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The same token and value are sent as in the base plate handler.
                Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                HidePopup.IsOpen = true;
                ShowOrHideBaseMaterialDimensions();
                ViewportLayout_CBP.Refresh();
            }
            catch (devDept.EyeshotException EyeEx)
            {
                applicationLogger.ErrorAsync($@"Eyeshot : Error in function btn_HideBMDimentions_Click() : ", EyeEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function btn_HideBMDimentions_Click(): ", ex, null);
            }
        }

        /// <summary>
        /// Same sequence, applied to the anchor spacing dimensions.
        /// </summary>
        private void btn_AnchorSpacing_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                // As in the other handlers, the popup opens before the visibility change is
                // applied.
                HidePopup.IsOpen = true;

                ShowOrHideAnchorSpacingDimensions();

                ViewportLayout_CBP.Refresh();
            }
            catch (devDept.EyeshotException EyeEx)
            {
                applicationLogger.ErrorAsync($@"Eyeshot : Error in function btn_AnchorSpacing_Click() : ", EyeEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function btn_AnchorSpacing_Click(): ", ex, null);
            }
        }

        /// <summary>
        /// Same sequence, applied to the load annotations.
        /// </summary>
        private void btn_LoadsDimentions_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Messenger.Default.Send<bool>(true, "OnSaveProfileCompleted");
                // The popup is opened first, then the load annotations are toggled, then the
                // viewport is redrawn.
                HidePopup.IsOpen = true;

                ShowOrHideLoads();

                ViewportLayout_CBP.Refresh();
            }
            catch (devDept.EyeshotException EyeEx)
            {
                applicationLogger.ErrorAsync($@"Eyeshot : Error in function btn_LoadsDimentions_Click() : ", EyeEx);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function btn_LoadsDimentions_Click(): ", ex, null);
            }
        }

        /// <summary>
        /// A checked button hides the base plate dimensions and an unchecked one shows them.
        /// IsChecked.Value throws if the button is in the indeterminate state; the exception is
        /// caught and logged, so visibility stays unchanged. All shape variants are toggled
        /// together, so this does not depend on the current plate shape. Names must match the ones
        /// the entities were created with, or that entity is left untouched.
        /// </summary>
        public void ShowOrHideBasePlateDimensions()
        {
            // Both branches name the same nine entities, and only the boolean differs, so a new
            // plate dimension must be added to both lists.
            try
            {
                // true is passed to hide and false to show, matching the button state one to one.
                if (btn_HideBPDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport("BasePlateHorizontalDim", true);
                    HideEntityFromViewport("BasePlateVerticalDim", true);
                    HideEntityFromViewport("BasePlateTriangleDim", true);
                    HideEntityFromViewport("BasePlatePentagonDim", true);
                    HideEntityFromViewport("BasePlateHexagonDim", true);
                    HideEntityFromViewport("BasePlateOctagonDim", true);
                    HideEntityFromViewport("BasePlateCircleDim", true);
                    HideEntityFromViewport("BpHeightDim", true);
                    // The stand-off dimension belongs to this group, so it hides together with the
                    // plate dimensions.
                    HideEntityFromViewport(Constants.Const_StandOffDim, true);
                }
                else
                {
                    HideEntityFromViewport("BasePlateHorizontalDim", false);
                    HideEntityFromViewport("BasePlateVerticalDim", false);
                    HideEntityFromViewport("BasePlateTriangleDim", false);
                    HideEntityFromViewport("BasePlatePentagonDim", false);
                    HideEntityFromViewport("BasePlateHexagonDim", false);
                    HideEntityFromViewport("BasePlateOctagonDim", false);
                    HideEntityFromViewport("BasePlateCircleDim", false);
                    HideEntityFromViewport("BpHeightDim", false);
                    // Shown again together with the plate dimensions when the button is cleared.
                    HideEntityFromViewport(Constants.Const_StandOffDim, false);
                }
            }
            catch (devDept.EyeshotException EyeEx)
            {
                applicationLogger.ErrorAsync($@"Eyeshot : Error in function ShowOrHideBasePlateDimensions() : ", EyeEx);
            }
            catch (Exception ex)
            {
                // This method does not refresh the viewport itself, so a caller other than the
                // click handler needs to refresh it to see the change.
                applicationLogger.ErrorAsync("CBP - Error in function ShowOrHideBasePlateDimensions(): ", ex, null);
            }
        }

        /// <summary>
        /// A checked button hides the edge distance and height dimensions. Each edge dimension's
        /// connector is toggled alongside it, so the leader lines never stay visible without their
        /// dimension.
        /// </summary>
        public void ShowOrHideBaseMaterialDimensions()
        {
            // Each branch toggles nine entities: five dimensions and four connectors. The height
            // dimension has no connector in this list.
            try
            {
                // IsChecked.Value throws when the state is indeterminate; the exception is caught
                // and logged below.
                if (btn_HideBMDimentions.IsChecked.Value)
                {
                    HideEntityFromViewport("EdgeCXMinus", true);
                    HideEntityFromViewport("EdgeCXPlus", true);
                    HideEntityFromViewport("EdgeCYMinus", true);
                    HideEntityFromViewport("EdgeCYPlus", true);
                    // BmHeightDim belongs to this base material group, while BpHeightDim belongs
                    // to the base plate group.
                    HideEntityFromViewport("BmHeightDim", true);
                    HideEntityFromViewport("EdgeCXMinusDimConnector", true);
                    HideEntityFromViewport("EdgeCXPlusDimConnector", true);
                    HideEntityFromViewport("EdgeCYMinusDimConnector", true);
                    HideEntityFromViewport("EdgeCYPlusDimConnector", true);
                }
                else
                {
                    // The show branch must list the same names as the hide branch, or an entity
                    // hidden above stays hidden.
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
            catch (devDept.EyeshotException EyeEx)
            {
                applicationLogger.ErrorAsync($@"Eyeshot : Error in function ShowOrHideBaseMaterialDimensions() : ", EyeEx);
            }
            catch (Exception ex)
            {
                // As in the base plate method, the viewport is not refreshed here.
                applicationLogger.ErrorAsync("CBP - Error in function ShowOrHideBaseMaterialDimensions(): ", ex, null);
            }
        }
    }
}
