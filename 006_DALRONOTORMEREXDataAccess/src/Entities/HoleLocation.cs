/*
 * Entity Framework row type for a hole location: a name, nullable slab, deck, masonry and enabled
 * flags, a translation key, and the ACIMechanicalDeck rows linked to it, whose set the constructor
 * starts empty.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class HoleLocation
{
    public HoleLocation()
    {
        this.ACIMechanicalDecks = new HashSet<ACIMechanicalDeck>();
    }

    public int HoleLocationID { get; set; }
    public string HoleLocationName { get; set; }
    public Nullable<bool> IsSlab { get; set; }
    public Nullable<bool> IsDeck { get; set; }
    public Nullable<bool> IsMasonry { get; set; }
    public Nullable<bool> IsEnabled { get; set; }
    public string TranslationMenuID { get; set; }

    public virtual ICollection<ACIMechanicalDeck> ACIMechanicalDecks { get; set; }
}
}
