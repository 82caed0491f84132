/*
 * Sets up the starting state of a view model for printing a project report, built on a logging
 * base class that supplies the Logger used throughout. Field initializers run first, even before
 * the base constructor: they read the report folder path and build a lookup table from message
 * keys to localized texts. The constructor then shows the summary panel, hides the other three,
 * and, inside one try block, wires commands, makes sure the report folder exists, ticks every
 * report section, and fills the bound collections with five design rows and five product rows. A
 * failure inside that try block is logged and swallowed, so the object is still returned, but only
 * partly set up.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DevExpress.Xpf.Docking;
using System.Security.Policy;
using System.Dynamic;
using DevExpress.XtraReports.UI;
using DALRONO.TORMEREX.UIPresentation.Base;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class PrintProjectReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, IDisposable
    {
        #region Variable
        /// <summary>
        /// Read once, when the instance is created, and not again afterwards. The constructor
        /// checks and creates the folder at whatever path is stored here at that moment. Because
        /// the field is public, another caller can assign a new value later, but that does not
        /// create the new folder. Only the constructor's existence check does that.
        /// </summary>
        public string ReportPath = Globals.Default.ReportsLocalPathName;
        private int itemCount = 15;  
        /// <summary>
        /// Maps a key string to the text shown to the user. The keys are ordinal, case-sensitive
        /// strings, and they do not always match the LocalizedText member name:
        /// "ValidatePasswordCheck" reads ValidatePasswordChecks, and "FEATimeout" reads
        /// FEATimeoutErrorMessage. A lookup must therefore use the key exactly as written here. The
        /// table is built by repeated Add calls, so a duplicate key throws ArgumentException when
        /// the object is created. That exception happens outside the constructor's try block, so
        /// the constructor's logging catch never sees it. Each value is fixed at construction,
        /// using whatever LocalizedText returns for the current culture at that moment.
        /// </summary>
        Dictionary<string, string> errorMessages = new Dictionary<string, string>()
            {
                    { "LicenseSuccess", LocalizedText.LicenseSuccess },
                    { "BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage", LocalizedText.BaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage },
                    { "BaseMaterialThicknessforWarnings", LocalizedText.BaseMaterialThicknessforWarnings },
                    { "LicenceRegisterSuccess", LocalizedText.LicenceRegisterSuccess },
                    { "PasswordSuccess", LocalizedText.PasswordSuccess },
                    { "SecretAnswerError", LocalizedText.SecretAnswerError },
                    { "PIRStarterBarLambdaAErrorMessage1", LocalizedText.PIRStarterBarLambdaAErrorMessage1 },
                    { "PIRStarterBarLambdaAErrorMessage2", LocalizedText.PIRStarterBarLambdaAErrorMessage2 },
                    { "PIRStarterBarValidateStrengthErrorMessage1", LocalizedText.PIRStarterBarValidateStrengthErrorMessage1 },
                    { "PIRStarterBarValidateStrengthErrorMessage2", LocalizedText.PIRStarterBarValidateStrengthErrorMessage2 },
                    { "DesignNameErrorMessage", LocalizedText.DesignNameErrorMessage },
                    { "ExcessReinErrorMessage", LocalizedText.ExcessReinErrorMessage },
                    { "PIRStarterBarValidateMaterialTemperatureErrorMessage1", LocalizedText.PIRStarterBarValidateMaterialTemperatureErrorMessage1 },
                    { "PIRStarterBarValidateAdhesiveTemperatureError1", LocalizedText.PIRStarterBarValidateAdhesiveTemperatureError1 },
                    { "PIRStarterBarValidateEndCoverErrorMessage1", LocalizedText.PIRStarterBarValidateEndCoverErrorMessage1 },
                    { "PIRStarterBarValidateEdgeDistanceErrorMessage1", LocalizedText.PIRStarterBarValidateEdgeDistanceErrorMessage1 },
                    { "PIRStarterBarValidateSpacingErrorMessage1", LocalizedText.PIRStarterBarValidateSpacingErrorMessage1 },
                    { "PIRStarterBarPostValidateDrillBitTypeErrorMessage1", LocalizedText.PIRStarterBarPostValidateDrillBitTypeErrorMessage1 },
                    { "PIRStarterBarPostValidateThicknessErrorMessage1", LocalizedText.PIRStarterBarPostValidateThicknessErrorMessage1 },
                    { "TemperatureErrorMessage", LocalizedText.TemperatureErrorMessage },
                    { "ValidateStrengthMessageForCENRectangularSlab", LocalizedText.ValidateStrengthMessageForCENRectangularSlab},
                    { "ValidateStrengthMessageForACIRectangularSlab", LocalizedText.ValidateStrengthMessageForACIRectangularSlab},
                    { "ValidateStrengthMessageForSODM", LocalizedText.ValidateStrengthMessageForSODM },
                    { "ValidateBasePlateStrengthErrorMessage", LocalizedText.ValidateBasePlateStrengthErrorMessage },
                    { "BasePlateThicknessErrorMessage", LocalizedText.BasePlateThicknessErrorMessage },
                    { "StandoffDistanceErrorMessage", LocalizedText.StandoffDistanceErrorMessage },
                    { "GroutStrengthErrorMessage", LocalizedText.GroutStrengthErrorMessage },
                    { "NoPlateAnchorCountErrorMessage", LocalizedText.NoPlateAnchorCountErrorMessage },
                    { "StandoffDistanceMaximumLimitErrorMessage", LocalizedText.StandoffDistanceMaximumLimitErrorMessage },
                    { "SteelProfileErrorMessage", LocalizedText.SteelProfileErrorMessage },
                    { "LoadReversalXErrorMessage", LocalizedText.LoadReversalXErrorMessage },
                    {"LoadReversalYErrorMessage", LocalizedText.LoadReversalYErrorMessage },
                    {"AlphaSusErrorMessage", LocalizedText.AlphaSusErrorMessage },
                    { "SustainedLoadNErrorMessage", LocalizedText.SustainedLoadNErrorMessage },
                    { "ValidateCoverBaseErrorMessage", LocalizedText.ValidateCoverBaseErrorMessage },
                    { "ValidateDesignNotesErrorMessage", LocalizedText.ValidateDesignNotesErrorMessage },
                    { "ValidateCoverEdgeErrorMessage", LocalizedText.ValidateCoverEdgeErrorMessage },
                    { "ValidateDiameterMinValueErrorMessage", LocalizedText.ValidateDiameterMinValueErrorMessage },
                    { "ValidateDiameterMaxValueErrorMessage", LocalizedText.ValidateDiameterMaxValueErrorMessage },
                    { "ValidateEmbedmentMinValueErrorMessage", LocalizedText.ValidateEmbedmentMinValueErrorMessage },
                    { "ValidateEmbedmentMaxValueErrorMessage", LocalizedText.ValidateEmbedmentMaxValueErrorMessage },
                    { "EdgeDistanceMaximumErrorMessage", LocalizedText.EdgeDistanceMaximumErrorMessage },
                    { "EdgeCxMinusErrorMessage", LocalizedText.EdgeCxMinusErrorMessage },
                    { "EdgeCxPlusErrorMessage", LocalizedText.EdgeCxPlusErrorMessage },
                    { "EdgeCyMinusErrorMessage", LocalizedText.EdgeCyMinusErrorMessage },
                    { "EdgeCyPlusErrorMessage", LocalizedText.EdgeCyPlusErrorMessage },
                    { "ValidateUserName", LocalizedText.ValidateUserName },
                    { "ValidatePasswordCheck", LocalizedText.ValidatePasswordChecks },
                    { "ValidatePhone", LocalizedText.ValidatePhone },
                    { "ValidateEmail", LocalizedText.ValidateEmail },
                    { "ValidateState",LocalizedText.ValidateState},
                    { "ValidateZip", LocalizedText.ValidateZip },
                    { "BaseMaterialThicknessErrorMessageCBP", LocalizedText.BaseMaterialThicknessErrorMessageCBP },
                    { "BaseMaterialThicknessErrorMessageSODM", LocalizedText.BaseMaterialThicknessErrorMessageSODM },
                    { "MinimumAnchorSpacingRequirementErrorMessage", LocalizedText.MinimumAnchorSpacingRequirementErrorMessage },
                    { "MinimumEdgeSpacingRequirementErrorMessage", LocalizedText.MinimumEdgeSpacingRequirementErrorMessage },
                    { "ValidText", LocalizedText.ValidText },
                    { "InvalidDesign", LocalizedText.InvalidDesign },
                    { "StandOffConditionErrorMessageForCBP", LocalizedText.StandOffConditionErrorMessageForCBP },
                    { "TemperatureRequirementsErrorMessageForCBP", LocalizedText.TemperatureRequirementsErrorMessageForCBP },
                    { "BasePlateNotSelectedWarning", LocalizedText.BasePlateNotSelectedWarning },
                    { "SustainedLoadErrorMessageForCBP", LocalizedText.SustainedLoadErrorMessageForCBP },
                    { "SteelFailureDoesNotGovernErrorMessageforACI14", LocalizedText.SteelFailureDoesNotGovernErrorMessageforACI14 },
                    { "SteelFailureDoesNotGovernErrorMessageforACI11", LocalizedText.SteelFailureDoesNotGovernErrorMessageforACI11 },
                    { "SteelFailureDoesNotGovernErrorMessageforCENandAS", LocalizedText.SteelFailureDoesNotGovernErrorMessageforCENandAS },
                    { "SeismicLoadsWithUnCrackedConcreteErrorMessage", LocalizedText.SeismicLoadsWithUnCrackedConcreteErrorMessage },
                    { "SeismicLoadsWithUnCrackedConcreteErrorMessageforCEN", LocalizedText.SeismicLoadsWithUnCrackedConcreteErrorMessageforCEN },
                    { "SeismicNotPermittedStandoffErrorMessage", LocalizedText.SeismicNotPermittedStandoffErrorMessage },
                    { "PerpendicularShearForceErrorMessage", LocalizedText.PerpendicularShearForceErrorMessage },
                    { "AnchorTooCloseToBasePlateEdgeErrorMessage", LocalizedText.AnchorTooCloseToBasePlateEdgeErrorMessage },
                    { "AnchorOnBasePlateErrorMessage", LocalizedText.AnchorOnBasePlateErrorMessage },
                    { "AnchorDisplacementC2ErrorMessage", LocalizedText.AnchorDisplacementC2ErrorMessage },
                    { "AnchorDisplacementC1ErrorMessage", LocalizedText.AnchorDisplacementC1ErrorMessage },
                    { "AnchorNotApprovedErrorMessage", LocalizedText.AnchorNotApprovedErrorMessage },
                    { "TorsionLoadingErrorMessage", LocalizedText.TorsionLoadingErrorMessage },
                    { "SustainedTensionAndShortTermLoadingErrorMessage", LocalizedText.SustainedTensionAndShortTermLoadingErrorMessage },
                    { "EmbedmentBelowMinimumLimitErrorMessage", LocalizedText.EmbedmentBelowMinimumLimitErrorMessage },
                    { "NoLoadingConditionsDefined", LocalizedText.NoLoadingConditionsDefined },
                    { "EmbedmentAboveMaximumLimitErrorMessage", LocalizedText.EmbedmentAboveMaximumLimitErrorMessage },
                    {"DesignOverUtilized", LocalizedText.DesignOverUtilized },
                    { "CrackedConcreteStateError", LocalizedText.CrackedConcreteStateError },
                    { "ClampingRequiredError", LocalizedText.ClampingRequiredError },
                    { "BasePlateStandOffError", LocalizedText.BasePlateStandOffError },
                    { "DesignDisplacementNErrorMessage", LocalizedText.DesignDisplacementNErrorMessage },
                    {"DesignDisplacementVErrorMessage", LocalizedText.DesignDisplacementVErrorMessage },
                    { "AppliedShearLoadEccentricityXAxisErrorMessage", LocalizedText.AppliedShearLoadEccentricityXAxisErrorMessage },
                    { "CENConcreteCompressiveStrengthErrorMessage", LocalizedText.CENConcreteCompressiveStrengthErrorMessage },
                    { "ACIConcreteCompressiveStrengthErrorMessage", LocalizedText.ACIConcreteCompressiveStrengthErrorMessage },
                    {"ConcreteCompressiveStrengthErrorMessage", string.Format(LocalizedText.ConcreteCompressiveStrengthErrorMessage, TORMEREX.Shared.Constants.GetMaterialStrength())},
                    { "ForceMaximumError", LocalizedText.ForceMaximumError },
                    { "CAMinErrorMessage", LocalizedText.CAMinErrorMessage },
                    { "SAminErrorMessage", LocalizedText.SAminErrorMessage },
                    { "NoLoadsEnteredErrorMessage", LocalizedText.NoLoadsEnteredErrorMessage },
                    { "LongTermShortTermTemperatureComparisionErrorMessage", LocalizedText.LongTermShortTermTemperatureComparisionErrorMessage },
                    { "NoteOverStrenghtFactor", LocalizedText.NoteOverStrenghtFactor },
                    { "CENBaseMaterialStrengthLessThanTestStrengthErrorMessage", LocalizedText.CENBaseMaterialStrengthLessThanTestStrengthErrorMessage },
                    { "ACIBaseMaterialStrengthLessThanTestStrengthErrorMessage", LocalizedText.ACIBaseMaterialStrengthLessThanTestStrengthErrorMessage },
                    { "CENBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage", LocalizedText.CENBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage },
                    { "BaseMaterialStrengthLessThanTestStrengthErrorMessage", LocalizedText.BaseMaterialStrengthLessThanTestStrengthErrorMessage },
                    {"ACIBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage", LocalizedText.ACIBaseMaterialStrenghtForCastInPlaceAnchorsErrorMessage },
                    {"CENBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage", LocalizedText.CENBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage },
                    {"ACIBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage", LocalizedText.ACIBaseMaterialStrenghtForNonCastInPlaceAnchorsErrorMessage },
                    { "AppliedShearLoadEccentricityYAxisErrorMessage", LocalizedText.AppliedShearLoadEccentricityYAxisErrorMessage },
                    { "SpacingAndEdgeErrorMessageCmin1", LocalizedText.SpacingAndEdgeErrorMessageCmin1 },
                    { "SpacingAndEdgeErrorMessageCmin2", LocalizedText.SpacingAndEdgeErrorMessageCmin2 },
                    { "SpacingAndEdgeErrorMessageSmin1", LocalizedText.SpacingAndEdgeErrorMessageSmin1 },
                    { "SpacingAndEdgeErrorMessageSmin2", LocalizedText.SpacingAndEdgeErrorMessageSmin2 },
                    { "DeckLocationErrorMessageForSODM", LocalizedText.DeckLocationErrorMessageForSODM },
                    { "DeckSizeErrorMessageForSODM", LocalizedText.DeckSizeErrorMessageForSODM },
                    { "SignInError", LocalizedText.SignInError },
                    { "InternetConnectionError", LocalizedText.InternetConnectionError },
                    { "InvalidCredentialsError", LocalizedText.InvalidCredentialsError },
                    { "UnauthorizedError", LocalizedText.UnauthorizedError },
                    { "UnauthorizedSignInFirst", LocalizedText.UnauthorizedSignInFirst },
                    { "LicenseMismatchError", LocalizedText.LicenseMismatchError },
                    { "LicenseError", LocalizedText.LicenseError },
                    { "LicenceInUse", LocalizedText.LicenceInUse },
                    { "ActivationFail", LocalizedText.ActivationFail },
                    { "ActivationError", LocalizedText.ActivationError },
                    { "ProcessError",LocalizedText.ProcessError },
                    { "EmailExistError", LocalizedText.EmailExistError },
                    { "CreateError", LocalizedText.CreateError },
                    { "CreateFailError", LocalizedText.CreateFailError },
                    { "LicenseGenerateKeyError", LocalizedText.LicenseGenerateKeyError },
                    { "ApplicationRegisterError", LocalizedText.ApplicationRegisterError },
                    { "LoadingError", LocalizedText.LoadingError },
                    { "AnchorRequest", LocalizedText.AnchorRequest },
                    { "SaveError", LocalizedText.SaveError },
                    { "DrillWarning", LocalizedText.DrillWarning },
                    { "SelectedHoleConditionWarning",LocalizedText.SelectedHoleConditionWarning},
                    { "HoleConditionWarning",LocalizedText.HoleConditionWarning},
                    { "SendPwdError",LocalizedText.SendPwdError},
                    { "SavingError",LocalizedText.SavingError},
                    { "StartUpError",LocalizedText.StartUpError},
                    { "DocLoadError",LocalizedText.DocLoadError},
                    { "DocValidationError",LocalizedText.DocValidationError},
                    { "GeneralNotesError",LocalizedText.GeneralNotesError},
                    {"SpecificationTextLoadingError",LocalizedText.SpecificationTextLoadingError },
                    {"ReportCloseError",LocalizedText.ReportCloseError },
                    { "ValidValueWarning",LocalizedText.ValidValueWarning},
                    { "ReportGenerationError",LocalizedText.ReportGenerationError},
                    { "ReportGenerationHoleConditionError",LocalizedText.ReportGenerationHoleConditionError},
                    { "PrintWarning",LocalizedText.PrintWarning},
                    {"RecentFileError",LocalizedText.RecentFileError},
                    { "UserNotExistError",LocalizedText.UserNotExistError},
                    { "UserNameProcessError",LocalizedText.UserNameProcessError},
                    { "ResetPwdError",LocalizedText.ResetPwdError},
                    {"Error",LocalizedText.Error},
                    { "ShowNodes", LocalizedText.ShowNodes },
                    { "PrivacyPolicy", LocalizedText.PrivacyPolicy },
                    { "EndUserLicence", LocalizedText.EndUserLicence },
                    { "Reports", LocalizedText.Reports },
                    { "AnchorToProfile3DComponentsErrorMessage", LocalizedText.AnchorToProfile3DComponentsErrorMessage },
                    { "AnchorToEquipment3DComponentsErrorMessage", LocalizedText.AnchorToEquipment3DComponentsErrorMessage },
                    { "ProfileToPlate3DComponentsErrorMessage", LocalizedText.ProfileToPlate3DComponentsErrorMessage },
                    { "PlateToMaterial3DComponentsErrorMessage", LocalizedText.PlateToMaterial3DComponentsErrorMessage },
                    { "ValidateLoadWizardOmegaErrorMessage", LocalizedText.ValidateLoadWizardOmegaErrorMessage },
                    { "ValidateLoadWizardRdroErrorMessage", LocalizedText.ValidateLoadWizardRdroErrorMessage },
                    { "ValidateLoadWizardCLf1ErrorMessage", LocalizedText.ValidateLoadWizardCLf1ErrorMessage },
                    { "ValidateLoadWizardCLf2ErrorMessage", LocalizedText.ValidateLoadWizardCLf2ErrorMessage },
                    { "BaseMaterialStateErrorMessage", LocalizedText.BaseMaterialStateErrorMessage },
                    { "CompareCountError", LocalizedText.CompareCountError },
                    { "BraterioAnchorMandatoryError", LocalizedText.BraterioAnchorMandatoryError },
                    { "CompareAnchorReportError", LocalizedText.CompareAnchorReportError },
                    { "LicenceGenerationError", LocalizedText.LicenceGenerationError },
                    { "LicenceValidationError", LocalizedText.LicenceValidationError },
                    { "CompetitorReportError", LocalizedText.CompetitorReportError },
                    { "ImageChangeError",LocalizedText.ImageChangeError },
                    { "ComingSoon", LocalizedText.ComingSoon },
                    { "ValidateDesignNameErrorMessage", LocalizedText.ValidateDesignNameErrorMessage },
                    { "ValidateProjectNameErrorMessage", LocalizedText.ValidateProjectNameErrorMessage },
                    { "ValidateProjectAddressErrorMessage", LocalizedText.ValidateProjectAddressErrorMessage },
                    { "Untitled", LocalizedText.Untitled },
                    { "ValidateMomentZErrorMessage", LocalizedText.ValidateMomentZErrorMessage },
                    { "ValidateMomentYErrorMessage", LocalizedText.ValidateMomentYErrorMessage },
                    { "ValidateMomentXErrorMessage", LocalizedText.ValidateMomentXErrorMessage },
                    { "WindVolecityErrorMessage", LocalizedText.WindVolecityErrorMessage },
                    { "KdValueErrorMessage", LocalizedText.KdValueErrorMessage },
                    { "KztValueErrorMessage", LocalizedText.KztValueErrorMessage },
                    { "GustEffectValueErrorMessage", LocalizedText.GustEffectValueErrorMessage },
                    { "SpectralAccelerationValueErrorMessage", LocalizedText.SpectralAccelerationValueErrorMessage },
                    { "ResponseFactorValueErrorMessage", LocalizedText.ResponseFactorValueErrorMessage },
                    { "ImportanceFactorValueErrorMessage", LocalizedText.ImportanceFactorValueErrorMessage },
                    { "AmplicationFactorValueErrorMessage", LocalizedText.AmplicationFactorValueErrorMessage },
                    { "OverStrengthValueErrorMessage", LocalizedText.OverStrengthValueErrorMessage },
                    { "AngleIncrementValueErrorMessage", LocalizedText.AngleIncrementValueErrorMessage },
                    { "BuildingLengthValueErrorMessage", LocalizedText.BuildingLengthValueErrorMessage },
                    { "BuildingWidthValueErrorMessage", LocalizedText.BuildingWidthValueErrorMessage },
                    { "MeanRoofHeightValueErrorMessage", LocalizedText.MeanRoofHeightValueErrorMessage },
                    { "EquipmentElevationValueErrorMessage", LocalizedText.EquipmentElevationValueErrorMessage },
                    { "EquipmentWeightValueErrorMessage", LocalizedText.EquipmentWeightValueErrorMessage },
                    { "EquipmentHeightValueErrorMessage", LocalizedText.EquipmentHeightValueErrorMessage },
                    { "EquipmentLengthValueErrorMessage", LocalizedText.EquipmentLengthValueErrorMessage },
                    { "EquipmentWidthValueErrorMessage", LocalizedText.EquipmentWidthValueErrorMessage },
                    { "EquipmentDiameterValueErrorMessage", LocalizedText.EquipmentDiameterValueErrorMessage },
                    { "EquipmentCGzErrorMessage", LocalizedText.EquipmentCGzErrorMessage },
                    { "LongTermTempValidation", LocalizedText.LongTermTempValidation },
                    { "ShortTermTempValidation", LocalizedText.ShortTermTempValidation },
                    { "SetActiveError", LocalizedText.SetActiveError },
                    { "Profileupdatesuccessmessage", LocalizedText.Profileupdatesuccessmessage },
                    { "HelpPDFLoadingError", LocalizedText.HelpPDFLoadingError },
                    { "SelectedHiltiAnchorDescription", LocalizedText.SelectedHiltiAnchorDescription },
                    { "SelectedDirectionOverhead", LocalizedText.SelectedDirectionOverhead },
                    { "SelectedStateSeismic1", LocalizedText.SelectedStateSeismic1 },
                    { "SelectedStateSeismic2", LocalizedText.SelectedStateSeismic2 },
                    { "SelectedStateSeismic3", LocalizedText.SelectedStateSeismic3 },
                    { "SelectedStateSeismic4", LocalizedText.SelectedStateSeismic4 },
                    { "SelectedStandoffwithClamping", LocalizedText.SelectedStandoffwithClamping },
                    { "SelectedBaseMaterialStrength", LocalizedText.SelectedBaseMaterialStrength },
                    { "SelectedShortTermTemparature", LocalizedText.SelectedShortTermTemparature },
                    { "SelectedLongTermTemparature", LocalizedText.SelectedLongTermTemparature },
                    { "EdgeCxCyWarnings", LocalizedText.EdgeCxCyWarnings },
                    { "SelectedStrength", LocalizedText.SelectedStrength },
                    { "SelectedStandoffDistance", LocalizedText.SelectedStandoffDistance },
                    { "SelectedGroutStrength", LocalizedText.SelectedGroutStrength },
                    { "SteelProfileWarning", LocalizedText.SteelProfileWarning },
                    { "AnchorSpacingWarning", LocalizedText.AnchorSpacingWarning },
                    { "AnchoronBasePlateWarning", LocalizedText.AnchoronBasePlateWarning },
                    { "CalcAllEmbedmentWarning", LocalizedText.CalcAllEmbedmentWarning },
                    { "SelectedAnchorDescription", LocalizedText.SelectedAnchorDescription },
                    { "StateError", LocalizedText.StateError },
                    { "ZipCodeError", LocalizedText.ZipCodeError },
                    { "StateAndZipCodeError", LocalizedText.StateAndZipCodeError },
                    { "StandoffConditionWithClamping", LocalizedText.StandoffConditionWithClamping },
                    { "StandoffConditionOversized", LocalizedText.StandoffConditionOversized },
                    { "UserProfileMessage", LocalizedText.UserProfileMessage },
                    { "UserDelete", LocalizedText.UserDelete },
                    { "ProfileUpdate", LocalizedText.ProfileUpdate},
                    { "InteractionYesMessage", LocalizedText.InteractionYesMessage },
                    { "InteractionNoMessage", LocalizedText.InteractionNoMessage },
                    { "ValidateZipCode", LocalizedText.ValidateZipCode },
                    { "ValidationRuleError", LocalizedText.ValidationRuleError },
                    { "ForceResErrorMessage", LocalizedText.ForceResErrorMessage },
                    { "EquipmentCGxDiameterValueErrorMessage", LocalizedText.EquipmentCGxDiameterValueErrorMessage },
                    { "BendingCheck", LocalizedText.BendingCheck },
                    { "HelpBendingCheckToggle", LocalizedText.HelpBendingCheckToggle },
                    { "ForceResErrorMessageNoBPMultiAnchors", LocalizedText.ForceResErrorMessageNoBPMultiAnchors },
                    { "ForceResErrorMessageNoBPMomentsX", LocalizedText.ForceResErrorMessageNoBPMomentsX },
                    { "ForceResErrorMessageNoBPMomentsY", LocalizedText.ForceResErrorMessageNoBPMomentsY },
                    { "ForceResErrorMessageBPSOSingleRowMomentsX", LocalizedText.ForceResErrorMessageBPSOSingleRowMomentsX },
                    { "ForceResErrorMessageBPSOSingleRowMomentsY", LocalizedText.ForceResErrorMessageBPSOSingleRowMomentsY },
                    { "WorkingLifeValidation", LocalizedText.WorkingLifeValidation },
                    { "WorkingLifeValidationForMechanicalAnchors", LocalizedText.WorkingLifeValidationForMechanicalAnchors },
                    {"GroutStrengthHardstopErrorMessage", LocalizedText.GroutStrengthHardstopErrorMessage },
                    { "CGzInputLimitErrorMessage", LocalizedText.CGzInputLimitErrorMessage },
                    { "HelpAnchorToPadReportRemark", LocalizedText.HelpAnchorToPadReportRemark },
                    { "HelpAnchorToSlabReportRemark", LocalizedText.HelpAnchorToSlabReportRemark },
                    { "WindAndSeisimicErrorMessage", LocalizedText.WindAndSeisimicErrorMessage },
                    { "EmbeddedPlateWarning", LocalizedText.EmbeddedPlateWarning },
                    {"OldVersion", LocalizedText.OldVersion},
                    { "ForbiddenError", LocalizedText.ForbiddenError },
                    {"ServerError", LocalizedText.ServerError },
                    { "RequestTimeoutEror", LocalizedText.RequestTimeoutEror },
                    { "ValidateGridSizeMessageFor2DEditor", LocalizedText.ValidateGridSizeMessageFor2DEditor },
                    { "ShortTermLimitErrorMessage", LocalizedText.ShortTermLimitErrorMessage },
                    { "LongTermLimitErrorMessage", LocalizedText.LongTermLimitErrorMessage },
                    { "PoissonsRatioErrorMessage", LocalizedText.PoissonsRatioErrorMessage },
                    { "EModulusErrorMessage", LocalizedText.EModulusErrorMessage },
                    { "BPThicknessErrorMessage", LocalizedText.BPThicknessErrorMessage },
                    { "SafetyFactorErrorMessage", LocalizedText.SafetyFactorErrorMessage },
                    { "MaxStressLimitErrorMessage", LocalizedText.MaxStressLimitErrorMessage },
                    { "YieldStrengthLimitErrorMessage", LocalizedText.YieldStrengthLimitErrorMessage },
                    { "OptimizethicknessMessage", LocalizedText.OptimizethicknessMessage },
                    { "MaterialEditbutton", LocalizedText.MaterialEditbutton },
                    { "MaterialTooltip", LocalizedText.MaterialTooltip },
                    { "YieldStrengthTooltip", LocalizedText.YieldStrengthTooltip },
                    { "ElasticModulusTooltip", LocalizedText.ElasticModulusTooltip },
                    { "PoissonsRatioTooltip", LocalizedText.PoissonsRatioTooltip },
                    { "SafetyFactorTooltip", LocalizedText.SafetyFactorTooltip },
                    { "OptimizebuttonTooltip", LocalizedText.OptimizebuttonTooltip },
                    { "HeatmenuTooltip", LocalizedText.HeatmenuTooltip },
                    { "ProfileTooCloseToBasePlateEdgeErrorMessage", LocalizedText.ProfileTooCloseToBasePlateEdgeErrorMessage },
                    {"FEATimeout", LocalizedText.FEATimeoutErrorMessage},
                    { "AnchorPlatethicknessErrorMessageFEA",LocalizedText.AnchorPlatethicknessErrorMessageFEA},
                    { "BasePlatethicknessErrorMessageFEA",LocalizedText.BasePlatethicknessErrorMessageFEA},
                    { "SingleRowMomentsY",LocalizedText.SingleRowMomentsY},
                    { "SingleRowMomentsX",LocalizedText.SingleRowMomentsX},
                    { "NoBasePlateMomentsY",LocalizedText.NoBasePlateMomentsY},
                    { "NoBasePlateMomentsX",LocalizedText.NoBasePlateMomentsX},
                    { "SteelFailureDoesNotGovernErrorMessageforCSA", LocalizedText.SteelFailureDoesNotGovernErrorMessageforCSA },
                    { "DrillBitTypeValidation", LocalizedText.DrillBitTypeValidation },
                    { "PrintProjectFilesNameContainingError", LocalizedText.PrintProjectFilesNameContainingError },
                    { "ValidateUserProfession", LocalizedText.ValidateUserProfession },
                    { "ProfileCloseToBPErrorMessage", LocalizedText.ProfileCloseToBPErrorMessage },
                    {"PlateCloseToBMErrorMessage", LocalizedText.PlateCloseToBMErrorMessage},
                    {"BasePlateDimesionErrorMessage", LocalizedText.BasePlateDimesionErrorMessage},
                    {"BasePlateAngleErrorMessage", LocalizedText.BasePlateAngleErrorMessage},
                    {"ErrormessagefromFEA", LocalizedText.ErrormessagefromFEA},
                    { "StressAnalayzeErrorMessage", LocalizedText.StressAnalayzeErrorMessage },
                    { "PIRLapSpliceValidateAtrErrorMessage1", LocalizedText.PIRLapSpliceValidateAtrErrorMessage1 },
                    { "PIRLapSpliceValidateStrErrorMessage1", LocalizedText.PIRLapSpliceValidateStrErrorMessage1 },
                    { "PIRLapSpliceValidateNtrErrorMessage1", LocalizedText.PIRLapSpliceValidateNtrErrorMessage1 },
                    { "AnchorTypewithBasePlateError", LocalizedText.AnchorTypewithBasePlateError },
                    { "BaseMaterialConcreteCompressiveStrength", LocalizedText.BaseMaterialConcreteCompressiveStrength },
                    { "ValidateStrengthMessageForRectangularSlab", LocalizedText.ValidateStrengthMessageForRectangularSlab},
                    { "MasonryFixtureThicknessErrorMessage", LocalizedText.MasonryFixtureThicknessErrorMessage},
                    {"MasonryTempServiceRangeErrorMessage", LocalizedText.MasonryTempServiceRangeErrorMessage},
                    {"MasonryTempServiceRangeLimitErrorMessage", LocalizedText.MasonryTempServiceRangeLimitErrorMessage},
                    {"MasonryEccentricityXErrorMessage", LocalizedText.MasonryEccentricityXErrorMessage},
                    {"MasonryEccentricityYErrorMessage", LocalizedText.MasonryEccentricityYErrorMessage},
                    { "ProfileToAttachment3DComponentsErrorMessage", LocalizedText.ProfileToAttachment3DComponentsErrorMessage },
                    { "RodToMaterial3DComponentErrorMessage", LocalizedText.RodToMaterial3DComponentErrorMessage },
                    { "AnchorToAttachment3DComponentsErrorMessage", LocalizedText.AnchorToAttachment3DComponentsErrorMessage },
                    { "FixtureExtendsToWallErrorMessage", LocalizedText.FixtureExtendsToWallErrorMessage },
                    { "AnchorToLedger3DComponentsErrorMessage", LocalizedText.AnchorToLedger3DComponentsErrorMessage },
                    { "AnchorOnFixrureOrWallErrorMessage", LocalizedText.AnchorOnFixrureOrWallErrorMessage }
            };
        #endregion
        #region constructor
        /// <summary>
        /// Works in two phases. The panel visibilities are assigned before the try block, so they
        /// hold even if the later setup fails. Everything else runs inside the try block in a fixed
        /// order. If any step throws, the steps after it are skipped, and the properties they would
        /// have set keep their earlier values. The exception is logged and not rethrown, so a
        /// caller cannot tell from the constructor alone that setup stopped part way.
        /// </summary>
        public PrintProjectReportViewModel(IApplicationLogger logger) : base(logger)
        {
            // The dialog opens on the project summary panel. This line and the three after it
            // leave exactly one of the four panels visible. Collapsed also removes a panel from
            // layout, which Hidden would not.
            ProjectSummaryPanelVisibility = Visibility.Visible;
            ProjectDesignPanelVisibility = Visibility.Collapsed;
            CoverPagePanelVisibility = Visibility.Collapsed;          
            // The processing panel starts collapsed, so no progress area shows before any report
            // work is started.
            ProcessingPanelVisibility = Visibility.Collapsed;
            // Everything from here to the end of the constructor can fail as one unit. The catch
            // below logs the error instead of letting it escape from construction.
            try
            {
                // Records the selected design preset as structured context next to the message.
                // This makes a later failure in the same setup easier to match with the preset
                // that was active at the time.
                Logger.DebugAsync("Initializing PrintProjectReport view model", new Dictionary<string, object>() { ["DesignPreset"] = Globals.Default.SelectedDesignPreset });

                // Runs before the report folder is checked and before any collection is created.
                // If it throws, none of the setup below runs: the collections stay unassigned and
                // the section flags are not set to true.
                InitializeCommands();
                // Directory.Exists returns false both for a missing folder and for a null, empty
                // or malformed path. In the malformed case, the next call is the one that throws,
                // and the catch below logs it.
                if (!Directory.Exists(ReportPath))
                {
                    // CreateDirectory also creates any missing parent folders along the path. So a
                    // path two levels below an existing folder is created in one call. A failure
                    // here, such as a null path or denied access, skips every assignment after it
                    // in this try block.
                    Directory.CreateDirectory(ReportPath);
                }

                // By default the full summary report is selected, together with all four section
                // check boxes below it. A user who opens the dialog and prints at once therefore
                // gets every section.
                IsFullSummaryReport = true;
                // The project data summary section starts ticked.
                IsChkProjectDataSummary = true;
                // The geometry and load information section starts ticked.
                IsChkGeometryAndLoadInformation = true;
                // The detailed results section starts ticked.
                IsChkDetailedResults = true;
                // The FEA results section starts ticked. It is the last of the four section flags
                // set to true here.
                IsChkFEAResults = true;

                // The header text comes from the localized resources, so it follows the culture
                // active when the view model is built.
                LabelHeader = LocalizedText.PrintProjectHeader;
                // Created empty here. It is a separate instance from the display collection on the
                // next line, so adding an item to one does not add it to the other.
                ProjectSummaryDetails = new ObservableCollection<PrintProject>();
                // Its own ObservableCollection, so bindings to it get change notices for additions
                // and removals independently of the collection above.
                DisplayProjectSummaryDetails = new ObservableCollection<PrintProject>();
                // Replaced with a new, empty collection before the loop below adds its five rows.
                // This means the rows always start from an empty list.
                AnchorDesigns = new ObservableCollection<AnchorDesign>();
                // Replaced with a new, empty collection before the second loop adds its five rows.
                ProductSpecifications = new ObservableCollection<ProductSpecification>();
                // A plain List rather than an ObservableCollection. Adding file names to it raises
                // no collection-change notification, so a view bound to it does not refresh on its
                // own.
                FileContainingErrors = new List<string>();

                // Runs for i = 0 through 4, adding exactly five design rows in index order.
                for (int i = 0; i < 5; i++)
                {
                    // For i = 0 this gives Design "Design Name 0 / Design Type", DesignCount "1"
                    // and PageNumber "0 - 3". For i = 4 it gives "Design Name 4 / Design Type",
                    // "5" and "4 - 7". DesignCount is one-based while the name stays zero-based,
                    // and each page range spans the index plus three.
                    AnchorDesign anchorDesign = new AnchorDesign() { Design = $"Design Name {i} / Design Type", DesignCount = $"{i + 1}", PageNumber = $"{i} - {i + 3}" };
                    // Each Add raises a change notice on the observable collection, so a bound
                    // list shows all five rows in the order they were added.
                    AnchorDesigns.Add(anchorDesign);
                }

                // Also runs for i = 0 through 4, adding exactly five product specification rows.
                for (int i = 0; i < 5; i++)
                {
                    // Every row gets the same SKU literal and the same "QTY D1" text for both
                    // Description and ProjectTotal. Only Specification changes, numbered from one:
                    // i = 0 gives "Product 1 Specification Text", and i = 4 gives "Product 5
                    // Specification Text".
                    ProductSpecification productSpecification = new ProductSpecification() { SKU = "PFM123456", Specification = $"Product {i + 1} Specification Text", Description = $"QTY D1", ProjectTotal = "QTY D1" };
                    // Added in index order, so the five rows appear as Product 1 through Product
                    // 5.
                    ProductSpecifications.Add(productSpecification);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The message names the constructor so the log entry can be traced to it. The
                // exception is not rethrown, so construction finishes normally. The panel
                // visibilities set before the try block stay as they are, and any property whose
                // assignment came after the failing step keeps its earlier value.
                Logger.ErrorAsync("Error while executing function PrintProjectReportViewModel()", ex, null);
            }
        }
    }
}
