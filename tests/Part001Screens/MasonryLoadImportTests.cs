using System;
using System.Collections.ObjectModel;
using System.IO;
using ClosedXML.Excel;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel;
using DALRONO.TORMEREX.Logging.Interfaces;
using Xunit;

namespace Tormerex.Tests.Part001Screens
{
    /// <summary>
    /// The masonry load wizard's import, past its file dialog: the view model as the wizard resolves it reads a
    /// workbook the test writes (row 1 names the load columns, each further row fills the component load at its
    /// position).
    /// </summary>
    [Collection("Part010 program")]
    public class MasonryLoadImportTests
    {
        [Fact]
        public void ImportFillsTheComponentLoadsFromTheWorkbookColumns()
        {
            string path = Path.Combine(Path.GetTempPath(), "tormerex-loads-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Loads");
                sheet.Cell(1, 1).Value = "D";
                sheet.Cell(1, 2).Value = "L";
                sheet.Cell(1, 3).Value = "W";
                sheet.Cell(2, 1).Value = 1.5;
                sheet.Cell(2, 2).Value = 2.25;
                sheet.Cell(2, 3).Value = 4;
                sheet.Cell(3, 1).Value = 3;
                sheet.Cell(3, 2).Value = 0.5;
                sheet.Cell(3, 3).Value = 6;
                // A blank cell is a zero load; the cells after it keep their columns.
                sheet.Cell(4, 1).Value = 60;
                sheet.Cell(4, 3).Value = 220;
                book.SaveAs(path);
            }
            // The services as the program builds them; the UI assembly's types are not scanned where WPF does
            // not load, so the wizard's view model is built here as the container would build it.
            Part010.ProgramFixture.Start();
            var wizard = new PopupLoadWizardMasonaryViewModel(ServiceLocator.GetRequiredService<IApplicationLogger>());
            wizard.LoadWizardComponentLoads = new ObservableCollection<LoadWizardComponentLoadsModel>
            {
                new LoadWizardComponentLoadsModel { Type = "Nuz" },
                new LoadWizardComponentLoadsModel { Type = "Vux" },
                new LoadWizardComponentLoadsModel { Type = "Vuy" },
            };

            wizard.ImportComponentLoads(path);

            Assert.Equal((1.5, 2.25, 4.0, 0.0), (wizard.LoadWizardComponentLoads[0].D, wizard.LoadWizardComponentLoads[0].L, wizard.LoadWizardComponentLoads[0].W, wizard.LoadWizardComponentLoads[0].E));
            Assert.Equal((3.0, 0.5, 6.0), (wizard.LoadWizardComponentLoads[1].D, wizard.LoadWizardComponentLoads[1].L, wizard.LoadWizardComponentLoads[1].W));
            Assert.Equal((60.0, 0.0, 220.0), (wizard.LoadWizardComponentLoads[2].D, wizard.LoadWizardComponentLoads[2].L, wizard.LoadWizardComponentLoads[2].W));
        }
    }
}
