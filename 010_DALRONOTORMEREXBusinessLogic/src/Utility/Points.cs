namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using DALRONO.TORMEREX.Shared;

    /// <summary>
    /// Class to Assist Points
    /// </summary>
    public static class Points
    {
        /// <summary>
        /// Gets the specified Rows.
        /// </summary>
        /// <param name="Rows">The Rows.</param>
        /// <param name="Cols">The Cols.</param>
        /// <param name="Spx">The Spx.</param>
        /// <param name="Spy">The Spy.</param>
        /// <param name="Shell">if set to <c>true</c> [shell].</param>
        /// <returns>
        /// the specified Rows.
        /// </returns>
        public static List<PointF> Get(int Rows, int Cols, double Spx, double Spy, bool Shell = false, bool Corners = true)
        {
            List<PointF> arResults = new List<PointF>();
            // Centres the grid on the origin. For example, Cols=3 with Spx=2 starts X at -2,
            // giving -2, 0, 2.
            double rStartX = -(Cols - 1) * Spx / 2, rStartY = -(Rows - 1) * Spy / 2;
            double rMoveX = 0, rMoveY = 0;
            // A perimeter without corners is rejected only when both sides are under 3. A 2×5 grid
            // passes and yields only the inner points of its two long rows.
            if (Shell && !Corners && Rows < 3 && Cols < 3)
            {
                throw new Exception("Invalid Input Geometry");
            }

            if (Shell && !Corners)
            {
                for (var row = 0; row < Rows; row++)
                {
                    for (var col = 0; col < Cols; col++)
                    {
                        // Rows advance along X and columns along Y, so Spx spaces the rows and Spy
                        // spaces the columns.
                        bool isOnShell = row == 0 || row == Rows - 1 || col == 0 || col == Cols - 1;
                        bool isCorner = (row == 0 && col == 0)
                            || (row == 0 && col == Cols - 1)
                            || (row == Rows - 1 && col == 0)
                            || (row == Rows - 1 && col == Cols - 1);

                        if (isOnShell && !isCorner)
                        {
                            double rX = rStartX + rMoveX, rY = rStartY + rMoveY;
                            PointF p = new PointF((float)rX, (float)rY);
                            arResults.Add(p);
                        }

                        // The Y offset advances for every column, including skipped points, so the
                        // remaining points keep their grid positions.
                        rMoveY += Spy;
                    }

                    rMoveX += Spx;
                    rMoveY = 0;
                }
            }
            else if (Shell)
            {
                for (var row = 0; row < Rows; row++)
                {
                    for (var col = 0; col < Cols; col++)
                    {
                        if (row == 0 || row == Rows - 1 || col == 0 || col == Cols - 1)
                        {
                            double rX = rStartX + rMoveX, rY = rStartY + rMoveY;
                            PointF p = new PointF((float)rX, (float)rY);
                            arResults.Add(p);
                        }

                        rMoveY += Spy;
                    }

                    rMoveX += Spx;
                    rMoveY = 0;
                }
            }
            else if (!Corners)
            {
                for (var row = 0; row < Rows; row++)
                {
                    for (var col = 0; col < Cols; col++)
                    {
                        bool isCorner = (row == 0 && col == 0)
                            || (row == 0 && col == Cols - 1)
                            || (row == Rows - 1 && col == 0)
                            || (row == Rows - 1 && col == Cols - 1);

                        if (!isCorner)
                        {
                            double rX = rStartX + rMoveX, rY = rStartY + rMoveY;
                            PointF p = new PointF((float)rX, (float)rY);
                            arResults.Add(p);
                        }

                        rMoveY += Spy;
                    }

                    rMoveX += Spx;
                    rMoveY = 0;
                }
            }
            else
            {
                for (var row = 0; row < Rows; row++)
                {
                    for (var col = 0; col < Cols; col++)
                    {
                        double rX = rStartX + rMoveX, rY = rStartY + rMoveY;
                        PointF p = new PointF((float)rX, (float)rY);
                        arResults.Add(p);
                        rMoveY += Spy;
                    }

                    rMoveX += Spx;
                    rMoveY = 0;
                }
            }

            return arResults;
        }

        /// <summary>
        /// Gets the specified file path.
        /// </summary>
        /// <param name="FilePath">The file path.</param>
        /// <returns>
        /// F.Path cordinates
        /// </returns>
        public static List<PointF> Get(string FilePath)
        {
            List<PointF> arResults = new List<PointF>();

            // Each line needs at least two values separated by commas or tabs. Parse uses the
            // current culture, so a comma decimal separator would clash with the comma delimiter.
            string[] txtLines = File.ReadAllLines(FilePath);
            char[] delimiterChars = { ',', '\t' };
            foreach (string txtLine in txtLines)
            {
                string[] txtValue = txtLine.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    float x = float.Parse(txtValue[0]);
                    float y = float.Parse(txtValue[1]);
                    PointF p = new PointF(x, y);
                    arResults.Add(p);
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine("Unable to parse '{0}'", txtLine);
                }
            }

            return arResults;
        }

        /// <summary>
        /// Gets the List of 72 points on the circle with the specified radius.
        /// </summary>
        /// <param name="Radius">The radius of the circle.</param>
        /// <returns>
        /// The List of 72 points on the circle.
        /// </returns>
        public static List<PointF> Get(double Radius)
        {
            return Generate(72, Radius);
        }

        /// <summary>
        /// Gets the NodeCount points of a Circle how Circumference passes through its Nodes.
        /// </summary>
        /// <param name="NodeCount">Int32 value how many Nodes to Create at Circumference.</param>
        /// <param name="SideLength">Float value of how long is the SideLength of the Circle Triangle.</param>
        /// <returns>List of Points on the Circle how Circumference passes throug those Nodes.</returns>
        public static List<PointF> Get(int NodeCount, double SideLength)
        {
            // Radius of a regular polygon from its side length is s / (2 sin(π/n)).
            // For a square with side 1 it gives 1/(2·0.707) ≈ 0.707.
            double rRadius = SideLength / (2 * Math.Sin(Math.PI / NodeCount));
            return Generate(NodeCount, rRadius);
        }

        /// <summary>
        /// Rotates the specified rotation points.
        /// </summary>
        /// <param name="CoordsOld">The coordinates old.</param>
        /// <param name="Radians">The radians.</param>
        /// <returns>
        /// points rotated
        /// </returns>
        public static List<PointF> Rotate(List<PointF> CoordsOld, double Radians)
        {
            List<PointF> arResults = new List<PointF>();
            // Rotates clockwise by Radians for positive angles, since x' = x cos + y sin.
            foreach (PointF point in CoordsOld)
            {
                var rX = (point.X * Math.Cos(Radians)) + (point.Y * Math.Sin(Radians));
                var rY = (point.Y * Math.Cos(Radians)) - (point.X * Math.Sin(Radians));
                PointF newPoint = new PointF((float)rX, (float)rY);
                arResults.Add(newPoint);
            }

            return arResults;
        }

        /// <summary>
        /// Translates to points to the specified Eccentricity X and Eccentricity Y.
        /// </summary>
        /// <param name="CoordsOld">The coordinates old points.</param>
        /// <param name="EccX">The Eccentricity X.</param>
        /// <param name="EccY">The Eccentricity Y.</param>
        /// <returns>
        /// points translated
        /// </returns>
        public static List<PointF> Translate(List<PointF> CoordsOld, double EccX = 0, double EccY = 0)
        {
            List<PointF> arResults = new List<PointF>();
            foreach (PointF point in CoordsOld)
            {
                PointF newPoint = new PointF((float)(point.X + EccX), (float)(point.Y + EccY));
                arResults.Add(newPoint);
            }

            return arResults;
        }

        /// <summary>
        /// Centroid of given points
        /// </summary>
        /// <param name="Coords">Points who needs the Centriod</param>
        /// <returns>Centroid Point</returns>
        public static PointF Centroid(List<PointF> Coords)
        {
            float rX = 0, rY = 0;
            foreach (PointF p in Coords)
            {
                rX += p.X;
                rY += p.Y;
            }

            // An empty list divides 0 by 0 and yields NaN coordinates instead of throwing.
            float rCenterX = rX / Coords.Count, rCenterY = rY / Coords.Count;

            return new PointF(rCenterX, rCenterY);
        }

        /// <summary>
        /// Determines whether the points lie on more than one row along the given axis
        /// </summary>
        /// <param name="Coords">Points to check</param>
        public static bool IsMultiRow(List<PointXY> Coords, TypesAxis XY)
        {
            // Throws for an empty list. Coordinates are compared for exact equality, so float
            // noise counts as a second row. An axis other than X or Y always returns false.
            double startingX = Coords[0].X, startingY = Coords[0].Y;

            foreach (PointXY point in Coords)
            {
                if (XY == TypesAxis.X)
                {
                    if (startingX == point.X)
                    {
                        continue;
                    }
                    else
                    {
                        return true; // more rows are there
                    }
                }
                else if (XY == TypesAxis.Y)
                {
                    if (startingY == point.Y)
                    {
                        continue;
                    }
                    else
                    {
                        return true; // more rows are there
                    }
                }
            }

            return false; // only one row exists
        }

        /// <summary>
        /// Gets the List of NodeCount points on the circle with the specified radius.
        /// </summary>
        /// <param name="NodeCount">Int32 value of NodeCount.</param>
        /// <param name="Radius">The radius of the circle.</param>
        /// <returns>
        /// The List of NodeCount points on the circle.
        /// </returns>
        private static List<PointF> Generate(int NodeCount, double Radius)
        {
            double theta = 0, coreX = 0, coreY = 0, x, y;
            List<PointF> arResult = new List<PointF>();
            // Starts half a step off the axis, at π/n, so for 4 nodes the points fall at 45°, 135°
            // and so on. This gives an edge rather than a vertex on the positive X axis.
            theta += Math.PI / NodeCount;
            for (var i = 0; i < NodeCount; i++)
            {
                x = coreX + (Radius * Math.Cos(theta));
                y = coreY + (Radius * Math.Sin(theta));
                theta += (2 * Math.PI) / NodeCount;
                PointF p = new PointF((float)x, (float)y);
                arResult.Add(p);
            }

            return arResult;
        }
    }
}
