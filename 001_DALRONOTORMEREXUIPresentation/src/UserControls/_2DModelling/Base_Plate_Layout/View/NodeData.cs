namespace DALRONO.TORMEREX.UIPresentation.UserControls._2DModelling.Base_Plate_Layout.View
{
    /// <summary>
    /// A row of the plate layout's node grid: the node number and its coordinates as shown.
    /// </summary>
    public class NodeData
    {
        public NodeData()
        {
        }

        public NodeData(string sNo, string sX, string sY)
        {
            No = sNo;
            X = sX;
            Y = sY;
        }

        public string No { get; set; }

        public string X { get; set; }

        public string Y { get; set; }
    }
}
