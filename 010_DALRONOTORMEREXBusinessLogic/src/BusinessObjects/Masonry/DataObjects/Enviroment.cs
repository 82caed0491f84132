/*
 * Holds the exposure name and the short- and long-term temperatures, with a copy constructor that
 * copies all three and rejects a null source.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class Enviroment
    {
        public Enviroment()
        {
        }

        public Enviroment(Enviroment source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            Exposure = source.Exposure;
            TempShort = source.TempShort;
            TempLong = source.TempLong;
        }

        public string Exposure { get; set; }
        public double TempShort { get; set; }
        public double TempLong { get; set; }
    }
}
