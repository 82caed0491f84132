/*
 * Holds installation settings: direction, setting torque, a closely-spaced flag and a Drill, which
 * the default constructor creates empty.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Product
{
    [Serializable]
    public class Installation
    {
        public Installation()
        {
            Drill = new Drill();
        }

        //copy constructor
        public Installation(Installation source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
                
            this.Direction = source.Direction;
            this.SettingTorque = source.SettingTorque;
            // Drill is cloned rather than shared, and the Drill copy constructor throws if
            // source.Drill is null.
            this.Drill = new Drill(source.Drill);
            this.IsCloslySpaced = source.IsCloslySpaced;
        }
        public string Direction { get; set; }
        public double SettingTorque { get; set; }
        public Drill Drill { get; set; }
        public bool IsCloslySpaced { get; set; }
    }
}
