/*
 * Insert row with optional geometry, steel and coating IDs; only the coating has a navigation
 * property.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class Insert
{
    public int ID { get; set; }
    public Nullable<int> InsertGeometryID { get; set; }
    public Nullable<int> MaterialSteelID { get; set; }
    public Nullable<int> CoatingID { get; set; }

    public virtual Coating Coating { get; set; }
}
}
