/*
 * Entity row with the same scalar columns as MaterialSteel apart from TranslationMenuID, and with
 * no navigation to Material or MaterialClass.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class TempMaterialSteel
    {
        public int ID { get; set; }
        public Nullable<int> MaterialClassID { get; set; }
        public Nullable<int> SpecificationID { get; set; }
        public string MaterialGrade { get; set; }
        public Nullable<int> MaterialYield { get; set; }
        public Nullable<int> MaterialUltimate { get; set; }
        public Nullable<bool> IsBrittle { get; set; }
        public Nullable<int> MaterialID { get; set; }

    }
}
