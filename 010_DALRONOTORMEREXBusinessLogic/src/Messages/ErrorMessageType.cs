namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    /// <summary>
    /// The kind of message a validation or calculation sends to the warnings panel.
    /// </summary>
    public enum ErrorMessageType
    {
        Error,
        Warning,
        Validation,
        Validations,
        GlobalError,
        ErrorsAndWarnings,
        BasePlateSelectionError,
        CBPCalculation,
        GeomatricCondition,
        GeometricsErrorMessage,
        INSTALLATION,
        InstallationCondition,
        LoadCondition,
        PIR,
        PIRError,
        PIRStarterBar,
        Single
    }
}
