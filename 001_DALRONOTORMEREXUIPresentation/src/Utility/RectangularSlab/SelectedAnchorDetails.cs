/*
 * Partial class that can raise property-change notifications and, when constructed, resolves an
 * anchor repository and an application logger from the service locator into static fields.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.UIPresentation.Utility.RectangularSlab
{
    public partial class SelectedAnchorDetails : INotifyPropertyChanged
    {
        public static DataAccess.IRepository.IAnchorRepository _anchorRepository;
        protected static Logging.Interfaces.IApplicationLogger _applicationLogger;
        ObservableCollection<BusinessLogic.BusinessObjects.AnchorTree.AnchorGroup> _anchorGroups;
        public event PropertyChangedEventHandler PropertyChanged;

        public SelectedAnchorDetails()
        {
            // Each new instance reassigns these static fields, so all instances share the services
            // resolved by the most recent construction.
            _anchorRepository = Core.ServiceLocator.GetRequiredService<DataAccess.IRepository.IAnchorRepository>();
            _applicationLogger = Core.ServiceLocator.GetRequiredService<Logging.Interfaces.IApplicationLogger>();

        }
    }
}
