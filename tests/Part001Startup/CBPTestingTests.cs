using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using Tormerex.Tests.Part010;
using Xunit;

namespace Tormerex.Tests.Part001Startup
{
    /// <summary>
    /// The Test CBP developer window's Calculate: a loaded test case applied to the open slab design and calculated,
    /// its utilisations shown in its row. The workbook is not read here (OleDb, Windows only), so the case is put in
    /// the view model's Data as the load would. The UI assembly is loaded for the view model alone, as in StartupTests.
    /// </summary>
    [Collection("Part010 program")]
    public class CBPTestingTests
    {
        [Fact]
        public void CalculateAppliesEachTestCaseToTheOpenSlabAndShowsItsUtilisations()
        {
            ProgramFixture.OpenTemplate("DefaultValuesforCBPRectangularSlab");
            var design = RectangularSlab.Instance._rectangularSlabBusinessObject;
            // The open design, as the input panel leaves it once the layout has drawn.
            Globals.Default.PlateAndAnchorData = design.PlateAndAnchorData;
            design.IsFirstLoad = false;
            design.CanCalculate = design.IsDataPopulationComplete = true;
            design.ForceZAxis = 1000;

            WeakReference context = Calculate(out double n, out double v, out double i);

            for (int k = 0; context.IsAlive && k < 20; k++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            Assert.False(context.IsAlive, "the UI assembly stayed loaded");
            // The case's 4000 lb tension reached the design: the template's four anchors sit symmetrically about
            // the load, so each carries 4000 / 4 = 1000 lb.
            Assert.Equal(4000, design.ForceZAxis);
            Assert.All(design.force.Nz, nz => Assert.Equal(1000, nz, 6));
            // The row shows the calculation's tension, shear and interaction utilisations.
            Assert.True(n > 0);
            Assert.Equal(design.result.Tension.DCR, n);
            Assert.Equal(design.result.Shear.DCR, v);
            Assert.Equal(design.result.Interaction.Interact, i);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference Calculate(out double n, out double v, out double i)
        {
            var design = RectangularSlab.Instance._rectangularSlabBusinessObject;
            var context = new AssemblyLoadContext("BraterioDesignAssist", isCollectible: true);
            try
            {
                Assembly ui = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "BraterioDesignAssist.dll"));
                const string testing = "DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.Testing.ViewModel.";
                Type viewModelType = ui.GetType(testing + "CBPTestingViewModel", true);
                Type caseType = ui.GetType(testing + "CBPModel", true);
                object viewModel = Activator.CreateInstance(viewModelType, ServiceLocator.GetRequiredService<IApplicationLogger>());

                // A test case holding the open design's inputs (as a workbook row would), with a tension of 4000 lb.
                object testCase = Activator.CreateInstance(caseType);
                foreach (PropertyInfo input in caseType.GetProperties().Where(p => p.CanWrite))
                {
                    PropertyInfo source = design.GetType().GetProperty(input.Name);
                    if (source != null && input.PropertyType.IsAssignableFrom(source.PropertyType))
                    {
                        input.SetValue(testCase, source.GetValue(design));
                    }
                }
                caseType.GetProperty("SelectedType").SetValue(testCase, design.SelectedBaseMaterialType);
                caseType.GetInterfaces().Single(t => t.Name == "IuserControlRectangularslabGeometricViewModel").GetProperty("SelectedType").SetValue(testCase, design.SelectedType);
                caseType.GetProperty("ForceZAxis").SetValue(testCase, 4000.0);
                var data = (IList)Activator.CreateInstance(typeof(ObservableCollection<>).MakeGenericType(caseType));
                data.Add(testCase);
                viewModelType.GetProperty("Data").SetValue(viewModel, data);

                ((System.Windows.Input.ICommand)viewModelType.GetProperty("Calculate").GetValue(viewModel)).Execute(null);

                n = (double)caseType.GetProperty("N").GetValue(testCase);
                v = (double)caseType.GetProperty("V").GetValue(testCase);
                i = (double)caseType.GetProperty("I").GetValue(testCase);
            }
            finally
            {
                context.Unload();
            }
            return new WeakReference(context);
        }
    }
}
