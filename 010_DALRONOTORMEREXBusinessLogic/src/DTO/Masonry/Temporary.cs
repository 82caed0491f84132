using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    /// <summary>
    /// Temporary
    /// </summary>
    public class Temporary
    {
        /// <summary>
        /// Get or Set IsResolved
        /// </summary>
        public bool IsResolved { get; set; }

        /// <summary>
        /// Get or Set CanResolve
        /// </summary>
        public bool CanResolve { get; set; } = true;

        /// <summary>
        /// Get or Set MethodID
        /// </summary>
        public string MethodID { get; set; } = "None";

        /// <summary>
        /// Get or Set IsNonZero
        /// </summary>
        public bool IsNonZero { get; set; }

        /// <summary>
        /// Get or Set Nzz
        /// </summary>
        public double Nzz { get; set; }

        /// <summary>
        /// Get or Set Mxx
        /// </summary>
        public double Mxx { get; set; }

        /// <summary>
        /// Get or Set Myy
        /// </summary>
        public double Myy { get; set; }

        /// <summary>
        /// Get or Set Distance_Z
        /// </summary>
        public double Distance_Z { get; set; }

        /// <summary>
        /// Get or Set NeutralAxisAngle
        /// </summary>
        public double NeutralAxisAngle { get; set; }

        /// <summary>
        /// Get or Set ConcreteStrain
        /// </summary>
        public double ConcreteStrain { get; set; }

        /// <summary>
        /// Get or Set ConcreteStress
        /// </summary>
        public double ConcreteStress { get; set; }

        /// <summary>
        /// Get or Set Nz
        /// </summary>
        public List<double> Nz { get; set; }= new List<double>();

        /// <summary>
        /// Get or Set Force_N
        /// </summary>
        public double Force_N { get; set; }

        /// <summary>
        /// Get or Set Force_C
        /// </summary>
        public double Force_C { get; set; }

        /// <summary>
        /// Get or Set ACentroid
        /// </summary>
        public PointXY ACentroid { get; set; }

        /// <summary>
        /// Get or Set IsMultiRowX
        /// ///
        /// x row number == 1? ---> IsMultiRowX = false : IsMultiRowX = true;
        /// </summary>
        public bool IsMultiRowX { get; set; }

        /// <summary>
        /// Get or Set ACoordinates
        /// </summary>
        public List<PointXY> ACoordinates { get; set; }

        /// <summary>
        /// Get or Set BCoordinates
        /// </summary>
        public List<PointXY> BCoordinates { get; set; }

        /// <summary>
        /// Get or Set BHasFixture
        /// </summary>
        public bool BHasFixture { get; set; }

        /// <summary>
        /// Get or Set BSlottingX
        /// </summary>
        public List<bool> BSlottingX { get; set; }

        /// <summary>
        /// Get or Set BSlottingY
        /// </summary>
        public List<bool> BSlottingY { get; set; }

        /// <summary>
        /// Get or Set BCentroid
        /// </summary>
        public List<double> BCentroid { get; set; }

        /// <summary>
        /// Get or Set BArea
        /// </summary>
        public double BArea { get; set; }

        /// <summary>
        /// Get or Set SqrMemberStrength
        /// </summary>
        public double SqrMemberStrength { get; set; }

        /// <summary>
        /// Get or Set MemberStrength
        /// </summary>
        public double MemberStrength { get; set; }

        /// <summary>
        /// Get or Set IsMultiRowY
        /// ///
        /// y column number == 1? ---> IsMultiRowY = false : IsMultiRowY = true;
        /// </summary>
        public bool IsMultiRowY { get; set; }

        /// <summary>
        /// Get or Set E_Steel
        /// </summary>
        public double E_Steel { get; set; }

        /// <summary>
        /// Get or Set E_Concrete
        /// </summary>
        public double E_Concrete { get; set; }

        /// <summary>
        /// Get or Set ModularRatio
        /// </summary>
        public double ModularRatio { get; set; }

        /// <summary>
        /// Get or Set AreaSteelN
        /// </summary>
        public double AreaSteelN { get; set; }

        /// <summary>
        /// Get or Set Tolerance = 0.1
        /// tolerance for bisection technique in 1.2
        /// </summary>
        public double Tolerance = 0.1;

        /// <summary>
        /// Get or Set EPS = 0.0001
        /// convergence criteria in 1.2
        /// </summary>
        public double EPS = 0.0001;

        /// <summary>
        /// Get or Set IsTrilinearInteraction
        /// </summary>
        public bool IsTrilinearInteraction { get; set; }

        /// <summary>
        /// Get or Set IsTrilinearInteractionUI
        /// </summary>
        public bool IsTrilinearInteractionUI { get; set; }
    }
}
