/*
 * Holds shared calculation helpers and the messages that frame a calculation run. It exposes a
 * lazily resolved shared instance, an angle-based comparer for 3D points and a polygon area
 * routine over base plate points. It also sends start and completion flags through the default
 * messenger. Creating an instance sends a reset message, so resolving the shared instance through
 * the service locator also notifies reset listeners. Exceptions in the comparer are logged through
 * the logger resolved at construction and are not rethrown.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS
{
    public class Calculations_CEN_AS
    {
        /// <summary>
        /// Used as the payload of the reset message that the constructor sends.
        /// </summary>
        public RectangularSlabBusinessObject _rectangularSlabBusinessObject;
        #region Singleton Instance
        private static readonly object _lockObject = new object();
        private static Calculations_CEN_AS _calculations = null;
        /// <summary>
        /// Resolves the object from the service locator on first read and caches it in a static
        /// field, so every instance returns the same cached object.
        /// </summary>
        public Calculations_CEN_AS Instance
        {
            get
            {
                if (_calculations == null)
                {
                    // The second null check inside the lock keeps two threads that both saw null
                    // from resolving the object twice.
                    lock (_lockObject)
                    {
                        if (_calculations == null)
                        {
                            _calculations = ServiceLocator.GetRequiredService<Calculations_CEN_AS>();
                        }
                    }
                }
                return _calculations;
            }
            set
            {
                // The assigned value is ignored; any assignment only clears the cache, so the next
                // read resolves a fresh object from the service locator.
                _calculations = null;
            }
        }
        #endregion Singleton Instance

        private IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public Calculations_CEN_AS()
        {
            // The field has no initializer and is not assigned before this line, so listeners on
            // this token receive its default null as the payload.
            Messenger.Default.Send(_rectangularSlabBusinessObject, "ResetCalculations");
        }

        /// <summary>
        /// Has the shape of a Comparison delegate and orders points by polar angle about
        /// Point3D.Origin. For example, A=(1,0) gives angle 0 and B=(0,1) gives π/2, so the result
        /// is -1.
        /// </summary>
        public int SortNodesAntiClockwise(devDept.Geometry.Point3D A, devDept.Geometry.Point3D B)
        {
            try
            {
                // Atan2 returns values in (-π, π], so the order starts just after the negative X
                // axis and runs anticlockwise. Distance from the origin is ignored.
                double angleA = Math.Atan2(A.Y - devDept.Geometry.Point3D.Origin.Y, A.X - devDept.Geometry.Point3D.Origin.X);
                double angleB = Math.Atan2(B.Y - devDept.Geometry.Point3D.Origin.Y, B.X - devDept.Geometry.Point3D.Origin.X);

                // If A is 'smaller' than B, then A should occur first, 
                // and vice versa.
                if (angleA < angleB)
                {
                    return -1;
                }
                else if (angleA > angleB)
                {
                    return 1;
                }

                // Angles are the same when A and B are on the same radial line.
                return 0;
            }
            catch (System.Exception ex)
            {
                applicationLogger.ErrorAsync("Exception in function SortNodesAntiClockwise: ", ex);
                // A failed comparison is reported as equal, so sorting continues instead of
                // stopping.
                return 0;
            }
        }

        /// <summary>
        /// Sums signed trapezoids under each edge from point i to point i+1. An anticlockwise
        /// outline gives a positive area and a clockwise outline gives a negative one. An empty
        /// list returns 0.
        /// </summary>
        private double Area_Calculator(ObservableCollection<BasePlatePoint> basePlatePoints)
        {
            double area = 0;
            double tempX, tempY;
            double dx, dy;
            for (int counter = 0; counter < basePlatePoints.Count; counter++)
            {
                tempX = basePlatePoints[counter].PointX;
                tempY = basePlatePoints[counter].PointY;
                // The last point is paired with itself and adds nothing, so the outline is closed
                // only if the list ends with a copy of the first point.
                if (counter == basePlatePoints.Count - 1)
                {
                    dx = basePlatePoints[counter].PointX;
                    dy = basePlatePoints[counter].PointY;
                }
                else
                {
                    dx = basePlatePoints[counter + 1].PointX;
                    dy = basePlatePoints[counter + 1].PointY;
                }
                // The expression reduces to -(x2-x1)(y1+y2)/2. For the square
                // (0,0),(1,0),(1,1),(0,1),(0,0), only the edge (1,1)→(0,1) adds anything, giving
                // -(-1)(2)/2 = 1.
                area = area + (-1 * (dx - tempX) * tempY) + ((-1.0 / 2) * (dx - tempX) * (dy - tempY));
            }
            return area;
        }

        //Send EndCalculations trigger to Report Preview Button
        public void CalculationsTriggered(bool canReportPreviewClose)
        {
            Messenger.Default.Send(canReportPreviewClose, "CalculationsCompleted");
        }
        /// <summary>
        /// Callers that pass no argument announce a start; passing false sends false on the same
        /// token.
        /// </summary>
        public void CalculationsStartTrigger(bool calcStarted = true)
        {
            Messenger.Default.Send(calcStarted, "CalculationsStarted");
        }


    }
}
