using System.Collections.Concurrent;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Office.Interop.Excel;
using NetSdkDemo;
using DALRONO.TORMEREX.Bootstrapper.Bootstrapper;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Bootstrapper.BusinessLogicLocater;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.Shared;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Utilities;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Bootstrapper.DataAccesBootstrapper;
using DALRONO.TORMEREX.MasonryLogic;
using DALRONO.TORMEREX.MasonryLogic.Bootstrapper.MasonryLogicBootstrapper;
using DALRONO.TORMEREX.Services.Bootstrapper.ServicesBootstrapper;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.BusinessObjects;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Bootstrapper.UIPresentationBootstrapper;
using DALRONO.TORMEREX.UIPresentation.UserControls.FileManagement.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls.ProjectManagement.View;
using DALRONO.TORMEREX.UIPresentation.Utilities;
using DALRONO.TORMEREX.UIPresentation.Utilities.Office;
using DALRONO.TORMEREX.UIPresentation.WindowsOrDialogsOrPages;
using DALRONO.TORMEREX.UIPresentation.WindowsOrDialogsOrPages.Login.View;
using DALRONO.TORMEREX.UIPresentation.WindowsOrDialogsOrPages.Login.ViewModel;
using SevenZip;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.PopupWindow.LoadWizard.ViewModel
{
    public partial class PopupLoadWizardMasonaryViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
    }
}
