namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    /// <summary>
    /// A row of the hole layout's grid: the hole number, its coordinates as shown and whether the
    /// hole is slotted.
    /// </summary>
    public class NodeData
    {
        public NodeData()
        {
        }

        public NodeData(string sNodeNum, string sXCoord, string sYCoord, bool bSlot)
        {
            nodeNum = sNodeNum;
            nodeXCoord = sXCoord;
            nodeYCoord = sYCoord;
            nodeSlot = bSlot;
        }

        public string nodeNum { get; set; }

        public string nodeXCoord { get; set; }

        public string nodeYCoord { get; set; }

        public bool nodeSlot { get; set; }
    }
}
