namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// The rebar type an insert selector shows (its RebarType property); the selectors keep it and
    /// raise its change only.
    /// </summary>
    public class PIRTypes
    {
    }
}
