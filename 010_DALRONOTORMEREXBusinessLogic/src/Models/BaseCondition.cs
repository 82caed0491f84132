/*
 * Loads the base condition rows from the installations repository and turns each into a bindable
 * item with a localized name and two cover lengths. GetBaseConditions is the only loader. It puts
 * the repository into the shared static field. When the current design unit setting equals 2, it
 * converts both cover values from inches to millimeters. If no rows come back or any step throws,
 * it returns an empty collection. Every property setter stores the value and then raises
 * PropertyChanged with the property's name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using UnitsNet;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class BaseCondition : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances and by the static loader. Each constructor call resolves it
        /// again and overwrites it, including the one made for every row built in
        /// GetBaseConditions.
        /// </summary>
        static IInstallationsRepository _installationsRepository;
        private string _name;
        private int _value;
        private double _coverBase;
        private double _coverEdge;

        public string Name
        {
            get => _name;

            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get => _value;

            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        
        /// <summary>
        /// The attribute marks the value as a length. GetBaseConditions stores it either in
        /// millimeters or in unconverted inches, depending on the design unit setting.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Length)]
        public double CoverBase
        {
            get => _coverBase;

            set
            {
                _coverBase = value;
                RaisePropertyChanged("CoverBase");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Length)]
        public double CoverEdge
        {
            get => _coverEdge;

            set
            {
                _coverEdge = value;
                RaisePropertyChanged("CoverEdge");
            }
        }

        public BaseCondition()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

       /// <summary>
       /// Resolved once, when the type's static fields are initialized. GetBaseConditions uses it
       /// both for the empty-result note and for the error log.
       /// </summary>
       private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public static ObservableCollection<BaseCondition> GetBaseConditions()
        {
            try
            {
                _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                var baseConditions = _installationsRepository.GetBaseConditions();

                if (baseConditions == null || baseConditions.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from LoadBaseConditions.");
                    return new ObservableCollection<BaseCondition>();
                }

                // Example: a stored CoverBase of 2 becomes 50.8 through UnitsNet when the setting
                // is 2. For any other setting the 2 is kept as it is.
                bool isMetric = Globals.Default.ToCurrentDesignUnit == 2;
                var baseCondition = new ObservableCollection<BaseCondition>(
                        baseConditions.Select(item => new BaseCondition()
                        {
                            Value=item.Value,
                            Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                            CoverBase = isMetric ? Length.FromInches(item.CoverBase).Millimeters : item.CoverBase,
                            CoverEdge = isMetric ? Length.FromInches(item.CoverEdge).Millimeters : item.CoverEdge,
                        }));

                return baseCondition;
            }
            catch (Exception exception)
            {
                // Any failure, including one while localizing or converting a single row, ends
                // here. The caller gets an empty collection and never a partly built list.
                applicationLogger.ErrorAsync("Error in method LoadBaseConditions", exception);
                return new ObservableCollection<BaseCondition>();
            }
        }

        #region Property Changed

        /// <summary>
        /// Only the event's backing field is excluded from binary serialization, so attached
        /// handlers are not serialized with the item.
        /// </summary>
        [field: NonSerializedAttribute]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            

        /// <summary>
        /// If no handler is attached, the null-conditional call skips the invocation.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion Property Changed
    }
}
