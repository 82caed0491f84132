/*
 * Entity row for a setting accessory with a name, optional clearance and drive values, and the
 * ACIChemical and ACIMechanical rows related to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class SettingAccessory
    {
        public SettingAccessory()
        {
            // Both collections start as empty HashSets so neither is null on a new instance and
            // items can be added before saving.
            this.ACIChemicals = new HashSet<ACIChemical>();
            this.ACIMechanicals = new HashSet<ACIMechanical>();
        }
        
        public int ID { get; set; }
        public string SettingAccessoryName { get; set; }
        public Nullable<double> SettingAccessoryClearance { get; set; }
        public Nullable<double> SettingAccessoryDrive { get; set; }
    
        public virtual ICollection<ACIChemical> ACIChemicals { get; set; }
        public virtual ICollection<ACIMechanical> ACIMechanicals { get; set; }
    }
}
