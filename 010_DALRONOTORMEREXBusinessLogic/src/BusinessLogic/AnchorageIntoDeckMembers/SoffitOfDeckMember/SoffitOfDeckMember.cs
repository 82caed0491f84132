/*
 * Runs the soffit-of-deck-member anchor calculation through one shared instance that the service
 * locator builds on first use. CalculateSODM first checks the guard flags. It then looks up the
 * anchor size's additional-property row by nominal embedment, hole location and deck size. If a
 * row matches, it builds a CalculationSetup, runs the ACI/CSA calculation when the design calls
 * for it, validates the outcome and publishes it through SendCalculationResult. The two lookup
 * methods also publish an error-only result through SendCalculationResult when nothing matches.
 * The flag CanCalculate is cleared while a run is in progress and restored in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessObjects.BusinessObjects;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.GeneralValidations;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Logging;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember
{
    public class SoffitOfDeckMember
    {
        /// <summary>
        /// Guards the one-time creation of the shared instance in the Instance getter.
        /// </summary>
        private static readonly Object _lockObject = new object();
        private static SoffitOfDeckMember _soffitOfDeckMember = null;
        /// <summary>
        /// Working business object that the calculation reads from and writes its design, force and
        /// result into; IsDirty compares it against the copy below.
        /// </summary>
        public SoffitOfDeckMemberBusinessObject _soffitOfDeckMemberBusinessObject;
        public SoffitOfDeckMemberBusinessObject _soffitOfDeckMemberBusinessObjectCopy;
        /// <summary>
        /// Engine that CalculateSODM notifies after every run, in its finally block.
        /// </summary>
        public Calculations_ACI_CSA CalculationEngine;
        private IApplicationLogger applicationLogger;

        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each building an instance. The
        /// first get resolves the class, the business object, the copy and the engine from
        /// ServiceLocator, each by its own call.
        /// </summary>
        public static SoffitOfDeckMember Instance
        {
            get
            {
                if (_soffitOfDeckMember == null)
                {
                    lock (_lockObject)
                    {
                        if (_soffitOfDeckMember == null)
                        {
                            _soffitOfDeckMember = ServiceLocator.GetRequiredService<SoffitOfDeckMember>();
                            _soffitOfDeckMember._soffitOfDeckMemberBusinessObject = ServiceLocator.GetRequiredService<SoffitOfDeckMemberBusinessObject>();
                            _soffitOfDeckMember._soffitOfDeckMemberBusinessObjectCopy = ServiceLocator.GetRequiredService<SoffitOfDeckMemberBusinessObject>();
                            _soffitOfDeckMember.CalculationEngine = ServiceLocator.GetRequiredService<Calculations_ACI_CSA>();
                        }
                    }
                }
                return _soffitOfDeckMember;
            }
            set
            {
                // The assigned value is ignored, so any assignment, even a non-null one, clears
                // the instance and the next get builds a new one with newly resolved objects.
                _soffitOfDeckMember = null;
            }
        }



        /// <summary>
        /// Delegates to Utilities to compare the working business object with its copy.
        /// </summary>
        public bool IsDirty()
        {
            return Utilities.IsBusinessObjectDirty(_soffitOfDeckMemberBusinessObject, _soffitOfDeckMemberBusinessObjectCopy);
        }

        /// <summary>
        /// Only the logger is set here; the business objects and engine are filled in by the
        /// Instance getter, so an object made any other way has them null.
        /// </summary>
        public SoffitOfDeckMember(IApplicationLogger logger)
        {
            applicationLogger = logger;
        }

        /// <summary>
        /// Every read and write goes through Instance rather than this, while errors are logged
        /// through this object's own logger.
        /// </summary>
        public void CalculateSODM(string name, object v)
        {
            try
            {
                // No calculation runs while the global main-unit switch flag is set.
                if (DALRONO.TORMEREX.Shared.Globals.Default.MainUnitSwitched)
                {
                    return;
                }

                // CanCalculate is false while a run is in progress, so a nested trigger returns
                // here; the single exception is a call whose name is "LoadReversalY", which passes
                // even then.
                if (!(Instance._soffitOfDeckMemberBusinessObject.CanCalculate || name == "LoadReversalY"))
                {
                    return;
                }

                if (!Instance._soffitOfDeckMemberBusinessObject.IsDataPopulationComplete)
                {
                    return;
                }

                try
                {
                    #region Getting Matched Hmins

                    // Only mechanical and cast-in-place anchors go through the lookup below; any
                    // other anchor group goes straight to the calculation.
                    if (Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroupList.MECHANICAL_ANCHORS)
                    {
                        AnchorSizeAdditionalPropertiesForMechanicalAnchors matchAnchorSizeAdditionalPropertiesForMechanicalAnchors = null;
                        if (Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null && Instance._soffitOfDeckMemberBusinessObject.SelectedHnom != null)
                        {
                            List<AnchorSizeAdditionalPropertiesForMechanicalAnchors> list = Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.ToList();
                            // The first try is an exact match on nominal embedment; the fallbacks
                            // round SelectedHnom to 4, 3, 2 and then 1 decimals. For example,
                            // 2.50004 fails the exact test but rounds to 2.5 at 4 decimals. Each
                            // result list is sorted by descending Hmin.
                            List<AnchorSizeAdditionalPropertiesForMechanicalAnchors> nearestMinHmins = list.Where(t => t.EmbedmentNominal == Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value)
                               .OrderByDescending(X => X.Hmin).ToList();

                            if (nearestMinHmins.Count == 0)
                            {
                                nearestMinHmins = list.Where(t => t.EmbedmentNominal == Math.Round(Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value, 4))
                                  .OrderByDescending(X => X.Hmin).ToList();
                            }

                            if (nearestMinHmins.Count == 0)
                            {
                                nearestMinHmins = list.Where(t => t.EmbedmentNominal == Math.Round(Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value, 3))
                                 .OrderByDescending(X => X.Hmin).ToList();
                            }

                            if (nearestMinHmins.Count == 0)
                            {
                                nearestMinHmins = list.Where(t => t.EmbedmentNominal == Math.Round(Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value, 2))
                                   .OrderByDescending(X => X.Hmin).ToList();
                            }

                            if (nearestMinHmins.Count == 0)
                            {
                                nearestMinHmins = list.Where(t => t.EmbedmentNominal == Math.Round(Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value, 1))
                                    .OrderByDescending(X => X.Hmin).ToList();
                            }

                            if (Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroupList.MECHANICAL_ANCHORS)
                            {
                                matchAnchorSizeAdditionalPropertiesForMechanicalAnchors = Instance.GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType(nearestMinHmins);
                            }
                        }
                        // A null size or Hnom, or a failed lookup, ends the run here; the finally
                        // block still re-enables calculation and notifies the engine.
                        if (matchAnchorSizeAdditionalPropertiesForMechanicalAnchors == null)
                        {
                            return;
                        }
                    }

                    else if (Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroupList.CAST_IN_PLACE_ANCHORS)
                    {
                        AnchorSizeAdditionalPropertiesForCastInPlaceAnchors matchAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = null;
                        if (Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize != null)
                        {
                            List<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> list = Instance._soffitOfDeckMemberBusinessObject.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.ToList();
                            // For cast-in-place anchors the fallbacks round to 2 decimals and then
                            // to 3. For example, 4.1249 is tried as 4.12 and then as 4.125.
                            List<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> nearestMinHmins = list.Where(t => t.EmbedmentNominal == Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value)
                               .OrderByDescending(X => X.Hmin).ToList();

                            if (nearestMinHmins.Count == 0)
                            {
                                nearestMinHmins = list.Where(t => t.EmbedmentNominal == Math.Round(Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value, 2))
                                  .OrderByDescending(X => X.Hmin).ToList();
                            }

                            if (nearestMinHmins.Count == 0)
                            {
                                nearestMinHmins = list.Where(t => t.EmbedmentNominal == Math.Round(Instance._soffitOfDeckMemberBusinessObject.SelectedHnom.Value, 3))
                                 .OrderByDescending(X => X.Hmin).ToList();
                            }

                            if (Instance._soffitOfDeckMemberBusinessObject.SelectedAnchor.AnchorGroupId == (int)AnchorGroupList.CAST_IN_PLACE_ANCHORS)
                            {
                                matchAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = Instance.GetAdditionalPropertyForCastInPlaceAnchorOnHoleLoacationAndBaseMaterialFormType(nearestMinHmins);
                            }
                        }
                        // A failed lookup has already published its own error result, so the
                        // method only returns here.
                        if (matchAnchorSizeAdditionalPropertiesForCastInPlaceAnchors == null)
                        {
                            return;
                        }
                    }

                    #endregion


                    // Cleared so that triggers raised during this run are turned away by the guard
                    // above; the finally block sets it back.
                    Instance._soffitOfDeckMemberBusinessObject.CanCalculate = false;
                    CalculationSetup calculationSetup = new CalculationSetup(Instance._soffitOfDeckMemberBusinessObject);

                    // Left as an empty result when the design is not ACI/CSA, so reporting,
                    // validation and publishing still receive an object.
                    CalculationResult result = new CalculationResult();

                    if (calculationSetup.design.Details.IsACI_CSA())
                    {
                        // The calculation object may update design and force, so both are copied
                        // back together with its result.
                        DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA.Calculations calc2 = new DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA.Calculations(calculationSetup.design, calculationSetup.force, true);
                        calculationSetup.design = calc2.design;
                        calculationSetup.force = calc2.force;
                        result = calc2.result;
                    }

                    result.UtilizationForReport();

                    // Validation runs against the final design, force and result before they are
                    // published.
                    CommonValidations.DoValidationAndErrorChecks(calculationSetup.design, calculationSetup.force, result);
                    SendCalculationResult(calculationSetup.design, calculationSetup.force, result);
                }
                catch (Exception ex)
                {
                    // The finally block below still runs after this catch, so CanCalculate never
                    // stays false after a failure inside the calculation.
                    applicationLogger.ErrorAsync("Error while Calculating for SODM :" + Environment.NewLine + ex.Message + " :: " + ex.StackTrace, ex);
                }
                finally
                {
                    // Runs on every path of the inner try, including the early returns in the
                    // lookup region.
                    Instance.CalculationEngine.CalculationsTriggered(true);
                    Instance._soffitOfDeckMemberBusinessObject.CanCalculate = true;
                }               
            }
            catch (Exception ex)
            {
                // Catches failures in the guard checks and in the finally block itself.
                applicationLogger.ErrorAsync("Error in CalculateSODM() method: ", ex);
            }
        }

        /// <summary>
        /// Publishes both real results and the error-only results built by the lookup methods;
        /// either kind replaces the design, force and result stored on the business object.
        /// </summary>
        public void SendCalculationResult(Design design, Force force, CalculationResult result)
        {
            try
            {
                // A new dictionary replaces the old one on each call, so entries from an earlier
                // run do not carry over, and TryAdd into the empty dictionary always adds.
                design.ErrorMessage.ErrorMessage = new System.Collections.Concurrent.ConcurrentDictionary<string, List<string>>();
                design.ErrorMessage.ErrorMessage.TryAdd("SODMCalculationErrorMessages", design.Errors);
                Instance._soffitOfDeckMemberBusinessObject.design = design;
                Instance._soffitOfDeckMemberBusinessObject.force = force;
                Instance._soffitOfDeckMemberBusinessObject.result = result;

                WarningsAndErrorsMessage warningsAndErrorsMessage = new WarningsAndErrorsMessage();
                warningsAndErrorsMessage.WarningsAndErrors = design.Errors;
                warningsAndErrorsMessage.WarningsAndErrorsParametersList = design.ErrorsParametersList;
                warningsAndErrorsMessage.WarningsAndErrorsKeys = design.Errorskeys;
                // The warnings message is sent before the two named business-object messages.
                Messenger.Default.Send(warningsAndErrorsMessage);

                Messenger.Default.Send<SoffitOfDeckMemberBusinessObject>(Instance._soffitOfDeckMemberBusinessObject, "SODMCalculationCompleted");
                Messenger.Default.Send<SoffitOfDeckMemberBusinessObject>(Instance._soffitOfDeckMemberBusinessObject, "SoffitCheckedAnchorChanged");
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in SendCalculationResult() method: ", ex);
            }
        }

        /// <summary>
        /// Narrows the Hmin-sorted rows to the selected hole location, then picks the largest deck
        /// size that does not exceed the flute's lower width. Null means nothing matched, either
        /// because the list was empty or after an error result has been published.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchors GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType(List<AnchorSizeAdditionalPropertiesForMechanicalAnchors> nearestMinHmins)
        {
            try
            {
                if (nearestMinHmins == null || nearestMinHmins.Count == 0)
                {
                    return null;
                }

                RandomErrorMessage errorMessage = new RandomErrorMessage("DeckLocationErrorMessageForSODM");
                RandomErrorMessage errorMessage2 = new RandomErrorMessage("DeckSizeErrorMessageForSODM");
                // Both deck error keys are passed to Utilities in RandomErrorMessage objects
                // before either check runs.
                Utilities.SendWarningsAndErrorMessages(errorMessage);
                Utilities.SendWarningsAndErrorMessages(errorMessage2);
                // A new Design that holds only errors, marked as Error type, which is published in
                // place of a calculation result.
                Design design = new Design();
                design.Errors = new List<string>();
                design.Errorskeys = new List<string>();
                design.ErrorMessage = new Messages.ErrorMessages();
                design.ErrorMessage.ErrorMessageType = Messages.ErrorMessageType.Error;
                List<AnchorSizeAdditionalPropertiesForMechanicalAnchors> matchAll = nearestMinHmins.Where(t => t.HoleLocationID == Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value).ToList();
                if (matchAll == null || matchAll.Count == 0)
                {
                    design.Errors.Add(LocalizedText.DeckLocationErrorMessageForSODM);
                    design.Errorskeys.Add("DeckLocationErrorMessageForSODM");
                    // Publishes the error with an empty Force and CalculationResult; returning
                    // null then makes CalculateSODM stop before calculating.
                    Instance.SendCalculationResult(design, new Force(), new CalculationResult());
                    return null;
                }
                 // For example, with deck sizes 3.0, 4.5 and 6.0 and FluteWidthLower 5, the rows
                 // of size 3.0 and 4.5 qualify, and the descending sort returns 4.5.
                 var MatchAnchorSizeAdditionalPropertiesForMechanicalAnchors = matchAll.Where(t => t.DeckSize <= Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower)
                                                                               .OrderByDescending(x => x.DeckSize).FirstOrDefault();
                if (MatchAnchorSizeAdditionalPropertiesForMechanicalAnchors == null)
                {
                    design.Errors.Add(LocalizedText.DeckSizeErrorMessageForSODM);
                    design.Errorskeys.Add("DeckSizeErrorMessageForSODM");
                    Instance.SendCalculationResult(design, new Force(), new CalculationResult());
                    return null;
                }

                return MatchAnchorSizeAdditionalPropertiesForMechanicalAnchors;
            }
            catch (Exception ex)
            {
                // Any exception is logged and returned as null, which CalculateSODM treats the
                // same as no match.
                applicationLogger.ErrorAsync("Error in GetAdditionalPropertyForMechanicalAnchorOnHoleLoacationAndBaseMaterialFormType() method: ", ex);
                return null;
            }
        }

        /// <summary>
        /// Follows the same steps as the mechanical lookup, except that a row must also have
        /// positive Vsa and VsaEq to qualify on deck size.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchors GetAdditionalPropertyForCastInPlaceAnchorOnHoleLoacationAndBaseMaterialFormType(List<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> nearestMinHmins)
        {
            try
            {
                if (nearestMinHmins == null || nearestMinHmins.Count == 0)
                {
                    return null;
                }

                RandomErrorMessage errorMessage = new RandomErrorMessage("DeckLocationErrorMessageForSODM");
                RandomErrorMessage errorMessage2 = new RandomErrorMessage("DeckSizeErrorMessageForSODM");
                Utilities.SendWarningsAndErrorMessages(errorMessage);
                Utilities.SendWarningsAndErrorMessages(errorMessage2);
                Design design = new Design();
                design.Errors = new List<string>();
                design.Errorskeys = new List<string>();
                design.ErrorMessage = new Messages.ErrorMessages();
                design.ErrorMessage.ErrorMessageType = Messages.ErrorMessageType.Error;
                List<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> matchAll = nearestMinHmins.Where(t => t.HoleLocationID == Instance._soffitOfDeckMemberBusinessObject.SelectedLocation.Value).ToList();
                if (matchAll == null || matchAll.Count == 0)
                {
                    design.Errors.Add(LocalizedText.DeckLocationErrorMessageForSODM);
                    design.Errorskeys.Add("DeckLocationErrorMessageForSODM");
                    Instance.SendCalculationResult(design, new Force(), new CalculationResult());
                    return null;
                }
                // For example, a row of deck size 4.5 that fits the flute but has Vsa of 0 is
                // skipped, so a smaller qualifying row is returned or, if none exists, the
                // deck-size error is published.
                var MatchAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = matchAll.Where(t => t.DeckSize <= Instance._soffitOfDeckMemberBusinessObject.SelectedBaseMaterialFormType.FluteWidthLower && t.Vsa > 0 && t.VsaEq > 0)
                                                                               .OrderByDescending(x => x.DeckSize).FirstOrDefault();
                if (MatchAnchorSizeAdditionalPropertiesForCastInPlaceAnchors == null)
                {
                    design.Errors.Add(LocalizedText.DeckSizeErrorMessageForSODM);
                    design.Errorskeys.Add("DeckSizeErrorMessageForSODM");
                    Instance.SendCalculationResult(design, new Force(), new CalculationResult());
                    return null;
                }

                return MatchAnchorSizeAdditionalPropertiesForCastInPlaceAnchors;
            }
            catch (Exception ex)
            {
                // Any exception is logged and returned as null, so the calculation stops.
                applicationLogger.ErrorAsync("Error in GetAdditionalPropertyForCastInPlaceAnchorOnHoleLoacationAndBaseMaterialFormType() method: ", ex);
                return null;
            }
        }
    }
}
