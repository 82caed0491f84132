namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// How the plate layout editor joins a new node to the outline.
    /// </summary>
    public enum eNodeDrawMode
    {
        Polygon,
        LastNodeToClosestAnchor,
        NearestNodeToClosestAnchor,
        DrawBetweenNearestNode,
        DrawBetweenLastNode
    }

    /// <summary>
    /// The direction slotted anchor holes run in.
    /// </summary>
    public enum eSlotDirection
    {
        ParallelToX,
        ParallelToY,
        AlongX = ParallelToX,
        AlongY = ParallelToY,
        XAxis = ParallelToX,
        YAxis = ParallelToY
    }
}
