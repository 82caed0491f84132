/*
 * Gives the axis-aligned bounding box of a closed outline, where each extreme is recomputed by
 * scanning Outline on every read.
 */
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    public class Boundry
    {
        public Length XMax => Outline.Max(p => p.X);

        public Length XMin => Outline.Min(P=>P.X);
     
        public Length YMax => Outline.Max(p=>p.Y);
        
        public Length YMin => Outline.Min(P=> P.Y);

        /// <summary>
        /// The default is a square two light-years wide. An empty list makes every extreme throw.
        /// </summary>
        public List<PointXY> Outline { get; set; } = [new(Length.FromLightYears(-1), Length.FromLightYears(-1)),
            new(Length.FromLightYears(-1), Length.FromLightYears(1)),
            new(Length.FromLightYears(1), Length.FromLightYears(1)),
            new(Length.FromLightYears(1), Length.FromLightYears(-1))];

    }
}
