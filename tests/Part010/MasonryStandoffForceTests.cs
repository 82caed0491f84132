using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using MasonryObjects = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;
using Xunit;

namespace Tormerex.Tests.Part010
{
    /// <summary>
    /// The masonry anchor forces (010 Masonry Force, case 1: a standoff, the anchors alone). The
    /// CMU wall screen's calculation runs the 004 engine, so this calls the force's own entry point.
    /// </summary>
    [Collection("Part010 program")]
    public class MasonryStandoffForceTests
    {
        [Fact]
        public void AGroupOffTheLoadPointOnAStandoffIsResolvedAsARigidPlate()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforMasonryCMUWall");
            // Four anchors at (+-3, +-3) in. shifted 0.5 in. along x under a 12 x 12 in. plate on a
            // 1 in. standoff without grout, N 2,000 lb at the plate centre.
            var design = new MasonryObjects.Design { Errors = new List<string>(), Errorskeys = new List<string>() };
            design.Anchor.Coordinates = new[] { (-2.5, -3.0), (3.5, -3.0), (3.5, 3.0), (-2.5, 3.0) }.Select(p => new PointXY(p.Item1, p.Item2)).ToList();
            design.Fixture.Coordinates = new[] { (-6.0, -6.0), (6.0, -6.0), (6.0, 6.0), (-6.0, 6.0), (-6.0, -6.0) }.Select(p => new PointXY(p.Item1, p.Item2)).ToList();
            design.Fixture.HasFixture = design.Fixture.HasStandoff = true;
            design.Fixture.Standoff = 3;
            design.Fixture.Height = 1;
            design.Member.Strength = 1500;
            design.Anchor.Attributes.AnchorDiameter = 0.5;
            design.Actions.ForceZ = 2000;
            var force = new MasonryObjects.Force(design);

            force.ResolveN();

            // Anchors only, about their centroid (x = 0.5 in.): 500 +- 2,000 x 0.5 x 3 / (4 x 3^2)
            // = 583.33 (x = -2.5) and 416.67 lb (x = 3.5).
            Assert.True(force.IsForceResolved);
            Assert.Equal(new[] { 583.333, 416.667, 416.667, 583.333 }, force.Nz.Select(n => Math.Round(n, 3)));
        }
    }
}
