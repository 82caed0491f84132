/*
 * Static helpers shared across the application: string parsing and XML unescaping, anchor-size
 * range generation, a reflection-based dirty check, and a reflection-based copy between view and
 * model types that converts quantities between imperial and metric units through UnitsNet. It also
 * holds LU and Gauss–Jordan matrix routines, PDF merging, registry and hardware queries,
 * crash-dump assembly, and geometry checks between anchors, base plates, profiles and concrete
 * edges built on devDept entities. Much of the behaviour reads Globals.Default, whose design unit,
 * design method, meshes, wall sizes and edge distances must be set before the range, conversion
 * and geometry methods are called. One logger, resolved when the class is initialised, serves
 * every method. Many geometry and comparison methods log an exception and return a neutral value
 * (null, false, true or Double.MaxValue), while the crash-dump and system-information methods log
 * and rethrow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using BusinessObjects.Messages.ErrorMessage;
using devDept.Eyeshot.Entities;
using Microsoft.Win32;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging;
using UnitsNet;
using UnitsNet.Units;
using QuantityAttribute = DALRONO.TORMEREX.Shared.CustomAttributes.QuantityAttribute;

namespace DALRONO.TORMEREX.Shared
{
    //Common Functions for Reuse
    public static class Utilities
    {
        /// <summary>
        /// Resolved from the service locator once, when the class is first initialised, and shared
        /// by every method; ToObservableCollectionFromList resolves it again if it finds the field
        /// null.
        /// </summary>
        private static DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger>();
        /// <summary>
        /// Replaces the five predefined XML entities with their characters; null or empty input is
        /// returned unchanged, and numeric character references such as "&amp;#39;" are left as
        /// they are.
        /// </summary>
        public static string UnescapeXml(this string s)
        {
            string unXml = s;
            if (!string.IsNullOrEmpty(unXml))
            {
                unXml = unXml.Replace("&apos;", "'");
                unXml = unXml.Replace("&quot;", "\"");
                unXml = unXml.Replace("&gt;", ">");
                unXml = unXml.Replace("&lt;", "<");
                // &amp; is replaced last so that escaped text is unescaped only once: "&amp;lt;"
                // becomes "&lt;", not "<", which it would become if this replacement ran first.
                unXml = unXml.Replace("&amp;", "&");
            }
            return unXml;
        }
        /// <summary>
        /// Returns a new GUID in its default hyphenated form of 32 lower-case hex digits grouped
        /// 8-4-4-4-12.
        /// </summary>
        public static string NewGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// True only when the text parses as a 32-bit int in the current culture; surrounding white
        /// space and a leading sign are accepted, while "1.0" or "2147483648" give false, and null
        /// gives false rather than throwing.
        /// </summary>
        public static bool IsInteger(this string s)
        {
            int n;
            return int.TryParse(s, out n);
        }
        /// <summary>
        /// Convert.ToUInt32 returns 0 for a null string, throws FormatException for text that is
        /// not a number and OverflowException for a negative or too large value; ToInt, ToUShort
        /// and ToFloat below follow the same pattern for their own types and ranges, all parsing
        /// with the current culture.
        /// </summary>
        public static UInt32 ToUInt(this string value)
        {
            return Convert.ToUInt32(value);
        }
        public static int ToInt(this string value)
        {
            return Convert.ToInt32(value);
        }
        public static UInt16 ToUShort(this string value)
        {
            return Convert.ToUInt16(value);
        }

        public static float ToFloat(this string value)
        {
            return Convert.ToSingle(value);
        }

        /// <summary>
        /// True for null, empty and white-space-only text, so "  " counts as empty here even though
        /// string.IsNullOrEmpty alone would not say so.
        /// </summary>
        public static bool IsEmpty(this string value)
        {
            return value == null || string.IsNullOrEmpty(value.Trim());
        }

        /// <summary>
        /// Formats with the current culture; a placeholder index beyond the arguments, such as
        /// "{1}" with one argument, throws FormatException.
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// Trims typed dimension text to an optional leading minus, at most maxWhole whole digits
        /// and at most two decimals. Every character other than a digit or the current culture's
        /// decimal separator is dropped, so a minus anywhere but first is lost, and anything after
        /// a second separator is dropped. For example, with maxWhole 7 and a "." separator,
        /// "-12345678.919" becomes "-1234567.91" and "1a2.3.4" becomes "12.3".
        /// </summary>
        public static string TrimDimensionInput(string input, int maxWhole)
        {
            // Null input throws at StartsWith; input of only "-" keeps the minus and, with nothing
            // else left, yields "-".
            bool isNegative = input.StartsWith("-");
            // Only the first character of the culture's decimal separator is used; under a ","
            // culture the text "1.5" loses its dot and becomes "15".
            char sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            string cleaned = new string(input.Where(c => char.IsDigit(c) || c == sep).ToArray());
            string[] parts = cleaned.Split(sep);

            string whole = parts.Length > 0 ? parts[0] : "";
            if (whole.Length > maxWhole) whole = whole.Substring(0, maxWhole);

            string decimals = "";
            if (parts.Length > 1)
            {
                string d = parts[1];
                if (d.Length > 2) d = d.Substring(0, 2);
                decimals = sep + d;
            }

            return (isNegative ? "-" : "") + whole + decimals;
        }

        /// <summary>
        /// File.Create truncates an existing file to zero length; disposing the returned stream at
        /// once releases the handle so other code can open the file straight away.
        /// </summary>
        public static void CreateEmptyFile(string filename)
        {
            File.Create(filename).Dispose();
        }

        public static void CreateEmptyFile(string path, string filename)
        {
            File.Create(Path.Combine(path, filename)).Dispose();
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent folders and does nothing when
        /// the folder already exists.
        /// </summary>
        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static void CreateDirectory(string path, string childpath)
        {
            Directory.CreateDirectory(Path.Combine(path, childpath));
        }

        /// <summary>
        /// Returns null when the key is absent from appSettings.
        /// </summary>
        public static string ReadValueOfConfigKey(string configKey)
        {
            return ConfigurationManager.AppSettings[configKey];
        }

        /// <summary>
        /// Builds a list from minValue to maxValue in a fixed increment chosen by the global design
        /// unit: 0.125 for imperial, 5 otherwise. Both ends are always present and interior values
        /// stop before maxValue. Metric example: min 10, max 22 gives 10, 15, 20, then 25 reaches
        /// 22 and ends the loop, so the result is [10, 15, 20, 22]. Imperial min 0.25, max 0.5
        /// gives [0.25, 0.375, 0.5]. With min above max the loop never runs and the list is [min,
        /// max].
        /// </summary>
        public static List<double> GetRangeOfValues(double minValue, double maxValue, int stepValue = 10)
        {
            double incr = 0;
            if (Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Imperial)
            {
                incr = 0.125;
            }
            else
            {
                incr = 5;
            }


            // A stepValue of zero or less is rejected with ArgumentException before anything is
            // built.
            if (stepValue <= 0)
            {
                throw new ArgumentException("Step value can not be zero");
            }

            List<double> anchorSizeList = new List<double>();
            anchorSizeList.Add(minValue);
            // Equal ends give a single-entry list, so the value is not listed twice.
            if (minValue == maxValue)
            {
                return anchorSizeList;
            }
            double anchorBoltDia = minValue;
            double maxanchorDia = maxValue;
            while (anchorBoltDia < maxanchorDia)
            {
                anchorBoltDia = anchorBoltDia + incr;
                // A step that reaches or passes maxValue is not added; maxValue itself is appended
                // after the loop, so a range that is not a multiple of the increment ends with a
                // shorter last step, such as 20 to 22 in the metric example.
                if (anchorBoltDia >= maxValue)
                {
                    break;
                }
                else
                {
                    anchorSizeList.Add(anchorBoltDia);
                }
            }
            anchorSizeList.Add(maxValue);

            return anchorSizeList;
        }

        /// <summary>
        /// Like GetRangeOfValues, but always steps by 0.125. When the current design unit is not
        /// imperial (the flag named isImperial is true then), the bounds are taken as millimetres,
        /// converted to inches, stepped by 1/8 inch, and each step is converted back to
        /// millimetres; otherwise the bounds are stepped as given. Example with a non-imperial
        /// unit, min 6.35 and max 12.7: about 0.25 in and 0.5 in; 0.375 in is added as 9.525, and
        /// the result is [6.35, 9.525, 12.7].
        /// </summary>
        public static List<double> GetMasonryRangeOfValues(double minValue, double maxValue, int stepValue = 10)
        {
            if (stepValue <= 0)
            {
                throw new ArgumentException("Step value can not be zero");
            }

            List<double> anchorSizeList = new List<double> { minValue };

            if (minValue == maxValue)
            {
                return anchorSizeList;
            }

            bool isImperial = Globals.Default.ToCurrentDesignUnit != (int)UnitSystem.Imperial;

            // Convert millimeters to inches with fractions of inches and vice versa
            double currentValue = isImperial ? Length.FromMillimeters(minValue).Inches : minValue;
            double maxValueMm = isImperial ? Length.FromMillimeters(maxValue).Inches : maxValue;

            // Looks one step ahead so an interior value is added only when it is strictly below
            // the top bound; the caller's exact maxValue, not a converted copy, is appended
            // afterwards.
            while (currentValue + 0.125 < maxValueMm)
            {
                currentValue += 0.125;

                // Convert inches with fractions of inches to millimeters
                double valueMm = isImperial ? Length.FromInches(currentValue).Millimeters : currentValue;

                anchorSizeList.Add(valueMm);
            }

            // Add the last bolt from Text Box
            anchorSizeList.Add(maxValue);

            return anchorSizeList;
        }

        /// <summary>
        /// Folder of the assembly that contains this class, which need not be the process's working
        /// directory.
        /// </summary>
        public static string GetApplicationFolder()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        /// <summary>
        /// Only the first table is examined: a dataset whose first table has no rows counts as
        /// unusable even when later tables have rows, and null counts as unusable too.
        /// </summary>
        public static bool IsDataSetUsable(DataSet dataset)
        {
            if (dataset != null && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
            {
                //dataset usable
                return true;
            }
            //dataset missing
            return false;
        }

        /// <summary>
        /// Compares two objects property by property, taking the property list from instance1's
        /// runtime type and reading the same properties from instance2, so instance2 must be of a
        /// type that has them. Nested class instances are compared by calling IsBusinessObjectDirty
        /// recursively; strings and value types are compared with Equals. The first difference
        /// returns true. Any exception, including a null instance1 reaching the loop, is logged and
        /// reported as not dirty.
        /// </summary>
        private static bool IsBusinessObjectDirtyInternal(object instance1, object instance2, HashSet<object> visitedObjects)
        {
            try
            {
                // Indexed properties are excluded because GetValue without index arguments throws
                // for an indexer.
                foreach (var prop in instance1?.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
                {
                    // These four properties never count as a change; CALCULATIONRESULT is matched
                    // in any letter case.
                    if (prop.Name.Equals("CanCalculate") || prop.Name.Equals("CalculationSummary") || prop.Name.Equals("PirResultMessage") || prop.Name.Equals("CALCULATIONRESULT", StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }
                    var firstValue = prop.GetValue(instance1, null);
                    var secondValue = prop.GetValue(instance2, null);
                    if (firstValue != null && secondValue != null && !firstValue.GetType().IsValueType && firstValue.GetType() != typeof(string))
                    {
                        // Arrays and List<> properties are not compared when both sides are set,
                        // so changes inside them do not make the object dirty.
                        if (!firstValue.GetType().IsArray && (!prop.PropertyType.IsGenericType || prop.PropertyType.GetGenericTypeDefinition() != typeof(List<>)))
                        {
                            if (IsBusinessObjectDirty(firstValue, secondValue))
                            {
                                return true;
                            }

                        }
                    }
                    else if (firstValue != null || secondValue != null)
                    {
                        // Exactly one side null means dirty; both null never arrives here because
                        // the enclosing condition excludes it.
                        if ((firstValue == null && secondValue != null) || (firstValue != null && secondValue == null))
                        {
                            return true;
                        }
                        else if (!firstValue.Equals(secondValue))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while function IsBusinessObjectDirtyInternal", ex);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Entry point for the dirty check; recursion into nested objects comes back through here.
        /// An error is logged and answered with false, so a failed comparison looks the same to the
        /// caller as an unchanged object.
        /// </summary>
        public static bool IsBusinessObjectDirty(object instance1, object instance2)
        {
            try
            {
                HashSet<object> visitedObjects = new HashSet<object>();
                return IsBusinessObjectDirtyInternal(instance1, instance2, visitedObjects);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while function IsBussinessObjectDirty", ex);
                return false;
            }
        }

        /// <summary>
        /// Concatenates every page of each listed PDF, in list order, into a new document saved
        /// under ReportsLocalPathName, and returns the path written. A non-empty projectInfo is
        /// used as the whole file name with no ".pdf" added; otherwise the name is the design name,
        /// an underscore, a yyyyMMddhhmmss timestamp (hh being the 12-hour clock) and ".pdf". A
        /// source that cannot be opened throws out of the method.
        /// </summary>
        public static string MergePDFs(List<string> pdfs, string projectInfo = "")
        {



            string resultingFileName = Path.Combine(Globals.Default.ReportsLocalPathName, !(string.IsNullOrEmpty(projectInfo)) ? projectInfo : Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmss") + ".pdf");
            using (PdfSharp.Pdf.PdfDocument outPdf = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (string s in pdfs)
                {
                    // PdfSharp requires Import mode for a document whose pages are added to
                    // another document; each source is disposed once its pages have been copied.
                    using (PdfSharp.Pdf.PdfDocument input = PdfSharp.Pdf.IO.PdfReader.Open(s, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                    {
                        for (int x = 0; x < input.PageCount; x++)
                        {
                            outPdf.AddPage(input.Pages[x]);

                        }
                    }
                }
                outPdf.Save(resultingFileName);
                return resultingFileName;
            }
        }

        /// <summary>
        /// Leading slashes or backslashes are trimmed because Path.Combine returns a rooted second
        /// path unchanged, which would drop the application folder; a missing file throws from
        /// File.ReadAllBytes.
        /// </summary>
        public static byte[] LoadImage(string imagePath)
        {
            // imagePath is a path below the application folder such as \Images\Loading.gif; the
            // file's own bytes are returned (any image format the views decode), without GDI+.
            return File.ReadAllBytes(Path.Combine(GetApplicationFolder(), imagePath.TrimStart('\\', '/').Replace('\\', Path.DirectorySeparatorChar)));
        }
        /// <summary>
        /// Determinant from the LU decomposition: toggle (+1 or −1 for an even or odd number of row
        /// swaps) times the product of the decomposed diagonal. Example: [[0,2],[3,4]] needs one
        /// swap, giving rows [3,4] and [0,2], toggle −1 and diagonal 3 and 2, so −1 × 3 × 2 = −6,
        /// matching 0·4 − 2·3. A pivot below 1e-20 makes the decomposition return null and this
        /// method throw.
        /// </summary>
        public static double MatrixDeterminant(double[,] matrix)
        {
            int[] perm;
            int toggle;
            double[,] lum = MatrixDecompose(matrix, out perm, out toggle); // decompose the matrix using Crout's.
            if (lum == null)
            {
                throw new Exception("Unable to compute MatrixDeterminant");
            }

            double result = toggle;
            // each row of LUM times result

            for (int i = 0; i < lum.GetLength(0); ++i)
            {
                result *= lum[i, i];
            }

            return result;
        }

        /// <summary>
        /// LU decomposition with partial pivoting on a copy of a square two-dimensional array. For
        /// each column the row with the largest absolute entry at or below the diagonal is swapped
        /// up; perm records which original row now sits where, and toggle flips sign on each swap.
        /// Below the diagonal the result holds the multipliers (L, with its 1s implied); on and
        /// above it holds U. A pivot below 1e-20 returns null at once; a non-square input throws.
        /// The caller's matrix is not changed.
        /// </summary>
        private static double[,] MatrixDecompose(double[,] matrix, out int[] perm, out int toggle)
        {
            int rows = matrix.GetLength(0);
            int cols = matrix.GetLength(1);
            if (rows != cols)
            {
                throw new Exception("Attempt to MatrixDecompose a non-square mattrix");
            }
            double[,] result = MatrixDuplicate(matrix); // make a copy here...


            perm = new int[rows]; // set up global row permutation result
            for (int i = 0; i < rows; ++i)
            {
                perm[i] = i;
            }
            toggle = 1; // toggle tracks row swaps

            // The last column has nothing below it to eliminate, hence rows − 1; a 1×1 matrix
            // comes back as its plain copy.
            for (int j = 0; j < rows - 1; ++j) // each column
            {
                double colMax = Math.Abs(result[j, j]);
                int pRow = j;
                for (int i = j + 1; i < rows; ++i)
                {
                    if (Math.Abs(result[i, j]) > colMax)
                    {
                        colMax = Math.Abs(result[i, j]);
                        pRow = i;
                    }
                }

                // A [,] array has no row references to exchange, so the two rows are swapped
                // element by element through a temporary array.
                if (pRow != j)
                {
                    double[] rowPtr = new double[result.GetLength(1)];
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
                    int tmp = perm[pRow]; // and swap perm info
                    perm[pRow] = perm[j]; // and swap perm info
                    perm[j] = tmp;
                    toggle = -toggle;
                }
                if (Math.Abs(result[j, j]) < 0.00000000000000000001)
                {
                    return null;
                }
                // Each multiplier is stored in the cell it eliminates, then multiplier × pivot row
                // is subtracted from the rest of the row. Example: pivot row [3,4] and row [6,5]
                // give multiplier 2, stored in place of 6, and 5 − 2·4 = −3.
                for (int i = j + 1; i < rows; ++i)
                {
                    result[i, j] /= result[j, j];
                    for (int k = j + 1; k < rows; ++k)
                    {
                        result[i, k] -= result[i, j] * result[j, k];
                    }
                }

            } // main j column loop

            return result;
        }

        /// <summary>
        /// Element-by-element copy, so the decomposition can work in place without touching the
        /// caller's matrix.
        /// </summary>
        private static double[,] MatrixDuplicate(double[,] matrix)
        {
            double[,] result = MatrixCreate(matrix.GetLength(0), matrix.GetLength(1));
            for (int i = 0; i < matrix.GetLength(0); i++)
            {
                for (int j = 0; j < matrix.GetLength(1); j++)
                {
                    result[i, j] = matrix[i, j];
                }
            } return result;
        }

        private static double[,] MatrixCreate(int rows, int cols)
        {
            double[,] result = new double[rows, cols]; // heap zeroed
            return result;
        }

        /// <summary>
        /// Inverts a square jagged matrix one column at a time: after one LUP decomposition, column
        /// i of the inverse solves A·x = e_i, with the unit vector reordered through perm because
        /// the decomposition reordered the rows. There is no singularity test here; a zero pivot
        /// leads Helper to divide by zero, giving infinite or NaN entries rather than an exception.
        /// Example: [[2,0],[0,4]] gives [[0.5,0],[0,0.25]].
        /// </summary>
        public static double[][] MatrixInverse(double[][] matrix)
        {
            int n = matrix.Length;
            double[][] result = MatrixCreate(n, n, true); // make a copy of matrix
            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    result[i][j] = matrix[i][j];
                }
            }

            double[][] lum;
            int[] perm;
            MatrixDecompose(matrix, out lum, out perm);

            double[] b = new double[n];

            for (int i = 0; i < n; ++i)
            {
                for (int j = 0; j < n; ++j)
                {
                    // Row j of the permuted system is original row perm[j], so it receives the 1
                    // of e_i exactly when perm[j] equals i.
                    if (i == perm[j])
                    {
                        b[j] = 1.0;
                    }
                    else
                    {
                        b[j] = 0.0;
                    }
                }
                double[] x = Helper(lum, b);
                // The solution vector becomes column i of the inverse.
                for (int j = 0; j < n; ++j)
                {
                    result[j][i] = x[j];
                }
            }

            return result; 
        }

        /// <summary>
        /// Each row is a separate zero-filled array, so MatrixProduct can add into result entries
        /// without clearing them first.
        /// </summary>
        public static double[][] MatrixCreate(int rows, int cols, bool isJagged)
        {
            // isJagged param resolves overloading issues.
            double[][] result = new double[rows][];
            for (int i = 0; i < rows; ++i)
            {
                result[i] = new double[cols];
            }
            return result;
        }

        /// <summary>
        /// Works on a copy, so m is not changed; because rows are separate arrays, a pivot swap
        /// exchanges two row references instead of copying elements.
        /// </summary>
        private static int MatrixDecompose(double[][] m, out double[][] lum, out int[] perm)
        {
            // Doolittle LUP decomposition with partial pivoting.
            // lum holds L (with 1s on diagonal) and U;
            // perm holds row permutations; returns (-1) ^ Number of row swaps.
            int toggle = +1; // even (+1) or odd (-1) row permutatuions
            int n = m.Length;
            lum = MatrixCreate(n, n, true); // allocate space for result
            for (int i = 0; i < n; ++i)  // make copy of m
            {
                for (int j = 0; j < n; ++j)
                {
                    lum[i][j] = m[i][j];
                }
            }
            perm = new int[n];   // set up row permutation result
            for (int i = 0; i < n; ++i)
            {
                perm[i] = i;
            }

            for (int j = 0; j < n - 1; ++j)  // process by column. note n-1 
            {
                double max = Math.Abs(lum[j][j]);
                int piv = j;

                for (int i = j + 1; i < n; ++i)  // find pivot index
                {
                    double xij = Math.Abs(lum[i][j]);
                    if (xij > max)
                    {
                        max = xij;
                        piv = i;
                    }
                } // i

                if (piv != j)
                {
                    double[] tmp = lum[piv];  // swap rows j, piv
                    lum[piv] = lum[j];
                    lum[j] = tmp;

                    int t = perm[piv]; // swap perm elements
                    perm[piv] = perm[j];
                    perm[j] = t;

                    toggle = -toggle;
                }

                // An exactly zero pivot means every entry at and below the diagonal in this column
                // is already zero after pivoting, so there is nothing to eliminate; U keeps a 0 on
                // its diagonal and the determinant comes out 0.
                double xjj = lum[j][j];
                if (xjj != 0.0)
                {
                    for (int i = j + 1; i < n; ++i)
                    {
                        double xij = lum[i][j] / xjj;
                        lum[i][j] = xij;
                        for (int k = j + 1; k < n; ++k)
                        {
                            lum[i][k] -= xij * lum[j][k];
                        }
                    }
                }

            } // j

            return toggle;
        } // MatrixDecompose

        /// <summary>
        /// Solves A·x = b from a combined LU matrix: forward substitution through the unit lower
        /// triangle (no division, its 1s implied), then back substitution through U, dividing by
        /// each diagonal entry. b must already follow the decomposition's row order; it is copied,
        /// not changed. Example: stored [[2,2],[0.5,1]] (L = [[1,0],[0.5,1]], U = [[2,2],[0,1]])
        /// with b = [2,2]: forward gives [2,1], back gives x1 = 1 and x0 = (2 − 2·1)/2 = 0.
        /// </summary>
        private static double[] Helper(double[][] luMatrix, double[] b)
        {
            // solve luMatrix * x = b
            int n = luMatrix.Length;
            double[] x = new double[n];
            b.CopyTo(x, 0);

            for (int i = 1; i < n; ++i)
            {
                double sum = x[i];
                for (int j = 0; j < i; ++j)
                {
                    sum -= luMatrix[i][j] * x[j];
                }
                x[i] = sum;
            }

            x[n - 1] /= luMatrix[n - 1][n - 1];
            for (int i = n - 2; i >= 0; --i)
            {
                double sum = x[i];
                for (int j = i + 1; j < n; ++j)
                {
                    sum -= luMatrix[i][j] * x[j];
                }
                x[i] = sum / luMatrix[i][i];
            }

            return x;
        }

        //Jagged Matrix
        public static double[][] MatrixProduct(double[][] matrixA, double[][] matrixB)
        {
            // Sizes are read from the first row of each matrix, so every row is taken to be as
            // long as the first, and an empty matrix throws here. Example: a 2×3 times a 3×2 gives
            // a 2×2 whose entry [i][j] is the sum over k of A[i][k]·B[k][j].
            int aRows = matrixA.Length; int aCols = matrixA[0].Length;
            int bRows = matrixB.Length; int bCols = matrixB[0].Length;
            if (aCols != bRows)
            {
                throw new Exception("Non-conformable matrices");
            }

            double[][] result = MatrixCreate(aRows, bCols, true);

            for (int i = 0; i < aRows; ++i) // each row of A
            {
                for (int j = 0; j < bCols; ++j) // each col of B
                {
                    for (int k = 0; k < aCols; ++k) // could use k less-than bRows
                    {
                        result[i][j] += matrixA[i][k] * matrixB[k][j];
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Same rule as the [,] overload, using the toggle returned by the jagged decomposition; a
        /// singular matrix gives 0 instead of an exception. Example: [[1,2],[2,4]] swaps rows
        /// (toggle −1), pivot 2, multiplier 0.5, then 2 − 0.5·4 = 0, so −1 × 2 × 0 = 0.
        /// </summary>
        public static double MatrixDeterminant(double[][] matrix)
        {
            double[][] lum;
            int[] perm;
            double result = MatrixDecompose(matrix, out lum, out perm);
            for (int i = 0; i < lum.Length; ++i)
            {
                result *= lum[i][i];
            }

            return result;
        }

        /// <summary>
        /// Gauss–Jordan elimination on the augmented matrix [A | I]: each column's pivot is scaled
        /// to 1 and eliminated from every other row, leaving [I | A⁻¹], whose right half is
        /// returned. A pivot with magnitude below 0.00001 is swapped with the first later row above
        /// that threshold in the same column; if there is none, null is returned. The threshold is
        /// absolute, so a matrix of only tiny entries, such as 0.000001 times the identity, also
        /// gives null. Example: [[0,1],[1,0]] swaps its rows and inverts to itself.
        /// </summary>
        public static double[,] InvertMatrix(double[,] matrix)
        {
            // n comes from the first dimension and the matrix is taken as square; the augmented
            // array has 2n columns, the identity in the right half.
            int n = matrix.GetUpperBound(0) + 1; double[,] tMatrix = new double[n, 2 * n];

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                    tMatrix[i, j] = matrix[i, j];
                tMatrix[i, i + n] = 1;
            }
            int cols = 2 * n; for (int i = 0; i < n; i++)
            {
                if (Math.Abs(tMatrix[i, i]) < 0.00001)
                {
                    for (int k = i + 1; k < n; k++)
                    {
                        if (Math.Abs(tMatrix[k, i]) > 0.00001)
                        {
                            for (int j = 0; j < cols; j++)
                            {
                                double t = tMatrix[i, j];
                                tMatrix[i, j] = tMatrix[k, j];
                                tMatrix[k, j] = t;
                            }
                            break;
                        }
                    }
                }
                // A column with no usable pivot means the matrix is singular.
                if (Math.Abs(tMatrix[i, i]) > 0.00001)
                {
                    for (int j = 0; j < cols; j++)
                    {
                        // The pivot cell is skipped while dividing so that its old value remains
                        // the divisor for the whole row; it is set to 1 afterwards.
                        if (j != i)
                            tMatrix[i, j] = tMatrix[i, j] / tMatrix[i, i];
                    }
                    tMatrix[i, i] = 1.0;
                    for (int k = 0; k < n; k++)
                    {
                        if (k != i)
                        {
                            // With the pivot now 1, t is simply row k's entry in column i, and
                            // subtracting t times the pivot row zeros that entry.
                            double t = tMatrix[k, i] / tMatrix[i, i];
                            for (int j = 0; j < cols; j++)
                                tMatrix[k, j] = tMatrix[k, j] - t * tMatrix[i, j];
                        }
                    }
                }
                else
                    return null;
            }
            // A zero pivot has already returned null above, so for n >= 1 this entry is 1;
            // for an empty matrix the index is -1 and this throws.
            if (tMatrix[n - 1, n - 1] == 0)
                return null; double[,] retMatrix = new double[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    retMatrix[i, j] = tMatrix[i, j + n];
            return retMatrix;
        }

        /// <summary>
        /// Copies a [,] array into the rows of a jagged array; sizes are upper bound + 1, which
        /// matches the usual zero-based arrays, e.g. a [2,3] array becomes two rows of three.
        /// </summary>
        public static T[][] ToJaggedArray<T>(this T[,] twoDimensionalArray)
        {
            int rowsFirstIndex = twoDimensionalArray.GetLowerBound(0);
            int rowsLastIndex = twoDimensionalArray.GetUpperBound(0); int
            numberOfRows = rowsLastIndex + 1;

            int columnsFirstIndex = twoDimensionalArray.GetLowerBound(1);
            int columnsLastIndex = twoDimensionalArray.GetUpperBound(1);
            int numberOfColumns = columnsLastIndex + 1; T[][] jaggedArray = new T[numberOfRows][];

            for (int i = rowsFirstIndex; i <= rowsLastIndex; i++)
            {
                jaggedArray[i] = new T[numberOfColumns];

                for (int j = columnsFirstIndex; j <= columnsLastIndex; j++)
                {
                    jaggedArray[i][j] = twoDimensionalArray[i, j];
                }
            }
            return jaggedArray;
        }

        /// <summary>
        /// Copies a jagged array into a [,] array. The column count is the single distinct row
        /// length: GroupBy followed by Single throws InvalidOperationException when rows differ in
        /// length and also when there are no rows at all, so both cases are reported as not
        /// rectangular. A null row throws NullReferenceException, which is not translated.
        /// </summary>
        public static T[,] To2DimensionalArray<T>(T[][] source)
        {
            try
            {
                var rows = source.Length;
                var columns = source.GroupBy(row => row.Length).Single().Key;
                var result = new T[rows, columns];
                for (var row = 0; row < rows; row++)
                {
                    for (var col = 0; col < columns; col++)
                    {
                        result[row, col] = source[row][col];
                    }
                }
                return result;
            }
            catch (InvalidOperationException)
            {
                throw new InvalidOperationException("The given jagged array is not rectangular.");
            }
        }


        /// <summary>
        /// Maps each source item to a new TTo by copying public instance properties whose names
        /// match case-insensitively, skipping properties named Image and ImageforTS and values that
        /// are null or print as empty; unmatched target properties keep their defaults. Numeric
        /// values may be unit-converted depending on the global design unit, the design method and
        /// the source type name, in the four branches below. Errors are logged and rethrown to the
        /// outer catch, so one failing property makes the whole call return null rather than a
        /// partial collection.
        /// </summary>
        public static ObservableCollection<TTo> ToObservableCollectionFromList<TFrom, TTo>(this List<TFrom> list) where TTo : new()
        {
            if(applicationLogger == null)
            {
                applicationLogger = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger>();
            }
            try
            {
                var listTo = new List<TTo>();
                PropertyInfo[] propsTo = typeof(TTo).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                PropertyInfo[] propsFrom = typeof(TFrom).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (var itemFrom in list)
                {
                    var objTo = new TTo();
                    // Metric design, non-masonry method, an imperial view: the source values are imperial. Numbers
                    // whose target property has a quantity attribute are converted to metric.
                    if (Globals.Default.ToCurrentDesignUnit == (int)UnitSystem.Metric)// Getting in imperial, so converting to metric required
                    {

                        // Metric design with a masonry method, or a metric view (...UnitView, in mm, kN, MPa):
                        // values are copied without unit conversion (as the UI's copy of this method does).
                        if (Globals.Default.SelectedDesignMethod.Value != (int)EnumReference.CBPDesignMethodType.MasonryANDEmbedmentANDProfile && Globals.Default.SelectedDesignMethod.Value != (int)EnumReference.CBPDesignMethodType.Masonry
                            && !typeof(TFrom).Name.EndsWith("UnitView"))
                        {
                            // Conversion branch: source numbers are treated as imperial, and any
                            // int, long or double whose target property has a quantity attribute
                            // is converted to metric by GetMetricValue. The result is written as a
                            // double for DeckSize, as a round-trip string for an Embedment target
                            // of type string, as a double when the source property is double or
                            // double?, and otherwise as an int by Convert.ToInt32, which rounds
                            // halves to even. Example: a Length of 2 from an int property becomes
                            // 50.8 and is stored as 51. Other value types are copied as they are.
                            foreach (var propTo in propsTo)
                            {
                                var propFrom = propsFrom.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                                if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                                {
                                    var valueFrom = propFrom.GetValue(itemFrom);
                                    if (valueFrom != null && valueFrom != null && valueFrom.ToString() != string.Empty)
                                    {
                                        try
                                        {
                                            // Booleans are recognised by the source property's
                                            // declared type or by the boxed value, then written
                                            // through Convert.ToBoolean.
                                            if (propFrom.PropertyType == typeof(bool) || propFrom.PropertyType == Type.GetType("System.Boolean") || valueFrom.GetType() == Type.GetType("System.Boolean"))
                                            {
                                                propTo.SetValue(objTo, Convert.ToBoolean(valueFrom));
                                            }
                                            else if (valueFrom is long || valueFrom is int || valueFrom is double)
                                            {
                                                Dictionary<string, object> propAttributes = GetPropertyAttributes(propTo);
                                                if (propAttributes.Count > 0)
                                                {
                                                    double metricValue = GetMetricValue(objTo, propFrom, valueFrom, propAttributes);
                                                    if (propFrom.Name == "DeckSize")
                                                        propTo.SetValue(objTo, Convert.ToDouble(metricValue));
                                                    else if (propFrom.Name == "Embedment" && GetPropertyType(propTo) == "String")
                                                        propTo.SetValue(objTo, metricValue.ToString("R"));
                                                    else if (GetPropertyType(propFrom) == "Double")
                                                        propTo.SetValue(objTo, Convert.ToDouble(metricValue));
                                                    else
                                                        propTo.SetValue(objTo, Convert.ToInt32(metricValue));
                                                }
                                                else if (valueFrom.GetType() == Type.GetType("System.String"))
                                                {
                                                    propTo.SetValue(objTo, valueFrom);
                                                }
                                                else if (valueFrom is double)
                                                {
                                                    propTo.SetValue(objTo, Convert.ToDouble(valueFrom));
                                                }
                                                else
                                                {
                                                    // Without a quantity attribute an int or long goes
                                                    // through Convert.ToInt32; a long outside the int
                                                    // range throws OverflowException, which ends the
                                                    // whole call with null.
                                                    propTo.SetValue(objTo, Convert.ToInt32(valueFrom));
                                                }
                                            }
                                            else
                                            {
                                                propTo.SetValue(objTo, valueFrom);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            var msg = "Error " + (valueFrom != null ? valueFrom.ToString() : null) + propTo?.ToString() + propsTo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                            applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + msg, ex);
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No-conversion branch, for a metric design with a masonry method or a
                            // source type whose name ends in UnitView: doubles and ints are copied
                            // unchanged and a long is written as its string form. Here a bool is
                            // recognised by the target property's type rather than the source's.
                            foreach (var propTo in propsTo)
                            {
                                var propFrom = propsFrom.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                                if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                                {
                                    var valueFrom = propFrom.GetValue(itemFrom);
                                    if (valueFrom != null && valueFrom.ToString() != string.Empty)
                                    {
                                        try
                                        {
                                            if (propTo.PropertyType == typeof(bool) || valueFrom.GetType() == Type.GetType("System.Boolean"))
                                            {
                                                propTo.SetValue(objTo, Convert.ToBoolean(valueFrom));
                                            }
                                            else if (valueFrom is long || valueFrom is int || valueFrom is double)
                                            {
                                                if (valueFrom is double)
                                                    propTo.SetValue(objTo, Convert.ToDouble(valueFrom));
                                                else if (valueFrom is int)
                                                    propTo.SetValue(objTo, Convert.ToInt32(valueFrom));
                                                else
                                                    propTo.SetValue(objTo, Convert.ToString(valueFrom));
                                            }
                                            else if (valueFrom.GetType() == Type.GetType("System.String"))
                                            {
                                                propTo.SetValue(objTo, Convert.ToString(valueFrom));
                                            }
                                            else
                                            {
                                                propTo.SetValue(objTo, valueFrom);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            var msg = "Error " + (valueFrom != null ? valueFrom.ToString() : null) + propTo?.ToString() + propsTo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                            applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + msg, ex);
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (Globals.Default.SelectedDesignMethod != null && (Globals.Default.SelectedDesignMethod.Value != (int)EnumReference.CBPDesignMethodType.MasonryANDEmbedmentANDProfile && Globals.Default.SelectedDesignMethod.Value != (int)EnumReference.CBPDesignMethodType.Masonry))
                    {
                        // Non-metric design with a non-masonry method: values are copied without
                        // conversion, and an Embedment number is written as text when the target
                        // property is a string. A null SelectedDesignMethod is excluded here and
                        // falls through to the last branch.
                        foreach (var propTo in propsTo)
                        {
                            var propFrom = propsFrom.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                            if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                            {
                                var valueFrom = propFrom.GetValue(itemFrom);
                                if (valueFrom != null && valueFrom.ToString() != string.Empty)
                                {
                                    try
                                    {
                                        if (propFrom.PropertyType == typeof(bool) || valueFrom.GetType() == Type.GetType("System.Boolean"))
                                        {
                                            propTo.SetValue(objTo, Convert.ToBoolean(valueFrom));
                                        }
                                        else if (valueFrom is long || valueFrom is int || valueFrom is double)
                                        {
                                            if (propFrom.Name == "Embedment" && GetPropertyType(propTo) == "String")
                                                propTo.SetValue(objTo, Convert.ToString(valueFrom));
                                            else if (valueFrom is double)
                                                propTo.SetValue(objTo, Convert.ToDouble(valueFrom));
                                            else if (valueFrom is int)
                                                propTo.SetValue(objTo, Convert.ToInt32(valueFrom));
                                            else
                                                propTo.SetValue(objTo, Convert.ToString(valueFrom));
                                        }
                                        else if (valueFrom.GetType() == Type.GetType("System.String"))
                                        {
                                            propTo.SetValue(objTo, Convert.ToString(valueFrom));
                                        }
                                        else
                                        {
                                            propTo.SetValue(objTo, valueFrom);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        var msg = "Error " + (valueFrom != null ? valueFrom.ToString() : null) + propTo?.ToString() + propsTo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                        applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + msg, ex);
                                        throw;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Remaining cases, a non-metric design with a masonry method or no design
                        // method: numbers whose target has a quantity attribute are treated as
                        // metric and converted to imperial by GetImperialValue, except
                        // StrengthMinimum and StrengthMaximum, which are copied as doubles. A
                        // double source gets the result rounded to two decimals; any other source
                        // gets Math.Round's result as an int, halves going to even. Example: a
                        // Length of 50 gives 1.9685 in, stored as 2 from an int property or 1.97
                        // from a double one.
                        foreach (var propTo in propsTo)
                        {
                            try
                            {
                                var propFrom = propsFrom.FirstOrDefault(p => p.Name.Equals(propTo.Name, StringComparison.OrdinalIgnoreCase));
                                if (propFrom != null && propFrom.Name != "ImageforTS" && propFrom.Name != "Image")
                                {
                                    var valueFrom = propFrom.GetValue(itemFrom);
                                    if (valueFrom != null && valueFrom.ToString() != string.Empty)
                                    {
                                        try
                                        {
                                            if (propFrom.PropertyType == typeof(bool) || valueFrom.GetType() == Type.GetType("System.Boolean"))
                                            {
                                                propTo.SetValue(objTo, Convert.ToBoolean(valueFrom));
                                            }
                                            else if (valueFrom is long || valueFrom is int || valueFrom is double)
                                            {
                                                Dictionary<string, object> propAttributes = GetPropertyAttributes(propTo);
                                                if (propAttributes.Count > 0)
                                                {
                                                    if (propFrom.Name != "StrengthMinimum" && propFrom.Name != "StrengthMaximum")
                                                    {
                                                        double imperialValue = GetImperialValue(objTo, propFrom, valueFrom, propAttributes);
                                                        var intImperial = Math.Round(imperialValue);
                                                        if (GetPropertyType(propFrom) == "Double")
                                                            propTo.SetValue(objTo, Math.Round(Convert.ToDouble(imperialValue), 2));
                                                        else
                                                            propTo.SetValue(objTo, Convert.ToInt32(intImperial));
                                                    }
                                                    else
                                                        propTo.SetValue(objTo, Convert.ToDouble(valueFrom));
                                                }
                                                else if (valueFrom.GetType() == typeof(double))
                                                {
                                                    propTo.SetValue(objTo, Convert.ToDouble(valueFrom));
                                                }
                                                else
                                                {
                                                    propTo.SetValue(objTo, Convert.ToInt32(valueFrom));
                                                }
                                            }
                                            else if (valueFrom.GetType() == Type.GetType("System.String"))
                                            {
                                                propTo.SetValue(objTo, Convert.ToString(valueFrom));
                                            }
                                            else
                                            {
                                                propTo.SetValue(objTo, valueFrom);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            var msg = "Error " + (valueFrom != null ? valueFrom.ToString() : null) + propTo?.ToString() + propsTo?.ToString() + propFrom.PropertyType?.ToString() + propFrom.Name;
                                            applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList() - " + msg, ex);
                                            throw;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList()", ex);
                                throw;
                            }
                        }
                    }
                    // Every source item yields exactly one target item, in source order, even when
                    // none of its properties could be copied.
                    listTo.Add(objTo);
                }
                return new ObservableCollection<TTo>(listTo);
            }
            catch (Exception ex)
            {
                // Reached by any error rethrown from the loop above, after it has been logged; the
                // caller receives null instead of a collection.
                applicationLogger.ErrorAsync("Error while run ToObservableCollectionFromList()", ex);
                return null;
            }
        }

        /// <summary>
        /// Copies the sequence into a new ObservableCollection, enumerating it once; null input
        /// gives null rather than an empty collection.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerableList)
        {
            if (enumerableList != null)
            {
                var observableCollection = new ObservableCollection<T>();
                foreach (var itemFrom in enumerableList)
                {
                    observableCollection.Add(itemFrom);

                }
                return observableCollection;
            }
            return null;
        }

        /// <summary>
        /// Returns the simple type name, looking through Nullable&lt;&gt;: int? gives "Int32" and
        /// double gives "Double"; the converter above compares these names with "Double" and
        /// "String".
        /// </summary>
        private static string GetPropertyType(PropertyInfo type)
        {
            string propertyType = string.Empty;

            if (type.PropertyType.IsGenericType && type.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                propertyType = Nullable.GetUnderlyingType(type.PropertyType).Name;
            else
                propertyType = type.PropertyType.Name;

            return propertyType;
        }
        /// <summary>
        /// Converts an imperial number to metric according to the property's quantity attribute.
        /// GetPropertyAttributes puts the quantity type first and the "To" value second; only when
        /// both are present is anything converted, and a quantity type without a case here returns
        /// the input as a double. Length goes inch to millimetre, Area square inch to square
        /// millimetre, Force pound-force to kilonewton, Temperature Fahrenheit to Celsius.
        /// Examples: 2 in gives 50.8; 1000 lbf gives about 4.448 kN. A conversion error is logged
        /// and the unconverted number returned.
        /// </summary>
        private static double GetMetricValue<T>(T objT, PropertyInfo pro, object val, Dictionary<string, object> propAttributes)
        {
            double metric = 0;
            double value = 0;
            value = metric = Convert.ToDouble(val);
            try
            {
                if (propAttributes.Count == 2)
                {
                    var Conversiontype = (QuantityAttribute.QuantityType)propAttributes.Values.ElementAt(0);
                    var imperialUnit = (int)propAttributes.Values.ElementAt(1);
                    switch (Conversiontype)
                    {
                        case QuantityAttribute.QuantityType.Length:
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(metric, QuantityAttribute.QuantityType.Length.ToString(), LengthUnit.Inch.ToString(), LengthUnit.Millimeter.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Area:
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(metric, QuantityAttribute.QuantityType.Area.ToString(), AreaUnit.SquareInch.ToString(), AreaUnit.SquareMillimeter.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Pressure:
                            // A "To" value other than −1 names the PressureUnit that psi is
                            // converted into, passed to UnitsNet by its enum name; −1 selects
                            // N/mm², so 1000 psi gives about 6.895.
                            if (imperialUnit != -1)
                            {
                                var imperialValue = ((PressureUnit)Enum.ToObject(typeof(PressureUnit), imperialUnit));
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(metric, QuantityAttribute.QuantityType.Pressure.ToString(), PressureUnit.PoundForcePerSquareInch.ToString(), imperialValue.ToString()));
                            }
                            else
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(metric, QuantityAttribute.QuantityType.Pressure.ToString(), PressureUnit.PoundForcePerSquareInch.ToString(), PressureUnit.NewtonPerSquareMillimeter.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Force:
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(metric, QuantityAttribute.QuantityType.Force.ToString(), ForceUnit.PoundForce.ToString(), ForceUnit.Kilonewton.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Temperature:
                            // Convert.ToInt32 rounds to a whole degree, halves to even: 100 °F is
                            // 37.78 °C and is stored as 38; 212 °F gives exactly 100.
                            value = Convert.ToInt32(UnitsNet.UnitConverter.ConvertByName(metric, QuantityAttribute.QuantityType.Temperature.ToString(), TemperatureUnit.DegreeFahrenheit.ToString(), TemperatureUnit.DegreeCelsius.ToString()));
                            break;

                    }

                }
            }
            catch (Exception ex)
            {
                DALRONO.TORMEREX.Logging.Log.WriteLog("Error in converting Imperial to Metric" + ex, LogType.Error);
            }
            return value;
        }

        /// <summary>
        /// Reverse of GetMetricValue with the same attribute rules: millimetre to inch, square
        /// millimetre to square inch, kilonewton to pound-force, Celsius to Fahrenheit rounded to a
        /// whole degree, and pressure from the "To" unit (N/mm² for −1) to psi. Examples: 25.4 mm
        /// gives 1 in, 645.16 mm² gives 1 in², 100 °C gives 212 °F. A conversion error is logged
        /// and the unconverted number returned.
        /// </summary>
        private static double GetImperialValue<T>(T objT, PropertyInfo pro, object val, Dictionary<string, object> propAttributes)
        {
            double imperial = 0;
            double value = 0;
            value = imperial = Convert.ToDouble(val);
            try
            {
                if (propAttributes.Count == 2)
                {
                    var Conversiontype = (QuantityAttribute.QuantityType)propAttributes.Values.ElementAt(0);
                    var imperialUnit = (int)propAttributes.Values.ElementAt(1);
                    switch (Conversiontype)
                    {
                        case QuantityAttribute.QuantityType.Length:
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(imperial, QuantityAttribute.QuantityType.Length.ToString(), LengthUnit.Millimeter.ToString(), LengthUnit.Inch.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Area:
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(imperial, QuantityAttribute.QuantityType.Area.ToString(), AreaUnit.SquareMillimeter.ToString(), AreaUnit.SquareInch.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Pressure:
                            if (imperialUnit != -1)
                            {
                                var imperialValue = ((PressureUnit)Enum.ToObject(typeof(PressureUnit), imperialUnit));
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(imperial, QuantityAttribute.QuantityType.Pressure.ToString(), imperialValue.ToString(), PressureUnit.PoundForcePerSquareInch.ToString()));
                            }
                            else
                                value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(imperial, QuantityAttribute.QuantityType.Pressure.ToString(), PressureUnit.NewtonPerSquareMillimeter.ToString(), PressureUnit.PoundForcePerSquareInch.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Force:
                            value = Convert.ToDouble(UnitsNet.UnitConverter.ConvertByName(imperial, QuantityAttribute.QuantityType.Force.ToString(), ForceUnit.Kilonewton.ToString(), ForceUnit.PoundForce.ToString()));
                            break;
                        case QuantityAttribute.QuantityType.Temperature:
                            value = Convert.ToInt32(UnitsNet.UnitConverter.ConvertByName(imperial, QuantityAttribute.QuantityType.Temperature.ToString(), TemperatureUnit.DegreeCelsius.ToString(), TemperatureUnit.DegreeFahrenheit.ToString()));
                            break;

                    }

                }
            }
            catch (Exception ex)
            {
                DALRONO.TORMEREX.Logging.Log.WriteLog("Error in converting Metric to Imperial" + ex, LogType.Error);
            }
            return value;
        }

        /// <summary>
        /// Reads the quantity attribute of a property from CustomAttributeData, without creating
        /// attribute instances, recognising either of the two attribute types. Both types are named
        /// QuantityAttribute, so the first constructor argument is always stored under "Quantity"
        /// and the second under "To": the result has no entries or exactly these two, and a later
        /// matching attribute overwrites an earlier one. Attributes built with fewer than two
        /// constructor arguments are ignored.
        /// </summary>
        public static Dictionary<string, object> GetPropertyAttributes(PropertyInfo property)
        {
            Dictionary<string, object> customAttribDictionary = new Dictionary<string, object>();

            foreach (var cad in property.GetCustomAttributesData())
            {
                if (cad.AttributeType == typeof(QuantityAttribute) || cad.AttributeType == typeof(BusinessObjects.QuantityAttribute))
                {
                    if (cad.ConstructorArguments.Count > 1)
                    {
                        string attributeTypeName = cad.Constructor.DeclaringType.Name;
                        if (attributeTypeName.EndsWith("Attribute"))
                        {
                            // Strips the nine-character "Attribute" suffix: "QuantityAttribute"
                            // becomes "Quantity".
                            attributeTypeName = attributeTypeName.Substring(0, attributeTypeName.Length - 9);
                        }
                        customAttribDictionary[attributeTypeName] = cad.ConstructorArguments[0].Value;
                        customAttribDictionary["To"] = cad.ConstructorArguments[1].Value;
                    }
                }
            }
            return customAttribDictionary;
        }

        /// <summary>
        /// Make Activation Registry Code
        /// </summary>
        public static void MakeRegeditActivationCode()
        {
            // Creates the current user's SOFTWARE\Activation key, or opens it when it already
            // exists, so the read and write methods below can find it; the returned key objects
            // are not kept.
            RegistryKey rk = Registry.CurrentUser;
            RegistryKey rkt = rk.CreateSubKey("SOFTWARE\\Activation");
        }
        /// <summary>
        /// Read Registry Key field
        /// </summary>
        /// <returns></returns>
        public static string ReadRegeditKey()
        {
            // Returns the ActivationCode value from the current user's Activation key. A missing
            // key or value makes the lookup throw; the catch then stores an empty ActivationCode
            // and returns null, so the next read gives "". If the key itself is missing, that
            // write throws out of this method, since OpenSubKey returns null for an absent key.
            try
            {
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Activation", true);
                string value = rkey.GetValue("ActivationCode").ToString();
                return value;
            }
            catch
            {
                SetRegeditKeyValue(string.Empty);
                return null;
            }

        }

        /// <summary>
        /// Set Registry key value
        /// </summary>
        /// <returns></returns>
        public static void SetRegeditKeyValue(string value)
        {
            // Opens the key for writing and stores the value as a registry string; the key must
            // already exist (MakeRegeditActivationCode creates it), because OpenSubKey gives null
            // for a missing key.
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Activation", true);
            rkey.SetValue("ActivationCode", value, RegistryValueKind.String);
        }

        /// <summary>
        /// Get Mac Address
        /// </summary>
        /// <returns>Mac Address String</returns>
        public static string GetMacAddress()
        {
            // Takes the physical address of the first interface the system reports, whatever its
            // kind or state, formatted by PhysicalAddress.ToString as hex digits without
            // separators; with no interfaces the result is an empty string.
            string macAddresses = string.Empty;

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                macAddresses = nic.GetPhysicalAddress().ToString();
                break;
            }

            return macAddresses;
        }

        /// <summary>
        /// Get CPU ID
        /// </summary>
        /// <returns>CPU ID string</returns>
        public static string GetCpuId()
        {
            // Queries WMI's Win32_Processor; with several processors the last one's ProcessorId is
            // kept. No processors, a missing ProcessorId or any WMI failure gives null.
            string cpuInfo = null;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor");
                foreach (ManagementObject mo in searcher.Get())
                {
                    cpuInfo = mo["ProcessorId"].ToString();
                }
                return cpuInfo;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Send warnings and error messages
        /// </summary>
        /// <param name="errorAndWarning"></param>
        public static void SendWarningsAndErrorMessages(RandomErrorMessage errorAndWarning)
        {
            // Sends the message through the application messenger on the WarningsAndErrors
            // registration context.
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send(errorAndWarning, MessengerRegistrationContext.WarningsAndErrors);
        }

        /// <summary>
        /// Check active internet connection
        /// </summary>
        /// <returns>Return True if the internet is available</returns>
        public static bool IsActiveInternetConnection()
        {
            // Opens the address from the UpdateCheckURL setting and disposes the stream at once
            // without reading it; success counts as online. Any failure, including a missing
            // setting or a timeout, returns false. The call is synchronous and blocks until the
            // request completes or fails.
            try
            {
                using (WebClient client = new WebClient())
                using (client.OpenRead(ReadValueOfConfigKey("UpdateCheckURL")))
                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the crash-dump text: system information, display adapter blocks, a header line
        /// and the last 500 lines of today's log joined by blank lines. If any of that fails, the
        /// catch builds a reduced report with the exception message and retries the log read,
        /// joining lines with single newlines. The fallback calls the same two information methods
        /// again, so an error that recurs there leaves this method.
        /// </summary>
        public static string GetDumpData()
        {
            StringBuilder dumpData = new StringBuilder();


            #region Get Log File Data
            // Get the current date and format it
            string currentDate = DateTime.Now.ToString("yyyy-MM-dd");
            // Only the log named app-yyyy-MM-dd.json for today's local date is read; entries from
            // earlier days are not included.
            string logFileName = "app-" + currentDate + ".json";

            // Construct the full path to the log file
            string logFilePath = Path.Combine(Globals.Default.LogsLocalPathName, logFileName);

            // Read the log file and retrieve the last 500 lines
            List<string> logLines;
            try
            {
                logLines = ReadLogFile(logFilePath);
                logLines = logLines.AsEnumerable()
                                    .Reverse()
                                    .Take(500)
                                    .Reverse()
                                    .ToList();

                // Write Dump Data Information

                dumpData.Append($"{GetSystemInformation()}\n\n");
                dumpData.Append($"{GetSystemDisplayAdapterInformation()}\n\n");
                dumpData.Append("------------------------------- Crash Dump Information ------------------------------\n\n");

                // Join the log lines into a single string
                string logDataString = string.Join("\n\n", logLines.ToArray());
                dumpData.Append(logDataString);
                dumpData.Append("\n");

                return dumpData.ToString();
            }
            catch (Exception ex)
            {
                dumpData.AppendLine(GetSystemInformation());
                dumpData.AppendLine();
                dumpData.AppendLine(GetSystemDisplayAdapterInformation());
                dumpData.AppendLine();
                dumpData.AppendLine("------------------------------- Crash Dump Information ------------------------------\n\n");
                dumpData.AppendLine("An error occured while collecting crash dump data");
                dumpData.AppendLine("Exception: " + ex.Message);
                dumpData.AppendLine();
                

                try
                {
                    logLines = ReadLogFile(logFilePath);
                    logLines = logLines.AsEnumerable()
                                        .Reverse()
                                        .Take(500)
                                        .Reverse()
                                        .ToList();

                    // An empty list means the file was missing or empty, since ReadLogFile returns
                    // an empty list for a missing file.
                    if (logLines.Count > 0)
                    {
                        dumpData.AppendLine(string.Join("\n", logLines));
                    }
                    else
                    {
                        dumpData.AppendLine("Log File not found or could not be read:" + logFilePath);
                    }
                }
                catch
                {
                    dumpData.AppendLine("Log File not found or could not be read:" + logFilePath);

                }



                applicationLogger.ErrorAsync("Error while getting dump data", ex);

                return dumpData.ToString();
            }
            #endregion
        }

        /// <summary>
        /// Reads every line of the file; a missing file gives an empty list instead of an
        /// exception, and FileShare.ReadWrite lets the file be opened while the logger still holds
        /// it open for writing.
        /// </summary>
        static List<string> ReadLogFile(string logFilePath)
        {
            List<string> logLines = new List<string>();

            // Check if the file exists
            if (!File.Exists(logFilePath))
            {
                return logLines;
            }

            // Open the log file with a file stream that allows sharing
            using (FileStream fileStream = new FileStream(logFilePath, FileMode.Open,
                FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader reader = new StreamReader(fileStream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        logLines.Add(line);
                    }
                }
            }

            return logLines;
        }
        /// <summary>
        /// Formats one block of operating-system and process details. GetOsVersion returns the
        /// caption then the version, so the version number is printed as "Windows version" and the
        /// caption as "Windows edition". When the Environment setting is "Beta" the e-mail line
        /// shows "Beta User" instead of the profile's primary e-mail. Failures, for example from
        /// WMI, are logged and rethrown.
        /// </summary>
        public static string GetSystemInformation()
        {
            try
            {
                StringBuilder dumpData = new StringBuilder();
                List<string> osVersionInfo = new List<string>();

                osVersionInfo = GetOsVersion();

                // Write System Information

                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    dumpData.AppendFormat("------------------------------- System Information ---------------------------------- \n\n Windows version : {0} \n Windows edition : {1} \n 64Bit Operating System : {2} \n Number of CPUS : {3} \n SystemDirectory : {4} \n Application Name : {5} \n Application Version : {6} \n 64Bit TORMEREX Application : {7} \n User Email: {8}",
                    "Microsoft Windows NT " + osVersionInfo[1],
                    osVersionInfo[0],
                   Environment.Is64BitOperatingSystem,
                   Environment.ProcessorCount,
                   Environment.SystemDirectory,
                   Process.GetCurrentProcess().ProcessName,
                   Globals.Default.ApplicationVersion,
                   Environment.Is64BitProcess,
                   Globals.Default.ProfileInformation.PrimaryEmail);
                }
                else
                {
                    dumpData.AppendFormat("------------------------------- System Information ---------------------------------- \n\n Windows version : {0} \n Windows edition : {1} \n 64Bit Operating System : {2} \n Number of CPUS : {3} \n SystemDirectory : {4} \n Application Name : {5} \n Application Version : {6} \n 64Bit TORMEREX Application : {7} \n User Email: {8}",
                    "Microsoft Windows NT " + osVersionInfo[1],
                    osVersionInfo[0],
                   Environment.Is64BitOperatingSystem,
                   Environment.ProcessorCount,
                   Environment.SystemDirectory,
                   Process.GetCurrentProcess().ProcessName,
                   Globals.Default.ApplicationVersion,
                   Environment.Is64BitProcess,
                   "Beta User");
                }
                return dumpData.ToString();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while retrieving system information", ex);
                throw;
            }
        }
        /// <summary>
        /// Writes one numbered block, counting from 1, for each Win32_VideoController instance.
        /// Absent WMI values print as empty, and a null AdapterRAM prints as " Bytes" alone; errors
        /// are logged and rethrown.
        /// </summary>
        public static string GetSystemDisplayAdapterInformation()
        {
            try
            {
                StringBuilder dumpData = new StringBuilder();
                var s = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");
                int i = 0;
                foreach (ManagementObject o in s.Get())
                {
                    i = i + 1;
                    // Write Display Adapter Information
                    dumpData.AppendFormat("\n\n------------------------------- Display Adapter Information [" + i + "]---------------------------------- \n\n Driver Name : {0} \n Manufacturer : {1} \n Chip Type : {2} \n DAC Type : {3} \n Current Display Mode : {4} \n Driver Version : {5} \n Memory : {6}",
                       o["Name"],
                       o["AdapterCompatibility"],
                       o["VideoProcessor"],
                       o["AdapterDACType"],
                       o["VideoModeDescription"],
                       o["DriverVersion"],
                       o["AdapterRAM"]?.ToString() + " Bytes");
                }
                return dumpData.ToString();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while retrieving system display adapter information", ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a two-item list, the Win32_OperatingSystem Caption followed by its Version, an
        /// order GetSystemInformation relies on; an empty query result throws
        /// NullReferenceException.
        /// </summary>
        public static List<string> GetOsVersion()
        {
            var result = new List<string>();
            var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
            var managementObject = searcher.Get().Cast<ManagementObject>().FirstOrDefault();
            var caption = managementObject.Properties["Caption"].Value.ToString();
            var version = managementObject.Properties["Version"].Value.ToString();
            result.Add(caption);
            result.Add(version);
            return result;
        }

        /// <summary>
        /// Writes the crash-dump text to a new file in a CrashReports folder under the application
        /// folder, creating the folder when needed, and returns the full path. With an
        /// ApplicationId the name is its first eight characters in upper case, "_CrashData_", an
        /// upper-cased Path.GetRandomFileName result (which contains a dot) and ".log", e.g.
        /// "A1B2C3D4_CrashData_K2QF0ZL1.XYZ.log"; without one it is the random name followed by
        /// "_CrashData.log". An ApplicationId shorter than eight characters makes Substring throw;
        /// all errors are logged and rethrown.
        /// </summary>
        public static string GetCreateCarshDumpFile()
        {
            try
            {
                string filePath = GetApplicationFolder() + "\\CrashReports";

                string filename = string.Empty;

                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                StringBuilder crashData = new StringBuilder();
                crashData.Append(Environment.NewLine);
                crashData.Append(GetDumpData());
                crashData.Append(Environment.NewLine);

                //Add the application id in the file name, if available in Globals
                ApplicationProfile userProfile = Globals.Default.ProfileInformation;

                if (userProfile.ApplicationId != null)
                {
                    filename = string.Format("{0}_CrashData_{1}.log",
                            userProfile.ApplicationId.Substring(0, 8).ToUpper(),
                               Path.GetRandomFileName().ToUpper());
                }
                else
                {
                    filename = string.Format("{0}_CrashData.log",
                               Path.GetRandomFileName().ToUpper());
                }

                File.WriteAllText(filePath + "\\" + filename, crashData.ToString());

                return filePath + "\\" + filename;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while creating crash dump file", ex);
                throw;
            }
        }
        /// <summary>
        /// Parses with the current culture; text that does not parse, including null and "", gives
        /// positive infinity. Example: "12.5" gives 12.5, "abc" gives +∞.
        /// </summary>
        public static double GetDoubleValueOrPositiveInfinity(this string value)
        {
            double edgeValues = Double.PositiveInfinity;

            if (Double.TryParse(value, out _))
            {
                edgeValues = Convert.ToDouble(value);
            }

            return edgeValues;
        }

        /// <summary>
        /// Builds a smooth 40-segment cylinder 0.25 high, with Diameter as its size argument, and
        /// moves it to the point on the z = 0 plane; errors are logged and give null.
        /// </summary>
        public static Mesh CreateCircularAnchorMesh(PointXY Point, double Diameter, devDept.Geometry.Plane RotateBasePlane)
        {
            Mesh mesh = null;
            try
            {
                mesh = Mesh.CreateCylinder(Diameter, .250, 40, Mesh.natureType.Smooth);
                mesh.Translate(Point.X, Point.Y, 0);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CreateCircularAnchorMesh() Method :", ex);
            }
            return mesh;
        }

        /// <summary>
        /// Builds a cylinder as high as the plate thickness and orients it for the fixture
        /// location. For SCSide it is turned 90° about X, so its axis runs along Y and the point's
        /// Y becomes Z. For Backup it is turned about Y, so its axis runs along X; it is placed at
        /// WallLength + BPThickness, with the point's X shifted by half the block width. Any other
        /// location keeps it upright at WallHeight + BPThickness, with Y shifted by half the block
        /// width. Rotations precede translation, so they turn the cylinder about the origin. Errors
        /// give null.
        /// </summary>
        public static Mesh CreateMasonryAnchorMesh(PointXY Point, double Diameter, devDept.Geometry.Plane RotateBasePlane, int fixtureLocation, double BPThickness, double BlockW)
        {
            Mesh mesh = null;
            try
            {
                mesh = Mesh.CreateCylinder(Diameter, BPThickness, 40, Mesh.natureType.Smooth);
                if(fixtureLocation == (int)EnumReference.FixtureLocationType.SCSide)
                {
                    mesh.Rotate((Math.PI / 2), devDept.Geometry.Vector3D.AxisX);
                    mesh.Translate(Point.X, -BPThickness, Point.Y);
                }
                else if(fixtureLocation == (int)EnumReference.FixtureLocationType.Backup)
                {
                    mesh.Rotate((Math.PI / 2), devDept.Geometry.Vector3D.AxisY);
                    mesh.Translate(Globals.Default.WallLength + BPThickness, Point.X + BlockW / 2, Point.Y);
                }
                else
                {
                    mesh.Translate(Point.X, Point.Y + BlockW / 2, Globals.Default.WallHeight + BPThickness);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CreateCircularAnchorMesh() Method :", ex);
            }
            return mesh;
        }

        /// <summary>
        /// Builds a flat circular region on the XY plane at the point. For the Embedment and
        /// ConcreteWithMetallicHSS families combined with the S, I, I-Profile or TFB profile types
        /// the circle is made 0.01 smaller than Diameter; errors are logged and give null.
        /// </summary>
        public static Region CreateCircularAnchorRegion(PointXY Point, double Diameter, devDept.Geometry.Plane RotateBasePlane, int AnchorFamilyId = 0, string selectedProfileType = "")
        {
            Region anchorRegion = null;
            try
            {
                Circle circle;
                if (((AnchorFamilyId == (int)EnumReference.AnchorFamilyType.Embedment) || (AnchorFamilyId == (int)EnumReference.AnchorFamilyType.ConcreteWithMetallicHSS)) && (selectedProfileType == "S" || selectedProfileType == "I" || selectedProfileType == "I-Profile" || selectedProfileType == "TFB"))
                {
                    circle = new Circle(devDept.Geometry.Plane.XY, Diameter - .01);
                }
                else
                {
                    circle = new Circle(devDept.Geometry.Plane.XY, Diameter);
                }

                circle.Translate(Point.X, Point.Y, 0);
                anchorRegion = new Region(new ICurve[] { circle }, devDept.Geometry.Plane.XY);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CreateCircularAnchorRegion() Method :", ex);
            }
            return anchorRegion;
        }

        /// <summary>
        /// Circular region positioned exactly as CreateMasonryAnchorMesh positions its cylinder for
        /// the same location, with the 0.01 reduction rule of CreateCircularAnchorRegion. Defaults
        /// are the SCSide location and a block width of 7.625; errors give null.
        /// </summary>
        public static Region CreateMasonryAnchorRegion(PointXY Point, double Diameter, double BPThickness, int AnchorFamilyId = 0, string selectedProfileType = "", int fixtureLocation = (int)EnumReference.FixtureLocationType.SCSide, double BlockW = 7.625)
        {
            Region anchorRegion = null;
            try
            {
                Circle circle;
                if (((AnchorFamilyId == (int)EnumReference.AnchorFamilyType.Embedment) || (AnchorFamilyId == (int)EnumReference.AnchorFamilyType.ConcreteWithMetallicHSS)) && (selectedProfileType == "S" || selectedProfileType == "I" || selectedProfileType == "I-Profile" || selectedProfileType == "TFB"))
                {
                    circle = new Circle(devDept.Geometry.Plane.XY, Diameter - .01);
                }
                else
                {
                    circle = new Circle(devDept.Geometry.Plane.XY, Diameter);
                }
                if (fixtureLocation == (int)EnumReference.FixtureLocationType.SCSide)
                {
                    circle.Rotate((Math.PI / 2), devDept.Geometry.Vector3D.AxisX);
                    circle.Translate(Point.X, -BPThickness, Point.Y);
                }
                else if (fixtureLocation == (int)EnumReference.FixtureLocationType.Backup)
                {
                    circle.Rotate((Math.PI / 2), devDept.Geometry.Vector3D.AxisY);
                    circle.Translate(Globals.Default.WallLength + BPThickness, Point.X + BlockW / 2, Point.Y);
                }
                else
                {
                    circle.Translate(Point.X, Point.Y + BlockW / 2, Globals.Default.WallHeight + BPThickness);
                }
                anchorRegion = new Region(new ICurve[] { circle }, devDept.Geometry.Plane.XY);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CreateCircularAnchorRegion() Method :", ex);
            }


            return anchorRegion;
        }

        /// <summary>
        /// Enlarges the anchor to 1.2 times its diameter, so 0.5 is tested as 0.6, and reports it
        /// as close when any vertex of that cylinder, placed at z = −0.2 × ScaleFactor, lies
        /// outside the global base-plate mesh. A missing mesh or an error gives false.
        /// </summary>
        public static bool CheckAnchorsCloseToBP(PointXY Point, double Diameter, devDept.Geometry.Plane RotateBasePlane, double ScaleFactor)
        {
            bool anchorIsClose = false;
            try
            {
                Mesh anchorMesh = CreateCircularAnchorMesh(Point, Diameter * 1.2, RotateBasePlane);

                if (anchorMesh != null && anchorMesh.Vertices != null && anchorMesh.Vertices.Length > 0 && Globals.Default.BasePlateMesh != null)
                {
                    for (int i = 0; i < anchorMesh.Vertices.Length; i++)
                    {
                        if (!Globals.Default.BasePlateMesh.IsPointInside(new devDept.Geometry.Point3D(anchorMesh.Vertices[i].X, anchorMesh.Vertices[i].Y, -0.2 * ScaleFactor)))
                        {
                            anchorIsClose = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CheckAnchorsCloseToBP() Method :", ex);
            }
            return anchorIsClose;
        }

        /// <summary>
        /// Checks that the concrete reaches at least as far as the plate on each side: for each of
        /// +X, −X, +Y and −Y whose edge is not infinite, the concrete distance must not be smaller
        /// than the plate distance, plus the minimum distance when validateBPCloseToBM is set.
        /// Example: a plate +X extent of 6 against concrete at 6.5 passes without the flag but
        /// fails with it if the minimum distance is 1. Errors are logged and leave the result as it
        /// stood.
        /// </summary>
        public static bool CheckPlateOnConcete(bool validateBPCloseToBM = false)
        {
            bool isPlateOnConcreteEdge = true;
            try
            {
                double MinBoundaryValueX = validateBPCloseToBM ? (Globals.Default.BPXMaxDistance + Constants.BPOrProfileMinDistance()) : Globals.Default.BPXMaxDistance;
                double MinBoundaryValueMinusX = validateBPCloseToBM ? (Globals.Default.BPXMinDistance + Constants.BPOrProfileMinDistance()) : Globals.Default.BPXMinDistance;
                double MinBoundaryValueY = validateBPCloseToBM ? (Globals.Default.BPYMaxDistance + Constants.BPOrProfileMinDistance()) : Globals.Default.BPYMaxDistance;
                double MinBoundaryValueMinusY = validateBPCloseToBM ? (Globals.Default.BPYMinDistance + Constants.BPOrProfileMinDistance()) : Globals.Default.BPYMinDistance;

                if (!Globals.Default.IsEdgeCxPlusInfinity && Globals.Default.BMXMaxDistance < MinBoundaryValueX)
                {
                    isPlateOnConcreteEdge = false;
                }

                if (!Globals.Default.IsEdgeCxMinusInfinity && Globals.Default.BMXMinDistance < MinBoundaryValueMinusX)
                {
                    isPlateOnConcreteEdge = false;
                }

                if (!Globals.Default.IsEdgeCyPlusInfinity && Globals.Default.BMYMaxDistance < MinBoundaryValueY)
                {
                    isPlateOnConcreteEdge = false;
                }

                if (!Globals.Default.IsEdgeCyMinusInfinity && Globals.Default.BMYMinDistance < MinBoundaryValueMinusY)
                {
                    isPlateOnConcreteEdge = false;
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CheckPlateOnConcete() Method :", ex);
            }
            return isPlateOnConcreteEdge;
        }

        /// <summary>
        /// Returns false when the profile's bounding box is larger than the plate's in X or Y, or
        /// when any profile curve intersects any plate curve, meaning the outlines cross. The box
        /// test compares sizes only, not positions. Missing meshes, missing curves or an error give
        /// true.
        /// </summary>
        public static bool CheckProfileOnPlate(IEnumerable<ICurve> ProfileOffsetEntity, IEnumerable<ICurve> BasePlateOffsetEntity, Mesh ProfileMesh, Mesh BasePlateMesh)
        {
            bool isProfileOnPlate = true;
            try
            {
                if (ProfileMesh != null && BasePlateMesh != null)
                {
                    if (ProfileMesh.BoxSize.X > BasePlateMesh.BoxSize.X || ProfileMesh.BoxSize.Y > BasePlateMesh.BoxSize.Y)
                    {
                        isProfileOnPlate = false;
                    }
                    else if (ProfileOffsetEntity != null && BasePlateOffsetEntity != null)
                    {

                        if (ProfileOffsetEntity.Any(item => BasePlateOffsetEntity.Select(x => x.IntersectWith(item)).Any(p => p != null && p.Length > 0)))
                        {
                            isProfileOnPlate = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CheckProfileOnPlate() Method :", ex);
            }
            return isProfileOnPlate;
        }


        /// <summary>
        /// Check masonry anchor attachment is within the Attachment BP
        /// </summary>
        /// <param name="profileCurves"></param>
        /// <param name="plateCurves"></param>
        /// <param name="profile"></param>
        /// <param name="plate"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public static bool CheckAttachmentWithinPlate(IEnumerable<ICurve> profileCurves,
        IEnumerable<ICurve> plateCurves, Mesh profile, Mesh plate, int location)
        {
            // Checks that the profile's bounding box lies within the plate's on the two axes of
            // the fixture's face (X and Z for SCSide, X and Y for CurtainWallSide, Y and Z for
            // Backup, matching the orientations used in CreateMasonryAnchorMesh) and that no
            // profile curve intersects a plate curve. Other locations skip the box test; missing
            // meshes or an error give true.
            try
            {
                if (profile == null || plate == null)
                    return true;

                devDept.Geometry.Point3D profileMin = profile.BoxMin;
                devDept.Geometry.Point3D profileMax = profile.BoxMax;
                devDept.Geometry.Point3D plateMin = plate.BoxMin;
                devDept.Geometry.Point3D plateMax = plate.BoxMax;

                switch (location)
                {
                    case (int)EnumReference.FixtureLocationType.SCSide:
                        if (profileMin.X < plateMin.X || profileMax.X > plateMax.X ||
                            profileMin.Z < plateMin.Z || profileMax.Z > plateMax.Z)
                        {
                            return false;
                        }
                        break;
                    case (int)EnumReference.FixtureLocationType.CurtainWallSide:
                        if (profileMin.X < plateMin.X || profileMax.X > plateMax.X ||
                            profileMin.Y < plateMin.Y || profileMax.Y > plateMax.Y)
                        {
                            return false;
                        }
                        break;
                    case (int)EnumReference.FixtureLocationType.Backup:
                        if (profileMin.Y < plateMin.Y || profileMax.Y > plateMax.Y ||
                            profileMin.Z < plateMin.Z || profileMax.Z > plateMax.Z)
                        {
                            return false;
                        }
                        break;
                }

                if (profileCurves != null && plateCurves != null)
                {
                    // Check for intersection between profile curves and plate curves
                    foreach (var profileCurve in profileCurves)
                    {
                        foreach (var plateCurve in plateCurves)
                        {
                            var intersectionPoints = plateCurve.IntersectWith(profileCurve);
                            if (intersectionPoints != null && intersectionPoints.Length > 0)
                            {
                                return false; // Intersection detected
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CheckAttachmentWithinPlate() Exception: ", ex);
            }
            return true;
        }

        /// <summary>
        /// Checks each corner angle of the plate outline against the minimum limit in degrees. The
        /// last coordinate is not visited as a corner: the outline closes from entry Count−2 back
        /// to entry 0. Example with five entries: the corners at 1, 2 and 3 are measured, then the
        /// corner at 0 between entries 3 and 1. An angle of exactly 0 is ignored; errors leave the
        /// result true.
        /// </summary>
        public static bool ValidateBasePlateAngle()
        {
            bool isValid = true;
            try
            {
                List<devDept.Geometry.Point3D> listOfPoints = new List<devDept.Geometry.Point3D>();
                listOfPoints.AddRange(Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes);

                for (int i = 0; i < listOfPoints.Count - 1; i++)
                {
                    int j;
                    if (i == listOfPoints.Count - 2)
                    {
                        j = 0;
                    }
                    else
                    {
                        j = i + 1;
                    }
                    double angle = 0;
                    // When the next corner is the last one visited (index Count−2), its second
                    // neighbour is entry 0, not entry Count−1.
                    if (j == listOfPoints.Count - 2)
                    {
                        j = 0;
                        angle = CalculateAngle(listOfPoints[i], listOfPoints[0], listOfPoints[i + 1]);
                    }
                    else
                    {
                        angle = CalculateAngle(listOfPoints[i], listOfPoints[j + 1], listOfPoints[j]);
                    }

                    if (angle != 0 && angle < Constants.BasePlateAngleMinLimit())
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and ValidateBasePlateAngle() Method :", ex);
            }
            return isValid;
        }

        /// <summary>
        /// Returns false when any two points, the last one excluded, lie closer than the minimum
        /// distance in XY. Every pair is tested, some twice: j starts at 1, and pairs involving
        /// entry 0 are reached when i is 0. With fewer than three points nothing is compared and
        /// the result is true.
        /// </summary>
        public static bool ValidateBPAndProfilePointsMinDistance(List<devDept.Geometry.Point3D> BPPoints)
        {
            bool isValid = true;
            for (int i = 0; i < BPPoints.Count() - 1; i++)
            {
                for (int j = 1; j < BPPoints.Count() - 1; j++)
                {
                    if (j == i)
                    {
                        continue;
                    }
                    if (Math.Sqrt(Math.Pow(BPPoints[j].X - BPPoints[i].X, 2) + Math.Pow(BPPoints[j].Y - BPPoints[i].Y, 2)) < Constants.BPOrProfileMinDistance())
                    {
                        isValid = false;
                        break;
                    }
                }
                if (!isValid)
                {
                    break;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Angle at c between the directions to p0 and p1, in degrees, from the law of cosines on
        /// XY distances (Z is ignored). Example: p0 (1,0), p1 (0,1), c (0,0) give sides 1, 1 and
        /// √2, so acos(0) = 90. A point coinciding with c gives 0/0 and a NaN result.
        /// </summary>
        public static double CalculateAngle(devDept.Geometry.Point3D p0, devDept.Geometry.Point3D p1, devDept.Geometry.Point3D c)
        {
            double p0c = Math.Sqrt(Math.Pow(c.X - p0.X, 2) +
                                Math.Pow(c.Y - p0.Y, 2));
            double p1c = Math.Sqrt(Math.Pow(c.X - p1.X, 2) +
                                Math.Pow(c.Y - p1.Y, 2));
            double p0p1 = Math.Sqrt(Math.Pow(p1.X - p0.X, 2) +
                                Math.Pow(p1.Y - p0.Y, 2));
            return Math.Acos((p1c * p1c + p0c * p0c - p0p1 * p0p1) / (2 * p1c * p0c)) * 180 / Math.PI;
        }
        /// <summary>
        /// Returns the four sides of the concrete edge rectangle around the origin, the Min
        /// distances being positive amounts toward −X and −Y. Example: X max 10, X min 8, Y max 6,
        /// Y min 4 give corners (10,6), (10,−4), (−8,−4), (−8,6), listed as the right, bottom, left
        /// and top sides. On an error, whatever lines were already built are returned.
        /// </summary>
        public static List<Line> GetEdgeSectionLines(double BMXMaxDistance, double BMXMinDistance, double BMYMaxDistance, double BMYMinDistance)
        {
            List<Line> concreteLines = new List<Line>();

            try
            {

                #region Rough EdgeSection Lnines
                devDept.Geometry.Point3D p1 = new devDept.Geometry.Point3D(BMXMaxDistance, BMYMaxDistance, 0);
                devDept.Geometry.Point3D p2 = new devDept.Geometry.Point3D(BMXMaxDistance, -BMYMinDistance, 0);
                concreteLines.Add(new Line(p1, p2));
                devDept.Geometry.Point3D p3 = new devDept.Geometry.Point3D(BMXMaxDistance, -BMYMinDistance, 0);
                devDept.Geometry.Point3D p4 = new devDept.Geometry.Point3D(-BMXMinDistance, -BMYMinDistance, 0);
                concreteLines.Add(new Line(p3, p4));
                devDept.Geometry.Point3D p5 = new devDept.Geometry.Point3D(-BMXMinDistance, -BMYMinDistance, 0);
                devDept.Geometry.Point3D p6 = new devDept.Geometry.Point3D(-BMXMinDistance, BMYMaxDistance, 0);
                concreteLines.Add(new Line(p5, p6));
                devDept.Geometry.Point3D p7 = new devDept.Geometry.Point3D(-BMXMinDistance, BMYMaxDistance, 0);
                devDept.Geometry.Point3D p8 = new devDept.Geometry.Point3D(BMXMaxDistance, BMYMaxDistance, 0);
                concreteLines.Add(new Line(p7, p8));
                #endregion
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetRoughEdgeSectionLines(): ", ex);
            }

            return concreteLines;
        }

        /// <summary>
        /// True when Region.Intersection yields at least one region; an exception is logged and
        /// gives false.
        /// </summary>
        public static bool DoRegionIntersect(Region RegionOne, Region anchorRegion)
        {
            bool doesRegionsIntersect = false;

            try
            {
                doesRegionsIntersect = Region.Intersection(RegionOne, anchorRegion).Count() != 0 ? true : false;
                return doesRegionsIntersect;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function DoRegionIntersect(): ", ex);
            }
            return doesRegionsIntersect;
        }

        /// <summary>
        /// Builds a slot-shaped region with CompositeCurve.CreateSlot, passing Diameter and
        /// Diameter/2 as its size arguments, then shifts it by half the diameter: toward −X when
        /// Plane is XY, otherwise toward −Y. Both sign branches apply the same shift, so the
        /// point's sign does not change the result. Errors give null.
        /// </summary>
        public static Region CreateOvalAnchorRegion(devDept.Geometry.Point3D Point, double Diameter, devDept.Geometry.Plane Plane)
        {
            Region anchorRegion = null;
            try
            {
                var slot = CompositeCurve.CreateSlot(Plane, Diameter, Diameter / 2, false);

                if (Plane == (devDept.Geometry.Plane.XY))
                {
                    if (Point.X >= 0)
                    {
                        slot.Translate(Point.X - Diameter / 2, Point.Y, Point.Z);
                    }
                    else
                    {
                        slot.Translate(Point.X - Diameter / 2, Point.Y, Point.Z);
                    }
                }
                else
                {
                    if (Point.Y >= 0)
                    {
                        slot.Translate(Point.X, Point.Y - Diameter / 2, Point.Z);
                    }
                    else
                    {
                        slot.Translate(Point.X, Point.Y - Diameter / 2, Point.Z);
                    }
                }
                anchorRegion = new Region(slot as ICurve);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Utilities - Error in function CreateOvalAnchorRegion(): ", ex);
            }

            return anchorRegion;
        }

        /// <summary>
        /// Masonry counterpart of CheckAnchorsCloseToBP. It builds the anchor cylinder at 1.2 times
        /// the diameter, oriented as in CreateMasonryAnchorMesh, and takes the fixture's range on
        /// the face's two axes (X/Z for SCSide, X/Y for CurtainWallSide, Y/Z for Backup). It
        /// reports close when a vertex falls outside that range. For a slab fixture a vertex counts
        /// as inside only when the mesh has exactly one vertex, so a slab fixture with a
        /// multi-vertex cylinder reports close. Other locations, missing meshes or an error give
        /// false.
        /// </summary>
        public static bool CheckAnchorsCloseToFixure(PointXY Point, double Diameter, devDept.Geometry.Plane RotateBasePlane, double ScaleFactor, int fixtureType, int fixtureLocation, double BPThickness, int anchorFamilyId, double BlockW)
        {
            bool anchorIsClose = false;
            try
            {
                Mesh anchorMesh = CreateMasonryAnchorMesh(Point, Diameter * 1.2, RotateBasePlane, fixtureLocation, BPThickness, BlockW);

                if (anchorMesh != null && anchorMesh.Vertices != null && anchorMesh.Vertices.Length > 0 && Globals.Default.BasePlateMesh != null)
                {
                    bool isWithinXBoundary = true;
                    bool isWithinYBoundary = true;
                    var fixture = Globals.Default.BasePlateMesh;
                    // Ranges and vertices are both rounded to four decimals, so a vertex lying on
                    // the fixture boundary is not pushed outside by floating-point noise.
                    double minX = Math.Round(fixture.Vertices.Min(v => v.X), 4);
                    double maxX = Math.Round(fixture.Vertices.Max(v => v.X), 4);
                    double minY = Math.Round(fixture.Vertices.Min(v => v.Y), 4);
                    double maxY = Math.Round(fixture.Vertices.Max(v => v.Y), 4);
                    switch (fixtureLocation)
                    {
                        case (int)EnumReference.FixtureLocationType.SCSide:
                            minX = Math.Round(fixture.Vertices.Min(v => v.X), 4);
                            maxX = Math.Round(fixture.Vertices.Max(v => v.X), 4);
                            minY = Math.Round(fixture.Vertices.Min(v => v.Z), 4);
                            maxY = Math.Round(fixture.Vertices.Max(v => v.Z), 4);
                            for (int i = 0; i < anchorMesh.Vertices.Length; i++)
                            {
                                double xValue = Math.Round(anchorMesh.Vertices[i].X, 4);
                                double yValue = Math.Round(anchorMesh.Vertices[i].Z, 4);
                                isWithinXBoundary = (xValue <= maxX && xValue >= minX);
                                isWithinYBoundary = (yValue <= maxY && yValue >= minY);
                                if (!(((anchorMesh.Vertices != null && anchorMesh.Vertices.Count() == 1 && fixtureType == (int)EnumReference.FixtureType.SlabFixture))
                                    ? (true) : ((isWithinXBoundary && isWithinYBoundary) && (fixtureType != (int)EnumReference.FixtureType.SlabFixture))))
                                {
                                    anchorIsClose = true;
                                    break;
                                }
                            }
                            break;
                        case (int)EnumReference.FixtureLocationType.CurtainWallSide:
                            for (int i = 0; i < anchorMesh.Vertices.Length; i++)
                            {
                                double xValue = Math.Round(anchorMesh.Vertices[i].X, 4);
                                double yValue = Math.Round(anchorMesh.Vertices[i].Y, 4);
                                isWithinXBoundary = (xValue <= maxX && xValue >= minX);
                                isWithinYBoundary = (yValue <= maxY && yValue >= minY);
                                if (!(((anchorMesh.Vertices != null && anchorMesh.Vertices.Count() == 1)
                                    && fixtureType == (int)EnumReference.FixtureType.SlabFixture) ? (true) :
                                    ((isWithinXBoundary && isWithinYBoundary) && (fixtureType != (int)EnumReference.FixtureType.SlabFixture))))
                                {
                                    anchorIsClose = true;
                                    break;
                                }
                            }
                            break;
                        case (int)EnumReference.FixtureLocationType.Backup:
                            minX = Math.Round(fixture.Vertices.Min(v => v.Y), 4);
                            maxX = Math.Round(fixture.Vertices.Max(v => v.Y), 4);
                            minY = Math.Round(fixture.Vertices.Min(v => v.Z), 4);
                            maxY = Math.Round(fixture.Vertices.Max(v => v.Z), 4);
                            for (int i = 0; i < anchorMesh.Vertices.Length; i++)
                            {
                                double xValue = Math.Round(anchorMesh.Vertices[i].Y, 4);
                                double yValue = Math.Round(anchorMesh.Vertices[i].Z, 4);
                                isWithinXBoundary = (xValue <= maxX && xValue >= minX);
                                isWithinYBoundary = (yValue <= maxY && yValue >= minY);
                                if (!(((anchorMesh.Vertices != null && anchorMesh.Vertices.Count() == 1 && fixtureType == (int)EnumReference.FixtureType.SlabFixture))
                                    ? (true) : ((isWithinXBoundary && isWithinYBoundary) && (fixtureType != (int)EnumReference.FixtureType.SlabFixture))))
                                {
                                    anchorIsClose = true;
                                    break;
                                }
                            }
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and CheckAnchorsCloseToBP() Method :", ex);
            }
            return anchorIsClose;
        }



        /// <summary>
        /// Shortest distance from the anchor point to the fixture's bounding rectangle on the
        /// face's two axes, negative when the point lies outside on some side. Backup shifts the
        /// anchor's first coordinate by half the block width, SCSide shifts neither, and any other
        /// location shifts the second. Example: range X 0..10 and Y 0..6 with point (3,2) gives
        /// min(3, 7, 2, 4) = 2; with a block width of 7.625 at CurtainWallSide, Y becomes 5.8125
        /// and the result 0.1875. No fixture mesh or an error gives Double.MaxValue.
        /// </summary>
        public static double GetAnchorToFixtureBoundaryDistance(PointXY Point,
               int fixtureLocation, double BlockW)
        {
            double shortestDistance = Double.MaxValue;
            try
            {
                Mesh fixture = Globals.Default.BasePlateMesh;
                if (fixture != null && fixture.Vertices != null && fixture.Vertices.Length > 0)
                {
                    double minX = fixture.Vertices.Min(v => v.X);
                    double maxX = fixture.Vertices.Max(v => v.X);
                    double minY = fixture.Vertices.Min(v => v.Y);
                    double maxY = fixture.Vertices.Max(v => v.Y);

                    double anchX = Point.X; double anchY = Point.Y;

                    switch (fixtureLocation)
                    {
                        case (int)EnumReference.FixtureLocationType.SCSide:
                            minX = fixture.Vertices.Min(v => v.X);
                            maxX = fixture.Vertices.Max(v => v.X);

                            minY = fixture.Vertices.Min(v => v.Z);
                            maxY = fixture.Vertices.Max(v => v.Z);
                            break;
                        case (int)EnumReference.FixtureLocationType.Backup:
                            minX = fixture.Vertices.Min(v => v.Y);
                            maxX = fixture.Vertices.Max(v => v.Y);

                            minY = fixture.Vertices.Min(v => v.Z);
                            maxY = fixture.Vertices.Max(v => v.Z);
                            anchX = Point.X + (BlockW / 2);
                            break;
                        default:
                            anchY = Point.Y + (BlockW / 2);
                            break;
                    }

                    shortestDistance = Math.Min(Math.Min(anchX - minX, maxX - anchX), Math.Min(anchY - minY, maxY - anchY));

                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in Utilities Class and GetAnchorToFixtureBoundaryDistance() Method :", ex);
            }
            return shortestDistance;
        }
    }
}
