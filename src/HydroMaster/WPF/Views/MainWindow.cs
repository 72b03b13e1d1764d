/*
 * Creates the application window hosting MainView and subscribes the view model's
 * OnMainWindowClosing to Closing, whose CancelEventArgs let it cancel the close.
 */
using Zenravo.HydroMaster.WPF.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace Zenravo.HydroMaster.WPF.Views
{
    class MainWindow : Window
    {
        internal MainWindow()
        {
            Title = Resource.Text(Resource.Key.Application_Name);            
            MainView mv = new MainView();             
            Content = mv;

            if (mv.DataContext != null)
            {
                MainViewModel mvm = (MainViewModel)mv.DataContext;
                Closing += new CancelEventHandler(mvm.OnMainWindowClosing);
            }
        }
    }
}
