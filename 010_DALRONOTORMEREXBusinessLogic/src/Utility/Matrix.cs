namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    using System;
    using Logging;

    /// <summary>
    /// Class to Help Matrix Operations
    /// </summary>
    public static class Matrix
    {
        /// <summary>
        /// Gets the Determinant value of the given matrix
        /// </summary>
        /// <param name="matrix">2D double matrix</param>
        /// <returns>returns the Determinant</returns>
        public static double Determinant(double[,] matrix)
        {
            // Returns null when a pivot is effectively zero, and the determinant is then reported
            // as exactly 0.
            var lum = Decompose(matrix, out var d, out int toggle);
            if (lum == null)
            {
                return 0.0;
            }

            // toggle is +1 or -1 depending on the number of row swaps. The determinant is toggle
            // times the product of the U diagonal, for example swaps=1 with diagonal 2,3 gives -6.
            double result = toggle;
            for (int i = 0; i < lum.GetLength(0); ++i)
            {
                result *= lum[i, i];
            }

            return result;
        }

        /// <summary>
        /// Decomposes the given matrix
        /// </summary>
        /// <param name="matrix">2D double matrix</param>
        /// <param name="perm">The permutation</param>
        /// <param name="toggle">The toggle</param>
        /// <returns>Decompose the given matrix</returns>
        private static double[,] Decompose(double[,] matrix, out int[] perm, out int toggle)
        {
            // Throws for non-square input instead of returning 0.
            int Rows = matrix.GetLength(0);
            int Cols = matrix.GetLength(1);
            if (Rows != Cols)
            {
                throw new Exception("Attempt to MatrixDecompose a non-square mattrix");
            }

            // Works on a copy so the caller's matrix is left unchanged.
            double[,] result = Duplicate(matrix);

            perm = new int[Rows];
            for (int i = 0; i < Rows; ++i)
            {
                perm[i] = i;
            }

            toggle = 1;
            for (int j = 0; j < Rows - 1; j++)
            {
                // Partial pivoting: the row with the largest absolute value in column j becomes
                // the pivot, which limits round-off growth.
                var colMax = Math.Abs(result[j, j]);
                var pRow = j;
                for (int i = j + 1; i < Rows; i++)
                {
                    if (Math.Abs(result[i, j]) > colMax)
                    {
                        colMax = Math.Abs(result[i, j]);
                        pRow = i;
                    }
                }

                if (pRow != j)
                {
                    var rowPtr = new double[result.GetLength(1)];
                    for (int i = 0; i < result.GetLength(1); i++)
                    {
                        rowPtr[i] = result[pRow, i];
                    }

                    for (int i = 0; i < result.GetLength(1); i++)
                    {
                        result[pRow, i] = result[j, i];
                    }

                    for (int i = 0; i < result.GetLength(1); i++)
                    {
                        result[j, i] = rowPtr[i];
                    }

                    var tmp = perm[pRow];
                    perm[pRow] = perm[j];
                    perm[j] = tmp;
                    // Every row swap flips the sign of the determinant.
                    toggle = -toggle;
                }

                // Pivots below 1e-20 count as zero, so the matrix is treated as singular.
                if (Math.Abs(result[j, j]) < 0.00000000000000000001)
                {
                    return null;
                }

                for (int i = j + 1; i < Rows; i++)
                {
                    // L multipliers are stored below the diagonal and U on and above it, in the
                    // same array.
                    result[i, j] /= result[j, j];
                    for (int k = j + 1; k < Rows; k++)
                    {
                        result[i, k] -= (result[i, j] * result[j, k]);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Duplicates the specified matrix
        /// </summary>
        /// <param name="matrix">2D double matrix</param>
        /// <returns>Duplicate matrix as 2D double matrix</returns>
        private static double[,] Duplicate(double[,] matrix)
        {
            double[,] result = Create(matrix.GetLength(0), matrix.GetLength(1));
            for (int i = 0; i < matrix.GetLength(0); i++)
            {
                for (int j = 0; j < matrix.GetLength(1); j++)
                {
                    result[i, j] = matrix[i, j];
                }
            }

            return result;
        }

        /// <summary>
        /// Matrixes the create.
        /// </summary>
        /// <param name="rows">The Rows count</param>
        /// <param name="cols">The Cols count</param>
        /// <returns>Double matrix</returns>
        private static double[,] Create(int rows, int cols)
        {
            return new double[rows, cols];
        }

        /// <summary>
        /// Gets the inverse of a matrix.
        /// </summary>
        /// <param name="matrix">The matrix.</param>
        /// <returns></returns>
        public static double[,] Inverse(double[,] matrix)
        {
            try
            {
                // Builds the augmented matrix [A | I] with n1 rows and 2*n1 columns. The input is
                // assumed square; only its first n1 columns are read.
                int n1 = matrix.GetUpperBound(0) + 1;
                double[,] mat = new double[n1, 2 * n1]; // Augmented AMatrix
                for (var i = 0; i < n1; i++)
                {
                    for (var j = 0; j < n1; j++)
                    {
                        mat[i, j] = matrix[i, j];
                    }

                    mat[i, i + n1] = 1;
                }

                int n2 = 2 * n1;

                // Apply Gauss-Jordon elimination
                for (var i = 0; i < n1; i++)
                {
                    // A zero pivot is swapped with the first later row with a nonzero value in
                    // this column; if none has one the matrix is singular and null is returned.
                    if (mat[i, i] == 0)
                    {
                        for (int j = i + 1; j < n1; j++)
                        {
                            if (mat[j, i] != 0)
                            {
                                for (var k = 0; k < n2; k++) // interchange the row i & j
                                {
                                    double ptr = mat[i, k];
                                    mat[i, k] = mat[j, k];
                                    mat[j, k] = ptr;
                                }

                                break; // break out from the loop whose row pivot (i.e. mat[i,i] is independent)
                            }
                        } // j

                        if (mat[i, i] == 0)
                        {
                            return null;
                        }
                    }

                    for (var j = 0; j < n2; j++)
                    {
                        if (j != i)
                        {
                            // Row i is divided by the pivot, skipping the pivot itself so the
                            // divisor stays unchanged until the loop ends; the pivot is then
                            // set to 1.
                            mat[i, j] /= mat[i, i]; // Set diagonal elements to 1.0
                        }
                    }

                    mat[i, i] = 1;

                    for (var k = 0; k < n1; k++)
                    {
                        if (k != i)
                        {
                            // mat[i, i] is already 1 here, so m is just mat[k, i].
                            var m = mat[k, i] / mat[i, i]; // m : The multiplier
                            for (var j = 0; j < n2; j++)
                            {
                                mat[k, j] -= m * mat[i, j];
                            }
                        } // end if
                    }
                }

                // A zero pivot has already returned null above, so for n1 >= 1 this pivot is 1.
                // For an empty matrix the index is -1, which throws, and the catch logs it and
                // returns null.
                if (mat[n1 - 1, n1 - 1] == 0)
                {
                    return null;
                }

                // Extract the inverse matrix out from the augmented matrix.
                double[,] inv = new double[n1, n1];
                for (var i = 0; i < n1; i++)
                {
                    for (var j = 0; j < n1; j++)
                    {
                        inv[i, j] = mat[i, j + n1];
                    }
                }

                return inv;
            }
            catch (Exception exception)
            {
                // Errors such as a non-square or null input are logged, and null is returned in
                // the same way as for a singular result.
                Log.WriteLog("Error in function Inverse", LogType.Error, exception);
                return null;
            }
        }

        /// <summary>
        /// Products of the specified matrix A and matrix B.
        /// </summary>
        /// <param name="MatrixA">The array a.</param>
        /// <param name="MatrixB">The array b.</param>
        /// <returns>
        /// matrix
        /// </returns>
        public static double[,] Product(double[,] MatrixA, double[,] MatrixB)
        {
            int rARows = MatrixA.GetUpperBound(0) + 1;
            int rACols = MatrixA.GetUpperBound(1) + 1;
            int rBRows = MatrixB.GetUpperBound(0) + 1;
            int rBCols = MatrixB.GetUpperBound(1) + 1;

            // Inner dimensions must match: an (m×n) times (n×p) gives (m×p).
            if (rACols != rBRows)
            {
                throw new Exception("Non-conformable matrices");
            }

            double[,] rValue = new double[rARows, rBCols];

            for (int i = 0; i < rARows; i++)
            {
                for (int j = 0; j < rBCols; j++)
                {
                    for (int k = 0; k < rBRows; k++)
                    {
                        rValue[i, j] += MatrixA[i, k] * MatrixB[k, j];
                    }
                }
            }

            return rValue;
        }

        /// <summary>
        /// To get the Transpose of the given double matrix
        /// </summary>
        /// <param name="M">Double matrix to Transpose</param>
        /// <returns>returns the Transpose matrix value</returns>
        public static double[,] Transpose(double[,] M)
        {
            int rows = M.GetLength(0);
            int cols = M.GetLength(1);

            double[,] result = new double[cols, rows];
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    result[col, row] = M[row, col];
                }
            }

            return result;
        }
    }
}
