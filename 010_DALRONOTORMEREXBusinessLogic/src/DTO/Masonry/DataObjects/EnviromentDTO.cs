/*
 * Holds an exposure name and the TempShort and TempLong values; the copy constructor copies all
 * three and throws ArgumentNullException for a null source.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class EnviromentDTO
    {
        public EnviromentDTO()
        {

        }

        public EnviromentDTO(EnviromentDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.Exposure = source.Exposure;
            this.TempShort = source.TempShort;
            this.TempLong = source.TempLong;
        }

        public String Exposure { get; set; }

        public Double TempShort { get; set; }

        public Double TempLong { get; set; }
    }

}
