namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP
{
    // Lookup codes the concrete base plate (rectangular slab) screens compare with. Codes that
    // Lookups.db does not list are negative, so they never match a value it stores.

    /// <summary>Anchor pattern types (PatternType values): one anchor, and the custom layout.</summary>
    public enum PatternTypeValue { Type1 = 1, Custom = -1 }

    public static class EnumHelper
    {
        /// <summary>Profile types (ProfileType values); 1 is "No profile".</summary>
        public enum ProfileTypes { None = 1 }
    }

    /// <summary>Anchor status of the products shown in the gallery only, with no anchor force.</summary>
    public enum AnchorProductStatues { Display = 4 }

    /// <summary>Globals.DesignType numbers; 1 is the post-installed rebar (concrete to concrete) type.</summary>
    public static class DesignTypes
    {
        public const int CONCRETE_OVER_CONCRETE = 1;
    }
}
