using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using Xunit;

namespace Tormerex.Tests.Part010
{
    [Collection("Part010 program")]
    public class CalculateAllTests
    {
        /// <summary>
        /// One row of the calculate-all grid: the slab's anchor at one of its catalogue embedments.
        /// </summary>
        private static AnchorData Row(AnchorSizeAdditionalPropertiesForMechanicalAnchors embedment)
        {
            var b = RectangularSlab.Instance._rectangularSlabBusinessObject;
            return new AnchorData
            {
                AnchorFamily = b.SelectedAnchor.AnchorFamilyName,
                AnchorFamilyId = b.SelectedAnchor.AnchorFamilyID,
                AnchorBrand = b.SelectedAnchor.AnchorBrandName,
                AnchorBrandId = b.SelectedAnchor.AnchorBrandId,
                AnchorGroupId = b.SelectedAnchor.AnchorGroupId,
                AnchorTypeId = b.SelectedAnchor.AnchorTypeID,
                AnchorType = b.SelectedAnchor.AnchorTypeName,
                ConnectionStyleId = b.SelectedAnchorSize.ConnectionStyleID,
                MaterialID = embedment.MaterialID,
                AnchorDisplaySize = embedment.AnchorDisplaySize,
                Diameter = embedment.AnchorDiameter,
                Embedment = embedment.EmbedmentNominal.ToString(CultureInfo.CurrentCulture),
                SelectedHnom = embedment.EmbedmentNominal,
                Hef = embedment.EmbedmentEffective,
                MechanicalAdditionalProperties = embedment,
                MechanicalAdditionalPropertiesList = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> { embedment },
            };
        }

        [Fact]
        public void CompareRanksTheDeeperEmbedmentOfASlabAnchorFirstAndLeavesTheDesignAsItWas()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var slab = RectangularSlab.Instance;
            var b = slab._rectangularSlabBusinessObject;
            DALRONO.TORMEREX.Shared.Globals.Default.PlateAndAnchorData = b.PlateAndAnchorData;
            b.ForceZAxis = 2000;
            b.ForceXAxis = 500;
            b.MomentXAxis = b.MomentYAxis = b.MomentZAxis = b.ForceYAxis = 0;
            b.IsFirstLoad = false;
            b.CanCalculate = b.IsDataPopulationComplete = true;
            slab.CalculateRectangularSlab();
            double designHnom = b.SelectedHnom.Value;
            double designTension = b.result.Tension.DCR;

            var embedments = b.SelectedAnchorSize.AnchorSizeAdditionalPropertiesForMechanicalAnchors.OrderBy(p => p.EmbedmentEffective).ToList();
            Assert.True(embedments.Count >= 2);
            var rows = embedments.Select(Row).ToList();
            var compared = rows.Select(r => new ComputeAll().CalculateComapreAnchorForCBPAndCIVDM(r)).ToList();

            Assert.All(compared, c => Assert.True(c.TensionUtilizitaion > 0 && c.ShearUtilizitaion > 0));
            Assert.All(compared.Zip(rows), p => Assert.Same(p.Second, p.First.AnchorData));
            // Each row carries the utilisations it was calculated with, as the grid shows them.
            Assert.All(compared, c => Assert.Equal($"{c.TensionUtilizitaion} %", c.AnchorData.OutputValue1));
            Assert.Equal(embedments.Select(e => e.EmbedmentEffective), compared.Select(c => c.EffectiveEmbedment));
            // A deeper anchor has a larger breakout cone: it carries the same load at a lower
            // utilisation, so ranking by the combined utilisation puts it first.
            var ranked = compared.OrderBy(c => c.CombinationUtilizitaion).ToList();
            Assert.Equal(compared.Last(), ranked.First());
            Assert.True(compared.Last().TensionUtilizitaion < compared.First().TensionUtilizitaion);
            // The comparison runs on copies: the live design keeps its anchor and its result.
            Assert.Equal(designHnom, b.SelectedHnom.Value);
            Assert.Equal(designTension, b.result.Tension.DCR);
        }
    }
}
