namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// What a text box input behaviour lets the user type: the modes TextBoxInputBehavior,
    /// ProfileTextBoxInputBehavior and the centroid behaviours switch on.
    /// </summary>
    public enum TextBoxInputMode { None, DecimalInput, DigitInput, NegativeInput, LimitedDecimalInput }

    public enum ProfileTextBoxInputMode { None, DecimalInput, DigitInput, NegativeInput, LocationX, LocationY }

    public enum CentroidTextBoxInputMode { None, DecimalInput, DigitInput, NegativeInput, CGx, CGy, CGz, EquipmentLength, EquipmentWidth, EquipmentHeight, EquipmentDiameter }

    public enum CentroidButtonEditTextBoxInputMode { None, DigitInput, NegativeInput, Centroid }
}
