namespace DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel
{
    /// <summary>
    /// The PIR 2D picture's data: the geometry of the active post-installed rebar design, sent by
    /// ProjectInputInformation after each calculation and drawn as dimension texts by PIR_Layout.
    /// </summary>
    public class PIR_LayoutViewModel
    {
        public double BMEndCover { get; set; }
        public double PIBEdgeDistance { get; set; }
        public double PIBSpacing { get; set; }
        public double PIBSpacingPIToCI { get; set; }
        public double CIPBEdgeDistance { get; set; }
        public double CIPBSpacing { get; set; }
        public double Str { get; set; }
        public double Thickness { get; set; }
        public double WallWidth { get; set; }
        public double SpacingX { get; set; }
        public double SpacingY { get; set; }
        public string DrillingLength { get; set; }
        public string DevelopmentLength { get; set; }
        public string PIRNominalDiameter { get; set; }
        public string CIPNominalDiameter { get; set; }
        public string StbnominalDiameter { get; set; }
        public string SheardowelsnominalDiameter { get; set; }
        public string SpfwnominalDiameter { get; set; }
        public string StwnominalDiameter { get; set; }
    }
}
