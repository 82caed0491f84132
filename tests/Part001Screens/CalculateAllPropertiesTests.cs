using System.Linq;
using System.Reflection;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel;
using Xunit;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// The calculate-all rows with their catalogue properties, as the grid's specification note reads them.
    /// </summary>
    [Collection("Part010 program")]
    public class CalculateAllPropertiesTests
    {
        [Fact]
        // The CMU wall's adhesive rows name their rod "Grade 36" in the tree; the note takes the grade of the
        // catalogue row for the wall's bore-hole moisture, as the wall's own specification text does.
        public void SpecificationNoteOfAWallsAdhesiveRowNamesTheGradeOfItsCatalogueRow()
        {
            Part010.ProgramFixture.OpenTemplate("DefaultValuesforMasonryCMUWall");
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedMasonryUnitSize = MasonryUnitSize.GetUnitSizeTypes().First(t => t.Value == 2);
            var vm = Part010.ProgramFixture.CalculateAll();
            var row = vm.AnchorSize.First(r => r.AnchorFamilyId == 201 && r.AnchorDisplaySize == "3/8");

            var note = (string)typeof(AnchorCalculateAllViewModel).GetMethod("GetSpecificationNotes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, new object[] { row });

            Assert.Equal("ASTM F1554 Gr. 36", row.AdhesiveAdditionalProperties.MaterialGrade);
            Assert.Contains(" 3/8 ⌀ ASTM F1554 Gr. 36 ", note);
        }
    }
}
