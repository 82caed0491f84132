/*
 * Holds anchor head dimensions as average, minimum and maximum values for flats, corners and
 * height, plus a head type and a bearing area. The copy constructor is what AnchorInsert uses to
 * clone its Head.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Product
{
    [Serializable]
    public class Head
    {
        public Head()
        { }

        //copy constructor
        public Head(Head source)
        {
            // A null source is rejected here, and AnchorInsert checks for a null Head before
            // calling this constructor. Every member is a double or a string, so the copy shares
            // no mutable state with the source.
            if (source == null)
                throw new ArgumentNullException("source");
                
            this.Type = source.Type;
            this.FlatsAvg = source.FlatsAvg; 
            this.FlatsMax = source.FlatsMax;
            this.FlatsMin = source.FlatsMin; 
            this.CornersAvg = source.CornersAvg; 
            this.CornersMin = source.CornersMin; 
            this.CornersMax= source.CornersMax;
            this.HeightAvg = source.HeightAvg;
            this.HeightMin = source.HeightMin; 
            this.HeightMax = source.HeightMax; 
            this.AreaBearing = source.AreaBearing;
            
        }
        public string Type { get; set; }
        public double FlatsAvg { get; set; }
        public double FlatsMin { get; set; }
        public double FlatsMax { get; set; }
        public double CornersAvg { get; set; }
        public double CornersMin { get; set; }
        public double CornersMax { get; set; }
        public double HeightAvg { get; set; }
        public double HeightMin { get; set; }
        public double HeightMax { get; set; }
        public double AreaBearing { get; set; }
    }
}
