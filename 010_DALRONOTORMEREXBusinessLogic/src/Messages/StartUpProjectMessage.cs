/*
 * Carries the design and project details chosen at startup, along with file identity and
 * timestamps. DesignDate starts at the construction time, and ApplicationVersion falls back to the
 * global default whenever a blank value is assigned.
 */
using System;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.BusinessLogic.Models;
using BO= DALRONO.TORMEREX.BusinessObject;
namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    /// <summary>
    /// This message carries the start up project data with the design settings selected by the user.
    /// </summary>
    public class StartUpProjectMessage
    {
        private string _applicationVersion;
        /// <summary>
        /// Name of the design
        /// </summary>
        public String DesignName { get; set; }
        public BO.DesignMethod SelectedDesignMethod { get; set; }
        public DesignUnit SelectedDesignUnit { get; set; }
        public DesignType SelectedDesignType { get; set; }
        public DesignPresets SelectedDesignPreset { get; set; }
        public String DesignNotes { get; set; }

        public String ProjectName { get; set; }
        public String ProjectAddress { get; set; }
        
        public String FileUniqueID {get;set;}
        public DateTime FileCreatedDate {get; set;}
        public DateTime FileUpdatedDate { get; set; }

        public string DesignLanguage { get; set; }
        /// <summary>
        /// Set to local time when the message is created; callers may overwrite it or set it to
        /// null.
        /// </summary>
        public DateTime? DesignDate { get; set; } = DateTime.Now;

        public String ApplicationVersion 
        { 
            get { return _applicationVersion; }

            // Example: assigning null, "" or "  " stores Globals.Default.ApplicationVersion;
            // assigning "2" stores "2". Until the setter runs, the getter returns null.
            set {
                if (string.IsNullOrWhiteSpace(value)) {
                    _applicationVersion = Globals.Default.ApplicationVersion;
                }
                else
                    _applicationVersion= value;
            }
        }
    }
}
