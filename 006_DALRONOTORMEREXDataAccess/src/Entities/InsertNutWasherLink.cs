/*
 * Links one insert ID to an optional nut ID and washer ID.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class InsertNutWasherLink
{
    public int Id { get; set; }
    public int InsertID { get; set; }
    public Nullable<int> NutID { get; set; }
    public Nullable<int> WasherID { get; set; }
}
}
