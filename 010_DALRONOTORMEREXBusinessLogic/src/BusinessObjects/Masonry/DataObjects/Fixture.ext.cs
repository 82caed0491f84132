/*
 * Fills in the plate's derived values from its outline: ComputeProperties rules out non-plates,
 * then runs area, centroid and slotting in that order, since the centroid divides by the Area just
 * stored.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    public partial class Fixture
    {

        public void ComputeProperties()
        {

            // Shape 1 or fewer than 3 points means no plate: the flags are cleared, Area is 0 and
            // Centroid is the origin, so both eccentricities read 0.
            if (Shape == 1 || Coordinates.Count < 3)
            {
                HasFixture = false;
                HasStandoff = false;
                Area = 0;
                Centroid = new PointXY(0, 0);
                return;
            }
            HasFixture = true;
            HasStandoff = Standoff == 1 ? false : true;
            ComputeArea();
            ComputeAreaCentroid();
            ComputeSlotting();  
        }
        /// <summary>
        /// Signed shoelace area over pairs (i, i+1) only, so the closing edge counts only if the
        /// last point repeats the first: (0,0),(2,0),(2,2),(0,2),(0,0) adds 0+2+2+0 = 4, and the
        /// same square listed clockwise gives -4.
        /// </summary>
        public void ComputeArea()
        {
            Area = 0;
            // Loop through the points
            for (int i = 0; i < Coordinates.Count - 1; i++)
            {
                double x1 = Coordinates[i].X;
                double y1 = Coordinates[i].Y;
                double x2 = Coordinates[i + 1].X;
                double y2 = Coordinates[i + 1].Y;
                // Compute the area enclosed by this segment and add it to the total
                Area += 0.5 * (x1 * y2 - y1 * x2);
            }
        }
        private void ComputeAreaCentroid()
        {
            double sumX = 0;
            double sumY = 0;
            for (int i = 0; i < Coordinates.Count - 1; i++)
            {
                double cross = (Coordinates[i].X * Coordinates[i + 1].Y) - (Coordinates[i + 1].X * Coordinates[i].Y);
                sumX += (Coordinates[i].X + Coordinates[i + 1].X) * cross;
                sumY += (Coordinates[i].Y + Coordinates[i + 1].Y) * cross;
            }
            if (Area == 0)
                Centroid = new PointXY(0, 0);
            else
            {
                // For that square the cross terms are 0, 4, 4, 0, giving sumX = sumY = 24 and 24 /
                // (6 × 4) = 1 on each axis; the sign of Area cancels that of the sums.
                double centroidX = Math.Round((sumX / (6.0 * Area)), 3);
                double centroidY = Math.Round((sumY / (6.0 * Area)), 3);
                Centroid = new PointXY(centroidX, centroidY);
            }
        }


        public void ComputeSlotting()
        {
            var slotting = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new
            {
                slotX = points.m_bIsSlottAlongX,
                slotY = points.m_bIsSlottAlongY,
            }).ToList();

            // One X and one Y flag per anchor point, in the order of the global anchor-point list.
            SlottingX = slotting.Select(a=>a.slotX).ToList();
            SlottingY = slotting.Select(a=>a.slotY).ToList();
        }
    }
}
