/*
 * Collects export settings: all or only selected posts, all, selected or dependent rivers, all
 * years or an explicit year range, and whether to include prolonged data. The radio groups, the
 * two year text boxes and the checkbox are read back through the public properties after the
 * dialog closes with OK. Those properties turn radio indexes into booleans and open-ended year
 * bounds. While the dialog is open, the click handlers keep the controls consistent: the year
 * boxes are enabled only for a range, and changing the post scope resets the river scope.
 */
using Zenravo.Common.UIControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenravo.HydroMaster.WPF
{
    internal class Dialog_ExportHCDSettings : WindowDLG
    {
        #region Properties

        /// <summary>
        /// Parses the start year box text on every read; the OK handler treats a false Flag as an
        /// unparsable value.
        /// </summary>
        public Common.DataTypes.LogicInteger GetStartYear => Common.Evaluations.GetLogicInteger(itbStartYear.GetText);

        public Common.DataTypes.LogicInteger GetFinishYear => Common.Evaluations.GetLogicInteger(itbFinishYear.GetText);
        /// <summary>
        /// Any post index other than 0 (all posts) counts as selected-only.
        /// </summary>
        public bool OnlySelectedPosts
        {
            get
            {
                if (frbPost.GetSelectedIndex == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// River index 1 is selected rivers and index 2 is dependent rivers, so index 0 makes both
        /// this property and OnlyDependentRivers false.
        /// </summary>
        public bool OnlySelectedRivers
        {
            get
            {
                if (frbRiver.GetSelectedIndex == 1)
                {
                    return true;
                }

                return false;
            }
        }

        public bool OnlyDependentRivers
        {
            get
            {
                if (frbRiver.GetSelectedIndex == 2)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// With all years chosen (index 0) the bound is int.MinValue, so any comparison against it
        /// accepts every year; FinishYear pairs this with int.MaxValue.
        /// </summary>
        public int StartYear
        {
            get
            {
                if (frbYear.GetSelectedIndex == 1)
                {
                    return GetStartYear.Value;
                }
                else
                {
                    return int.MinValue;
                }
            }
        }

        public int FinishYear
        {
            get
            {
                if (frbYear.GetSelectedIndex == 1)
                {
                    return GetFinishYear.Value;
                }
                else
                {
                    return int.MaxValue;
                }
            }
        }

        /// <summary>
        /// An indeterminate (null) checkbox state counts as false.
        /// </summary>
        public bool IncludeProlongedData
        {
            get
            {
                bool? Result = cbExportProlongedData.IsChecked;
                if (Result.HasValue && Result.GetValueOrDefault() == true)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion
        #region UI controls
        /// <summary>
        /// The string passed here is the prefilled text; the value is used only when the year range
        /// option is chosen.
        /// </summary>
        private InputTextBox itbStartYear = new InputTextBox(Resource.Text(Resource.Key.Dialog_ExportHCDSettings_StartYear), "1900", 100);
        private InputTextBox itbFinishYear = new InputTextBox(Resource.Text(Resource.Key.Dialog_ExportHCDSettings_FinishYear), "2025", 100);
        private FramedRadioButton frbPost = new FramedRadioButton(Resource.Text(Resource.Key.Dialog_ExportHCDSettings_PostHeader), new string[] { Resource.Text(Resource.Key.Dialog_ExportHCDSettings_AllPosts), Resource.Text(Resource.Key.Dialog_ExportHCDSettings_SelectedPosts) }, 0, "Posts", true);
        private FramedRadioButton frbRiver = new FramedRadioButton(Resource.Text(Resource.Key.Dialog_ExportHCDSettings_RiverHeader), new string[] { Resource.Text(Resource.Key.Dialog_ExportHCDSettings_AllRivers), Resource.Text(Resource.Key.Dialog_ExportHCDSettings_SelectedRivers), Resource.Text(Resource.Key.Dialog_ExportHCDSettings_DependentRivers) }, 0, "Rivers", true);
        private FramedRadioButton frbYear = new FramedRadioButton(Resource.Text(Resource.Key.Dialog_ExportHCDSettings_YearHeader), new string[] { Resource.Text(Resource.Key.Dialog_ExportHCDSettings_AllYears), Resource.Text(Resource.Key.Dialog_ExportHCDSettings_SelectedYears) }, 0, "Years", true);
        private CheckBox cbExportProlongedData = new CheckBox();
        #endregion

        #region Main constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Dialog_ExportHCDSettings() : base()
        {
            this.Title = Resource.Text(Resource.Key.Dialog_ExportHCDSettings_Title);
            this.cbExportProlongedData.Content = Resource.Text(Resource.Key.Dialog_ExportHCDSettings_IncludeProlongedData);
            this.cbExportProlongedData.IsChecked = true;
            this.cbExportProlongedData.Margin= new Thickness(5);
            // The year boxes start disabled, the same state YearOnClick sets for index 0 (all
            // years).
            this.itbStartYear.Enable(false);
            this.itbFinishYear.Enable(false);

            SomeButton btnOK = new SomeButton(DialogCloseResult.OK, string.Empty);
            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, string.Empty);

            btnOK.Click += btnOKOnClick;
            btnCancel.Click += btnCancelOnClick;

            HorizontalPanel ButtonsPanel = new HorizontalPanel(2);
            ButtonsPanel.Fill(btnOK, 0);
            ButtonsPanel.Fill(btnCancel, 1);
            
            VerticalPanel MainPanel = new VerticalPanel(7);
            MainPanel.Fill(this.frbPost, 0);
            MainPanel.Fill(this.frbRiver, 1);
            MainPanel.Fill(this.frbYear, 2);
            MainPanel.Fill(this.itbStartYear, 3);
            MainPanel.Fill(this.itbFinishYear, 4);
            MainPanel.Fill(this.cbExportProlongedData, 5);
            MainPanel.Fill(ButtonsPanel, 6);
            this.Content = MainPanel;

            // The handlers are attached after the layout is built, so they run only on user
            // clicks.
            this.frbYear.AnyRadioButtonClick += YearOnClick;
            this.frbPost.AnyRadioButtonClick += PostOnClick;
        }

        #endregion

        #region Methods: event handlers
        private void YearOnClick(object sender, RoutedEventArgs args)
        {
            if (frbYear.GetSelectedIndex == 0)
            {
                this.itbStartYear.Enable(false);
                this.itbFinishYear.Enable(false);
            }
            else
            {
                this.itbStartYear.Enable(true);
                this.itbFinishYear.Enable(true);
            }
        }
        /// <summary>
        /// All posts (index 0) resets rivers to all rivers (index 0), and selected posts forces
        /// dependent rivers (index 2); the user can still change the river choice afterwards.
        /// </summary>
        private void PostOnClick(object sender, RoutedEventArgs args)
        {
            if (frbPost.GetSelectedIndex == 0)
            {
                this.frbRiver.SetSelectedIndex(0);
            }
            else
            {
                this.frbRiver.SetSelectedIndex(2);
            }
        }

        /// <summary>
        /// In WPF, setting DialogResult requires the window to have been opened with ShowDialog;
        /// CloseResult carries the same outcome for WindowDLG callers.
        /// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            this.CloseResult = DialogCloseResult.Cancel;
            this.DialogResult = false;
            Close();
        }

        /// <summary>
        /// Year boxes are validated only when a range is chosen, so bad text in disabled boxes
        /// never blocks OK.
        /// </summary>
        private void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            string Fault = string.Empty;

            if (frbYear.GetSelectedIndex == 1)
            {
                if (!GetStartYear.Flag || !GetFinishYear.Flag)
                {
                    Fault = Resource.Text(Resource.Key.Message_UnableConvertValue);
                }
            }

            // An empty Fault means every check passed; otherwise the error box is shown and the
            // dialog stays open for correction.
            if (Fault == string.Empty)
            {
                this.CloseResult = DialogCloseResult.OK;
                this.DialogResult = true;
                Close();
            }
            else
            {
                Common.UIControls.MessageDLG DLG = new Common.UIControls.MessageDLG(Fault, Common.Resource.Text(Common.Resource.Key.Title_Error), Common.Resource.Text(Common.Resource.Key.Button_OK));
                DLG.ShowDialog();
            }
        }
        #endregion
    }
}
