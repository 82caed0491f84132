using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
    /// <summary>
    /// DTO class for Steel anchors
    /// </summary>
    public class AnchorInsertDTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AnchorInsertDTO() 
        {
            // The default instance always has a Steel object, so callers can set its fields
            // without a null check.
            Steel = new SteelDTO();
        }

        /// <summary>
        /// Copy constructor for DTO.
        /// </summary>
        /// <param name="source">Source element to copy.</param>
        public AnchorInsertDTO(AnchorInsertDTO source)
        {
            // A null source is rejected at once, before any property is copied.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Steel gets a new copy, so later edits to the copy do not reach the source. If
            // source.Steel is null, the SteelDTO copy constructor throws ArgumentNullException.
            Steel = new SteelDTO(source.Steel);

            // Copy all properties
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
            // Head is copied only when present, so a null Head stays null instead of throwing.
            // Headed and unheaded anchors can both be copied this way.
            Head = source.Head != null ? new HeadDTO(source.Head) : null;
            IsThreaded = source.IsThreaded;
            // Thread is assigned by reference, so the copy and the source share one ThreadDTO
            // instance. A change to its Type or TPI shows in both.
            Thread = source.Thread;
        }

        /// <summary>
        /// Id of the anchor
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Family name / Manufacturer name
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// Type of anchor
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Steel Object
        /// </summary>
        public SteelDTO Steel { get; set; }

        /// <summary>
        /// Tensile Ultimate Force
        /// </summary>
        public double StrengthUltimateN { get; set; }

        /// <summary>
        /// Shear Ultimate Force
        /// </summary>
        public double StrengthUltimateV { get; set; }

        /// <summary>
        /// Tensile yield force
        /// </summary>
        public double StrengthYieldN { get; set; }

        /// <summary>
        /// Shear Yield Force
        /// </summary>
        public double StrengthYieldV { get; set; }

        /// <summary>
        /// Strength of steel in N (tension) capacity in N
        /// </summary>
        public double StrengthSteelN { get; set; }

        /// <summary>
        /// Strength of steel in V (shear) capacity in N
        /// </summary>
        public double StrengthSteelV { get; set; }

        /// <summary>
        /// Diameter 
        /// </summary>
        public string DisplaySize { get; set; }

        /// <summary>
        /// Nominal Diameter Value
        /// </summary>
        public double DiameterNominal { get; set; }

        /// <summary>
        /// Steel Area
        /// </summary>
        public double AreaSteel { get; set; }

        /// <summary>
        /// True or false if fastner is headed
        /// </summary>
        public bool IsHeaded { get; set; }

        /// <summary>
        /// Head Object
        /// </summary>
        public HeadDTO Head { get; set; }

        /// <summary>
        /// Is fastner threaded
        /// </summary>
        public bool IsThreaded { get; set; }

        /// <summary>
        /// Thread object
        /// </summary>
        public ThreadDTO Thread { get; set; }

    }
}
