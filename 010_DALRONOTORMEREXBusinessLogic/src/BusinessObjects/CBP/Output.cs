/*
 * Holds the results of a calculation as a serializable object: concrete compression strain and
 * stress, resulting tension and compression forces with their X/Y locations, two coordinate lists,
 * an integer distance and an error message. The copy constructor copies every value.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    [Serializable]
    public class Output
    {
        public Output()
        {
        }
        public Output(Output source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            // The copy gets new lists, so adding to or clearing the copy's coordinates leaves the
            // source's lists untouched.
            Coords_C = new List<double>(source.Coords_C);
            Coords_T = new List<double>(source.Coords_T);
            ErrorMessage = source.ErrorMessage;
            Location_XC = source.Location_XC;
            Location_XT = source.Location_XT;
            Location_YC = source.Location_YC;
            Location_YT = source.Location_YT;
            MaxConcreteCompressionStrain = source.MaxConcreteCompressionStrain;
            MaxConcreteCompressionStress = source.MaxConcreteCompressionStress;
            ResultingCompressionForce = source.ResultingCompressionForce;
            ResultingTensionForce = source.ResultingTensionForce;
            Z_Distance = source.Z_Distance;
        }
        public double MaxConcreteCompressionStrain { get; set; }
        public double MaxConcreteCompressionStress { get; set; }
        public double ResultingTensionForce { get; set; }
        public double ResultingCompressionForce { get; set; }
        /// <summary>
        /// These are public fields that start as empty lists, so a default-constructed instance has
        /// no null lists unless one is assigned.
        /// </summary>
        public List<double> Coords_C = new List<double>();
        public List<double> Coords_T = new List<double>();
        public string ErrorMessage { get; set; }
        public int Z_Distance { get; set; }
        public double Location_YC { get; set; }
        public double Location_XC { get; set; }
        public double Location_XT { get; set; }
        public double Location_YT { get; set; }
    }
}
