/*
 * Supplies the commands for a borderless print-design window, plus a plain data row class. The
 * constructor logs the currently selected design preset and then builds the close and drag
 * commands. Both commands are always enabled. Each handler looks up the single active application
 * window at the moment it is invoked and closes or drags that window, logging any exception rather
 * than letting it propagate. GraphData stores demand, capacity, utilization and two text fields
 * for one design check and raises no change notifications.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.UIPresentation.UIPresentation.Windows.ViewModels
{
    public class PrintDesignReportViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// The debug entry captures Globals.Default.SelectedDesignPreset as it is at construction
        /// time. The commands are created here, so they exist before any view binds to them.
        /// </summary>
        public PrintDesignReportViewModel(IApplicationLogger logger): base(logger)
        {
            Logger.DebugAsync(
                "Initializing Rectangularslab Geometric view model",
                new Dictionary<string, object>
                {
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                });
            this.InitializeCommands();
        }

        public ICommand CloseButtonCommand
        {
            get;
            set;
        }
        public ICommand DragCommand
        {
            get;
            set;
        }
      
        /// <summary>
        /// Each CustomCommand pairs an execute handler with a can-execute predicate.
        /// </summary>
        private void InitializeCommands()
        {

            this.CloseButtonCommand = new CustomCommand(this.OnCloseButtonClick, this.CanClose);
            this.DragCommand = new CustomCommand(this.OnDragClick, this.CanDrag);

        }
        /// <summary>
        /// Returns true regardless of the argument, so close is always available. CanDrag below
        /// does the same for drag.
        /// </summary>
        private bool CanClose(object obj)
        {
            return true;
        }
        private bool CanDrag(object obj)
        {
            return true;
        }
        private void OnDragClick(object obj)
        {
            try
            {
                // The target is whichever window is active, not a window tied to this view model.
                // SingleOrDefault yields null when no window is active, and that case returns
                // quietly. It throws when more than one window reports IsActive, and the catch
                // below logs that.
                var printerDesignWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (printerDesignWindow == null)
                    return;

                // WPF's DragMove throws InvalidOperationException unless the primary mouse button
                // is down, so the command should be triggered from a mouse-down gesture.
                printerDesignWindow.DragMove();
            }
            catch (System.Exception exception)
            {
                // The logging call is not awaited, and the exception is swallowed, so the command
                // returns normally to the caller.
                Logger.ErrorAsync("Error while drag printdesign", exception);
            }
        }
        private void OnCloseButtonClick(object obj)
        {
            try
            {

                // Uses the same active-window lookup as OnDragClick, with the same null and
                // multiple-match behaviour.
                var printerDesignWindow = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (printerDesignWindow == null)
                    return;

                printerDesignWindow.Close();
            }
            catch (System.Exception exception)
            {
                Logger.ErrorAsync("Error while close printdesign", exception);
            }
        }


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Methods

        /// <summary>
        /// The null-conditional invoke skips raising the event when there are no subscribers.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods

    }


    /// <summary>
    /// Holds the values for one design check: demand against capacity, the utilization value, and
    /// Status and Critical strings. No ratio is computed here, so Utilization is whatever the
    /// caller assigns.
    /// </summary>
    public class GraphData
    {
        #region Fields

        /// <summary>
        /// Field of <see cref="DesignProof"/> property.
        /// </summary>

        private string _designProof;

        /// <summary>
        /// Field of <see cref="Demand"/> property.
        /// </summary>
        private double _demand;

        /// <summary>
        /// Field of <see cref="Capacity"/> property.
        /// </summary>
        private double _capacity;

        /// <summary>
        /// Field of <see cref="Utilization"/> property.
        /// </summary>
        private double _utilization;

        /// <summary>
        /// Field of <see cref="Status"/> property.
        /// </summary>
        private string _status;

        /// <summary>
        /// Filed of <see cref="Critical"/> property.
        /// </summary>
        private string _critical;

        #endregion Fields
        #region Properties

        /// <summary>
        /// Gets or sets design proof property.
        /// </summary>
        public string DesignProof
        {
            get
            {
                return this._designProof;
            }

            set
            {
                this._designProof = value;
            }

        }

        /// <summary>
        /// Gets or sets Demand property.
        /// </summary>
        public double Demand
        {
            get
            {
                return this._demand;
            }

            set
            {
                // This equality guard only skips a redundant assignment, because no notification
                // follows. A NaN value never equals the stored value, so it is always assigned.
                if (value != this._demand)
                {
                    this._demand = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets Capacity property.
        /// </summary>
        public double Capacity
        {
            get
            {
                return this._capacity;
            }

            set
            {
                if (value != this._capacity)
                {
                    this._capacity = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets Utilization property.
        /// </summary>
        public double Utilization
        {
            get
            {
                return this._utilization;
            }

            set
            {
                if (value != this._utilization)
                {
                    this._utilization = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Status"/> property.
        /// </summary>
        public string Status
        {
            get
            {
                return this._status;
            }

            set
            {
                this._status = value;

            }
        }

        /// <summary>
        /// Gets or sets <see cref="Critical"/> property.
        /// </summary>
        public string Critical
        {
            get
            {
                return this._critical;
            }

            set
            {
                this._critical = value;
            }
        }
        #endregion Properties
    }

}
