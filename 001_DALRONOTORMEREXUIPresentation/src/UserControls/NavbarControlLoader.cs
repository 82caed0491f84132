/*
 * Creates a TView inside a hidden container in the main window's visual tree and waits for WPF to
 * raise Loaded on it. The Loaded handler then removes the container and puts the window content
 * back the way it was. It then adds a separate, newly created TView to the nav bar group and runs
 * the optional callback. If the window content is not a Panel, that content is moved into a
 * collapsed Grid for the wait, so it stays hidden until it is restored. Both stages run on the
 * window's dispatcher, and exceptions are swallowed, so failures are silent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.NavBar;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public class NavBarControlLoader
    {
        private readonly Window _mainWindow;
        public NavBarControlLoader(Window mainWindow)
        {
            _mainWindow = mainWindow;
        }

        public void AddControlToNavBarGroup<TView>(NavBarGroup navBarGroup, Action onControlLoaded = null) where TView : FrameworkElement, new()
        {
            try
            {
                // Invoke is synchronous, so a caller on another thread blocks only until the setup
                // is queued into the tree, not until the view loads.
                _mainWindow.Dispatcher.Invoke(() =>
                {
                    var loadingContainer = new ContentControl{ Visibility = Visibility.Collapsed};
                    var preloadedView = new TView();
                    
                    // If the content is null or not a FrameworkElement, nothing is added and
                    // onControlLoaded never runs.
                    if (_mainWindow.Content is FrameworkElement element)
                    {
                        var tempPanel = new Grid{ Visibility = Visibility.Collapsed};
                        Panel parentPanel;
                        
                        if (element is Panel panel)
                        {
                            parentPanel = panel;
                        }
                        else
                        {
                            parentPanel = tempPanel;
                            var mainContent = _mainWindow.Content;
                            // The window must release its content before the Grid can adopt it,
                            // because an element can have only one logical parent.
                            _mainWindow.Content = tempPanel;
                            tempPanel.Children.Add((UIElement)mainContent);
                        }

                        parentPanel.Children.Add(loadingContainer);
                        loadingContainer.Content = preloadedView;
                        
                        preloadedView.Loaded += async (s, e) =>
                        {
                            // Loaded priority queues the teardown behind the dispatcher's pending
                            // layout and load work.
                            await _mainWindow.Dispatcher.InvokeAsync(() =>
                            {
                                try
                                {
                                    loadingContainer.Content = null;
                                    parentPanel.Children.Remove(loadingContainer);
                                    
                                    if (parentPanel == tempPanel)
                                    {
                                        // Index 0 is the original content, because the loading
                                        // container was appended after it and has just been
                                        // removed.
                                        var mainContent = tempPanel.Children[0];
                                        tempPanel.Children.RemoveAt(0);
                                        _mainWindow.Content = mainContent;
                                    }
                                    
                                    var newView = new TView();
                                    navBarGroup.Items.Add(newView);
                                    onControlLoaded?.Invoke();
                                }
                                catch (Exception)
                                {
                                    // ignored
                                }
                            }, DispatcherPriority.Loaded);
                        };
                    }
                });
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
