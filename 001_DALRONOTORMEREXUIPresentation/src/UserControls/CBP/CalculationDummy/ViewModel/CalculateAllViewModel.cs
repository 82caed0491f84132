/*
 * Backs a calculation test window. The constructor prefills bindable inputs for loads,
 * eccentricity, strength and edge boundaries. The Calculate command copies those inputs into a new
 * Design, adds plate corners from the shared global plate data and many settings from the
 * RectangularSlab singleton, then resolves forces and builds the tension steel, breakout and
 * pullout objects. The close and drag commands act on whichever application window is active at
 * that moment. Each command handler catches and logs its own exceptions, and Calculate also shows
 * the message in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.XtraRichEdit.Fields.Expression;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations;

using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using static DALRONO.TORMEREX.Shared.Globals;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.Testing.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using devDept.Geometry;
using DevExpress.Mvvm.POCO;
using FontAwesome.WPF.Internal.Resources;
using Microsoft.Identity.Client;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.ViewModel
{
    public class CalculateAllViewModel : Base.LoggingViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Commands are created first, then every input gets a default so the window opens with a
        /// complete sample case: a 20 by 20 plate centred on the origin, four anchors at (±5, ±5)
        /// with both shear flags set, and a boundary of 30 on each side.
        /// </summary>
        public CalculateAllViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            BaseMaterialStrength = 3000;
            StandOff = true;
            Nuz = 5000;
            Mux = 3000;
            Muy = 0;
            ProfileEccentricityEx = 0;
            ProfileEccentricityEy = 0;
            Asen = 0.1007;
            NumberOfAnchors = 4;
            NumberOfBasePlatePoints = 4;
            Nux = 300;
            Nuy = 1;
            Muz = 3000;
            BasePlatePoints = new System.Collections.ObjectModel.ObservableCollection<BasePlatePoint>();
            BasePlatePoints.Add(new BasePlatePoint() { PointX = -10, PointY = -10 });
            BasePlatePoints.Add(new BasePlatePoint() { PointX = 10, PointY = -10 });
            BasePlatePoints.Add(new BasePlatePoint() { PointX = 10, PointY = 10 });
            BasePlatePoints.Add(new BasePlatePoint() { PointX = -10, PointY = 10 });
            AnchorLocations= new System.Collections.ObjectModel.ObservableCollection<AnchorLocation>();
            AnchorLocations.Add(new AnchorLocation() { PointX = -5, PointY = -5, AC_ShearX = true, AC_ShearY = true });
            AnchorLocations.Add(new AnchorLocation() { PointX = 5, PointY = -5, AC_ShearX = true, AC_ShearY = true });
            AnchorLocations.Add(new AnchorLocation() { PointX = -5, PointY = 5, AC_ShearX = true, AC_ShearY = true });
            AnchorLocations.Add(new AnchorLocation() { PointX = 5, PointY = 5, AC_ShearX = true, AC_ShearY = true });
            // OnCalculate copies these B_ values into the member boundaries, and each one is added
            // beyond the outermost anchor on its side.
            B_Cxp = 30;
            B_Cxm = 30;
            B_Cyp = 30;
            B_Cym = 30;
            A_Smin = 10;
            A_Cmin = 3;
        }

        private double _baseMaterialStrength;
        private bool _standOff;
        private double _nuz;
        private double _mux;
        private double _muy;
        private double _profileEccentricityEx;
        private double _profileeccentricityEy;
        private double _aseN;
        private double _numberOfAnchors;
        private double _numberOfBasePlatePoints;
        private double _nux;
        private double _nuy;
        private double _muz;
        private System.Collections.ObjectModel.ObservableCollection<AnchorLocation> _anchorLocations;
        private System.Collections.ObjectModel.ObservableCollection<BasePlatePoint> _basePlatePoints;
        private double _mccStrain;
        private double _mccStress;
        private double _rtForce;
        private double _rcForce;
        private double _b_Cxp;
        private double _b_Cxm;
        private double b_Cyp;
        private double b_Cym;
        private double _area;
        private double a_Smin;

        private double a_Cmin;

        //Commands
        public ICommand Calculate { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }
        /// <summary>
        /// Calculate and close go through the base class CreateCommand with a can-execute that
        /// always returns true. DragCommand is a CustomCommand whose handler and predicate receive
        /// the command parameter.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for CalculateAll",
                new Dictionary<string, object>
                {
                    ["ViewModelType"] = GetType().FullName
                });

            Calculate = CreateCommand(() => OnCalculate(), () => true, nameof(Calculate));
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, nameof(CloseButtonCommand));
            DragCommand = new CustomCommand(new Action<object>(OnDragClick), new Predicate<object>(CanDrag));
            Logger.DebugAsync("Commands initialized successfully");
        }
        /// <summary>
        /// Always returns true, so the drag command is never disabled.
        /// </summary>
        private bool CanDrag(object obj)
        {
            return true;
        }
        /// <summary>
        ///  Drag the window from the one position to another
        /// </summary>
        /// <param name="obj"></param>
        private void OnDragClick(object obj)
        {
            try
            {
                // SingleOrDefault returns null when no window is active, and the handler then ends
                // quietly. It throws if more than one window reports IsActive, and that exception
                // goes to the catch below.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
               
                if (window == null) return;
                // DragMove throws InvalidOperationException unless the left mouse button is down.
                // Invoking this command from anything other than a left-button press therefore
                // ends in the logged error path.
                window.DragMove();
            }
            catch (Exception e)
            {
                Logger.ErrorAsync("Error while drag calculateAllVM", exception: e);
            }
        }
        /// <summary>
        /// Closes the active window, which may not be the window hosting this view model if focus
        /// has moved elsewhere. When no window is active, nothing happens.
        /// </summary>
        private void OnCloseButtonClick()
        {
            try {
                
                Logger.LogEvent("Clicked on calculateAll close button");
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
               
                if (window == null) return;
                window.Close();
            }
            catch (Exception e)
            {
                Logger.ErrorAsync("Error while close calculateAllVM", exception: e);
            }
        }
        /// <summary>
        /// Each call builds a fresh Design and CalculationSetup. Nothing carries over between runs
        /// except the state held in the shared globals and the RectangularSlab singleton. Both are
        /// read here, and the global plate list is also reordered in place.
        /// </summary>
        private void OnCalculate()
        {
            try
            {
                Design design = new Design();
                CalculationSetup calculationSetup = new CalculationSetup();
                design.Actions.ForceZ = Nuz;
                design.Actions.ForceX = Nux;
                design.Actions.ForceY = Nuy;
                design.Actions.MomentZ = Muz;
                design.Actions.MomentX = Mux;
                design.Actions.MomentY = Muy;
                design.Fixture.HasStandoff = StandOff;
                design.Attachment.LocationX = ProfileEccentricityEx;
                design.Attachment.LocationY = ProfileEccentricityEy;
                // GetCoordinates is called on the fresh anchor before the Force object and the
                // edge bounds below read design.Anchor.Coordinates.
                design.Anchor.GetCoordinates();
                // This strength is provisional. It is replaced further down by the business
                // object's BaseMaterialStrength, after the tension steel object has been built.
                design.Member.Strength = BaseMaterialStrength;
                design.Anchor.Attributes.AreaSteelN = Asen;

                // Plate corners come from the shared global plate data, not from BasePlatePoints.
                // The same List instance is modified below, so the reordering is visible to every
                // other reader of that global.
                List<Point3D> plateNodelst = Shared.Globals.Default.PlateAndAnchorData.plateData.listPlateCoordiantes;
                // Code added to rearrage the plate nodes in the anti-clock wise.
                if (plateNodelst != null && plateNodelst.Count>0)
                {
                    //removing the last location data as the 1st and last are same.
                    Point3D lastNodeLocation = plateNodelst[plateNodelst.Count - 1];
                    // The closing point is taken off before sorting, so the duplicate corner
                    // cannot land in the middle of the order. The new first corner is appended
                    // afterwards so the polygon stays closed.
                    plateNodelst.RemoveAt(plateNodelst.Count - 1);
                    //sorting the nodes to rearrange in the anti-clock wise order.
                    plateNodelst.Sort(RectangularSlab.Instance.CalculationEngine.SortNodesAntiClockwise);
                    //adding the first location data to complete the closed polygon.
                    plateNodelst.Add(plateNodelst.Count > 0 ? plateNodelst[0] : lastNodeLocation);
                }  
                // Example: a closed outline stored as [A, C, B, D, A] becomes [A, C, B, D], then
                // after sorting something like [A, B, C, D], and finally [A, B, C, D, A]. A
                // one-entry list ends as that same single point. If the global list is null, the
                // block above is skipped and Select throws ArgumentNullException, which the catch
                // below handles. Coordinates are narrowed to float here.
                design.Fixture.Coordinates = plateNodelst.Select(points => new PointXY()
                {
                    X = (float)points.X,
                    Y = (float)points.Y,
                }).ToList();

                // The Force object is built only after actions, standoff, attachment location and
                // fixture coordinates are on the design. ResolveN runs before ResolveV, and the
                // same instance is passed to every check object below.
                Force force_1 = new Force(design);
                force_1.ResolveN();
                force_1.ResolveV();
                // EmbedmentEffective holds 1.5 for the setup and tension steel steps that follow.
                // It is replaced by the business object's Hef before the breakout and pullout
                // objects are built.
                design.Anchor.Attributes.EmbedmentEffective = 1.5;
                design.Member.BoundryXP = B_Cxp;
                design.Member.BoundryXM = B_Cxm;
                design.Member.BoundryYP = B_Cyp;
                design.Member.BoundryYM = B_Cym;
                // This runs only after the fixture coordinates and member boundaries have been
                // assigned.
                design.Fixture.ComputeProperties();
                // Each edge lies one boundary distance beyond the outermost anchor on that side.
                // For example, anchor X values from -5 to 5 with both X boundaries at 30 give
                // EdgeXM -35 and EdgeXP 35. Min and Max throw InvalidOperationException when the
                // anchor has no coordinates, and the catch turns that into an error message.
                design.Member.EdgeXM = design.Anchor.Coordinates.Min(T => T.X) - design.Member.BoundryXM;
                design.Member.EdgeXP = design.Anchor.Coordinates.Max(T => T.X) + design.Member.BoundryXP;
                design.Member.EdgeYM = design.Anchor.Coordinates.Min(T => T.Y) - design.Member.BoundryYM;
                design.Member.EdgeYP = design.Anchor.Coordinates.Max(T => T.Y) + design.Member.BoundryYP;
                // The array order is minus X, minus Y, plus X, plus Y, which differs from the
                // order the edges were computed in. Any reader that indexes this array must follow
                // that order.
                design.Member.EdgeArray = new List<double>() { design.Member.EdgeXM, design.Member.EdgeYM, design.Member.EdgeXP, design.Member.EdgeYP };
                // IsTorqued and all the child values below come from the RectangularSlab
                // singleton's business object, so this view model's own inputs do not affect them.
                design.Actions.IsTorqued = RectangularSlab.Instance._rectangularSlabBusinessObject.IsTorquedAnchor;
                // Spacings and edges are computed once the edges, fixture properties and torque
                // flag are on the design, and before the method and load combination ids are set.
                calculationSetup.CalculateSpacingsAndEdges(design);
                // The method id comes from the global selection and the load combination id from
                // the slab business object. Both are set before any check object is created.
                design.Details.MethodId = Shared.Globals.Default.SelectedDesignMethod.Value;
                design.Actions.LoadCombinationId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedLoadcombination.Value;
                // TensionSteel is constructed while the design still holds the provisional
                // strength and the 1.5 embedment. The child values below are copied in only
                // afterwards.
                TensionSteel tensionSteelObject = new TensionSteel(design, force_1);
                //2. Child values
                design.Anchor.Attributes.EmbedmentEffective = RectangularSlab.Instance._rectangularSlabBusinessObject.Hef;
                design.Member.TypeId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedBaseMaterialType.Value;
                design.Member.State = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedState.Name;
                design.Member.StateId = Convert.ToInt32(RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedState.Value);
                design.Member.Strength = RectangularSlab.Instance._rectangularSlabBusinessObject.BaseMaterialStrength;
                design.Member.IsReinforcedSupplemental = RectangularSlab.Instance._rectangularSlabBusinessObject.IsSupplemental;
                // The seismic category, the tension seismic condition and the tension
                // reinforcement spacing type are each copied as both a display name and an id.
                design.Actions.SeismicCategoryId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedLoadState.Value;
                design.Actions.SeismicCategory = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedLoadState.Name;
                design.Actions.SeismicConditionN = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSeismicConditionN.Name;
                design.Actions.SeismicConditionNId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSeismicConditionN.Value;
                design.Member.Reinforcement.TypeSpacingNId = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSpacingTension.Value;
                design.Member.Reinforcement.TypeSpacingN = RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedSpacingTension.Name;
                //ACI = 1, and CSA = 2, KOBA=4
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 1 || Shared.Globals.Default.SelectedDesignMethod.Value == 2 || Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    TensionBreakout tensionBreakoutObject = new TensionBreakout(design, force_1);
                }
                TensionPullout tensionPulloutObject = new TensionPullout(design, force_1);

            }
            catch (Exception ex)
            {
                // The raw exception message is shown to the user before the error is logged. The
                // method then returns normally, so the command caller never sees the exception.
                WPFMessageBox.Show(LocalizedText.Error, ex.Message, WPFMessageBoxButtons.OK);
                Logger.ErrorAsync("Error in function OnCalculate", ex);
            }
        }
        public double BaseMaterialStrength
        {
            get
            {
                return _baseMaterialStrength;
            }
            // The comparison only guards the assignment, so PropertyChanged is raised on every
            // set, even when the value is unchanged. Every property below follows this same
            // pattern.
            set
            {
                if (value != _baseMaterialStrength)
                {
                    _baseMaterialStrength = value;
                }
                RaisePropertyChanged("BaseMaterialStrength");
            }
        }

        public bool StandOff
        {
            get
            {
                return _standOff;
            }
            set
            {
                if (value != _standOff)
                {
                    _standOff = value;
                }
                RaisePropertyChanged("StandOff");
            }
        }

        public double Nuz
        {
            get
            {
                return _nuz;
            }
            set
            {
                if (value != _nuz)
                {
                    _nuz = value;
                }
                RaisePropertyChanged("Nuz");
            }
        }

        public double Mux
        {
            get
            {
                return _mux;
            }
            set
            {
                if (value != _mux)
                {
                    _mux = value;
                }
                RaisePropertyChanged("Mux");
            }
        }

        public double Muy
        {
            get
            {
                return _muy;
            }
            set
            {
                if (value != _muy)
                {
                    _muy = value;
                }
                RaisePropertyChanged("Muy");
            }
        }

        public double ProfileEccentricityEx
        {
            get
            {
                return _profileEccentricityEx;
            }
            set
            {
                if (value != _profileEccentricityEx)
                {
                    _profileEccentricityEx = value;
                }
                RaisePropertyChanged("ProfileEccentricityEx");
            }
        }
        public double ProfileEccentricityEy
        {
            get
            {
                return _profileeccentricityEy;
            }
            set
            {
                if (value != _profileeccentricityEy)
                {
                    _profileeccentricityEy = value;
                }
                RaisePropertyChanged("ProfileEccentricityEy");
            }
        }

        public double Asen
        {
            get
            {
                return _aseN;
            }
            set
            {
                if (value != _aseN)
                {
                    _aseN = value;
                }
                RaisePropertyChanged("Asen");
            }
        }

        public double NumberOfAnchors
        {
            get
            {
                return _numberOfAnchors;
            }
            set
            {
                if (value != _numberOfAnchors)
                {
                    _numberOfAnchors = value;
                }
                RaisePropertyChanged("NumberOfAnchors");
            }
        }

       
        public double NumberOfBasePlatePoints
        {
            get
            {
                return _numberOfBasePlatePoints;
            }
            set
            {
                if (value != _numberOfBasePlatePoints)
                {
                    _numberOfBasePlatePoints = value;
                }
                RaisePropertyChanged("NumberOfBasePlatePoints");
            }
        }


        public double Nux
        {
            get
            {
                return _nux;
            }
            set
            {
                if (value != _nux)
                {
                    _nux = value;
                }
                RaisePropertyChanged("Nux");
            }
        }

        public double Nuy
        {
            get
            {
                return _nuy;
            }
            set
            {
                if (value != _nuy)
                {
                    _nuy = value;
                }
                RaisePropertyChanged("Nuy");
            }
        }

        public double Muz
        {
            get
            {
                return _muz;
            }
            set
            {
                if (value != _muz)
                {
                    _muz = value;
                }
                RaisePropertyChanged("Muz");
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<AnchorLocation> AnchorLocations
        {
            get
            {
                return _anchorLocations;
            }
            // For the collection properties the check is reference inequality. Replacing the
            // collection notifies through this event, while adding or removing items is reported
            // only by the ObservableCollection itself.
            set
            {
                if (value != _anchorLocations)
                {
                    _anchorLocations = value;
                }
                RaisePropertyChanged("AnchorLocations");
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<BasePlatePoint> BasePlatePoints
        {
            get
            {
                return _basePlatePoints;
            }
            set
            {
                if (value != _basePlatePoints)
                {
                    _basePlatePoints = value;
                }
                RaisePropertyChanged("BasePlatePoints");
            }
        }
        public double MCCStrain
        {
            get
            {
                return _mccStrain;
            }
            set
            {
                if (value != _mccStrain)
                {
                    _mccStrain = value;
                }
                RaisePropertyChanged("MCCStrain");
            }
        }
        public double MCCStress
        {
            get
            {
                return _mccStress;
            }
            set
            {
                if (value != _mccStress)
                {
                    _mccStress = value;
                }
                RaisePropertyChanged("MCCStress");
            }
        }
        public double RTForce
        {
            get
            {
                return _rtForce;
            }
            set
            {
                if (value != _rtForce)
                {
                    _rtForce = value;
                }
                RaisePropertyChanged("RTForce");
            }
        }
        public double RCForce
        {
            get
            {
                return _rcForce;
            }
            set
            {
                if (value != _rcForce)
                {
                    _rcForce = value;
                }
                RaisePropertyChanged("RCForce");
            }
        }

        public double B_Cxp
        {
            get
            {
                return _b_Cxp;
            }
            set
            {
                if (value != _b_Cxp)
                {
                    _b_Cxp = value;
                }
                RaisePropertyChanged("B_Cxp");
            }
        }
        public double B_Cxm
        {
            get
            {
                return _b_Cxm;
            }
            set
            {
                if (value != _b_Cxm)
                {
                    _b_Cxm = value;
                }
                RaisePropertyChanged("B_Cxm");
            }
        }
        public double B_Cyp
        {
            get
            {
                return b_Cyp;
            }
            set
            {
                if (value != b_Cyp)
                {
                    b_Cyp = value;
                }
                RaisePropertyChanged("B_Cyp");
            }
        }
        public double B_Cym
        {
            get
            {
                return b_Cym;
            }
            set
            {
                if (value != b_Cym)
                {
                    b_Cym = value;
                }
                RaisePropertyChanged("B_Cym");
            }
        }
        public double Area
        {
            get
            {
                return _area;
            }
            set
            {
                if (value != _area)
                {
                    _area = value;
                }
                RaisePropertyChanged("Area");
            }
        }
        public double A_Smin
        {
            get
            {
                return a_Smin;
            }
            set
            {
                if (value != a_Smin)
                {
                    a_Smin = value;
                }
                RaisePropertyChanged("A_Smin");
            }
        }
        public double A_Cmin
        {
            get
            {
                return a_Cmin;
            }
            set
            {
                if (value != a_Cmin)
                {
                    a_Cmin = value;
                }
                RaisePropertyChanged("A_Cmin");
            }
        }
        /// <summary>
        /// AnchorSpacings and EdgeSpacings are not set in the constructor, so they stay null until
        /// assigned.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<AnchorSpacing> anchorSpacings;
        public System.Collections.ObjectModel.ObservableCollection<AnchorSpacing> AnchorSpacings
        {
            get
            {
                return anchorSpacings;
            }
            set
            {
                if (value != anchorSpacings)
                {
                    anchorSpacings = value;
                }
                RaisePropertyChanged("AnchorSpacings");
            }
        }
        private System.Collections.ObjectModel.ObservableCollection<EdgeSpacing> edgeSpacings;
        public System.Collections.ObjectModel.ObservableCollection<EdgeSpacing> EdgeSpacings
        {
            get
            {
                return edgeSpacings;
            }
            set
            {
                if (value != edgeSpacings)
                {
                    edgeSpacings = value;
                }
                RaisePropertyChanged("EdgeSpacings");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when there is a subscriber. Each setter passes a string literal
        /// rather than nameof, so a renamed property must have its literal updated by hand or
        /// bindings stop refreshing.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
