/*
 * Lets the user pick one note from HydroDictionaries.HydroDataNote with radio buttons, with the
 * current note preselected. The options are built in the enumeration order of HydroDataNote, and
 * the choice is read back as a position in that order.
 */
using Zenravo.Common.UIControls;
using System.Collections.Generic;
using System.Windows;

namespace Zenravo.HydroMaster.WPF.Views
{
    class Dialog_SelectNote : WindowDLG
    {
        #region Fields
        FramedRadioButton frbNotes;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the position of the chosen radio button, not the note key; the caller maps it
        /// back through the same enumeration of HydroDataNote.
        /// </summary>
        public int GetSelectedNoteIndex
        {
            get { return frbNotes.GetSelectedIndex; }
        }
        #endregion

        public Dialog_SelectNote(int CurrentNote)
        {
            Title = Resource.Text(Resource.Key.Dialog_SelectNote_Title);

            string[] Notes = new string[HydroDictionaries.HydroDataNote.Count];
            int i = 0;
            int couucrent = 0;
            foreach (KeyValuePair<int, Resource.Key> k in HydroDictionaries.HydroDataNote)
            {
                // Each option reads as the numeric key, two spaces, then the localized text.
                Notes[i] = k.Key.ToString() + "  " + Resource.Text(k.Value);
                // If no key equals CurrentNote, the first option stays preselected at index 0.
                if (k.Key == CurrentNote)
                {
                    couucrent = i;
                }
                i++;
            }
            frbNotes = new FramedRadioButton(Resource.Text(Resource.Key.Dialog_SelectNote_Header), Notes, couucrent, "Notes", true);

            SomeButton btnOK = new SomeButton(DialogCloseResult.OK, string.Empty);
            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, string.Empty);
            btnOK.Click += btnOKOnClick;
            btnCancel.Click += btnCancelOnClick;
            HorizontalPanel hp = new HorizontalPanel(2);
            hp.Fill(btnOK, 0);
            hp.Fill(btnCancel, 1);

            VerticalPanel vp = new VerticalPanel(2);
            vp.Fill(frbNotes, 0);
            vp.Fill(hp, 1);

            Content = vp;
        }

        private void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            CloseResult = DialogCloseResult.OK;
            DialogResult = true;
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
