using System;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.ShearDowels;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialMomentFrame;
using DALRONO.TORMEREX.UIPresentation.ViewModels.PIR.InstallationConditions.SpecialStructuralWall;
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

        /// <summary>
        /// The switch of the design summary's unit list on an open PIR design: the installation screen's handler (InstallationSwitch)
        /// as the container builds it; the geometry screen's (GeometrySwitch), whose base holds a WPF Visibility, by the
        /// converter it passes each length through; the bar reloaded in the new unit as the insert selector does when
        /// AnchorSizeLoadBySwitch hands the anchor on; then the design recalculated in the unit it now stands in.
        /// </summary>
        private static void SwitchTo(int unit, dynamic design, string lengths)
        {
            Globals.Default.TempCurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;
            Globals.Default.ToCurrentDesignUnit = unit;
            Globals.Default.MainUnitSwitched = true;
            Messenger.Default.Send(true, "InstallationSwitch");
            var uc = new DynamicUnitsConversions();
            foreach (var property in lengths.Split(' ').Select(name => ((object)design).GetType().GetProperty(name)))
            {
                property.SetValue(design, Convert.ToDouble(uc.Conversion3D(property.GetValue(design).ToString(), QuantityType.Length)));
            }
            var bar = ProgramFixture.PIRBar((int)design.SelectedAnchor.AnchorFamilyID, (string)design.SelectedInsertMaterial.ProductMaterial, (string)design.SelectedInsertSize.DisplayNominalDiameter);
            design.SelectedInsertMaterial = bar.Material;
            design.SelectedInsertSize = bar.Size;
            Globals.Default.MainUnitSwitched = false;
            Globals.Default.CurrentDesignUnit = Globals.Default.ToCurrentDesignUnit;
        }

        [Theory]
        [InlineData("SampleDataShearDowels", typeof(userControlPIRShearDowelsViewModel), "WallWidth EndCover EdgeDistance SpacingX SpacingY", "#5", "364.1")]
        [InlineData("SampleDataSpecialMomentFrame", typeof(userControlPIRSpecialMomentFrameViewModel), "WallThickness EdgeDistance Spacing", "#6", "746.7")]
        [InlineData("SampleDataSpecialStructuralWall", typeof(userControlPIRSpecialstructuralWallViewModel), "BMThickness BMEndCover PIBEdgeDistanceYE PIBSpacingYE", "#5", "455.1")]
        public void APIRDesignSwitchedToMetricDevelopsTheAci318MLengthAndSwitchedBackItsImperialOne(string template, Type installationScreen, string lengths, string bar, string metricLd)
        {
            ProgramFixture.OpenTemplate(template);
            dynamic design = Globals.Default.SelectedDesignPreset switch
            {
                DesignPresets.ShearDowels => ShearDowels.Instance._shearDowelsBusinessObject,
                DesignPresets.SpecialMomentFrame => SpecialMomentFrame.Instance._specialMomentFrameBusinessObject,
                _ => (object)SpecialStructuralWall.Instance._specialStructuralWallBusinessObject,
            };
            Action calculate = Globals.Default.SelectedDesignPreset switch
            {
                DesignPresets.ShearDowels => ShearDowels.Instance.CalculateShearDowels,
                DesignPresets.SpecialMomentFrame => SpecialMomentFrame.Instance.CalculateSpecialMomentFrame,
                _ => SpecialStructuralWall.Instance.CalculateSpecialStructuralWall,
            };
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(new object(), m => result = m);
            // The screen shows the design's f'c; the template's bar picked from the adhesive's A615 sizes.
            dynamic screen = Activator.CreateInstance(installationScreen, ServiceLocator.GetRequiredService<IApplicationLogger>());
            screen.Strength = design.Strength;
            var picked = ProgramFixture.PIRBar((int)design.SelectedAnchor.AnchorFamilyID, "ASTM A615 Gr. 60", bar);
            design.SelectedInsertMaterial = picked.Material;
            design.SelectedInsertSize = picked.Size;
            try
            {
                calculate();
                string imperialLd = result.DevelopmentLength;
                // The bar's minimum cover (#5 1.75 in., #6 2 in.) is checked against an end cover below it.
                Assert.NotNull(PIRValidations.ValidateEndCover(0.5, design.SelectedInsertSize.CCMin, design.SelectedInsertSize.CCMin)["Values"]);

                SwitchTo(2, design, lengths);
                calculate();

                // f'c 4000 psi = 27.579 MPa, fy 60000 psi held as 414 MPa, #5 15.875 mm, #6 19.05 mm, the lengths x 25.4.
                // Shear dowels, ACI 318M 25.4.2.4: cb = min(304.8 / 2, 76.2) = 76.2 mm, (cb + Ktr) / db = 4.8 -> 2.5, psi_s 0.8:
                // ld = 414 x 0.8 / (1.1 x sqrt 27.579 x 2.5) x 15.875 = 364.1 mm; the wall's bars expect yielding: x 1.25 = 455.1 mm.
                // Moment frame, 18.8.5.1: ldh = 414 x 19.05 / (5.4 sqrt 27.579) = 278.1 mm (> 8 db, 150 mm), straight 2.5 ldh = 695.3 mm
                // through a 609.6 mm joint: 609.6 + 1.6 (695.3 - 609.6) = 746.7 mm.
                Assert.Equal(metricLd, result.DevelopmentLength);
                // The minimum cover follows the bar into millimetres (44.45 mm for #5): a 20 mm end cover is still refused.
                Assert.NotNull(PIRValidations.ValidateEndCover(20, design.SelectedInsertSize.CCMin, design.SelectedInsertSize.CCMin)["Values"]);

                SwitchTo(1, design, lengths);
                calculate();
                Assert.Equal(imperialLd, result.DevelopmentLength);
            }
            finally
            {
                Globals.Default.MainUnitSwitched = false;
                Globals.Default.TempCurrentDesignUnit = Globals.Default.ToCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 1;
            }
        }
    }
}
