/*
 * Supplies status bar text: the version string and the names of the selected design method and
 * design type. The constructor subscribes to three messenger channels. A startup project message
 * sets both names and stores their numeric values. A language-change message with true looks those
 * values up again. A file-open-complete message replays the stored startup message.
 */
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public class StatusBarViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set and reset only inside OnLanguageReload; nothing else reads it.
        /// </summary>
        private bool isLangChange = false;
        /// <summary>
        /// These numeric values come from the last startup message and are kept so OnLanguageReload
        /// can find the names again without that message.
        /// </summary>
        private int SelectedDesignValue;
        private int SelectedMethodValue;

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Version 
        {
            get
            {
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				// The beta label with the revision number is returned only when the build number
				// and the Environment setting both match. Otherwise the global application version
				// is returned, or empty when it is null.
				if(version != null && version.Build==2382 && ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    return "FEA_BETA_"+ version.Revision; //for BETA
                }
                else
                {
                    return Shared.Globals.Default.ApplicationVersion ?? string.Empty;
                }
            }
        }

        private string _methodName;
        public string MethodName
        {
            // Never returns null. SelectedDesignType below has no such fallback and can return
            // null.
            get { return _methodName ?? string.Empty; }
            set { _methodName = value; RaisePropertyChanged("MethodName"); }
        }

        private string _selectedDesignType;
        public string SelectedDesignType
        {
            get
            {
                return _selectedDesignType;
            }
            set
            {
                _selectedDesignType = value;
                RaisePropertyChanged("SelectedDesignType");
            }
        }

        public StatusBarViewModel()
        {
            Shared.Utility.Messenger.Default.Register<StartUpProjectMessage>("StartUpProjectMessageStatBar", OnStartUpProjectMessage);

            // These two channels are unregistered under their token before registering. The
            // startup channel above has no token and is not unregistered.
            Shared.Utility.Messenger.Default.Unregister("StatusBarLanguagechange", "OnLanguageChange");
            Shared.Utility.Messenger.Default.Register<bool>("StatusBarLanguagechange", OnLanguageReload,"OnLanguageChange");

            Shared.Utility.Messenger.Default.Unregister("StatusBarStarupSelectedFileComplete", "SelectedFileOpenCompleted");
            Shared.Utility.Messenger.Default.Register<string>("StatusBarStarupSelectedFileComplete", OnSelectedFileOpenCompleted, "SelectedFileOpenCompleted");
        }

        private void OnSelectedFileOpenCompleted(string fileName)
        {
            // Reuses the startup message held by the shared helper instance, so the status bar
            // shows the same method and type as at startup.
            OnStartUpProjectMessage(StartupProjectMessageHelper.Instance.StartupProjectMessageValue);
        }

        public void OnLanguageReload(bool isLang)
        {
            isLangChange = isLang;
            // A false argument changes nothing.
            if (isLangChange == true)
            {
                // FirstOrDefault with ?. yields null when no entry has the stored value.
                // MethodName then reads as empty, while SelectedDesignType stays null.
                MethodName = (GetDesignMethods.LoadDesignMethods().FirstOrDefault(tb => tb.Value == this.SelectedMethodValue)?.Name);
                SelectedDesignType = (BusinessLogic.Models.DesignType.LoadDesignTypes().FirstOrDefault(tb => tb.Value == this.SelectedDesignValue)?.Name);
                isLangChange = false;
            }
        }

        private void OnStartUpProjectMessage(StartUpProjectMessage obj)
        {
            MethodName = (GetDesignMethods.LoadDesignMethods().FirstOrDefault(tb => tb.Value == obj.SelectedDesignMethod.Value)?.Name);
            SelectedDesignType = (BusinessLogic.Models.DesignType.LoadDesignTypes().FirstOrDefault(tb => tb.Value == obj.SelectedDesignType.Value)?.Name);
            // The values are stored after the names are set, so a later language reload uses the
            // values from the latest message.
            SelectedMethodValue = obj.SelectedDesignMethod.Value;
            SelectedDesignValue = obj.SelectedDesignType.Value;
        }
    }
}
