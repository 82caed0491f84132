/*
 * Holds the base record for an anchor with a drill bit, setting accessory and material. It owns a
 * set of ACIMechanicalEmbedment rows for the embedment-dependent values and a set of insert links.
 * Flags such as IsDuctile and factors such as AseN, AseV and PsiCN are nullable.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACIMechanical
    {
        /// <summary>
        /// Both collections start as empty HashSets, so a new instance can take embedments and
        /// links before any are loaded.
        /// </summary>
        public ACIMechanical()
        {
            this.ACIMechanicalEmbedments = new HashSet<ACIMechanicalEmbedment>();
            this.ACIMechanicalInsertLinks = new HashSet<ACIMechanicalInsertLink>();
        }

        public int ID { get; set; }
        public Nullable<int> AnchorID { get; set; }
        public Nullable<int> DrillBitID { get; set; }
        public Nullable<int> SettingAccessoryID { get; set; }
        /// <summary>
        /// Only MaterialID has a navigation property (Material); MaterialSteelID is a bare ID.
        /// </summary>
        public Nullable<int> MaterialID { get; set; }
        public Nullable<int> MaterialSteelID { get; set; }
        public Nullable<bool> IsDuctile { get; set; }
        public Nullable<double> AseN { get; set; }
        public Nullable<double> AseV { get; set; }
        public Nullable<double> PsiCN { get; set; }
        /// <summary>
        /// PsiCP is an int, unlike the double-typed PsiCN.
        /// </summary>
        public Nullable<int> PsiCP { get; set; }
        public Nullable<double> Abrg { get; set; }

        public virtual Anchor Anchor { get; set; }
        public virtual DrillBit DrillBit { get; set; }
        public virtual Material Material { get; set; }
        public virtual SettingAccessory SettingAccessory { get; set; }
        public virtual ICollection<ACIMechanicalEmbedment> ACIMechanicalEmbedments { get; set; }
        public virtual ICollection<ACIMechanicalInsertLink> ACIMechanicalInsertLinks { get; set; }
    }
}
