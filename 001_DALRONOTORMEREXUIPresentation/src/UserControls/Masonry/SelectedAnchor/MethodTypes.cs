namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.SelectedAnchor
{
    /// <summary>
    /// Design method values (Globals.SelectedDesignMethod.Value) the masonry anchor selector
    /// compares with. StrengthDesign is 38, the method whose gallery shows the ImageforTS picture,
    /// as the CBP selector compares it; Lookups.db lists no allowable-stress method, so
    /// ASDStressDesign matches none.
    /// </summary>
    public enum MethodTypes
    {
        StrengthDesign = 38,
        ASDStressDesign = -1
    }
}
