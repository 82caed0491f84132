/*
 * Code-behind for a loading-progress control. After building its XAML, it fills the Value of six
 * named elements with localized step texts.
 */
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation
{
	public partial class ProgressBar : UserControl
	{
		public ProgressBar()
		{
			InitializeComponent();
			// InitializeComponent must run first, because the named elements are null until it
			// does.
			loadingproject.Value = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingProjectinformation;
			loadingdesign.Value = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingDesignConditions;
			loadinganchors.Value = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingAnchors;
			loadingresults.Value = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingResults;
			loadingmodels.Value = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingModel;
			finishingup.Value = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.Finishingup;
		}
	}
}
