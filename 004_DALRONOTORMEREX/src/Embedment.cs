/*
 * Plain length records built on UnitsNet. Size pairs a diameter and a height, Embedment groups
 * several lengths with a list of GeometricOffset entries, and each offset holds four lengths;
 * nothing here computes anything.
 */
using System.Collections.Generic;
using UnitsNet;

public class Size
{
    public UnitsNet.Length Diameter { get; set; }

    public UnitsNet.Length Height { get; set; }
}
public class Embedment
{
    public UnitsNet.Length Nominal { get; set; }

    public UnitsNet.Length Effective { get; set; }

    public UnitsNet.Length BoreDepth { get; set; }

    public UnitsNet.Length LoadBearingLength { get; set; }

    public UnitsNet.Length RequiredUsableLength { get; set; }

    public List<GeometricOffset> Offsets { get; set; }
}

public class GeometricOffset
{
    public UnitsNet.Length Hmin { get; set; }

    public UnitsNet.Length Cmin { get; set; }

    public UnitsNet.Length Smin { get; set; }

    public UnitsNet.Length Cac { get; set; }
}
