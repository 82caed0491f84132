/*
 * Named insert family with an optional image and translation key; the constructor starts
 * InsertGeometries empty, and each InsertGeometry points back through InsertFamilyID.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class InsertFamily
{
    public InsertFamily()
    {
        this.InsertGeometries = new HashSet<InsertGeometry>();
    }

    public int ID { get; set; }
    public string InsertFamilyName { get; set; }
    public Nullable<int> ImageID { get; set; }
    public string TranslationMenuID { get; set; }

    public virtual Image Image { get; set; }
    public virtual ICollection<InsertGeometry> InsertGeometries { get; set; }
}
}
