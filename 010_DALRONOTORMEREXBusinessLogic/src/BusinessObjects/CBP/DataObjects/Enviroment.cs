using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    /// <summary>
    /// It stores all the inputs given by the user in Inputs->Enviroment
    /// </summary>
    [Serializable]
    public class Enviroment
    {
        public Enviroment()
        {
        }

        /// <summary>
        /// Copies the values; strings and doubles leave nothing shared with the source.
        /// </summary>
        public Enviroment(Enviroment source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            this.Exposure = source.Exposure;
            this.TempShort = source.TempShort;
            this.TempLong = source.TempLong;
        }

        /// <summary>
        /// This denotes the selected exposure (Indoor,Cold,outdoor and weathering,outdoor coastal environment,subject to permanent de-icing agent)
        /// </summary>
        public string Exposure { get; set; }

        /// <summary>
        /// This is the short term temparature input by the user
        /// </summary>
        public double TempShort { get; set; }

        /// <summary>
        /// This is the long term temparature input  by the user
        /// </summary>
        public double TempLong { get; set; }
    }
}
