/*
 * Holds the choices offered at startup: the lists of design units, types, methods and presets,
 * each beside a property for the single item picked from it. It has only settable properties and
 * no logic tying a selection to its list.
 */
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public class StartupPreferences
    {
        public ObservableCollection<DesignUnit> designUnits { get; set; }
        public ObservableCollection<DesignType> designTypes { get; set; }
        public ObservableCollection<DesignMethod> designMethods { get; set; }
        public ObservableCollection<DesignPreset> designPresets { get; set; }
        public DesignUnit designUnit { get; set; }
        public DesignType designType { get; set; }
        public DesignPreset designPreset { get; set; }
        public DesignMethod designMethod { get; set; }
    }
}
