using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using Xunit;

namespace Tormerex.Tests.Part010
{
    public class PostInstalledRebarTests
    {
        [Fact]
        public void StarterBarsDevelopmentLengthFollowsTheDevelopmentEquation()
        {
            ProgramFixture.OpenTemplate("SampleDataStarterBar");
            Assert.Equal(DesignPresets.StarterBar, Globals.Default.SelectedDesignPreset);
            PIRResultMessage result = null;
            Messenger.Default.Register<PIRResultMessage>(this, m => result = m);

            StarterBar.Instance.CalculateStarterBars();

            var b = StarterBar.Instance._starterBarBusinessObject;
            double cb = Math.Min(b.PI_Spacing / 2, b.PI_Edge_Distance);
            double psi = Math.Min(b.PI_Psi_T * result.PsiE, 1.7) * result.PsiS;
            double confinement = Math.Min(2.5, (cb + b.Transverse_K_Factor) / b.PI_Diameter);
            double ld = 3.0 / 40 * b.PI_Diameter * b.PI_Yield / (b.LambdaA * Math.Sqrt(b.Base_Material_Strength)) * psi / confinement * result.AreaRatio;
            Assert.Equal(string.Format("{0:0.0}", Math.Max(ld, 12.0)), result.DevelopmentLength);
        }
    }
}
