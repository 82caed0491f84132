/*
 * Holds an exposure label and two temperature values; the copy constructor copies all three and
 * throws ArgumentNullException on a null source.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class EnviromentDTO
    {
        public EnviromentDTO() { }

        /// <summary>
        /// Copy constructor for EnviromentDTO.
        /// </summary>
        /// <param name="source">Source EnviromentDTO instance.</param>
        public EnviromentDTO(EnviromentDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            this.Exposure = source.Exposure;
            this.TempShort = source.TempShort;
            this.TempLong = source.TempLong;
        }

        public string Exposure { get; set; }
        public double TempShort { get; set; }
        public double TempLong { get; set; }
    }
}
