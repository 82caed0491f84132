/*
 * Mutable state bag with no methods. It groups solver flags, the loads Nzz, Mxx and Myy, strain,
 * stress and force results, A-prefixed and B-prefixed coordinate data, and material stiffness
 * values for one working pass.
 */
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class Temporary
    {
        /// <summary>
        /// CanResolve starts true while every other flag starts false, and MethodID starts as
        /// "None" rather than null.
        /// </summary>
        public bool CanResolve { get; set; } = true;
        public bool IsResolved { get; set; }
        public bool IsNonZero { get; set; }      
        public double Nzz { get; set; }
        public double Mxx { get; set; }
        public double Myy { get; set; }
        public double Distance_Z { get; set; }
        public double NeutralAxisAngle { get; set; }
       
        public string MethodID { get; set; } = "None";
        public double ConcreteStrain { get; set; }
        public double ConcreteStress { get; set; }
        public double Force_N { get; set; }
        public double Force_C { get; set; }
        /// <summary>
        /// Tolerance (0.1) and EPS (0.0001) are instance fields, not properties, so each object
        /// carries its own copy that callers can change.
        /// </summary>
        public double Tolerance = .100000000;
        public double EPS = .000100000;
        public List<double> Nz { get; set; } = new List<double> { };
        /// <summary>
        /// ACentroid, ACoordinates, BCoordinates, BSlottingX, BSlottingY and BCentroid start null,
        /// unlike Nz, which starts as an empty list. Callers must assign them before reading their
        /// contents.
        /// </summary>
        public PointXY ACentroid { get; set; }
        public bool IsMultiRowX { get; set; }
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
        /// <summary>
        /// Stored as assigned; nothing here derives ModularRatio from E_Steel and E_Concrete.
        /// </summary>
        public double ModularRatio { get; set; }
        public double AreaSteelN { get; set; }
        public bool IsTrilinearInteraction { get; set; }
        public bool IsTrilinearInteractionUI { get; set; }

    }
}
