/*
 * A modal popup in which the user enters a side count and a side length for a regular polygon base
 * plate. While the thread is idle, the window keeps the Generate button enabled only for usable
 * input. On Generate it saves both values to the global plate data, computes the polygon's
 * vertices around the origin, sets a success flag and closes itself. After the window closes,
 * GeneratePolygon and GetBasePlatePoints give the outcome and the vertices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls._2DModelling.Base_Plate_Layout.View;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.PopupWindow.RegularPolygonPlate.View
{
    /// <summary>
    /// Interaction logic for PopUpRegularPolygonPlate.xaml
    /// </summary>
    public partial class popUpRegularPolygonPlate
    {
        /// <summary>
        /// Logger for the view
        /// </summary>
        private IApplicationLogger applicationLogger;

        /// <summary>
        /// Flag set when the polygon has been generated
        /// </summary>
        private bool m_bGeneratePolygon;

        /// <summary>
        /// Number of sides entered by the user
        /// </summary>
        public int nNumOfSides;

        /// <summary>
        /// Side length entered by the user
        /// </summary>
        public double dSideLength;

        /// <summary>
        /// 2d point list for storing the point in the geometry
        /// </summary>
        public List<devDept.Geometry.Point3D> m_listBasePlatePoints = new List<devDept.Geometry.Point3D>();

        public popUpRegularPolygonPlate(stPlatePolygonData platePolygon)
        {
            InitializeComponent();
            textBoxSideCount.Focus();
            Loaded += PopUpRegularPolygonPlate_Loaded;
            // Prefills the side count from the last value saved by Generate.
            textBoxSideCount.Text = Globals.Default.PlateAndAnchorData.plateData.bSideCount.ToString();
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
            DataContext = ServiceLocator.GetRequiredService<popUpRegularPolygonPlateViewModel>();
            // The idle handler that gates the Generate button is detached on Unloaded, so it does
            // not keep running after the window is gone.
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
            Unloaded += (s, args) => ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            Keyboard.Focus(textBoxSideCount);
        }

        /// <summary>
        /// Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopUpRegularPolygonPlate_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps exactly one subscription, even though
            // the constructor has already attached it and Loaded can fire again.
            ComponentDispatcher.ThreadIdle -= ComponentDispatcher_ThreadIdle;
            ComponentDispatcher.ThreadIdle += ComponentDispatcher_ThreadIdle;
            // Pushes the bound source value into the side-length box, so it shows the current
            // value once the window is loaded.
            BindingExpression bindingExpression = textBoxSideLength.GetBindingExpression(TextBox.TextProperty);
            bindingExpression?.UpdateTarget();
        }

        /// <summary>
        /// Thread idle handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComponentDispatcher_ThreadIdle(object sender, EventArgs e)
        {
            double parsedSideLength, parsedSideCount = 0;

            // Units and other characters are stripped first, so "12.5 mm" is checked as 12.5. The
            // button is disabled for an empty or zero length, an empty count, or a count of 2 or
            // less.
            if (Regex.Replace(textBoxSideLength.Text, "[^0-9.]", "").Length == 0 ||
                Double.TryParse(Regex.Replace(textBoxSideLength.Text, "[^0-9.]", ""), out parsedSideLength) && parsedSideLength == 0 ||
                textBoxSideCount.Text.Length == 0 || Double.TryParse(textBoxSideCount.Text, out parsedSideCount) && parsedSideCount <= 2)
            {
                buttonGenerate.IsEnabled = false;
            }
            else
            {
                buttonGenerate.IsEnabled = true;
            }
        }

        /// <summary>
        /// Event to onCancel button click
        /// Closes the window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            closeWindow();
        }

        /// <summary>
        /// GeneratePolygon
        /// </summary>
        /// <returns>True/False</returns>
        public bool GeneratePolygon()
        {
            return m_bGeneratePolygon;
        }

        /// <summary>
        /// closeWindow
        /// </summary>
        public void closeWindow()
        {
            try
            {
                // SingleOrDefault throws if more than one window is active; the catch below logs
                // that.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window != null)
                {
                    window.Close();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while close popupregularPolygonPlate", ex);
            }
        }

        /// <summary>
        /// GetBasePlatePoints
        /// </summary>
        /// <returns>Return List<devDept.Geometry.Point3D></returns>
        public List<devDept.Geometry.Point3D> GetBasePlatePoints()
        {
            return m_listBasePlatePoints;
        }

        /// <summary>
        /// DrawPolygon
        /// </summary>
        /// <param name="numbSides"></param>
        /// <param name="sideLength"></param>
        /// <param name="center"></param>
        private void DrawPolygon(int numbSides, double sideLength, devDept.Geometry.Point3D center)
        {
            try
            {
                double rotation = 0.0;
                // The center argument is replaced by the origin, so vertices are always placed
                // around (0,0,0).
                center = new devDept.Geometry.Point3D(0.0, 0.0, 0.0);

                // The start rotation in degrees depends on n mod 4 and uses integer division. For
                // example, 3 sides gives 0, 4 sides gives 45, 5 sides gives 72, 7 sides gives
                // 90-38=52, and 6 sides falls to 0.
                if ((numbSides - 3) % 4 == 0)
                {
                    rotation = 90 - 270 / numbSides;
                }
                else if ((numbSides - 4) % 4 == 0)
                {
                    rotation = 90 - 180 / numbSides;
                }
                else if ((numbSides - 5) % 4 == 0)
                {
                    rotation = 90 - 90 / numbSides;
                }
                else
                {
                    rotation = 0.0;
                }

                double angle = (Math.PI / 180.0) * rotation;
                // Circumradius of a regular n-gon with side s is s/(2·sin(π/n)). For 4 sides of
                // length 2 this gives about 1.414.
                double radius = sideLength / (2.0 * Math.Sin(Math.PI / numbSides));
                for (int index = 0; index < numbSides; ++index)
                {
                    // The angle is measured from +Y toward +X, so for 4 sides of length 2 at 45°
                    // the first vertex is (1,1) and the square is axis-aligned.
                    double pointX = center.X + radius * Math.Sin(angle);
                    double pointY = center.Y + radius * Math.Cos(angle);
                    // Each step advances by one central angle of 2π/n, giving n vertices in
                    // clockwise order.
                    angle += 2.0 * Math.PI / numbSides;
                    // Vertices are appended to the list that GetBasePlatePoints returns.
                    m_listBasePlatePoints.Add(new devDept.Geometry.Point3D(pointX, pointY, 0));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in function DrawPolygon", ex);
            }
        }

        /// <summary>
        /// Event for GenerateCLick.
        /// generate 2d points for polygon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGenerate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("BasePlate: Polygon plate generate button clicked");
                // Int32.Parse throws on a non-integer count such as "4.5". The catch then shows an
                // error box, and the success flag stays false.
                nNumOfSides = Int32.Parse(textBoxSideCount.Text);
                // The same character stripping as the idle check is applied before conversion.
                dSideLength = Convert.ToDouble(Regex.Replace(textBoxSideLength.Text, "[^0-9.]", ""));
                // Saving to the global plate data lets the next popup prefill these values.
                Globals.Default.PlateAndAnchorData.plateData.bSideLength = dSideLength;
                Globals.Default.PlateAndAnchorData.plateData.bSideCount = nNumOfSides;
                DrawPolygon(nNumOfSides, dSideLength, new devDept.Geometry.Point3D(0.0, 0.0, 0.0));
                // The flag is set only after the vertices are built, so GeneratePolygon returns
                // true only on a completed generate.
                m_bGeneratePolygon = true;
                closeWindow();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while generating", ex);
                // The window stays open after a failure, so the user can correct the input.
                UserControls.MessageBox.WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.Error, DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError,
                    UserControls.MessageBox.WPFMessageBoxButtons.OK, UserControls.MessageBox.WPFMessageBoxImage.Alert);
            }
        }
    }
}
