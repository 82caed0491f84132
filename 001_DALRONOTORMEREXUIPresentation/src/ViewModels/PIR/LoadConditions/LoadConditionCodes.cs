namespace DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.LoadConditions
{
    /// <summary>
    /// Load conditions (LoadCondition values of the design method) the special moment frame and
    /// special structural wall screens offer: wind, seismic, dead/live and total factored loads.
    /// </summary>
    public enum LoadConditions1 { LRFD_WIND = 1, LRFD_EQ = 2, LRFD_LD = 3, LRFD_TOTAL = 4 }

    /// <summary>Design class 1 values; the first one is the screens' fallback.</summary>
    public enum DesignClass1s { I_Buildings1 = 1 }
}
