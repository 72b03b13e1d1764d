/*
 * Entry point on an STA thread that runs MainWindow as the main window and shuts the application
 * down when that window closes.
 */
namespace Zenravo.HydroMaster.WPF
{
    using System.Windows;
    using Zenravo.HydroMaster.WPF.Views;

    internal class App : Application
    {
        [System.STAThreadAttribute()]
        private static void Main()
        {
            App application = new App();

            application.ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow window = new MainWindow();
            application.Run(window);
        }
    }
}
