/*
 * Each theory case opens a template, sets its force to 1234.5 and saves it through the menu bar
 * view model. It then overwrites the value with 1 and opens the saved file again, so the value can
 * only come back from the file. All reflection into the UI assembly stays inside SaveAndOpen. That
 * way the test can prove the collectible load context is gone before it checks the save result,
 * the opened preset and the restored force.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using Tormerex.Tests.Part010;
using Xunit;

namespace Tormerex.Tests.Part001Startup
{
    /// <summary>
    /// Design files of the slab, the soffit of deck and the CMU wall (their calculation results hold AnchorForce)
    /// saved and opened again through the menu bar's view model, as File > Save As and File > Open run them. The UI
    /// assembly is loaded for that view model alone and unloaded again, as in StartupTests.
    /// </summary>
    [Collection("Part010 program")]
    public class DesignFileTests
    {
        [Theory]
        [InlineData("DefaultValuesforCBPRectangularSlab")]
        [InlineData("DefaultValuesforSoffitOfDeckMember")]
        [InlineData("DefaultValuesforMasonryCMUWall")]
        public void ADesignSavedThroughTheMenuBarOpensAgainWithItsChangedInput(string template)
        {
            ProgramFixture.OpenTemplate(template);
            DesignPresets preset = Globals.Default.SelectedDesignPreset;
            SetForceZ(preset, 1234.5);
            // A new GUID in the file name gives every run and every theory case its own file, so
            // no case can open a design another case wrote.
            string path = Path.Combine(Globals.Default.AppSettingsFolderPath, template + "-" + Guid.NewGuid().ToString("N") + ".tormerex");

            WeakReference context = SaveAndOpen(preset, path, out bool saved, out DesignPresets opened);

            // Unload only starts the unload, which finishes once a collection finds nothing
            // holding the context. The loop therefore collects up to 20 times and stops as soon as
            // the weak reference is dead.
            for (int i = 0; context.IsAlive && i < 20; i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            Assert.False(context.IsAlive, "the UI assembly stayed loaded");
            Assert.True(saved);
            Assert.Equal(preset, opened);
            // SaveAndOpen set the force to 1 between saving and opening, so reading 1234.5 here
            // shows that FileOpen restored it from the file.
            Assert.Equal(1234.5, ForceZ(preset));
        }

        /// <summary>
        /// Any preset other than these three falls through the switch and changes nothing.
        /// </summary>
        private static void SetForceZ(DesignPresets preset, double value)
        {
            switch (preset)
            {
                case DesignPresets.CBPRectangularSlab: RectangularSlab.Instance._rectangularSlabBusinessObject.ForceZAxis = value; break;
                case DesignPresets.AIDSoffitOfDeckMember: SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ForceZAxis = value; break;
                case DesignPresets.MasonryCMUWall: MasonryCMUWall.Instance._CMUWallBusinessObject.ForceZAxis = value; break;
            }
        }

        /// <summary>
        /// Any preset other than the first two reads the CMU wall's value.
        /// </summary>
        private static double ForceZ(DesignPresets preset) => preset switch
        {
            DesignPresets.CBPRectangularSlab => RectangularSlab.Instance._rectangularSlabBusinessObject.ForceZAxis,
            DesignPresets.AIDSoffitOfDeckMember => SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ForceZAxis,
            _ => MasonryCMUWall.Instance._CMUWallBusinessObject.ForceZAxis,
        };

        /// <summary>
        /// NoInlining keeps the context, the assembly, the type and the view model as locals of
        /// this frame only. After it returns, nothing on the test's stack refers to them, and only
        /// the WeakReference leaves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference SaveAndOpen(DesignPresets preset, string path, out bool saved, out DesignPresets opened)
        {
            var context = new AssemblyLoadContext("BraterioDesignAssist", isCollectible: true);
            try
            {
                Type viewModelType = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "BraterioDesignAssist.dll"))
                    .GetType("DALRONO.TORMEREX.UIPresentation.ViewModels.TORMEREXMenuBarViewModel", true);
                object viewModel = Activator.CreateInstance(viewModelType);
                // FileSave is found by name among public and non-public instance methods and its
                // result is cast to bool. An exception thrown inside it reaches the test wrapped
                // in a TargetInvocationException.
                saved = (bool)viewModelType.GetMethod("FileSave", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Invoke(viewModel, new object[] { path, true, false, 2 });

                // This happens after saving and before loading, so a design that came back
                // unchanged would show 1 instead of 1234.5.
                SetForceZ(preset, 1);
                SerializedContent content = new Repository().Load(path);
                // FileOpen is picked by its (string, SerializedContent) signature. The preset it
                // returns is what the test compares with the one that was saved.
                opened = (DesignPresets)viewModelType.GetMethod("FileOpen", new[] { typeof(string), typeof(SerializedContent) })
                    .Invoke(viewModel, new object[] { path, content });
            }
            finally
            {
                // Unloading in finally starts it even when the reflection calls throw.
                context.Unload();
            }
            // The weak reference targets the context itself and is taken after Unload, so it only
            // tracks whether the context gets collected.
            return new WeakReference(context);
        }
    }
}
