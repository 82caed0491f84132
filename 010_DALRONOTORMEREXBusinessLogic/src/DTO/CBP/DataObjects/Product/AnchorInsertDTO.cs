/*
 * Describes an anchor insert product: identity, family, type, steel material, strengths, size,
 * steel area, and optional head and thread data. The copy constructor builds new Steel and Head
 * objects but reuses the source's Thread instance. A change made through one copy's Thread is
 * therefore seen by the other copy.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    public class AnchorInsertDTO
    {
        /// <summary>
        /// Creates only Steel; Head and Thread start as null.
        /// </summary>
        public AnchorInsertDTO()
        {
            Steel = new SteelDTO();
        }

        /// <summary>
        /// Copies all seventeen properties. Steel is copied through SteelDTO's copy constructor, so
        /// a null source.Steel throws ArgumentNullException.
        /// </summary>
        public AnchorInsertDTO(AnchorInsertDTO source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(paramName: nameof(source));
            }

            Steel = new SteelDTO(source: source.Steel);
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
            // A null Head stays null instead of reaching HeadDTO's copy constructor, which would
            // throw.
            Head = (source.Head != null) ? new HeadDTO(source: source.Head) : null;
            IsThreaded = source.IsThreaded;
            // Assigns the same ThreadDTO reference, so both objects share one instance.
            Thread = source.Thread;
        }

        public int Id { get; set; }

        public string FamilyName { get; set; }

        public string Type { get; set; }

        public SteelDTO Steel { get; set; }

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

        public HeadDTO Head { get; set; }

        public bool IsThreaded { get; set; }

        public ThreadDTO Thread { get; set; }
    }
}
