namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Positions of the buttons in the CMU wall layout's toolbar, in the order
    /// AddCustomToolBarButtons builds it: four built-in buttons (the second hidden), the custom
    /// view buttons, then the QA-only visibility toggles and the camera toggle. Outside QA the
    /// visibility toggles are not added and the camera toggle takes their first place.
    /// </summary>
    public enum ButtonsList
    {
        HomeView = 0,
        Pan = 2,
        ZoomFit = 3,
        Transparent = 4,
        TransparentView = 4,
        FrontEdgeView = 5,
        LeftEdgeView = 6,
        RightEdgeView = 7,
        TopEdgeView = 8,
        ToggleConcreteBlocksVisibility = 9,
        ToggleCameraType = 10,
        ToggleMasonryVisibility = 10,
        ToggleGroutingVisibility = 11,
        ToggleJointsVisibility = 12,
    }
}
