/*
 * Tests that AnchorSizeAdditionalPropertiesForCastInPlaceAnchors values change units according to
 * the design unit and design method held in Globals.Default. Conversion is checked both when
 * objects are copied into an observable collection and when lookup table rows are mapped. Each
 * test sets those globals right before converting, because the results differ only by them. Length
 * values scale by 25.4 and forces go from pounds to kilonewtons, while Kcr and AnchorID come
 * through unchanged. A last test checks the single-value load conversion and restores the globals
 * it changes.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part005
{
    /// <summary>
    /// Lookup values come in imperial; the properties tagged with QuantityAttribute follow the
    /// design's unit system.
    /// </summary>
    [Collection("Globals")]
    public class UnitConversionTests
    {
        public UnitConversionTests()
        {
            GlobalsCollection.StartServices();
        }

        private static AnchorSizeAdditionalPropertiesForCastInPlaceAnchors Convert(int designUnit, int designMethod, AnchorSizeAdditionalPropertiesForCastInPlaceAnchors anchor)
        {
            // Both globals have to be set before the copy below, since it reads them. Each test
            // overwrites whatever the previous test left here.
            Globals.Default.ToCurrentDesignUnit = designUnit;
            Globals.Default.SelectedDesignMethod = new DesignMethod { Value = designMethod };
            // The single object is wrapped in a list so it goes through the list-to-collection
            // copy, and Single returns the converted copy.
            return new List<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> { anchor }
                .ToObservableCollectionFromList<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors, AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>()
                .Single();
        }

        [Fact]
        public void MetricDesignConvertsTaggedImperialValuesToMetric()
        {
            var anchor = Convert(2, 40, new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors { AnchorDiameter = 0.5, EmbedmentEffective = 4.0, Nsa = 10000.0, Kcr = 24.0, AnchorID = 7 });

            // 0.5 in ∙ 25.4 = 12.7 mm and 4 in ∙ 25.4 = 101.6 mm; 10000 lbf ∙ 0.0044482216 =
            // 44.482216 kN.
            Assert.Equal(12.7, anchor.AnchorDiameter, 6);
            Assert.Equal(101.6, anchor.EmbedmentEffective, 6);
            Assert.Equal(44.482216, anchor.Nsa, 5);
            Assert.Equal(24.0, anchor.Kcr);
            Assert.Equal(7, anchor.AnchorID);
        }

        [Fact]
        public void ImperialMasonryDesignConvertsMetricValuesToImperialRoundedToHundredths()
        {
            var anchor = Convert(1, (int)EnumReference.CBPDesignMethodType.Masonry, new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors { AnchorDiameter = 12.7, EmbedmentEffective = 100.0, Kcr = 24.0 });

            Assert.Equal(0.5, anchor.AnchorDiameter);
            // 100 mm / 25.4 = 3.937 in, which rounded to hundredths is 3.94, so exact equality
            // holds here without a precision argument.
            Assert.Equal(3.94, anchor.EmbedmentEffective);
            Assert.Equal(24.0, anchor.Kcr);
        }

        [Fact]
        public void ImperialDesignOfOtherMethodsKeepsTheValues()
        {
            var anchor = Convert(1, 1, new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors { AnchorDiameter = 0.5, Nsa = 10000.0 });

            Assert.Equal(0.5, anchor.AnchorDiameter);
            Assert.Equal(10000.0, anchor.Nsa);
        }

        [Fact]
        public void MetricMasonryDesignCopiesWithoutConversion()
        {
            var anchor = Convert(2, (int)EnumReference.CBPDesignMethodType.Masonry, new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors { AnchorDiameter = 0.5 });

            Assert.Equal(0.5, anchor.AnchorDiameter);
        }

        private static DataTable LookupRow()
        {
            var table = new DataTable();
            // The upper-case column name still fills AnchorDiameter, as the 12.7 mm result in the
            // metric lookup test shows.
            table.Columns.Add("ANCHORDIAMETER", typeof(double));
            table.Columns.Add("Nsa", typeof(double));
            table.Columns.Add("AnchorID", typeof(long));
            table.Rows.Add(0.5, 10000.0, 7L);
            return table;
        }

        [Fact]
        public void LookupTableRowsConvertToMetricForAMetricDesign()
        {
            Globals.Default.ToCurrentDesignUnit = 2;
            Globals.Default.SelectedDesignMethod = new DesignMethod { Value = 40 };

            var anchor = LookupRow().ToObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>().Single();

            Assert.Equal(12.7, anchor.AnchorDiameter, 6);
            Assert.Equal(44.482216, anchor.Nsa, 5);
            Assert.Equal(7, anchor.AnchorID);
        }

        [Fact]
        public void LookupTableRowsOfTheProgramsOwnMethodKeepTheirValuesInAMetricDesign()
        {
            Globals.Default.ToCurrentDesignUnit = 2;
            // Only the method differs from the metric lookup test, and with it the row values stay
            // as stored.
            Globals.Default.SelectedDesignMethod = new DesignMethod { Value = (int)DALRONO.TORMEREX.Shared.Enums.DesignMethod.TORMEREX };

            var anchor = LookupRow().ToObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>().Single();

            Assert.Equal(0.5, anchor.AnchorDiameter);
            Assert.Equal(10000.0, anchor.Nsa);
        }

        [Fact]
        public void LoadConvertsFromTheDesignUnitsToTheTargetUnits()
        {
            // The three unit globals are saved here and put back in the finally block, so the
            // units this test forces do not carry into later tests that share Globals.Default.
            var (temp, to, current) = (Globals.Default.TempCurrentDesignUnit, Globals.Default.ToCurrentDesignUnit, Globals.Default.CurrentDesignUnit);
            try
            {
                Globals.Default.TempCurrentDesignUnit = Globals.Default.CurrentDesignUnit = 1;
                Globals.Default.ToCurrentDesignUnit = 2;

                // With the current and temporary units at 1 and the target at 2, 1000 lbf converts
                // to 4.448222, the same pound-to-kilonewton factor the copied objects use.
                Assert.Equal(4.448222, new DynamicUnitsConversions().ConversionLoad(1000.0, BusinessObjects.QuantityAttribute.QuantityType.Force), 5);
            }
            finally
            {
                (Globals.Default.TempCurrentDesignUnit, Globals.Default.ToCurrentDesignUnit, Globals.Default.CurrentDesignUnit) = (temp, to, current);
            }
        }
    }
}
