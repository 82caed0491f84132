/*
 * Holds the results of a compression and tension force calculation: peak concrete compression
 * strain and stress, the two resulting forces with their X and Y locations, a distance, an error
 * message and two coordinate lists.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    [Serializable]
    public class Output
    {
        public Output()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source; numbers and the error message string are
        /// assigned directly.
        /// </summary>
        public Output(Output source)
        {
            // if the source passed is null then throw an exception otherwise do the copy
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            else
            {
                //Shallow copy primitives
                MaxConcreteCompressionStrain = source.MaxConcreteCompressionStrain;
                MaxConcreteCompressionStress = source.MaxConcreteCompressionStress;
                ResultingCompressionForce = source.ResultingCompressionForce;
                ResultingTensionForce = source.ResultingTensionForce;
                ErrorMessage = source.ErrorMessage;
                Z_Distance = source.Z_Distance;
                Location_YC = source.Location_YC;
                Location_XC = source.Location_XC;
                Location_XT = source.Location_XT;
                Location_YT = source.Location_YT;
                //Deep copy reference types
                Coords_C = new List<double>(source.Coords_C);
                Coords_T = new List<double>(source.Coords_T);
            }
        }

        public double MaxConcreteCompressionStrain { get; set; }
        public double MaxConcreteCompressionStress { get; set; }
        public double ResultingTensionForce { get; set; }
        public double ResultingCompressionForce { get; set; }
        public string ErrorMessage { get; set; }
        public int Z_Distance { get; set; }
        public double Location_YC { get; set; }
        public double Location_XC { get; set; }
        public double Location_XT { get; set; }
        public double Location_YT { get; set; }
        /// <summary>
        /// Coords_C and Coords_T are public fields rather than properties, each starting as an
        /// empty list.
        /// </summary>
        public List<double> Coords_C = new List<double>();
        public List<double> Coords_T = new List<double>();
    }
}
