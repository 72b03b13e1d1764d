using System.Windows;
using System.Windows.Controls;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Class for simple messages.
    /// </summary>
    public class MessageDLG : WindowDLG
    {
        /// <summary>
        /// Text and OK button.
        /// </summary>
        /// <param name="Message">Text just above OK Button</param>
        /// <param name="Title">On the top of window</param>
        /// <param name="ButtonContent">Content on the button</param>
        public MessageDLG(string Message, string Title, string ButtonContent)
        {
            VerticalPanel panel;
            HorizontalPanel hPanel;
            SomeButton btnOK;

            // Implementation
            this.Title = Title;
            panel = new VerticalPanel(2);

            var LabelHello = new Label
            {
                Content = Message,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            // Three slots with the button in the last one, index 2, so slots 0 and 1 stay empty.
            hPanel = new HorizontalPanel(3);
            // IsDefault lets Enter press OK. This is the name-and-tip constructor, so
            // ButtonContent is shown as the caption.
            btnOK = new SomeButton(ButtonContent, string.Empty)
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                IsDefault = true
            };
            btnOK.Click += new RoutedEventHandler(OKOnClick);
            hPanel.Fill(btnOK, 2);
            panel.Fill(LabelHello, 0);
            panel.Fill(hPanel, 1);
            Content = panel;
        }

        #region Event Handling

        private void OKOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.OK;
            DialogResult = true;
            Close();
        }

        #endregion
    }
}
