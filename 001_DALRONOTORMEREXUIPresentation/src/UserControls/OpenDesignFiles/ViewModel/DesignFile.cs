/*
 * Holds one design record for the open-design-files view, with data-annotation attributes marking
 * its key and mapping the JSON text to a differently named column, plus an image path that starts
 * at a default icon.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.OpenDesignFiles.ViewModel
{
    public class DesignFile
    {
        public int RowNumber;
        /// <summary>
        /// [Key] marks Id as the primary key for annotation-aware mappers.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// The property name differs from the stored column, so [Column] maps it to JsonData;
        /// changing the attribute argument changes that mapping.
        /// </summary>
        [Column("JsonData")]
        public string JsonDataString { get; set; }

        public string Type { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }

        public string ModifiedBy { get; set; }

        public string TemplateType { get; set; }
        public string DisplayPathPresets { get; set; }

        public DesignPresets Presets { get; set; }

        /// <summary>
        /// Each new instance starts with this icon path, so DisplayImagePath is non-null unless a
        /// caller assigns null.
        /// </summary>
        private string _displayImagePath = "/Images/braterio-icon_fav.png";

        public string DisplayImagePath 
        { 
            get { return _displayImagePath; }
            set { _displayImagePath = value; }
        }
    }
}
