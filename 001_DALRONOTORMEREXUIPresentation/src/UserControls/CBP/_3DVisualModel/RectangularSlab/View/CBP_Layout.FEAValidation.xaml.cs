/*
 * Decides whether the rectangular slab layout shown in this control can go on to finite element
 * analysis. ValidateFEA runs each check in turn, and each check reads the shared
 * RectangularSlab.Instance business object, the meshes or Globals dimensions, then posts its own
 * keyed warning or error through Utilities.SendWarningsAndErrorMessages. Each check returns a
 * bool, and ValidateFEA combines them; any failure broadcasts FEAStatus.Failed and marks the
 * business object's FEA status invalid. Exceptions in any check are logged without being awaited
 * and do not propagate, so a check then returns whatever its flag held when it was thrown.
 */
using BusinessObjects;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Controls;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators.Tessellation;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DevExpress.Xpf.Core;
using DevExpress.XtraPrinting.BarCode;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Point = System.Windows.Point;
using BusinessObjects.Messages.ErrorMessage;
using System.Drawing;
using DevExpress.XtraReports.Native;
using DXPoint = devDept.Geometry.Point;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    using RectangularSlab = global::DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;

    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : System.Windows.Controls.UserControl
    {

        private bool ValidateFEA()
        {
            // Starts true, so an exception thrown by a check or by the status update returns true
            // to the caller.
            bool is_FEA_available = true;
            try
            {
                // All seven checks run into separate locals before they are combined, so every
                // check posts its message even when an earlier one has failed; joining the calls
                // directly with && would stop at the first false and leave later messages unsent.
                bool Profile_Is_colose_To_BP_Validation = ValidateProfileCloseToBP();
                bool Vertices_Min_Distance = ValidateVeriticesMinDistance();
                bool Base_Plate_Dimension_Distance_Validation = ValidateBasePlateDimensionDistance();
                bool Valid_Tention_ForceTo_Calulate_FEA = ValidTentionForceToCalulateFEA();
                bool Check_Profile_Avaialble = CheckProfileAvaialble();
                bool Check_BasePlate_Available = CheckBasePlateAvailable();
                bool Validate_StandOffType_For_FEA = ValidateStandOffTypeForFEA();

                // Passes only when all seven checks return true; the order of the operands does
                // not matter here because every value is already computed.
                if (Profile_Is_colose_To_BP_Validation && Base_Plate_Dimension_Distance_Validation && Valid_Tention_ForceTo_Calulate_FEA && Check_Profile_Avaialble && Check_BasePlate_Available && Validate_StandOffType_For_FEA && Vertices_Min_Distance)
                {
                    is_FEA_available = true;
                }
                else
                {
                    is_FEA_available = false;
                    // The Failed status is sent under the "FEAStatus" token, and the business
                    // object flag is cleared in the same branch, so both say the same thing after
                    // a failed run.
                    Messenger.Default.Send<FEAStatus>(FEAStatus.Failed, "FEAStatus");
                    RectangularSlab.Instance._rectangularSlabBusinessObject.IsFEAStatusValid = false;
                }
            }
            catch (EyeshotException eyeshot_ex)
            {

                // The specific EyeshotException is caught before the general Exception; the
                // logging task is discarded and not awaited, so the method returns at once.
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function ValidateFEA() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"Error in function ValidateFEA() : ", ex);
            }

            return is_FEA_available;
        }

        private bool ValidateBasePlateMinAngle()
        {
            // The flag starts true, so an exception raised inside Utilities.ValidateBasePlateAngle
            // leaves the result as passed.
            bool flag = true;
            try
            {
                flag = Utilities.ValidateBasePlateAngle();
                // The raw angle result is turned into a keyed message pair, whose Key and Value
                // are read from Result and forwarded whether the check passed or failed.
                var res = RectangularSlabValidations.ValidateBasePlateMinAngle(flag);
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(res.Result.Key, res.Result.Value));

            }
            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function ValidateBasePlateMinAngle() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"Error in function ValidateBasePlateMinAngle() : ", ex);
            }
            return flag;

        }

        /// <summary>
        /// Executes CBP 3D Validation of profile and Base Plate
        /// </summary>
        /// <returns> Returns True if validation is successfully completed else False </returns>

        private bool ValidateProfileCloseToBP()
        {
            // The flag starts false, so if the geometric check throws, the profile is treated as
            // not placed correctly on the plate.
            bool flag = false;
            try
            {
                RandomErrorMessage rErrorMsg = new RandomErrorMessage();

                // Compares the profile and base plate offset entities together with the profile
                // mesh and the separate validation mesh of the base plate.
                flag = Utilities.CheckProfileOnPlate(profileOffsetEntity, basePlateOffsetEntity, ProfileMesh, BPMeshForValidation);
                var res = RectangularSlabValidations.ValidateProfileCloseToBP(flag);
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(res.Result.Key, res.Result.Value));
            }
            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function ValidateProfileCloseToBP() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"CBP-Error in function ValidateProfileCloseToBP(): ", ex);
            }
            return flag;
        }



        /// <summary>
        /// Validates whether Vertices Of BP are Too Close
        /// </summary>
        /// <returns>Returns false if two vertices are closer than the minimum distance else Returns true</returns>
        private bool ValidateVeriticesMinDistance()
        {
            // The flag starts true, and the loop never runs for fewer than two outline points, so
            // such outlines pass.
            bool flag = true;
            try
            {
                RandomErrorMessage rErrorMsg = new RandomErrorMessage();

                List<PointXY> outLinePoints = new List<PointXY>();
                // Copies the outline points into a local list so that the indexed walk below works
                // on a stable snapshot of the business object's points.
                outLinePoints.AddRange(RectangularSlab.Instance._rectangularSlabBusinessObject.OutLinePoints);
                for (int i = 0; i < outLinePoints.Count - 1; i++)
                {
                    int pointIndex;
                    // The second-to-last index pairs with index 0, and the loop never starts from
                    // the last index.
                    if (i == outLinePoints.Count - 2)
                        pointIndex = 0;
                    else
                        pointIndex = i + 1;
                    // dist stays 0 for identical points, and a zero distance is skipped below, so
                    // coincident vertices are never reported as too close.
                    double dist = 0;
                    if (pointIndex == outLinePoints.Count - 2)
                    {
                        pointIndex = 0;
                        if (outLinePoints[0] != outLinePoints[i])
                        {
                            dist = Math.Sqrt(Math.Pow((outLinePoints[0].X - outLinePoints[i].X), 2) + Math.Pow((outLinePoints[0].Y - outLinePoints[i].Y), 2));
                        }

                    }
                    else if (outLinePoints[i] != outLinePoints[pointIndex])
                    {
                        dist = Math.Sqrt(Math.Pow((outLinePoints[pointIndex].X - outLinePoints[i].X), 2) + Math.Pow((outLinePoints[pointIndex].Y - outLinePoints[i].Y), 2));
                    }

                    // Stops at the first pair closer than the minimum; no message is sent from
                    // this method, only the false result.
                    if (dist != 0 && dist < Constants.BPOrProfileMinDistance())
                    {
                        flag = false;
                        break;
                    }

                }
            }
            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function ValidateBasePlateCloseToBM() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"CBP-Error in function ValidateBasePlateCloseToBM(): ", ex);
            }

            return flag;
        }

        /// <summary>
        /// Validates whether BasePlate dimensions exceed the maximum limit
        /// </summary>
        /// <returns>returns true for no error conditions else returns false</returns>
        private bool ValidateBasePlateDimensionDistance()
        {
            bool flag = false;
            try
            {
                // A missing dimension counts as distance 0 and therefore passes the limit test.
                var horizontalDist = Globals.Default.BPHorizontalDim?.Distance ?? 0;
                var VerticalDist = Globals.Default.BPVerticalDim?.Distance ?? 0;
                // Fails when either side is strictly greater than the maximum; a side exactly
                // equal to the limit passes. For example, a horizontal side above the limit fails
                // even when the vertical side is within it.
                flag = (horizontalDist > Constants.BasePlateMaxLimit() || VerticalDist > Constants.BasePlateMaxLimit()) ? false : true;
                RandomErrorMessage rErrorMsg = new RandomErrorMessage();
                // The message pair is built and sent whether the flag is true or false.
                var res = RectangularSlabValidations.ValidateBasePlateDimension(flag);
                Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(res.Result.Key, res.Result.Value));
            }
            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function ValidateBasePlateDimensionDistance() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"CBP-Error in function ValidateBasePlateDimensionDistance(): ", ex);
            }
            return flag;
        }

        private bool ValidTentionForceToCalulateFEA()
        {
            bool flag = true;
            try
            {
                RandomErrorMessage rErrorMsg = new RandomErrorMessage();
                // Fails only when the FEAEnabled app setting is exactly the string "true" and
                // ForceZ, MomentX and MomentY are all zero. If the business object or its design
                // is null, the null-conditional comparisons give false, so the check passes.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true"
                    && RectangularSlab.Instance._rectangularSlabBusinessObject?.design?.Actions.ForceZ == 0
                    && RectangularSlab.Instance._rectangularSlabBusinessObject?.design?.Actions.MomentX == 0
                    && RectangularSlab.Instance._rectangularSlabBusinessObject?.design?.Actions.MomentY == 0)
                {
                    flag = false;
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("NoLoadsForTentionToFEACalculation", LocalizedText.NoLoadsForTentionToFEACalculation));
                }
                else
                {
                    // On a pass, the same key is sent with a null text, so the key is posted
                    // whichever branch runs.
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage("NoLoadsForTentionToFEACalculation", (string)null));
                }
            }
            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function ValidTentionForceToCalulateFEA() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"CBP-Error in function ValidTentionForceToCalulateFEA(): ", ex);
            }

            return flag;
        }

        private bool CheckProfileAvaialble()
        {
            bool flag = true;
            try
            {
                RandomErrorMessage rErrorMsg = new RandomErrorMessage();
                // The key is set before the branch, so both outcomes post under
                // ProfileRequiredErrorMessage.
                rErrorMsg.Key = "ProfileRequiredErrorMessage";
                // A profile type whose EngName is the literal "None" counts as no profile; any
                // other name passes.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedProfileType.EngName == "None")
                {
                    flag = false;
                    rErrorMsg.ErrorMessages = new List<string>();
                    rErrorMsg.Value = LocalizedText.ProfileRequiredErrorMessage;
                    rErrorMsg.ErrorMessages.Add(rErrorMsg.Value);
                }
                else
                {
                    // On a pass, the message list is null instead of empty, and that is the form
                    // sent for the passing case.
                    rErrorMsg.ErrorMessages = null;
                }
                Utilities.SendWarningsAndErrorMessages(rErrorMsg);
            }

            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function CheckProfileAvaialble() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"CBP-Error in function CheckProfileAvaialble(): ", ex);
            }


            return flag;
        }

        private bool ValidateStandOffTypeForFEA()
        {
            bool flag = true;
            try
            {
                RandomErrorMessage rErrorMsg = new RandomErrorMessage();
                // Both outcomes are posted under this key, with a populated message list only when
                // the check fails.
                rErrorMsg.Key = "StandOffTypePermittedFEAErrorMessage";
                // Only the two hollow jack standoff types, square and round, block FEA; every
                // other standoff value passes.
                if (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == (int)BaseplateDesignLists.enumStandoffType.HollowJacks_SquareHT || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedStandoffType.Value == (int)BaseplateDesignLists.enumStandoffType.HollowJacks_RoundHT)
                {
                    flag = false;
                    rErrorMsg.ErrorMessages = new List<string>();
                    rErrorMsg.Value = LocalizedText.StandOffTypePermittedFEAErrorMessage;
                    rErrorMsg.ErrorMessages.Add(rErrorMsg.Value);
                }
                else
                {
                    rErrorMsg.ErrorMessages = null;
                }
                Utilities.SendWarningsAndErrorMessages(rErrorMsg);
            }

            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function ValidateStandOffTypeForFEA() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"CBP-Error in function ValidateStandOffTypeForFEA(): ", ex);
            }
            return flag;
        }



        /// <summary>
        /// Validates whether BasePlate Is Available 
        /// </summary>
        /// <returns>returns true For No Error Conditions else Returns false</returns>
        private bool CheckBasePlateAvailable()
        {
            bool flag = true;
            try
            {
                RandomErrorMessage rErrorMsg = new RandomErrorMessage();
                rErrorMsg.Key = "BasePlateRequiredErrorMessage";
                // Fails when no base plate mesh has been built or when the selected plate shape's
                // EngName is "None"; either condition is enough.
                if (BPMesh == null || RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName == "None")
                {
                    flag = false;
                    rErrorMsg.ErrorMessages = new List<string>();
                    rErrorMsg.Value = LocalizedText.BasePlateRequiredErrorMessage;
                    rErrorMsg.ErrorMessages.Add(rErrorMsg.Value);
                }
                else
                {
                    rErrorMsg.ErrorMessages = null;
                }
                // Sent in both branches, so a passing check posts the key with a null message
                // list.
                Utilities.SendWarningsAndErrorMessages(rErrorMsg);
            }
            catch (EyeshotException eyeshot_ex)
            {
                _ = applicationLogger.ErrorAsync($"Eyeshot : Error in function CheckBasePlateAvailable() : ", eyeshot_ex);
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync($"CBP-Error in function CheckBasePlateAvailable(): ", ex);
            }
            return flag;
        }
    }
}
