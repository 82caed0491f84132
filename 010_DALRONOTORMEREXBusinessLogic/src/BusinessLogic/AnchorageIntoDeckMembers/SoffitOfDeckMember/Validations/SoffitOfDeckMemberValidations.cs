/*
 * Checks two soffit-of-deck-member inputs and returns a RandomErrorMessage for each. The work runs
 * in a task started with Task.Factory.StartNew, so callers must await it to read the result. On
 * failure, ErrorMessages holds one localized message; on a pass it is set to null, so a null list
 * is the "valid" signal. The thickness check also keeps a "BaseMaterialThickness" entry in the
 * shared Globals.Default.ErrorList3D in step with its result. When the SoffitOfDeckMember preset
 * is active, it then notifies the UI through Messenger. The load-state check reads only its two
 * arguments and touches no shared state.
 */
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Shared;
using BusinessObjects.Messages.ErrorMessage;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.Validations
{
    public static class SoffitOfDeckMemberValidations
    {
        public static Task<RandomErrorMessage> ValidateBaseMaterialThickness(double hmin, double baseMaterialThickness)
        {
            return Task.Factory.StartNew(() =>
            {
                var validation = new RandomErrorMessage();
                validation.Key = "BaseMaterialThicknessErrorMessageSODM";
                // The entry is cleared first so that a passing value removes an error left by an
                // earlier call; a null list is skipped here and again when adding.
                if (Globals.Default.ErrorList3D != null && Globals.Default.ErrorList3D.Contains("BaseMaterialThickness"))
                {
                    Globals.Default.ErrorList3D.Remove("BaseMaterialThickness");
                }
                //Validation
                if (baseMaterialThickness < hmin)
                {
                    // The test is strictly less-than: with hmin 100, a thickness of 80 fails and a
                    // thickness of 100 passes.
                    validation.ErrorMessages = new System.Collections.Generic.List<string>();

                    // The thickness fills the first format placeholder and hmin the second, and
                    // Errorparamters gets the two values in that same order.
                    validation.Value = string.Format(DataAccess.Helper.LocalizedTexts.LocalizedText.BaseMaterialThicknessErrorMessageSODM, baseMaterialThickness, hmin);
                    validation.Errorparamters.Add(baseMaterialThickness);
                    validation.Errorparamters.Add(hmin);
                    validation.ErrorMessages.Add(validation.Value);
                    // The Contains check keeps the name from being added twice.
                    if (Globals.Default.ErrorList3D != null && !Globals.Default.ErrorList3D.Contains("BaseMaterialThickness"))
                    {
                        Globals.Default.ErrorList3D.Add("BaseMaterialThickness");
                    }
                }
                else
                {
                    validation.ErrorMessages = null;
                }
                // The message is sent whether the check passed or failed, but only for this
                // preset, with the "SODM_ValidationForUiComplete" token.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.SoffitOfDeckMember)
                {
                    Messenger.Default.Send(((PresentationProperties)Globals.Default.ValidationPropertiesUI), "SODM_ValidationForUiComplete");


                }
                return validation;
            });


        }

        public static Task<RandomErrorMessage> ValidateSelectedLoadState(State SelectedState, LoadState SelectedLoadState)
        {
            return Task.Factory.StartNew(() =>
            {
                var validation = new RandomErrorMessage();
                validation.Key = "BaseMaterialStateErrorMessage";
                // SelectedLoadState.Value is read only when SelectedState is non-null with value
                // "2", because && short-circuits. For example, state "2" with load state 4 fails,
                // state "2" with 5 passes, and state "1" with 4 passes.
                if ((SelectedState != null && SelectedState.Value == "2") && (SelectedLoadState.Value == 2 || SelectedLoadState.Value == 4 || SelectedLoadState.Value == 6 || SelectedLoadState.Value == 8))
                {
                    {
                        validation.ErrorMessages = new System.Collections.Generic.List<string>();
                        validation.Value = DataAccess.Helper.LocalizedTexts.LocalizedText.BaseMaterialStateErrorMessage;
                        validation.ErrorMessages.Add(validation.Value);

                    }
                }
                else if ((SelectedState != null && SelectedState.Value == "2") && (SelectedLoadState.Value == 9 || SelectedLoadState.Value == 10))
                {
                    // This gives the same message as the first branch, so with state "2" the load
                    // states 9 and 10 fail just like 2, 4, 6 and 8.
                    validation.ErrorMessages = new System.Collections.Generic.List<string>();
                    validation.Value = DataAccess.Helper.LocalizedTexts.LocalizedText.BaseMaterialStateErrorMessage;
                    validation.ErrorMessages.Add(validation.Value);

                }
                else
                {
                    validation.ErrorMessages = null;
                }
                return validation;


            });




        }


    }
}
