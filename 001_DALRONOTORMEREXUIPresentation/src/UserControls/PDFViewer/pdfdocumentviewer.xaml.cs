/*
 * User control around a DevExpress PDF viewer that keeps its scroll position across unload and
 * reload. On Unloaded it reads both offsets from the inner scroll viewer named PART_ScrollViewer.
 * When a document loads, it scrolls back to them. The constructor can also drop one toolbar
 * action.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.DocumentViewer;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer
{
    public partial class PDFDocumentViewer : UserControl
    {
        /// <summary>
        /// Both offsets start at 0, so a document that loads before any unload opens at the
        /// top-left corner.
        /// </summary>
        private double pdfViewerVerticalOffset;
        private double pdfViewerHorizontalOffset;
        public PDFDocumentViewer() : this(true)
        {
        }

        /// <summary>
        /// This overload removes the toolbar action below only when isSaveDisabled is true; otherwise
        /// that action stays available. The parameterless constructor always removes it.
        /// </summary>
        public PDFDocumentViewer(bool isSaveDisabled)
        {
            InitializeComponent();
            if (isSaveDisabled)
            {
                var _ = pdfViewer.CommandProvider.Actions;
                // Removes by position, so the action removed depends on the provider's action
                // order.
                pdfViewer.CommandProvider.Actions.RemoveAt(3);
            }
        }

        private void pdfViewer_DocumentLoaded(object sender, RoutedEventArgs e)
        {
            // Queued at Loaded priority rather than run at once, so the scroll calls execute after
            // pending layout work has been dispatched.
            Application.Current.Dispatcher.BeginInvoke(
             System.Windows.Threading.DispatcherPriority.Loaded, new Action(delegate ()
             {
                 pdfViewer.ScrollToVerticalOffset(pdfViewerVerticalOffset);
                 pdfViewer.ScrollToHorizontalOffset(pdfViewerHorizontalOffset);

             }));
        }

        private void PDFDocumentViewer_Unloaded(object sender, RoutedEventArgs e)
        {
            var Scroller = LayoutTreeHelper.GetVisualChildren(e.OriginalSource as PDFDocumentViewer).OfType<DXScrollViewer>().FirstOrDefault(x => x.Name == "PART_ScrollViewer");
            // When the scroller isn't found, the previously stored offsets are kept.
            if(Scroller != null)
            {
                pdfViewerVerticalOffset = Scroller.VerticalOffset;
                pdfViewerHorizontalOffset = Scroller.HorizontalOffset;
            }
        }
    }
}
