/*
 * Carries the result of a masonry section calculation: peak concrete compression strain and
 * stress, resultant tension and compression forces, their X/Y locations, the compression and
 * tension coordinate lists, a distance value and an error message. The copy constructor duplicates
 * a result without sharing its lists.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{

    public class OutputDTO
    {
        public double MaxConcreteCompressionStrain { get; set; }
        public double MaxConcreteCompressionStress { get; set; }
        public double ResultingTensionForce { get; set; }
        public double ResultingCompressionForce { get; set; }
        /// <summary>
        /// Both coordinate lists are public fields, not properties, initialised to empty lists so a
        /// new instance can be appended to without a null check.
        /// </summary>
        public List<double> Coords_C = new List<double>();
        public List<double> Coords_T = new List<double>();
        public string ErrorMessage { get; set; }
        public int Z_Distance { get; set; }
        public double Location_YC { get; set; }
        public double Location_XC { get; set; }
        public double Location_XT { get; set; }
        public double Location_YT { get; set; }

        public OutputDTO()
        {
        }

        /// <summary>
        /// Throws ArgumentNullException on a null source. The two lists are rebuilt as new List
        /// instances, so adding to or clearing a copy's coordinates leaves the source untouched. A
        /// null list on the source makes the List constructor throw.
        /// </summary>
        public OutputDTO(OutputDTO source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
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
    }
}
