/*
 * Stores an anchor and base material pairing with an optional HefMin–HefMax range, and owns the
 * ACICastInPlaceInsertLink rows that attach insert IDs to it.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class ACICastInPlace
    {
        /// <summary>
        /// The link collection starts as an empty HashSet, so a newly built object has an empty
        /// collection rather than null.
        /// </summary>
        public ACICastInPlace()
        {
            this.ACICastInPlaceInsertLinks = new HashSet<ACICastInPlaceInsertLink>();
        }

        public int ID { get; set; }
        public Nullable<int> AnchorID { get; set; }
        public Nullable<int> BaseMaterialID { get; set; }
        /// <summary>
        /// Either bound may be null, so callers must check HasValue before comparing against the
        /// range.
        /// </summary>
        public Nullable<double> HefMin { get; set; }
        public Nullable<double> HefMax { get; set; }

        public virtual Anchor Anchor { get; set; }
        public virtual BaseMaterial BaseMaterial { get; set; }
        public virtual ICollection<ACICastInPlaceInsertLink> ACICastInPlaceInsertLinks { get; set; }
    }
}
