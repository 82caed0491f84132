using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using DevExpress.Xpf.NavBar;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// The design's input panels, one nav bar group per kind of input.
    /// </summary>
    public partial class ProjectInputInformation : INotifyPropertyChanged
    {
        private readonly IApplicationLogger applicationLogger;
        private readonly object _syncLock = new object();

        /// <summary>
        /// The preset whose panels are shown.
        /// </summary>
        private DesignPresets designPreset;

        /// <summary>
        /// The per-day design open counts kept in the JSON store.
        /// </summary>
        public ObservableCollection<SoftwareUsageCount> DesignsCountInformation = new ObservableCollection<SoftwareUsageCount>();

        public event PropertyChangedEventHandler PropertyChanged;

        public ProjectInputInformation()
        {
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            InitializeComponent();
        }

        /// <summary>
        /// Shows the groups the preset uses, with its headers, before its panels load: a masonry
        /// wall has construction and loading and no geometry group.
        /// </summary>
        public void ApplyNavBarLayout(DesignPresets preset)
        {
            bool isMasonry = preset == DesignPresets.CMUWall;
            navBarGroupInstallationConditions.Header = isMasonry ? "CONSTRUCTION" : "INSTALLATION";
            navBarGroupLoadConditions.Header = isMasonry ? "LOADING" : "LOADS";
            navBarGroupGeometricConditions.IsVisible = !isMasonry;
            navBarControl1.ActiveGroup = navBarGroupInstallationConditions;
        }

        /// <summary>
        /// Adds the panel to the group; a failure is logged and the group keeps what it had.
        /// </summary>
        private void SafelyAddItemToGroup(NavBarGroup group, object item)
        {
            try
            {
                if (group != null && item != null && !group.Items.Contains(item))
                {
                    group.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error adding a panel to the nav bar group", ex,
                    new Dictionary<string, object> { { "Group", group?.Name } });
            }
        }

        /// <summary>
        /// Empties every group, so that a new preset starts without the previous one's panels.
        /// </summary>
        private void ClearNavBarGroupItems()
        {
            foreach (NavBarGroup group in navBarControl1.Groups)
            {
                group.Items.Clear();
            }
        }

        private static T FindFirstOrDefault<T>(IEnumerable<T> items, Func<T, bool> predicate)
        {
            return items == null ? default : items.FirstOrDefault(predicate);
        }
    }
}
