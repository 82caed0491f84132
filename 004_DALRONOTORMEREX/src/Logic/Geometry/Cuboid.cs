/*
 * Groups three UnitsNet lengths as a box's height, depth and length.
 */
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    public struct Cuboid
    {
        public Length Height { get; set; }
        public Length Depth { get; set; }
        public Length Length { get; set; }
    }
}
