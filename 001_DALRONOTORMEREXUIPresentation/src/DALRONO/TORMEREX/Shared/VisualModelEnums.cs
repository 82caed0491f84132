namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The CMU wall input whose change the wall layout is told of. The construction screen tells
    /// the layout of UpdateCMUWall up to FixtureEdgeXM always, of the rest only while the 3D model
    /// is triggered (userControlCMUWallConstructionViewModel.OnSourceUpdate): the order matters.
    /// </summary>
    public enum MasonryProperties
    {
        All,
        UpdateCMUWall,
        AnchorRotationPattern,
        AnchorRotationvalue,
        FixtureEdgeXMinus,
        FixtureEdgeXMinusValue,
        FixtureEdgeXPlus,
        FixtureEdgeXPlusValue,
        FixtureEdgeYMinus,
        FixtureEdgeYMinusValue,
        FixtureEdgeYPlus,
        FixtureEdgeYPlusValue,
        FixtureHeight,
        FixtureThickness,
        FixtureWidth,
        ForceXAxis,
        ForceYAxis,
        ForceYAxisLinear,
        ForceZAxis,
        Hnom,
        IsMasonryGrouting,
        MomentXAxis,
        MomentYAxis,
        MomentZAxis,
        Physical,
        ProfileEccentrictyX,
        ProfileEccentrictyY,
        ProfileMemberProperty,
        ProfileRotation,
        ProfileTypeProperty,
        Rotationvalue,
        SelectedFixedtureType,
        SelectedFixtureLocation,
        SelectedFixtureType,
        SelectedLayoutPattern,
        SelectedLayoutPatternType,
        SelectedLedgerOrientation,
        SelectedLedgerSize,
        SelectedLoadcombination,
        SelectedMasonryStructure,
        SelectedMasonryUnitForm,
        SelectedMasonryUnitSize,
        FixtureEdgeXM,
        FixtureEdgeXP,
        FixtureEdgeYM,
        FixtureEdgeYP,
        EccentricityX,
        EccentricityY,
    }

    /// <summary>
    /// The kind of plate outline the 2D plate layout draws.
    /// </summary>
    public enum eLayoutType
    {
        CIRCULAR,
        General,
        NORMAL_LAYOUT,
        PolygonPlate,
        e3DLayout,
    }

    /// <summary>
    /// The 2D layout editor (plate or anchor holes) that sent its data back to a design module.
    /// The names the senders and the receivers use for one editor share its value: the plate
    /// editor, the anchor-hole editor of the slab and CMU wall screens, and the anchor-hole editor
    /// of the base-mounted screen.
    /// </summary>
    public enum eActive2DModule
    {
        BasePlate,
        BasePlateLayout = BasePlate,
        BasePlateModule = BasePlate,
        ModuleBasePlate = BasePlate,
        Plate = BasePlate,
        TSP,
        Anchor = TSP,
        MasonryAnchorLayout = TSP,
        ModuleAnchor = TSP,
        BME,
        AnchorLayoutModule = BME,
        SRFrame = BME,
    }

    /// <summary>
    /// What a click in the 2D layout editors does at the moment.
    /// </summary>
    public enum eCommandState
    {
        Add,
        AddHole,
        CREATEPLATE,
        DELETE_POINT,
        Delete,
        ESDLayout,
        EditHole,
        MODIFYGEOMETRY,
        Move,
        NONE,
        NOSTATE,
        NodeDeletionMode,
        None,
        csAddNode,
        csDeleteNode,
        csMoveNode,
        csNone,
        eIdle_AnchorMove,
        eIdle_DropAnchor,
        eNone,
    }

    /// <summary>
    /// The predefined anchor hole pattern of the 2D hole layout.
    /// </summary>
    public enum ePredefinedLayoutType
    {
        AnchorMatrixPattern,
        CircularPattern,
        ExcludeCorners,
        MatrixPattern,
        None,
        Shell,
    }

    /// <summary>
    /// The design mode the 2D layout viewports are put in (SetDesignMode); no mode is read yet.
    /// </summary>
    public enum eDesignMode
    {
    }
}
