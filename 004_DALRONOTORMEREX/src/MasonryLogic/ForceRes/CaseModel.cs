/*
 * Carries the results of one force-resolution case: an axial force with two moments and whether
 * the case resolved. It also holds neutral-axis, strain, stress and force results, coordinate and
 * slotting data for the A and B point sets, and moduli with their ratio. A per-case Nz list, a
 * method name and numeric tolerances complete it.
 */
namespace DALRONO.TORMEREX.MasonryLogic.ForceRes;

using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;

public class CaseModel
{
    // General method results
    public bool IsResolved { get; set; }
    public bool IsNonZero { get; set; }
    public double Nzz { get; set; }
    public double Mxx { get; set; }
    public double Myy { get; set; }

    // Method specific results
    public double Distance_Z { get; set; }
    public double NeutralAxisAngle { get; set; }
    public double ConcreteStrain { get; set; }
    public double ConcreteStress { get; set; }
    public double Force_N { get; set; }
    public double Force_C { get; set; }

    // Additional results
    public PointXY ACentroid { get; set; }
    public bool IsMultiRowX { get; set; }
    /// <summary>
    /// Apart from Nz, no list here has an initializer, so each stays null until assigned.
    /// </summary>
    public List<PointXY> ACoordinates { get; set; }
    public List<PointXY> BCoordinates { get; set; }
    public bool BHasFixture { get; set; }
    public List<bool> BSlottingX { get; set; }
    public List<bool> BSlottingY { get; set; }
    public List<double> BCentroid { get; set; }
    public double BArea { get; set; }
    public double SqrMemberStrength { get; set; }
    public double MemberStrength { get; set; }
    public bool IsMultiRowY { get; set; }
    public double E_Steel { get; set; }
    public double E_Concrete { get; set; }
    public double ModularRatio { get; set; }
    public double AreaSteelN { get; set; }
    public double ADiameter { get; set; }
    public double CoeffA { get; set; }
    public double CoeffB { get; set; }
    public double CoeffC { get; set; }

    // Misc
    public List<double> Nz { get; set; } = new();
    /// <summary>
    /// A new case starts resolvable and names no method until MethodID is set.
    /// </summary>
    public bool CanResolve { get; set; } = true;

    public string MethodID { get; set; } = "None";
    /// <summary>
    /// Tolerance and EPS are public fields, not properties, so code that reflects over properties
    /// alone will not see them.
    /// </summary>
    public double Tolerance = 0.1;
    public double EPS = 0.0001;
}
