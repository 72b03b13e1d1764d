/*
 * Asks for a new database name in a modal dialog with OK and Cancel. OK stays disabled while the
 * text box is empty and is enabled by the content-changed handler. On close, CloseResult and
 * DialogResult tell the caller which button was used, and GetDatabaseName gives the entered text.
 */
using Zenravo.Common.UIControls;
using System.Windows;

namespace Zenravo.HydroMaster.WPF.Views
{
    class Dialog_CreateNewDatabase : WindowDLG
    {
        #region Fields
        /// <summary>
        /// Kept as a field, unlike the Cancel button, because the text handler toggles its
        /// IsEnabled.
        /// </summary>
        SomeButton btnOK = new SomeButton(DialogCloseResult.OK, string.Empty);
        InputTextBox itbNewDatabaseName = new InputTextBox(
            Resource.Text(Resource.Key.Dialog_CreateNewDatabase_Content), string.Empty, 400);
        #endregion

        #region Properties
        public string GetDatabaseName 
        {
            get { return itbNewDatabaseName.GetText; }
        }
        #endregion

        public Dialog_CreateNewDatabase()
        {
            Title = Resource.Text(Resource.Key.Dialog_CreateNewDatabase_Title);

            btnOK.IsEnabled = false;
            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, string.Empty);
            btnOK.Click += btnOKOnClick;
            btnCancel.Click += btnCancelOnClick;

            VerticalPanel vp = new VerticalPanel(2);
            HorizontalPanel hp = new HorizontalPanel(2);
            hp.Fill(btnOK, 0);
            hp.Fill(btnCancel, 1);
            vp.Fill(itbNewDatabaseName, 0);
            vp.Fill(hp, 1);
            Content = vp;

            itbNewDatabaseName.TextBoxContentChanged += TextBoxContentChangedOnClick;
            itbNewDatabaseName.SetFocus();
        }

        private void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            // Repeats the empty check, so the dialog never closes with OK and an empty name.
            if (GetDatabaseName != string.Empty)
            {
                CloseResult = DialogCloseResult.OK;
                DialogResult = true;
                Close();
            }
        }

        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.Cancel;
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Runs on every text change, so OK follows the current text and is disabled again if the
        /// box is cleared.
        /// </summary>
        private void TextBoxContentChangedOnClick(object sender, RoutedEventArgs args)
        {
            if (GetDatabaseName == string.Empty)
            {
                btnOK.IsEnabled = false;
                return;
            }
            btnOK.IsEnabled = true;
        }
    }
}
