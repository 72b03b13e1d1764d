/*
 * Builds a modal question window with Yes and No buttons, plus an optional Cancel button. The
 * question text sits above the row of buttons. Each button's handler stores its DialogCloseResult
 * in CloseResult, sets DialogResult and closes the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Serves for questions
    /// </summary>
    public class QuestionDLG : WindowDLG
    {
        /// <summary>
        /// Simple question requesting for Yes or NO.
        /// </summary>
        /// <param name="Question">Text question</param>
        /// <param name="Title">On top of Dialog</param>
        /// <param name="CancelButton">If True will be YES - NO - CANCEL</param>        
        public QuestionDLG(string Question, string Title, bool CancelButton)
        {
            VerticalPanel PatPanel;
            HorizontalPanel PatPanelHor;
            SomeButton YES;
            SomeButton NO;
            SomeButton Cancel;

            // Implementation
            this.Title = Title;

            var Questiontxt = new TextBlock
            {
                Text = Question
            };
            // Buttons built from a DialogCloseResult take their captions from resources. Only the
            // Cancel one gets IsCancel, so Esc activates it when it is shown.
            YES = new SomeButton(DialogCloseResult.Yes, string.Empty);
            YES.Click += new RoutedEventHandler(btnYESOnClick);
            NO = new SomeButton(DialogCloseResult.No, string.Empty);
            NO.Click += new RoutedEventHandler(btnNOOnClick);
            // The Cancel button is created even when CancelButton is false. It is placed in the
            // row, at index 2, only when requested.
            Cancel = new SomeButton(DialogCloseResult.Cancel, string.Empty);
            Cancel.Click += new RoutedEventHandler(btnCancelOnClick);

            var HorSize = 3;  // 3 buttons
            if (!CancelButton)
            {
                HorSize = 2; // 2 buttons
            }
            PatPanelHor = new HorizontalPanel(HorSize);
            PatPanelHor.Fill(YES, 0);
            PatPanelHor.Fill(NO, 1);
            if (CancelButton)
            {
                PatPanelHor.Fill(Cancel, 2);
            }

            PatPanel = new VerticalPanel(2);
            PatPanel.Fill(Questiontxt, 0);
            PatPanel.Fill(PatPanelHor, 1);
            Content = PatPanel;
        }

        #region Event Handling

        private void btnYESOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.Yes;
            // Setting DialogResult needs a window opened through ShowDialog. ShowDialog returns
            // true only for Yes.
            DialogResult = true;
            Close();
        }

        private void btnNOOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.No;
            // No and Cancel both give false, so callers that must tell them apart read
            // CloseResult.
            DialogResult = false;
            Close();
        }

        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.Cancel;
            DialogResult = false;
            Close();
        }

        #endregion
    }
}
