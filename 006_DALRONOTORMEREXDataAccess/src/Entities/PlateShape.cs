/*
 * Entity row for a plate shape: its name, image bytes, optional default size, display order and a
 * translation menu identifier.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class PlateShape
    {
        public int ID { get; set; }
        public string Shape { get; set; }
        public byte[] Image { get; set; }
        /// <summary>
        /// Defaultsize, Length, Width and Radius are all nullable, so readers must handle a missing
        /// value for any of them.
        /// </summary>
        public Nullable<double> Defaultsize { get; set; }
        public int DisplayOrder { get; set; }
        public Nullable<double> Length { get; set; }
        public Nullable<double> Width { get; set; }
        public Nullable<double> Radius { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
