/*
 * Carries the design's header data and sorts the selected design method into groups by testing
 * MethodId against fixed IDs. The copy constructor copies every value field and string reference.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class DetailsDTO
    {
        public DetailsDTO() { }

        /// <summary>
        /// Copy constructor for DetailsDTO.
        /// </summary>
        /// <param name="source">Source DetailsDTO instance.</param>
        public DetailsDTO(DetailsDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            this.Date = source.Date;
            this.Method = source.Method;
            this.MethodId = source.MethodId;
            this.Notes = source.Notes;
            this.Preset = source.Preset; 
            this.PresetId = source.PresetId;
            this.Title = source.Title;
            this.Type = source.Type;
            this.TypeId = source.TypeId;
            this.UnitId = source.UnitId;
            this.Units = source.Units;

        }

        public string Title { get; set; }
        public DateTime Date { get; set; }
        public string Method { get; set; }
        public int MethodId { get; set; }
        public string Units { get; set; }
        public int UnitId { get; set; }
        public string Type { get; set; }
        public int TypeId { get; set; }
        public string Preset { get; set; }
        public int PresetId { get; set; }
        public string Notes { get; set; }


        /// <summary>
        /// True for any MethodId that IsACI or IsCSA accepts, that is 1, 2, 40, 4 or 57; e.g. 57
        /// fails IsACI but passes IsCSA, so the result is true.
        /// </summary>
        public bool IsACI_CSA()
        {
            return IsACI() || IsCSA();
        }

        /// <summary>
        /// True only for MethodId 3 or 38; any ID not listed in these checks, including the default
        /// 0, makes every check here return false.
        /// </summary>
        public bool IsCEN_AS()
        {
            return IsCEN() || IsAS();
        }

        public bool IsACI()
        {
            return MethodId == 1 || MethodId == 2 || MethodId == 40;
        }

        public bool IsCSA()
        {
            return MethodId == 4 || MethodId == 57;
        }

        public bool IsCEN()
        {
            return MethodId == 3;
        }

        public bool IsAS()
        {
            return MethodId == 38;
        }
    }
}
