/*
 * Holds the outcome of a compression and tension computation: peak concrete strain and stress, the
 * resulting forces, an error message, and coordinate lists with X and Y locations for the
 * compression and tension sides. The copy constructor gives the copy its own lists, so it can be
 * changed independently of its source.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class OutputDTO
    {
        public double MaxConcreteCompressionStrain { get; set; }
        public double MaxConcreteCompressionStress { get; set; }
        public double ResultingTensionForce { get; set; }
        public double ResultingCompressionForce { get; set; }
        public string ErrorMessage { get; set; }
        public int Z_Distance { get; set; }
        /// <summary>
        /// These are public fields rather than properties and start as empty lists. Anything that
        /// only reads properties, such as data binding, will not see them.
        /// </summary>
        public List<double> Coords_C = new List<double>();
        public List<double> Coords_T = new List<double>();
        public double Location_YC { get; set; }
        public double Location_XC { get; set; }
        public double Location_XT { get; set; }
        public double Location_YT { get; set; }

        public OutputDTO()
        {

        }

        /// <summary>
        /// Throws ArgumentNullException for a null source. new List&lt;double&gt;(...) copies the
        /// values, so later edits to either object's lists do not reach the other; a null list on
        /// the source makes that constructor throw.
        /// </summary>
        public OutputDTO(OutputDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.Coords_C = new List<double>(source.Coords_C);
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
