/*
 * Asks whether to save a named database, offering Yes, No and Cancel. The first label places the
 * database name between two localized text pieces. Each button sets CloseResult and DialogResult
 * before closing, so the caller can read them once the dialog returns.
 */
using Zenravo.Common.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace Zenravo.HydroMaster.WPF.Views
{
    class Dialog_SaveConfirm : WindowDLG
    {
        public Dialog_SaveConfirm(string DataBaseName)
        { 
            // The title comes from Common.Resource, while the labels use the unqualified Resource.
            Title = Common.Resource.Text(Common.Resource.Key.Title_Warning);

            Label l1 = new Label();
            l1.Content = Resource.Text(Resource.Key.Dialog_Confirm_Content1) + DataBaseName + Resource.Text(Resource.Key.Dialog_Confirm_Content2);
            Label l2 = new Label();
            l2.Content = Resource.Text(Resource.Key.Dialog_Confirm_Content3);

            SomeButton btnYes = new SomeButton(DialogCloseResult.Yes, string.Empty);
            SomeButton btnNo = new SomeButton(DialogCloseResult.No, string.Empty);
            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, string.Empty);
            btnYes.Click += btnYesOnClick;
            btnNo.Click += btnNoOnClick;
            btnCancel.Click += btnCancelOnClick;

            // Three rows: the two labels, then the row of buttons.
            VerticalPanel vp = new VerticalPanel(3);
            HorizontalPanel hp = new HorizontalPanel(3);
            hp.Fill(btnYes, 0);
            hp.Fill(btnNo, 1);
            hp.Fill(btnCancel, 2);
            vp.Fill(l1, 0);                
            vp.Fill(l2, 1);
            vp.Fill(hp, 2);
            Content = vp;
        }

        private void btnYesOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.Yes;
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// No and Cancel both set DialogResult to false, so a caller must read CloseResult to tell
        /// them apart.
        /// </summary>
        private void btnNoOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.No;
            DialogResult = false;
            Close();
        }

        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.Cancel;
            DialogResult = false;
            Close();
        }
    }
}
