/*
 * Backs the Calculate view with editable base-plate corner points, anchor locations and a flag,
 * kept in step with the process-wide Globals.Default.TemporaryPoints. The constructor either seeds
 * that global with a default plate and four anchors or reads the values back from it, so a later
 * instance picks up what an earlier one stored. It then builds separate visual collections and a
 * scaling factor from Globals.Default.PlateAndAnchorData. The calculate command writes the current
 * values back into the global, runs the rectangular slab calculation and closes the active window.
 * The close and drag commands act on whichever window is active, and property setters notify
 * through a private helper.
 */
using BusinessObjects.Temporary;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.ViewModel
{
    public class CalculateViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Editable values; the constructor and OnButtonClick keep them mirrored with
        /// Globals.Default.TemporaryPoints.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<AncLoc> _anchorLocations;
        private System.Collections.ObjectModel.ObservableCollection<BPPoint> _basePlatePoints;
        private bool _useThese;

        /// <summary>
        /// Rebuilt from Globals.Default.PlateAndAnchorData on each construction; nothing in this
        /// class writes them back to a global.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<AncLoc> _anchorLocationsVisual;
        private System.Collections.ObjectModel.ObservableCollection<BPPoint> _basePlatePointsVisual;

        /// <summary>
        /// Scaling factor from the same plate data; it stays 0 when that data is null.
        /// </summary>
        private double _scaling;

        public CalculateViewModel(IApplicationLogger logger) : base(logger)
        {
            try
            {
                // Commands are created first, so the buttons have them even if the seeding or
                // loading below throws and is only logged.
                InitializeCommands();

                // On first construction, seed a default 12 by 12 plate centred on the origin with
                // corners at ±6. Add four anchors at ±5, each slotted in both X and Y, then
                // publish them to the global.
                if (Globals.Default.TemporaryPoints is null)
                {
                    BasePlatePoints = new System.Collections.ObjectModel.ObservableCollection<BPPoint>();
                    BasePlatePoints.Add(new BPPoint()
                    {
                        PointX = -6.00,
                        PointY = -6.00
                    });
                    BasePlatePoints.Add(new BPPoint()
                    {
                        PointX = 6.00,
                        PointY = -6.00
                    });
                    BasePlatePoints.Add(new BPPoint()
                    {
                        PointX = 6.00,
                        PointY = 6.00
                    });
                    BasePlatePoints.Add(new BPPoint()
                    {
                        PointX = -6.00,
                        PointY = 6.00
                    });

                    AnchorLocations = new System.Collections.ObjectModel.ObservableCollection<AncLoc>();
                    AnchorLocations.Add(new AncLoc()
                    {
                        PointX = -5.00,
                        PointY = -5.00,
                        SlottedX=true,
                        SlottedY=true

                    });
                    AnchorLocations.Add(new AncLoc()
                    {
                        PointX = 5.00,
                        PointY = -5.00,
                        SlottedX = true,
                        SlottedY = true

                    });
                    AnchorLocations.Add(new AncLoc()
                    {
                        PointX = -5.00,
                        PointY = 5.00,
                        SlottedX = true,
                        SlottedY = true

                    });
                    AnchorLocations.Add(new AncLoc()
                    {
                        PointX = 5.00,
                        PointY = 5.00,
                        SlottedX = true,
                        SlottedY = true

                    });
                    Globals.Default.TemporaryPoints = new BusinessObjects.Temporary.CBPPoints();
                    Globals.Default.TemporaryPoints.AnchorLocations = AnchorLocations;
                    Globals.Default.TemporaryPoints.BasePlatePoints = BasePlatePoints;
                    // UseThese is still false here because nothing has set it yet.
                    Globals.Default.TemporaryPoints.UseThese = UseThese;
                }
                else
                {
                    // Later constructions reuse whatever collections and flag the global holds,
                    // including values saved by OnButtonClick.
                    AnchorLocations = Globals.Default.TemporaryPoints.AnchorLocations;
                    BasePlatePoints = Globals.Default.TemporaryPoints.BasePlatePoints;
                    UseThese = Globals.Default.TemporaryPoints.UseThese;
                }


                // Any exception while building the visual copies is swallowed here, so the outer
                // catch does not log it, and the constructor finishes with those properties
                // possibly unset.
                try
                {
                    if (Globals.Default.PlateAndAnchorData is not null)
                    {
                        Scaling = Globals.Default.PlateAndAnchorData.scalingFactor;
                        // Each plate coordinate's X and Y are cast to double into a new BPPoint.
                        // Anchors likewise become AncLoc objects that carry the slot flags
                        // m_bIsSlottAlongX and m_bIsSlottAlongY.
                        BasePlatePointsVisual = Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes.Select(points => new BPPoint() { PointX = (double)points.X, PointY = (double)points.Y }).ToList().ToObservableCollection();
                        AnchorLocationsVisual = Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Select(points => new AncLoc() { PointX = (double)points.X, PointY = (double)points.Y, SlottedX = points.m_bIsSlottAlongX, SlottedY = points.m_bIsSlottAlongY }).ToList().ToObservableCollection();
                    }
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                // Other constructor failures are logged rather than rethrown, so the view still
                // receives a view model, possibly with null collections.
                logger.ErrorAsync("error in CalculateViewModel(): ", ex);
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<AncLoc> AnchorLocations
        {
            get { return _anchorLocations; }
            set
            {
                RaisePropertyChanged(value, ref _anchorLocations);
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<BPPoint> BasePlatePoints
        {
            get { return _basePlatePoints; }
            set
            {
                if (value != _basePlatePoints)
                {
                    _basePlatePoints = value;
                }
                RaisePropertyChanged(value, ref _basePlatePoints);
            }
        }

        public bool UseThese
        {
            get { return _useThese; }
            set { _useThese = value; RaisePropertyChanged(value, ref _useThese); }
        }

        public System.Collections.ObjectModel.ObservableCollection<AncLoc> AnchorLocationsVisual
        {
            get { return _anchorLocationsVisual; }
            set
            {
                RaisePropertyChanged(value, ref _anchorLocationsVisual);
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<BPPoint> BasePlatePointsVisual
        {
            get { return _basePlatePointsVisual; }
            set
            {
                RaisePropertyChanged(value, ref _basePlatePointsVisual);
            }
        }

        public double Scaling
        {
            get { return _scaling; }
            set { RaisePropertyChanged(value, ref _scaling); }
        }

        public ICommand ButtonClick { get; set; }
        public ICommand CloseButtonCommand { get; set; }

        public ICommand DragCommand { get; set; }

        #region initialize commands
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for Calculate", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            // Both button commands can always execute; CreateCommand comes from the base class and
            // is also given the command's property name.
            ButtonClick = CreateCommand(() => { OnButtonClick();  }, () => true, nameof(ButtonClick));
            CloseButtonCommand = CreateCommand(() => { OnCloseButtonClick(); }, () => true, nameof(CloseButtonCommand));
            // DragCommand uses CustomCommand instead because its handlers take the command
            // parameter, which they ignore.
            DragCommand = new CustomCommand(OnDragClick, CanDrag);

            Logger.DebugAsync("Commands initialized successfully");
        }
        private bool CanDrag(object obj)
        {

            return true;
        }

        private void OnDragClick(object obj)
        {
            try
            {
                // Targets the active window. SingleOrDefault throws if more than one window
                // reports IsActive, and the catch below logs that along with any DragMove failure.
                Window window = Application.Current.Windows.OfType<Window>()
                       .SingleOrDefault(x => x.IsActive);

                if (window != null)
                    window.DragMove();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while drag in CalculateVM", ex);
            }
        }
        private void OnCloseButtonClick()
        {
            try
            {
                Logger.LogEvent("Clicked on CalculateVM close button");

                // Same active-window lookup as dragging; when no window is active, nothing is
                // closed.
                Window window = Application.Current.Windows.OfType<Window>()
                      .SingleOrDefault(x => x.IsActive);

                if (window != null)
                    window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close in CalculateVM", ex);
            }
        }
        private void OnButtonClick()
        {
            try
            {
                // Values go back into the global first, so the slab calculation runs while the
                // global holds the collections and flag currently bound to the view.
                Globals.Default.TemporaryPoints.AnchorLocations = AnchorLocations;
                Globals.Default.TemporaryPoints.BasePlatePoints = BasePlatePoints;

                Globals.Default.TemporaryPoints.UseThese = UseThese;

                // If the calculation throws, the close below is skipped and the window stays open;
                // the error is only logged.
                RectangularSlab.Instance.CalculateRectangularSlab();
                OnCloseButtonClick();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while CalculateVM OnButtonClick", ex);
            }
        }

        #endregion
        /// <summary>
        /// Hides the base class event. Because this class lists INotifyPropertyChanged itself,
        /// subscribers through that interface get this event, which RaisePropertyChanged raises.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns and notifies only when object.Equals reports a change. For example, setting
        /// Scaling from 0 to 1.5 stores 1.5 and raises PropertyChanged with "Scaling", while
        /// setting 1.5 again does nothing. The property name comes from the caller through
        /// CallerMemberName.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!object.Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
