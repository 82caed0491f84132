/*
 * Gates, runs and interprets a finite element analysis (FEA) of the rectangular slab plate.
 * ValidateFEA runs a set of pre-run checks. Each check posts its keyed warning, or the same key
 * with no text, through Utilities.SendWarningsAndErrorMessages and returns a flag. Any failed
 * check sends FEAStatus.Error and marks the business object invalid. The two DoWork-style handlers
 * serialize the singleton's design and forces to JSON and refuse input longer than
 * ProcessArgumentInputLimit, setting isInputJsonLimitOverflow. Otherwise they store the solver's
 * reply in JsonOutput, which ValidateFEAJsonOutput and then ValidateFEAErrors interpret by
 * clearing Globals.Default.FEAResult and sending FEAStatus messages when the run gives no usable
 * stress result.
 */
using BusinessObjects.Messages.ErrorMessage;
using DevExpress.Xpf.Docking;
using devDept.Eyeshot.Entities;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using static DALRONO.TORMEREX.Shared.Constants;
using RectangularSlabBusiness = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Geometric.RectangularSlab
{
    public partial class userControlRectangularslabGeometricViewModel : LoggingViewModelBase, Interfaces.RectangularSlab.IuserControlRectangularslabGeometricViewModel
    {
        /// <summary>
        /// Method to validate the FEA JSON output and send the "FEAStatus" message
        /// An empty JSON output is reported as an FEA timeout
        /// </summary>
        private bool ValidateFEAJsonOutput(string JsonOut)
        {
            try
            {
                // A null or empty solver reply is the only failure detected here, and it is
                // reported as a timeout.
                if (string.IsNullOrEmpty(JsonOut))
                {
                    // The stale result is dropped, and the three FEA display toggles go back to
                    // checked, the same defaults that CloseTabs restores.
                    Globals.Default.FEAResult = null;
                    Messenger.Default.Send<FEAStatus>(FEAStatus.False, "FEAStatus");
                    Globals.Default.IsFEAMeshOutlinesChecked = true;
                    Globals.Default.IsFEAAnchorNumberingChecked = true;
                    Globals.Default.IsFEAMaxStressIndicatorChecked = true;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("FEATimeoutErrorMessage", LocalizedText.FEATimeoutErrorMessage));
                    // These two keys are sent with no text, the form the success branches of this
                    // file use, so stress and thickness messages from an earlier run are not shown
                    // beside the timeout.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("MaxStressLimitErrorMessage", null, null));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BPThicknessErrorMessage", null, null));
                    return false;
                }
                else
                {
                    // Any non-empty string counts as success. Its content is not parsed or
                    // inspected in this method.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("FEATimeoutErrorMessage", null, null));
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The log call is not awaited, and the method reports failure so a caller does not
                // go on with an unchecked reply.
                Logger.ErrorAsync("Error occured in ValidateFEAJsonOutput:", ex);
                return false;
            }
        }

        /// <summary>
        /// Method to validate the errors and messages of the FEA result
        /// and report them as warnings and error messages
        /// </summary>
        private bool ValidateFEAErrors(FEAOutputModel FEAResolverResult)
        {
            // The method starts optimistic. Only a recognised error condition turns it false, and
            // an exception returns whatever value it holds at that point.
            bool feaStatus = true;
            try
            {
                // The Error flag only ends the method early when ErrorInfo is one of the two
                // thickness constants. Any other error falls through to the message-list handling
                // below.
                if (FEAResolverResult.Error)
                {
                    if (FEAResolverResult.ErrorInfo == Const_BasePlatethickness || FEAResolverResult.ErrorInfo == Const_AnchorPlatethickness)
                    {
                        feaStatus = false;
                        Globals.Default.FEAResult = null;
                        Messenger.Default.Send<FEAStatus>(FEAStatus.False, "FEAStatus");
                        // Exactly one of these two branches runs, because the outer test admitted
                        // only these two values.
                        if (FEAResolverResult.ErrorInfo == Const_BasePlatethickness)
                        {
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA", LocalizedText.BasePlatethicknessErrorMessageFEA));
                        }
                        if (FEAResolverResult.ErrorInfo == Const_AnchorPlatethickness)
                        {
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA", LocalizedText.AnchorPlatethicknessErrorMessageFEA));
                        }
                        return feaStatus;
                    }
                }
                // Reaching this point means no thickness error came from ErrorInfo, so both
                // thickness keys are sent without text before the message list may post them
                // again.
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA", null));
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA", null));
                // Any non-empty list drops the result and sends NoStress, even when every entry is
                // an ignored text such as Const_NoLoadsInserted.
                if (FEAResolverResult.MessageList != null && FEAResolverResult.MessageList.Count > 0)
                {
                    Globals.Default.FEAResult = null;
                    Messenger.Default.Send<FEAStatus>(FEAStatus.NoStress, "FEAStatus");
                    // count is the position in the list, not the number of forwarded messages, so
                    // generic keys can have gaps. For example, with the list
                    // [Const_ProfileExtendsPlate, "A", "B"], the entries "A" and "B" are posted
                    // under Error1 and Error2.
                    int count = 0;
                    foreach (Message item in FEAResolverResult.MessageList)
                    {
                        if (item.Text == Const_ProfileExtendsPlate)
                        {
                            feaStatus = false;
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProfileTooCloseToBasePlateEdgeErrorMessage", LocalizedText.ProfileTooCloseToBasePlateEdgeErrorMessage));
                        }
                        if (item.Text == Const_NoLoadsInserted)
                        {
                            // The text is blanked on the list item itself, so the caller's
                            // FEAResolverResult also holds the blank afterwards.
                            item.Text = "";
                        }
                        // A thickness text found in the list is posted under the same key that the
                        // ErrorInfo path uses, so both routes show one message.
                        if (item.Text == Const_BasePlatethickness)
                        {
                            feaStatus = false;
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA", LocalizedText.BasePlatethicknessErrorMessageFEA));
                        }
                        if (item.Text == Const_AnchorPlatethickness)
                        {
                            feaStatus = false;
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA", LocalizedText.AnchorPlatethicknessErrorMessageFEA));
                        }
                        if (item.Text == Const_AnchorOutside)
                        {
                            feaStatus = false;
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorOutsideErrorMessage", LocalizedText.AnchorOutsideErrorMessage));
                        }
                        if (item.Text == Const_PlateThicknessNotCalculated)
                        {
                            feaStatus = false;
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("PlateThicknessNotCalculatedErrorMessage", LocalizedText.PlateThicknessNotCalculatedErrorMessage));
                        }
                        if (item.Text == Const_AnchorInvalid)
                        {
                            feaStatus = false;
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProdileAnchorInvalidErrorMessage", LocalizedText.ProdileAnchorInvalidErrorMessage));
                        }
                        // Texts outside the known set are forwarded verbatim under a
                        // position-based key. Const_PlateThicknessTooHigh and
                        // Const_AnchorPlateOutside are in the excluded set but have no branch
                        // above, so they post nothing and leave feaStatus unchanged.
                        if (item.Text != Const_ProfileExtendsPlate && item.Text != Const_PlateThicknessTooHigh && item.Text != Const_NoLoadsInserted
                            && item.Text != Const_BasePlatethickness && item.Text != Const_AnchorPlatethickness
                            && item.Text != Const_AnchorOutside && item.Text != Const_AnchorPlateOutside && item.Text != Const_AnchorInvalid && item.Text != Const_PlateThicknessNotCalculated)
                        {
                            Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("Error" + count.ToString(), null, item.Text));
                        }
                        ++count;
                    }
                }

                // Only an empty list, not a null one, sends every known FEA key with no text. A
                // null list skips both blocks and leaves earlier messages as they were.
                if (FEAResolverResult.MessageList != null && FEAResolverResult.MessageList.Count == 0)
                {
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BPThicknessErrorMessage", null, null));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProfileTooCloseToBasePlateEdgeErrorMessage", null));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("BasePlatethicknessErrorMessageFEA", null));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorPlatethicknessErrorMessageFEA", null));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("AnchorOutsideErrorMessage", null));
                    // This key is sent without text here, although no branch of this method posts
                    // it with text.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProdileOutsideAnchorErrorMessage", null));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProdileAnchorInvalidErrorMessage", null));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("PlateThicknessNotCalculatedErrorMessage", null));
                }
            }
            catch (Exception ex)
            {
                // On an exception, failures already found stay false, and a run with none found
                // still returns true.
                Logger.ErrorAsync("Error occured in ValidateFEAErrors:", ex);
            }

            return feaStatus;
        }

        /// <summary>
        /// This is the DoWork-shaped handler that calls the solver with false as the second
        /// argument. The code is otherwise identical to FEAAnalysis, which passes true.
        /// </summary>
        private void Optimizethickness(object sender, DoWorkEventArgs e)
        {
            try
            {
                FEALayoutViewModel feaViewModel = ServiceLocator.GetRequiredService<FEALayoutViewModel>();
                // The FEA layout view model is resolved on each call and converts the singleton's
                // current design and forces into the solver input.
                var FEAOutputResolver = feaViewModel.FEAInputResolver(RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.design, RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.force);
                var JSONInput = Newtonsoft.Json.JsonConvert.SerializeObject(FEAOutputResolver);
                // The limit is compared with the length of the JSON string in characters.
                if (JSONInput.Length > ProcessArgumentInputLimit)
                {
                    isInputJsonLimitOverflow = true;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProcessArgumentInputLimit", LocalizedText.ProcessArgumentInputLimit));
                    // JsonOutput is not assigned on this path and keeps whatever it held, so a
                    // caller must check isInputJsonLimitOverflow rather than JsonOutput alone.
                    return;
                }
                else
                {
                    // The flag is cleared before the solver call, so an overflow from a previous
                    // run does not block this one.
                    isInputJsonLimitOverflow = false;
                    JsonOutput = FEASolver.ComputeFEA(JSONInput, false);
                }
            }
            catch (Exception ex)
            {
                // A failed solver call is only logged, and JsonOutput then keeps its previous
                // value.
                Logger.ErrorAsync("Error occured in Optimizethickness:", ex);
            }
        }

        private void FEAAnalysis(object sender, DoWorkEventArgs e)
        {
            try
            {
                FEALayoutViewModel feaViewModel = ServiceLocator.GetRequiredService<FEALayoutViewModel>();
                var FEAOutputResolver = feaViewModel.FEAInputResolver(RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.design, RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.force);
                var JSONInput = Newtonsoft.Json.JsonConvert.SerializeObject(FEAOutputResolver);
                if (JSONInput.Length > ProcessArgumentInputLimit)
                {
                    isInputJsonLimitOverflow = true;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("ProcessArgumentInputLimit", LocalizedText.ProcessArgumentInputLimit));
                    return;
                }
                else
                {
                    isInputJsonLimitOverflow = false;
                    // This call is the same as in Optimizethickness except that the solver gets
                    // true as its second argument.
                    JsonOutput = FEASolver.ComputeFEA(JSONInput, true);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in FEAAnalysis:", ex);
            }
        }

        /// <summary>
        /// Method to close the tabs other than visual model and reset the 
        /// FEA settings to default
        /// </summary>
        private void CloseTabs()
        {
            try
            {
                // This assumes the first application window is a MainWindow. Otherwise the cast
                // yields null, and the exception that follows is caught and logged.
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                int TabCount = mainWindow.DocumentConatainer.Items.Count;
                if (TabCount > 1)
                {
                    // The loop runs TabCount minus one times, and each pass closes at most one
                    // tab: the first one that is neither the visual model nor one of the four
                    // named tabs. For example, with four tabs it makes three passes.
                    for (int i = 1; i < TabCount; i++)
                    {
                        var tab = mainWindow.DocumentConatainer.Items.FirstOrDefault(p => p.ActualCaption != LocalizedText.VisualModel && p.Name != "ApprovalReport" && p.Name != "AnchorsTab" && p.Name != "TechnicalLiterature" && p.Name != "FEAModel");
                        if (tab != null)
                        {
                            tab.Closed = true;
                        }
                    }
                }
                // The display toggles are reset even when no tab was closed.
                Globals.Default.IsFEAMeshOutlinesChecked = true;
                Globals.Default.IsFEAAnchorNumberingChecked = true;
                Globals.Default.IsFEAMaxStressIndicatorChecked = true;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in CloseTabs:", ex);
            }
        }

        private bool ValidateBasePlateMinAngle()
        {
            // The method starts as passing, so it still returns true if the angle check itself
            // throws before assigning.
            bool isBasePlateMinAngleLimit = true;
            try
            {
                isBasePlateMinAngleLimit = DALRONO.TORMEREX.Shared.Utilities.ValidateBasePlateAngle();

                // The shared validation turns the flag into a key/value pair, which is posted as
                // is, so it both sets and clears the message.
                var result = RectangularSlabValidations.ValidateBasePlateMinAngle(isBasePlateMinAngleLimit);

                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(result.Result.Key, result.Result.Value));
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function ValidateBasePlateMinAngle(): ", ex);
            }
            return isBasePlateMinAngleLimit;
        }

        private bool ValidateProfileCloseToBP()
        {
            // Here the default is false, so an exception before the geometry check counts as the
            // profile not being on the plate.
            bool isProfileOnPlate = false;
            try
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                // The offset entities and meshes come from Globals.Default, so this check reflects
                // whatever geometry the 3D view last stored there.
                isProfileOnPlate = Utilities.CheckProfileOnPlate(Globals.Default.ProfileOffsetEntity, Globals.Default.BasePlateOffsetEntity, Globals.Default.ProfileMesh, Globals.Default.BasePlateMesh);

                var result = RectangularSlabValidations.ValidateProfileCloseToBP(isProfileOnPlate);

                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(result.Result.Key, result.Result.Value));
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function ValidateProfileCloseToBP(): ", ex);
            }
            return isProfileOnPlate;
        }

        private bool ValidateBasePlateCloseToBM()
        {
            bool IsPlateOnConcrete = false;
            try
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();

                // The result is passed straight to the shared validation, which supplies the key
                // and text to post.
                IsPlateOnConcrete = Utilities.CheckPlateOnConcete(true);
                var result = RectangularSlabValidations.ValidatePlateCloseToBM(IsPlateOnConcrete);

                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(result.Result.Key, result.Result.Value));
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function ValidateBasePlateCloseToBM(): ", ex);
            }
            return IsPlateOnConcrete;
        }

        private bool ValidateBasePlateDimensionDistance()
        {
            bool IsBasePlateSizeLimit = true;
            try
            {
                // A missing dimension entity counts as a distance of 0 and so always passes its
                // side of the limit.
                double distanceBasePlateHorzDim = Globals.Default.BPHorizontalDim != null ? ((Dimension)(Globals.Default.BPHorizontalDim)).Distance : 0;
                double distanceBasePlateVertDim = Globals.Default.BPVerticalDim != null ? ((Dimension)(Globals.Default.BPVerticalDim)).Distance : 0;

                // Both sides must be within the limit. For example, with a limit of 400, sides of
                // 500 and 300 give false.
                if (distanceBasePlateHorzDim <= BasePlateMaxLimit() && distanceBasePlateVertDim <= BasePlateMaxLimit())
                {
                    IsBasePlateSizeLimit = true;
                }
                else
                {
                    IsBasePlateSizeLimit = false;
                }
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();

                var result = RectangularSlabValidations.ValidateBasePlateDimension(IsBasePlateSizeLimit);

                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(result.Result.Key, result.Result.Value));
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function ValidateBasePlateDimensionDistance(): ", ex);
                // Unlike the angle check, an exception here reports the size as out of limit.
                return false;
            }
            return IsBasePlateSizeLimit;
        }


        private bool ValidateFEA()
        {
            try
            {
                bool status = default;
                // All seven checks are evaluated before they are combined, so each posts or clears
                // its own message even when an earlier one has already failed.
                var isProfileOnPlateCenter = ValidateProfileCloseToBP();
                var isBasePlateSizeLimit = ValidateBasePlateDimensionDistance();

                bool validTentionForceToCalulateFEA = ValidTentionForceToCalulateFEA();
                bool isProfileAvaialble = CheckProfileAvaialble();
                bool isBasePlateAvailable = CheckBasePlateAvailable();
                bool IsStandOffTypeForFEA = ValidateStandOffTypeForFEA();
                bool VeriticesMinDistance = ValidateVeriticesMinDistance();


                if (isProfileOnPlateCenter && isBasePlateSizeLimit && validTentionForceToCalulateFEA && isProfileAvaialble && isBasePlateAvailable && IsStandOffTypeForFEA && VeriticesMinDistance)
                {
                    status = true;
                }
                else
                {
                    // Only failure writes IsFEAStatusValid. The passing branch leaves it as it
                    // was.
                    status = false;
                    Messenger.Default.Send<FEAStatus>(FEAStatus.Error, "FEAStatus");
                    RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.IsFEAStatusValid = false;
                }

                return status;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in ValidateFEA:", ex);
                return false;
            }
        }

        /// <summary>
        /// check whether Tentions forces are given
        /// </summary>
        private bool ValidTentionForceToCalulateFEA()
        {
            try
            {
                bool status = true;

                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                // The setting must be exactly the lower-case string "true". A missing key reads as
                // null and disables this check, so it passes.
                var isFEAEnabled = ConfigurationManager.AppSettings["FEAEnabled"] == "true" ? true : false;
                // Every one of ForceZ, MomentX and MomentY must be zero to fail. For example,
                // ForceZ 0 with MomentX 5 passes. A null business object or design makes each
                // comparison false, so the check passes.
                if (isFEAEnabled &&
                   RectangularSlabBusiness.Instance._rectangularSlabBusinessObject?.design?.Actions.ForceZ == 0 &&
                   RectangularSlabBusiness.Instance._rectangularSlabBusinessObject?.design?.Actions.MomentX == 0 &&
                   RectangularSlabBusiness.Instance._rectangularSlabBusinessObject?.design?.Actions.MomentY == 0)
                {
                    status = false;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("NoLoadsForTentionToFEACalculation", LocalizedText.NoLoadsForTentionToFEACalculation));
                }
                else
                {
                    // On success the key is sent with no text, the counterpart of the warning
                    // above.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("NoLoadsForTentionToFEACalculation", null));
                }

                return status;
            }
            catch (Exception ex)
            { Logger.ErrorAsync("Error in function ValidTentionForceToCalulateFEA(): ", ex); return false; }
        }


        /// <summary>
        /// check whether Profile availablity
        /// </summary>
        private bool CheckProfileAvaialble()
        {
            try
            {
                bool status = true;
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "ProfileRequiredErrorMessage";
                // A profile whose English name is "None" counts as absent. SelectedProfileType
                // itself is not null-checked, and an exception returns false.
                if (RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.SelectedProfileType.EngName == "None")
                {
                    status = false;
                    // The error list holds only the localized text, and ErrorMessages set to null
                    // on success is the form used to clear this key.
                    randomErrorMessage.ErrorMessages = new List<string>();
                    randomErrorMessage.Value = LocalizedText.ProfileRequiredErrorMessage;
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }
                Utilities.SendWarningsAndErrorMessages(randomErrorMessage);
                return status;
            }
            catch (Exception ex)
            { Logger.ErrorAsync("Error in function CheckProfileAvaialble(): ", ex); return false; }
        }

        /// <summary>
        /// check whether the stand off type is permitted for FEA
        /// </summary>
        private bool ValidateStandOffTypeForFEA()
        {
            try
            {
                bool status = true;

                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "StandOffTypePermittedFEAErrorMessage";
                // Standoff types with Value 4 or 5 are refused for FEA. Any other value passes.
                if (RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == 4 || RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == 5)
                {
                    status = false;
                    randomErrorMessage.ErrorMessages = new List<string>();
                    randomErrorMessage.Value = LocalizedText.StandOffTypePermittedFEAErrorMessage;
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }
                Utilities.SendWarningsAndErrorMessages(randomErrorMessage);

                return status;
            }
            catch (Exception ex)
            { Logger.ErrorAsync("Error in function CheckProfileAvaialble(): ", ex); return false; }
        }

        /// <summary>
        /// check whether BasePlate availablity
        /// </summary>
        private bool CheckBasePlateAvailable()
        {
            try
            {
                bool status = true;
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                randomErrorMessage.Key = "BasePlateRequiredErrorMessage";
                // Both a null plate mesh in Globals.Default and a plate shape named "None" count
                // as no base plate.
                if (Globals.Default.BasePlateMesh == null || RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName == "None")
                {
                    status = false;
                    randomErrorMessage.ErrorMessages = new List<string>();
                    randomErrorMessage.Value = LocalizedText.BasePlateRequiredErrorMessage;
                    randomErrorMessage.ErrorMessages.Add(randomErrorMessage.Value);
                }
                else
                {
                    randomErrorMessage.ErrorMessages = null;
                }
                Utilities.SendWarningsAndErrorMessages(randomErrorMessage);

                return status;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error in function CheckBasePlateAvailable(): ", ex);
                return false;
            }
        }

        private bool ValidateVeriticesMinDistance()
        {
            bool VeriticesMinDistance = true;
            try
            {
                RandomErrorMessage randomErrorMessage = new RandomErrorMessage();
                // The outline points are copied into a local list, so the business object's list
                // is not changed here.
                var dimensions = new List<PointXY>();

                dimensions.AddRange(RectangularSlabBusiness.Instance._rectangularSlabBusinessObject.OutLinePoints);
                // An empty or single-point outline skips the loop and passes. Each pass pairs a
                // point with the next one, and the pairing wraps back to point 0 near the end of
                // the list.
                for (int index = 0; index < dimensions.Count - 1; index++)
                {
                    int startindex = (index == dimensions.Count - 2) ? 0 : index + 1;

                    double distance = 0;

                    if (startindex == dimensions.Count - 2)
                    {
                        startindex = 0;
                        // Points that compare equal are skipped by leaving the distance at 0.
                        if (dimensions[0] != dimensions[index])
                        {
                            distance = Math.Sqrt(Math.Pow(dimensions[0].X - dimensions[index].X, 2) + Math.Pow(dimensions[0].Y - dimensions[index].Y, 2));
                        }

                    }
                    else if (dimensions[index] != dimensions[startindex])
                    {
                        distance = Math.Sqrt(Math.Pow(dimensions[startindex].X - dimensions[index].X, 2) + Math.Pow(dimensions[startindex].Y - dimensions[index].Y, 2));
                    }

                    // A zero distance never fails the check. The first pair closer than
                    // BPOrProfileMinDistance() fails it and stops the loop.
                    if (distance != 0 && distance < BPOrProfileMinDistance())
                    {
                        VeriticesMinDistance = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("CBP-Error in function ValidateBasePlateCloseToBM(): ", ex);
                // An exception counts as a failed vertex-distance check.
                return false;
            }

            return VeriticesMinDistance;
        }
    }
}
