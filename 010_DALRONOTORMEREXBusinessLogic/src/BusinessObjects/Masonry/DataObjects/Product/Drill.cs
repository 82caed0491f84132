/*
 * Holds drilling data for an installation: a method id, size, length, depth and diameter. A copy
 * constructor copies all five values.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Product
{
    [Serializable]
    public class Drill
    {
        public Drill()
        { }

        //copy constructor
        public Drill(Drill source)
        {
            // A null source throws ArgumentNullException. All fields are value types, so the copy
            // is independent of the source.
            if (source == null)
                throw new ArgumentNullException("source");
                
            this.MethodId = source.MethodId;
            this.Size = source.Size;
            this.Length = source.Length;
            this.Depth = source.Depth;
            this.Diameter = source.Diameter;
            
        }
        public int MethodId { get; set; }
        public double Size { get; set; }
        public int Length { get; set; }
        public double Depth { get; set; }
        public double Diameter { get; set; }
    }
}
