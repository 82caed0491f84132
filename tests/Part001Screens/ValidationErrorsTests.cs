using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorsTree.Filters;
using Tormerex.Tests.Part010;
using Xunit;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// Screen models beneath their views: what a binding reads when it is told that errors
    /// changed.
    /// </summary>
    [Collection("Part010 program")]
    public class ValidationErrorsTests
    {
        /// <summary>
        /// A diameter of 12 is outside 0 to 10; the binding reading the errors on ErrorsChanged sees
        /// them, and once 5 is typed it sees none.
        /// </summary>
        [Fact]
        public void TheAnchorFilterRangeErrorsAreStoredBeforeTheBindingIsTold()
        {
            ProgramFixture.Start();
            var filters = new AnchorFiltersViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
            var seen = new List<int>();
            filters.ErrorsChanged += (s, e) => seen.Add(filters.GetErrors(e.PropertyName)?.Cast<string>().Count() ?? 0);

            filters.DiameterMinValue = 12;
            filters.DiameterMinValue = 5;

            Assert.Equal(new[] { 1, 0 }, seen);
        }
    }
}
