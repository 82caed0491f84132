/*
 * Dimensions of one insert size within a family, linked back through InsertFamilyID and the
 * InsertFamily navigation. Every measured value is nullable, so callers must handle missing
 * numbers. The F, C and H distances each carry a nominal value with minimum and maximum bounds,
 * and DisplayNominalDiameter holds text kept separately from the numeric NominalDiameter.
 */
using System;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class InsertGeometry
{
    public int ID { get; set; }
    public Nullable<int> InsertFamilyID { get; set; }
    public Nullable<double> NominalDiameter { get; set; }
    public string DisplayNominalDiameter { get; set; }
    public Nullable<double> ThreadsPerInch { get; set; }
    public Nullable<double> EffectiveSteelArea { get; set; }
    public Nullable<double> DistanceF { get; set; }
    public Nullable<double> DistanceFMin { get; set; }
    public Nullable<double> DistanceFMax { get; set; }
    public Nullable<double> DistanceC { get; set; }
    public Nullable<double> DistanceCMin { get; set; }
    public Nullable<double> DistanceCMax { get; set; }
    public Nullable<double> DistanceH { get; set; }
    public Nullable<double> DistanceHMin { get; set; }
    public Nullable<double> DistanceHMax { get; set; }
    public Nullable<double> DistanceAH { get; set; }
    public Nullable<double> DistanceAD { get; set; }
    public Nullable<double> BearingArea { get; set; }

    public virtual InsertFamily InsertFamily { get; set; }
}
}
