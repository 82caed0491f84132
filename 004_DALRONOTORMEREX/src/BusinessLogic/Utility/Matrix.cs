using System;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    public static class Matrix
    {
        /// <summary>
        /// Product of the U diagonal times the row-swap sign. A pivot under 1e-20 is treated as
        /// singular and gives 0.
        /// </summary>
        public static double Determinant(double[,] matrix)
        {
            double[,] result;
            int[] perm;
            int toggle;
            result = Decompose(matrix, out perm, out toggle);

            if (result == null) return 0.0;

            double it = toggle;
            for (int i = 0; i < result.GetLength(0); ++i)
                it *= result[i, i];

            return it;
        }

        private static double[,] Decompose(double[,] matrix, out int[] perm, out int toggle)
        // Doolittle LUP decomposition with partial pivoting.
        // returns: result is L (with 1s on diagonal) and U;
        // perm holds row permutations; toggle is +1 or -1 (even or odd)
        {
            int rows = matrix.GetLength(0);
            int cols = matrix.GetLength(1); // assume square
            if (rows != cols)
                throw new Exception("Attempt to MatrixDecompose a non-square mattrix");

            var result = Duplicate(matrix); // make a copy of the input matrix

            perm = new int[rows]; // set up row permutation result
            for (int i = 0; i < rows; ++i)
            { perm[i] = i; } // i are rows

            toggle = 1; // toggle tracks row swaps.
                        // +1 -> even number of row swaps,

            for (int j = 0; j < rows - 1; ++j) // each column focusing on what the column will look like after next steps.
                                               // there will be none in last column
            {
                double colMax = Math.Abs(result[j, j]); // find largest val is most current col
                int pRow = j;
                for (int i = j + 1; i < rows; ++i)
                {
                    if (Math.Abs(result[i, j]) > colMax)
                    {
                        colMax = Math.Abs(result[i, j]);
                        pRow = i;
                    }
                }
                if (pRow != j) // if largest value not on pivot, swap rows
                {
                    double[] rowPtr = new double[result.GetLength(1)];
                    for (int i = 0; i < result.GetLength(1); i++)
                        rowPtr[i] = result[pRow, i];
                    for (int i = 0; i < result.GetLength(1); i++)
                        result[pRow, i] = result[j, i];
                    for (int i = 0; i < result.GetLength(1); i++)
                        result[j, i] = rowPtr[i];

                    int tmp = perm[pRow]; // and swap perm info
                    perm[pRow] = perm[j];
                    perm[j] = tmp;
                    toggle = -toggle; // adjust the row-swap toggle
                }

                // kick out "no solution" / "no unique solution" attempts
                if (Math.Abs(result[j, j]) < 0.00000000000000000001)
                {
                    return null;
                }

                for (int i = j + 1; i < rows; ++i)
                {
                    // L multiplier stored in place below the diagonal, U above it, so no separate
                    // L matrix is needed.
                    result[i, j] /= result[j, j];
                    for (int k = j + 1; k < rows; ++k)
                        result[i, k] -= result[i, j] * result[j, k];
                }

            } // main j column loop

            return result;
        }

        private static double[,] Duplicate(double[,] matrix)
        {
            // assumes matrix is not null
            double[,] result = Create(matrix.GetLength(0), matrix.GetLength(1));
            for (int i = 0; i < matrix.GetLength(0); ++i) // copy the values
                for (int j = 0; j < matrix.GetLength(1); ++j)
                    result[i, j] = matrix[i, j];
            return result;
        }

        private static double[,] Create(int rows, int cols)
        {
            return new double[rows, cols];
        }

        /// <summary>
        /// Gauss-Jordan on the augmented [matrix | I]; returns null when it fails or any pivot is
        /// zero and no lower row can be swapped in. A non-square matrix uses only its first n
        /// columns.
        /// </summary>
        public static double[,] Inverse(double[,] matrix)
        {
            try
            {
                int n = matrix.GetUpperBound(0) + 1;
                double[,] iM = new double[n, 2 * n];
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                        iM[i, j] = matrix[i, j];
                    iM[i, i + n] = 1;
                }
                int cols = 2 * n;
                for (int row = 0; row < n; row++)
                {
                    // A zero pivot is swapped with a later row, but only rows below; if none
                    // qualifies the matrix is singular and null is returned.
                    if (iM[row, row] == 0)
                    {
                        for (int checkrow = row + 1; checkrow < n; checkrow++)
                        {
                            if (iM[checkrow, row] != 0)
                            {
                                for (int c = 0; c < cols; c++)
                                {
                                    double temp = iM[row, c];
                                    iM[row, c] = iM[checkrow, c];
                                    iM[checkrow, c] = temp;
                                };
                                break;
                            }

                        }

                        if (iM[row, row] == 0)
                        {
                            return null;
                        }
                    }

                    // The pivot is excluded while dividing, so it stays intact as the divisor
                    // for the whole row.
                    for (int c = 0; c < cols; c++)
                    {
                        if (c != row) //ignore this part when dealing with the diagonal itself
                        {
                            iM[row, c] /= iM[row, row]; //divide by the diagonal number itself, so it becomes 1
                        }
                    }
                    iM[row, row] = 1; // divide operation would come into scientific notation instead of true 1, fixing that beforehand

                    //perform the transformation to most of the cell
                    for (int i = 0; i < n; i++)
                    {
                        if (i != row)
                        {
                            double q = iM[i, row] / iM[row, row]; //s must be equal to the column itself (instead from it becoming 0 with minus the number itself). but also make it proportional so the result is as accurate as possible
                            for (int j = 0; j < cols; j++)
                            {
                                iM[i, j] -= q * iM[row, j]; //I'm going subtruct x with x for all the column values of the row
                            }
                        }
                    }
                }

                // A zero pivot in any column has already returned null above, so for n >= 1 this
                // pivot is 1. For an empty matrix the index is -1, which throws, and the catch
                // returns null.
                if (iM[n - 1, n - 1] == 0)
                {
                    return null;
                }

                double[,] invMatrix = new double[n, n];
                for (int i = 0; i < n; ++i)
                {
                    for (int j = 0; j < n; ++j)
                    {
                        invMatrix[i, j] = iM[i, j + n];
                    }
                }
                return invMatrix;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Standard row-by-column product; an A of m x n and B of n x p gives m x p. Mismatched
        /// inner sizes throw.
        /// </summary>
        public static double[,] Product(double[,] MatrixA, double[,] MatrixB)
        {
            int matARows = MatrixA.GetUpperBound(0) + 1;
            int matACols = MatrixA.GetUpperBound(1) + 1;
            int matBRows = MatrixB.GetUpperBound(0) + 1;
            int matBCols = MatrixB.GetUpperBound(1) + 1;

            if (matACols != matBRows)
                throw new Exception("Non-conformable matrices");

            double[,] result = new double[matARows, matBCols];

            for (int i = 0; i < matARows; ++i) // each row of Left
                for (int j = 0; j < matBCols; ++j) // each col of Right
                    for (int k = 0; k < matACols; ++k) // could use k less-than bHRows
                        result[i, j] += MatrixA[i, k] * MatrixB[k, j];

            return result;
        }

        /// <summary>
        /// Returns a new cols x rows array; the input is unchanged.
        /// </summary>
        public static double[,] Transpose(double[,] M)
        {
            int rows = M.GetLength(0);
            int cols = M.GetLength(1);
            double[,] result = new double[cols, rows];
            for (int write = 0; write < rows; ++write)
            {
                for (int read = 0; read < cols; ++read)
                {
                    result[read, write] = M[write, read];
                }
            }
            return result;
        }


    }
}
