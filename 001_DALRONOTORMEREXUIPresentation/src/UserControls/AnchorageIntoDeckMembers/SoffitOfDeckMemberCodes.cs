namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember
{
    // Lookup codes the soffit-of-deck-member screens compare with. Codes that Lookups.db does not
    // list for this module are negative, so they never match a value it stores.

    /// <summary>Tension seismic conditions of the bridge-deck design methods (SeismicConditionsN values).</summary>
    public enum SeismicConditionNAmericanDepthReduced { ShearKeyCheckForStrongestPossibleEarthquake = -1, ShearKeyCheckForDurabilityLimitState = -2 }

    public enum SeismicConditionNAmericanVariableDepthCIP { ShearKeyCheckForStrongestPossibleEarthquake = -3 }

    public enum SeismicConditionNAmericanVariableDepthPRE { ShearKeyCheckForStrongestPossibleEarthquake = -4 }

    public enum SeismicConditionNTxDOTDepthReduced { ShearKeyCheckForStrongestPossibleEarthquake = -5 }

    public enum SeismicConditionNTxDOTVariableDepthPRESTRESSED { ShearKeyCheckForStrongestPossibleEarthquake = -6 }

    /// <summary>Shear seismic conditions of the bridge-deck design methods (SeismicConditionsV values).</summary>
    public enum SeismicConditionVAmericanDepthReduced { ShearKeyCheckForStrongestPossibleEarthquake = -1 }

    public enum SeismicConditionVAmericanVariableDepthCIP { ShearKeyCheckForStrongestPossibleEarthquake = -3 }

    public enum SeismicConditionVTxDOTDepthReduced { ShearKeyCheckForStrongestPossibleEarthquake = -5 }

    public enum SeismicConditionVTxDOTVariableDepthPRESTRESSED { ShearKeyCheckForStrongestPossibleEarthquake = -6 }

    /// <summary>Load combination the actions panel falls back to.</summary>
    public enum DesignCodes { FivePercent50Year = -1 }

    // Installation defaults: normal-weight concrete, the first spacing choices, hammer drilling and
    // overhead drilling into the soffit.
    public enum BaseMaterial { Concrete = 1 }

    public enum TensionSpacing { Staggered = 1 }

    public enum ShearSpacing { Single = 1 }

    public enum MethodType { InchLb = 1 }

    public enum DirectionType { Towards = 2 }
}
