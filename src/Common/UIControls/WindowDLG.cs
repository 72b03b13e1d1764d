using System.Windows;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Base class for dialogs (well, could be windows).
    /// Of cause binding with handling by OK/Cancel is possible, but not QUIT, CLOSE, STOP and so forth
    /// </summary>
    public class WindowDLG : Window
    {
        private protected DialogCloseResult _dialogCloseResult;
        public DialogCloseResult CloseResult
        {
            get { return _dialogCloseResult; }
            set { _dialogCloseResult = value; }
        }
               
        public WindowDLG()
        {
            // None stays the result when the window is closed without pressing one of its buttons.
            _dialogCloseResult = DialogCloseResult.None;
            ShowInTaskbar = true;
            // Dialogs size to their content and cannot be resized, so the layout of their panels
            // sets the final window size.
            SizeToContent = SizeToContent.WidthAndHeight;            
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
            WindowStyle = WindowStyle.ThreeDBorderWindow;
        }
    }
}
