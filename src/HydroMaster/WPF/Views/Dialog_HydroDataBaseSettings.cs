/*
 * Collects three numeric conditions and, when a name is supplied, a database name. It returns them
 * through properties that parse the text boxes each time they are read. The constructor writes the
 * passed values into the boxes and picks a two-row or three-row layout depending on whether the
 * name is empty. OK closes the dialog only when all three numbers parse, and the caller reads the
 * properties afterwards. Cancel closes it with DialogResult false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Zenravo.Common;
using Zenravo.Common.UIControls;
using Zenravo.Common.StringHandle;
using Zenravo.Common.DataTypes;


namespace Zenravo.HydroMaster.WPF.Views
{
    /// <summary>
    /// Представляет диалог Dialog_HydroDataBaseSettings.
    /// </summary>
    public class Dialog_HydroDataBaseSettings : WindowDLG
    {
        #region Properties

        /// <summary>
        /// Получить минимальное значение КС.
        /// </summary>
        public LogicDouble GetMinR
        {
            // Parses the box text at every access. The Flag of the result tells whether parsing
            // succeeded, which btnOKOnClick relies on.
            get { return Evaluations.GetLogicDouble(itbMinR.GetText); }
        }

        /// <summary>
        /// Получить минимальный общий период наблюдения.
        /// </summary>
        public LogicInteger GetMinCommonPeriod
        {
            get { return Evaluations.GetLogicInteger(itbMinCommonPeriod.GetText); }
        }

        /// <summary>
        /// Получить максимальную относительную погрешность.
        /// </summary>
        public LogicDouble GetMaxRelativeError
        {
            get { return Evaluations.GetLogicDouble(itbMaxRelativeError.GetText); }
        }

		/// <summary>
		/// Получить название БД.
		/// </summary>
		public String GetDataBaseName
		{
			// Returns the box text without any check. When the constructor got an empty name, this
			// box is never placed in the window.
			get { return itbDataBaseName.GetText; }
		}
		#endregion

		#region Elements

		private InputTextBox itbMinR = new InputTextBox(Resource.Text(Resource.Key.Dialog_HydroDataBaseSettings_MinR),
			String.Empty, 60); // Минимальное значение КС

        private InputTextBox itbMinCommonPeriod = new InputTextBox(Resource.Text(Resource.Key.Dialog_HydroDataBaseSettings_MinCommonPeriod),
            String.Empty, 60); // Минимальный общий период наблюдения

        private InputTextBox itbMaxRelativeError = new InputTextBox(Resource.Text(Resource.Key.Dialog_HydroDataBaseSettings_MaxRelativeError),
            String.Empty, 60); // Максимальная относительная погрешность

        private InputTextBox itbDataBaseName = new InputTextBox(Resource.Text(Resource.Key.Dialog_HydroDataBaseSettings_DataBaseName),
            String.Empty, 200); // Название БД

        private GroupBox gbConditions = new GroupBox(); // Панель условия
        #endregion

        #region Constructor

        /// <summary>
        /// Представляет диалог Dialog_HydroDataBaseSettings.
        /// </summary>
        public Dialog_HydroDataBaseSettings(String Name, Double MinR, Int32 MinCommonPeriod, Double MaxRelativeError)
        {
            this.Title = Resource.Text(Resource.Key.Dialog_HydroDataBaseSettings_Title);
            // These row indices assume the name box is shown: name in row 0, conditions in row 1,
            // buttons in row 2.
            int vpRows = 3; // кол-во строк в основной панели
			int textBoxRow = 0; // строка ввода, условный индекс
            int groupBoxRow = 1; // строка панели условий, условный индекс
            int panelRow = 2; // строка кнопок, условный индекс
            // With a null or empty Name, the layout drops to two rows and moves the conditions and
            // buttons up by one, so the name field is hidden rather than left as a blank row.
            if (String.IsNullOrEmpty(Name))
            {
                vpRows = 2; // кол-во строк в основной панели
                groupBoxRow = 0; // строка панели условий, условный индекс
                panelRow = 1; // строка кнопок, условный индекс
			}
			else
			{
				itbDataBaseName.SetText(Name);
			}
			// Each double is shown with a precision that GetDesiredTolerance derives from that
			// value and Resource.DesiredCapacity, so the number of digits shown is chosen per
			// value.
			itbMinR.SetText(Strings.GetStringFromDouble(MinR,
                Evaluations.GetDesiredTolerance(MinR, Resource.DesiredCapacity)));
            itbMinCommonPeriod.SetText(Strings.GetStringFromInteger(MinCommonPeriod, true));
            itbMaxRelativeError.SetText(Strings.GetStringFromDouble(MaxRelativeError,
                Evaluations.GetDesiredTolerance(MaxRelativeError, Resource.DesiredCapacity)));
                                
            // Three rows, one per condition box, in the order MinR, common period, relative error.
            VerticalPanel vpConditions = new VerticalPanel(3);
            vpConditions.Fill(itbMinR, 0);
            vpConditions.Fill(itbMinCommonPeriod, 1);
            vpConditions.Fill(itbMaxRelativeError, 2);
            gbConditions.Header = Resource.Text(Resource.Key.Button_Conditions);
            gbConditions.Content = vpConditions;


            SomeButton btnOK = new SomeButton(DialogCloseResult.OK, String.Empty);
            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, String.Empty);
            btnOK.Click += new RoutedEventHandler(btnOKOnClick);
            btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);

            HorizontalPanel hpButtons = new HorizontalPanel(2);
            hpButtons.Fill(btnOK, 0);
            hpButtons.Fill(btnCancel, 1);

            VerticalPanel vpMain = new VerticalPanel(vpRows);
            // This must match the vpRows choice above, because the name box is placed only in the
            // three-row layout.
            if (!String.IsNullOrEmpty(Name))
            {
				vpMain.Fill(itbDataBaseName, textBoxRow);
			}
			vpMain.Fill(gbConditions, groupBoxRow);
            vpMain.Fill(hpButtons, panelRow);

            this.Content = vpMain;

        }
        #endregion

        #region Events delegate

        /// <summary>
        /// ОК / Отмена
        /// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            this.CloseResult = DialogCloseResult.Cancel;
            // DialogResult false makes ShowDialog return false; CloseResult carries Cancel for
            // callers that read it.
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// ОК / ОК
        /// </summary>
        private void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            // Each getter re-parses its box, so the check uses the text as it stands at the click.
            // The name is not checked. If any number fails to parse, the error message is shown
            // and the dialog stays open for correction.
            if (!GetMinR.Flag || !GetMinCommonPeriod.Flag || !GetMaxRelativeError.Flag)
            {
                MessageDLG dialog_ = new MessageDLG(
                    Resource.Text(Resource.Key.Message_UnableConvertValue),
                    Common.Resource.Text(Common.Resource.Key.Title_Error),
                    Common.Resource.Text(Common.Resource.Key.Button_OK));
                dialog_.ShowDialog();
                return;
            }

            this.CloseResult = DialogCloseResult.OK;
            this.DialogResult = true;
            this.Close();
        }
        #endregion
    }
}
