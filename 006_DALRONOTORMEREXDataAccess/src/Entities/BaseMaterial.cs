/*
 * Holds a base material with its class and strength limits, and the four ACI collections that
 * refer to it. The enum names two of its IDs.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities;

public class BaseMaterial
{
    /// <summary>
    /// Each collection starts as an empty set, so a new BaseMaterial can take child rows before
    /// anything is loaded.
    /// </summary>
    public BaseMaterial()
    {
        ACICastInPlaces = new HashSet<ACICastInPlace>();
        ACIChemicals = new HashSet<ACIChemical>();
        ACIMechanicalDecks = new HashSet<ACIMechanicalDeck>();
        ACIMechanicalMaterials = new HashSet<ACIMechanicalMaterial>();
    }


    public int ID { get; set; }
    public string BaseMaterialName { get; set; }
    public int? MaterialClassID { get; set; }
    public int? StrengthMinimum { get; set; }
    public int? StrengthMaximum { get; set; }
    public int? StrengthMinimumCENAS { get; set; }
    public int? StrengthMaximumCENAS { get; set; }

    public virtual ICollection<ACICastInPlace> ACICastInPlaces { get; set; }
    public virtual ICollection<ACIChemical> ACIChemicals { get; set; }
    public virtual ICollection<ACIMechanicalDeck> ACIMechanicalDecks { get; set; }
    public virtual ICollection<ACIMechanicalMaterial> ACIMechanicalMaterials { get; set; }
    public virtual MaterialClass MaterialClass { get; set; }
}

/// <summary>
/// BaseMaterial IDs that the anchor queries default to.
/// </summary>
public enum BaseMaterials
{
    /// <summary>
    /// The values are explicit and skip 2, so casting an ID of 2 gives an unnamed BaseMaterials
    /// value.
    /// </summary>
    Concrete = 1,
    ConcreteOverDeck = 3
}
