using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Tormerex.Tests.Part010;
using Xunit;
using static BusinessObjects.QuantityAttribute;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// The design summary's unit combo beneath its view: it keeps the previous unit in TempCurrentDesignUnit, sets the
    /// chosen one, flags the switch, and each input panel passes the design's values through Conversion3D; the flag
    /// is cleared before the design is recalculated.
    /// </summary>
    [Collection("Part010 program")]
    public class UnitSwitchTests
    {
        [Fact]
        public void SwitchingToMetricConvertsTheOpenDesignsLengthsFromInchesToMillimetres()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab", designUnit: 1);
            var b = RectangularSlab.Instance._rectangularSlabBusinessObject;
            var anchor = b.PlateAndAnchorData.holeData.listAnchorPoints.First(p => p.X != 0);
            double thickness = b.BaseMaterialThickness;
            Assert.True(thickness > 0);
            var uc = new DynamicUnitsConversions();
            try
            {
                Globals.Default.TempCurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;
                Globals.Default.ToCurrentDesignUnit = 2;
                Globals.Default.MainUnitSwitched = true;
                Assert.Equal(thickness * 25.4, Convert.ToDouble(uc.Conversion3D(thickness.ToString(), QuantityType.Length)), 6);
                Assert.Equal(anchor.X * 25.4, Convert.ToDouble(uc.Conversion3D(anchor.X.ToString(), QuantityType.Length)), 6);
                // The geometry switch passes the plate strength as Strength: psi to MPa, before the plate and anchor data.
                Assert.True(b.Strength > 0);
                Assert.Equal(b.Strength * 0.00689475729, Convert.ToDouble(uc.Conversion3D(b.Strength.ToString(), QuantityType.Strength)), 3);

                // Once the switch is over the values already stand in millimetres and are not converted again.
                Globals.Default.MainUnitSwitched = false;
                Assert.Equal("254", uc.Conversion3D("254", QuantityType.Length));
            }
            finally
            {
                Globals.Default.MainUnitSwitched = false;
                Globals.Default.TempCurrentDesignUnit = Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 1;
            }
        }
    }
}
