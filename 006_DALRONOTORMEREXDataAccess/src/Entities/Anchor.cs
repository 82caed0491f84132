/*
 * Represents one anchor size within an AnchorFamily. It holds behaviour flags, several diameters
 * and display and sort values. It owns collections of the ACICastInPlace, ACIChemical,
 * ACIChemicalPIR and ACIMechanical records for the anchor, plus its approval links. All flags are
 * nullable, so an unset flag is null rather than false.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class Anchor
    {
        /// <summary>
        /// All five collections start as empty HashSets, so a new Anchor can take child records
        /// without null checks. AnchorFamily is a single reference and is left null.
        /// </summary>
        public Anchor()
        {
            this.ACICastInPlaces = new HashSet<ACICastInPlace>();
            this.ACIChemicals = new HashSet<ACIChemical>();
            this.ACIChemicalPIRs = new HashSet<ACIChemicalPIR>();
            this.ACIMechanicals = new HashSet<ACIMechanical>();
            this.AnchorApprovalLinks = new HashSet<AnchorApprovalLink>();
        }

        public int ID { get; set; }
        public Nullable<int> AnchorFamilyID { get; set; }
        public Nullable<bool> IsAnchorActive { get; set; }
        public Nullable<bool> IsPrePositioned { get; set; }
        public Nullable<bool> IsThroughFixtured { get; set; }
        public Nullable<bool> IsFlushMounted { get; set; }
        public Nullable<bool> IsStandoffPermitted { get; set; }
        public Nullable<bool> IsClampingRequired { get; set; }
        public Nullable<bool> IsAnchorCrackApproved { get; set; }
        /// <summary>
        /// AnchorDiameter, AnchorDiameterInsert and AnchorDiameterFixture are separate values, and
        /// any of them may be null.
        /// </summary>
        public Nullable<double> AnchorDiameter { get; set; }
        public Nullable<double> AnchorDiameterInsert { get; set; }
        public Nullable<double> AnchorDiameterFixture { get; set; }
        public Nullable<int> ConnectionStyleID { get; set; }
        /// <summary>
        /// AnchorDisplaySize is a string used as stored, separate from the numeric diameters.
        /// </summary>
        public string AnchorDisplaySize { get; set; }
        public Nullable<double> InteractionExponet { get; set; }
        /// <summary>
        /// AnchorSortDiameter is held apart from AnchorDiameter.
        /// </summary>
        public Nullable<double> AnchorSortDiameter { get; set; }

        public virtual ICollection<ACICastInPlace> ACICastInPlaces { get; set; }
        public virtual ICollection<ACIChemical> ACIChemicals { get; set; }
        public virtual ICollection<ACIChemicalPIR> ACIChemicalPIRs { get; set; }
        public virtual ICollection<ACIMechanical> ACIMechanicals { get; set; }
        public virtual AnchorFamily AnchorFamily { get; set; }
        public virtual ICollection<AnchorApprovalLink> AnchorApprovalLinks { get; set; }
    }
}
