/*
 * Models the anchor-type level of the tree: a name, an integer value, a list of brands and the
 * Style nodes beneath it, with PropertyChanged raised for bound views. Separately, the static
 * GetTypes asks the installations repository for the base material types of the currently selected
 * design method. It projects each row into a BaseMaterialType with a localized name and an
 * optional image. The repository sits in a static field that every constructor call resolves
 * again, and GetTypes resolves it itself when no instance has been built yet.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree
{
    public class Type : System.ComponentModel.INotifyPropertyChanged
    {

        #region Define Variables

        private static IInstallationsRepository _installationLoadService;

        #endregion
    
        #region Member Variables

        #region Property Member Variables
        private string _name;
        private int _value;
        private List<Brand>  _anchorBrand;
        private ObservableCollection<Style>_anchorConnectionStyles;
        private bool _isGroupExpanded;
        private bool _isSelected;


        /// <summary>
        /// This field is shared by all instances and by the static GetTypes, so each new Type
        /// overwrites it with whatever ServiceLocator returns at that moment.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        #endregion

        #endregion

        #region Ctor
        public Type()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion

        #region Properties

        #region  Public Properties
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if(value != _name)
                {
                    _name = value;                    
                }
                RaisePropertyChanged("Name");
            }
        }
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if(value != _value)
                {
                    _value = value;                    
                }
                RaisePropertyChanged("Value");
            }
        }        
        public List<Brand> AnchorBrand
        {
            get
            {
                return _anchorBrand;
            }
            set
            {
                if(value != _anchorBrand)
                {
                    _anchorBrand = value;
                }

                RaisePropertyChanged("AnchorBrand");
            }
        }
        public ObservableCollection<Style> AnchorConnectionstyles
        {
            // Unlike the other properties, this setter raises no PropertyChanged, so bindings do
            // not see a replaced collection.
            get { return _anchorConnectionStyles; }
            set { _anchorConnectionStyles = value;}
        }
        public bool IsGroupExpanded
        {
            get
            {
                return _isGroupExpanded;
            }
            set
            {
                _isGroupExpanded = value;
                RaisePropertyChanged("IsGroupExpanded");
            }
        }
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                // Every set flips IsGroupExpanded, even when IsSelected keeps its value.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }
        #endregion

        #endregion

        public static ObservableCollection<BaseMaterialType> GetTypes()
        {
            if (_installationsRepository == null) _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
            // The design method is read from the shared Globals.Default settings, so the result
            // follows whatever method is selected at call time. A null or empty result yields a
            // new empty collection rather than null.
            List<MaterialSlectionDto> result = _installationsRepository.GetMaterialBaseTypes(Globals.Default.SelectedDesignMethod.Value);

            if (result == null || result.Count == 0)
            {
                return new ObservableCollection<BaseMaterialType>();
            }
         
            // Each row keeps its Value and gets its name from GetLocalizedName for
            // Globals.Default.CurrentCulture. An image is loaded only for a positive ImageID:
            // ImageID 12 loads image 12, while 0 or less leaves Image null.
            return new ObservableCollection<BaseMaterialType>(
                    result.Select(item => new BaseMaterialType
                    {
                        Value = item.Value,
                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                        Image = item.ImageID > 0 ? CommonDBHelper.LoadImageOnImageId((int)item.ImageID) : null
                    }));
        }

        #region Events

        #region Property Change Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #endregion


    }
}
