/*
 * Describes an anchor insert product: identity, family and type, steel and strength values, size
 * and diameter, steel area, and optional head and thread details. The default constructor creates
 * an empty Steel. The copy constructor clones Steel and Head into new objects and copies the other
 * values directly.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Product
{
    [Serializable]
    public class AnchorInsert
    {
        public AnchorInsert()
        {
            Steel = new Steel();
        }

        //copy constructor 
        public AnchorInsert(AnchorInsert source)
        {
            // A null source throws. source.Steel must also be non-null, because the Steel copy
            // constructor throws on null.
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            Steel = new Steel(source.Steel);
            Id = source.Id;
            FamilyName = source.FamilyName;
            Type = source.Type;
            StrengthSteelN = source.StrengthSteelN;
            StrengthSteelV = source.StrengthSteelV;
            StrengthUltimateN = source.StrengthUltimateN;
            StrengthUltimateV = source.StrengthUltimateV;
            StrengthYieldN = source.StrengthYieldN;
            StrengthYieldV = source.StrengthYieldV;
            DisplaySize = source.DisplaySize;
            DiameterNominal = source.DiameterNominal;
            AreaSteel = source.AreaSteel;
            IsHeaded = source.IsHeaded;
            // Head is cloned only when present, so a source without a head gives a copy with a
            // null Head.
            Head = source.Head != null ? new Head(source.Head) : null;
            IsThreaded = source.IsThreaded;
            // Thread is assigned by reference, so the copy and the source share one Thread
            // instance.
            Thread = source.Thread;


        }


        public int Id { get; set; }
        public string FamilyName { get; set; }
        public string Type { get; set; }
        public Steel Steel { get; set; }
        public double StrengthUltimateN { get; set; }
        public double StrengthUltimateV { get; set; }
        public double StrengthYieldN { get; set; }
        public double StrengthYieldV { get; set; }
        public double StrengthSteelN { get; set; }
        public double StrengthSteelV { get; set; }
        public string DisplaySize { get; set; }
        public double DiameterNominal { get; set; }
        public double AreaSteel { get; set; }
        public bool IsHeaded { get; set; }
        public Head Head { get; set; }
        public bool IsThreaded { get; set; }
        public Thread Thread { get; set; }
    }
}
