using System.Collections.Concurrent;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Office.Interop.Excel;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using SevenZip;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    public partial class PopupLoadWizardMasonaryViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
    }
}
