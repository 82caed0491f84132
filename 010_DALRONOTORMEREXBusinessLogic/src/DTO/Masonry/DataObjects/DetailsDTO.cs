/*
 * Holds a design's descriptive settings, each name beside its numeric id, and sorts MethodId into
 * groups through the Is checks; the copy constructor copies all eleven properties.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class DetailsDTO
    {

        public DetailsDTO()
        {

        }

        public DetailsDTO(DetailsDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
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

        public String Title { get; set; }

        /// <summary>
        /// Date is a value type copied as-is, and reads as DateTime.MinValue when never set.
        /// </summary>
        public DateTime Date { get; set; }

        public String Method { get; set; }

        public int MethodId { get; set; }

        public String Units { get; set; }

        public int UnitId { get; set; }

        public String Type { get; set; }

        public int TypeId { get; set; }

        public String Preset { get; set; }

        public int PresetId { get; set; }

        public String Notes { get; set; }

        /// <summary>
        /// IsACI_CSA is true for MethodId 1, 2, 4, 40 or 57, and IsCEN_AS for 3 or 38; for example
        /// MethodId 57 makes IsCSA and IsACI_CSA true and the other four false, while any id
        /// outside these six values makes all six checks false.
        /// </summary>
        public Boolean IsACI_CSA() => this.IsACI() || this.IsCSA();

        public Boolean IsCEN_AS() => this.IsCEN() || this.IsAS();

        public Boolean IsACI() => this.MethodId == 1 || this.MethodId == 2 || this.MethodId == 40;

        public Boolean IsCSA () => this.MethodId == 4 || this.MethodId == 57;

        public Boolean IsCEN () => this.MethodId == 3;

        public Boolean IsAS () => this.MethodId == 38;
    }
}
