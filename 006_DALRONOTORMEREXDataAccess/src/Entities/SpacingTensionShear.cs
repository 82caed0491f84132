/*
 * Entity row holding a Type text and a translation menu id; SpacingTensionShearSpecificationLink
 * rows pair it with specifications.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class SpacingTensionShear
    {
        public int ID { get; set; }
        public string Type { get; set; }
        public string TranslationMenuID { get; set; }
    }
}
