/*
 * Holds a thread's Type string and a float TPI value, and is shared by reference when an
 * AnchorInsert is copied.
 */
using System;
using UnitsNet;
using UnitsNet.Units;
using Quantity = UnitsNet.Quantity;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Product
{
    [Serializable]
    public class Thread
    {
        public string Type { get; set; }
        public float TPI { get; set; }
    }
}
