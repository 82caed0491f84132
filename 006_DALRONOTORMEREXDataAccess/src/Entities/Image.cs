/*
 * Holds one stored image as a byte array with a description, plus the navigation collections of
 * the entities that reference it. The constructor fills each collection with an empty HashSet so
 * code can add to or enumerate them without a null check. Entity Framework may replace these sets
 * with its own collections when it loads or proxies the entity.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class Image
{
    public Image()
    {
        this.AnchorFamilies = new HashSet<AnchorFamily>();
        this.BaseMaterialStates = new HashSet<BaseMaterialState>();
        this.DrillingMethods = new HashSet<DrillingMethod>();
        this.Edges = new HashSet<Edge>();
        this.HoleConditions = new HashSet<HoleCondition>();
        this.InsertFamilies = new HashSet<InsertFamily>();
        this.InstallationDirections = new HashSet<InstallationDirection>();
        this.Materials = new HashSet<Material>();
        this.ProfileFamilies = new HashSet<ProfileFamily>();
        this.SeismicConditionNs = new HashSet<SeismicConditionN>();
        this.SeismicConditionVs = new HashSet<SeismicConditionV>();
        this.Standoffs = new HashSet<Standoff>();
    }

    public int ID { get; set; }
    /// <summary>
    /// Raw image bytes exactly as the column holds them; nothing here checks or converts the
    /// format, so readers must decode them.
    /// </summary>
    public byte[] Image1 { get; set; }
    public string ImageDescription { get; set; }

    public virtual ICollection<AnchorFamily> AnchorFamilies { get; set; }
    public virtual ICollection<BaseMaterialState> BaseMaterialStates { get; set; }
    public virtual ICollection<DrillingMethod> DrillingMethods { get; set; }
    public virtual ICollection<Edge> Edges { get; set; }
    public virtual ICollection<HoleCondition> HoleConditions { get; set; }
    public virtual ICollection<InsertFamily> InsertFamilies { get; set; }
    public virtual ICollection<InstallationDirection> InstallationDirections { get; set; }
    public virtual ICollection<Material> Materials { get; set; }
    public virtual ICollection<ProfileFamily> ProfileFamilies { get; set; }
    public virtual ICollection<SeismicConditionN> SeismicConditionNs { get; set; }
    public virtual ICollection<SeismicConditionV> SeismicConditionVs { get; set; }
    public virtual ICollection<Standoff> Standoffs { get; set; }
}
}
