/*
 * Builds the main content in code. A new MainViewModel becomes the DataContext. A menu docked at
 * the top is bound to MenuItems, and a content host below it shows OpenedHydroDataBaseView, with
 * its visibility bound to OpenedHydroDataBaseVisibility.
 */
using Zenravo.Common.StringHandle;
using Zenravo.HydroMaster.WPF.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zenravo.HydroMaster.WPF.Views
{
    public class MainView : UserControl
    {
        #region Fields
        DockPanel dpMain;
        /// <summary>
        /// Public, unlike the other fields, so code outside this view can reach the menu.
        /// </summary>
        public Menu menuMain;
        UserControl ucMain;
        #endregion

        public MainView()
        {
            MainViewModel mvm = new MainViewModel();            
            DataContext = mvm;

            dpMain = new DockPanel();
            // With LastChildFill set, ucMain, added last, takes all the space left under the menu
            // despite its Top dock.
            dpMain.LastChildFill = true;
            menuMain = new Menu();
            dpMain.Children.Add(menuMain);
            DockPanel.SetDock(menuMain, Dock.Top);            
            Binding myBinding1 = new Binding("MenuItems"); 
            myBinding1.Mode = BindingMode.TwoWay;
            menuMain.SetBinding(Menu.ItemsSourceProperty, myBinding1);

            ucMain = new UserControl();
            dpMain.Children.Add(ucMain);
            DockPanel.SetDock(ucMain, Dock.Top);
            Binding myBinding2 = new Binding("OpenedHydroDataBaseView");            
            ucMain.SetBinding(ContentProperty, myBinding2);
            Binding myBinding3 = new Binding("OpenedHydroDataBaseVisibility");
            ucMain.SetBinding(VisibilityProperty, myBinding3);

            Content = dpMain;
        }
    }
}
