/*
 * Asks for one new observation year and accepts it only when it parses as an integer, is not in
 * the year list given to the constructor, and lies between 1800 and the current year. OK stays
 * disabled while the text box is empty. On click, the checks run in that order, and the first
 * failure is reported in a message box while the dialog stays open.
 */
using System.Windows;
using System.Collections.Generic;
using Zenravo.Common;
using Zenravo.Common.UIControls;
using Zenravo.Common.DataTypes;
using System;

namespace Zenravo.HydroMaster.WPF.Views
{
    /// <summary>
    /// Представляет диалог Ввод нового года до которого осуществляется наблюдение.
    /// </summary>
    class Dialog_NewObservedData : WindowDLG
    {
        #region Properties
        /// <summary>
        /// Год наблюдения, получить.
        /// </summary>
        public LogicInteger GetNewYear
        {
            // Parses the current text at each access, so every check below sees the text as it is
            // at that moment.
            get { return Evaluations.GetLogicInteger(itbNewYearOfObservation.GetText); }
        }

        /// <summary>
        /// Год наблюдения уникален?
        /// </summary>
        public bool IsNewYearUnique
        {
            get
            {
                LogicInteger newYear_ = GetNewYear;
                // Starts as false, so unparsable text counts as not unique. A parsed year is
                // unique unless it equals an entry in the list. For example, with a list of 1950
                // and 1960, entering 1960 gives false and 1955 gives true.
                bool isUnique_ = false;

                if (newYear_.Flag)
                {
                    isUnique_ = true;
                    foreach (int year in _commonYearList)
                    {
                        if (newYear_.Value == year)
                        {
                            isUnique_ = false;
                            break;
                        }
                    }
                }

                return isUnique_;
            }
        }

        /// <summary>
        /// Год наблюдения корректен?
        /// </summary>
        public bool IsNewYearCorrect
        {
            get
            {
                bool isCorrect_ = false;
                LogicInteger newYear_ = GetNewYear;
                if (newYear_.Flag)
                {
                    DateTime dateTime = DateTime.Now;
                    // Both bounds are inclusive, and the upper one follows the system clock. The
                    // current year is accepted, the next one is not, and 1799 is rejected.
                    if ((newYear_.Value >= 1800) && (newYear_.Value <= dateTime.Year))
                    {
                        isCorrect_ = true;
                    }
                }

                return isCorrect_;
            }
        }
        #endregion

        #region Elements

        private SomeButton btnOK = new SomeButton(DialogCloseResult.OK, String.Empty); 
        // Кнопка OK

        private InputTextBox itbNewYearOfObservation = new InputTextBox(Resource.Text(
            Resource.Key.Dialog_NewObservedData_Content), String.Empty, 150); 
        // Ввод года наблюдения

        private List<int> _commonYearList = new List<int>(); 
        #endregion

        #region Constructor

        /// <summary>
        /// Представляет диалог Ввод нового года до которого осуществляется наблюдение.
        /// </summary>
        public Dialog_NewObservedData(List<int> Years)
        {
            this.Title = Resource.Text(Resource.Key.Dialog_NewObservedData_Title);
            // Keeps the caller's list itself, not a copy, so later changes made by the caller are
            // seen by IsNewYearUnique. A null list would make that check throw once a year parses.
            _commonYearList = Years;

            // OK starts disabled; TextBoxContentChangedOnClick enables it as soon as the box holds
            // any text.
            btnOK.IsEnabled = false;
            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, String.Empty);
            btnOK.Click += new RoutedEventHandler(btnOKOnClick);
            btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);

            HorizontalPanel hpButtons = new HorizontalPanel(2);
            hpButtons.Fill(btnOK, 0);
            hpButtons.Fill(btnCancel, 1);

            VerticalPanel vpMain = new VerticalPanel(2);
            vpMain.Fill(itbNewYearOfObservation, 0);
            vpMain.Fill(hpButtons, 1);

            this.Content = vpMain;

            itbNewYearOfObservation.TextBoxContentChanged +=
                new RoutedEventHandler(TextBoxContentChangedOnClick);

            // Puts focus in the year box so typing can start at once.
            itbNewYearOfObservation.SetFocus();
        }
        #endregion

        #region Events delegate

        /// <summary>
        /// ОК / ОК.
        /// </summary>
        private void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            String erroMessageStr = String.Empty;
            // The order decides which message appears. Unparsable text reports a conversion error
            // before uniqueness or range is checked, and a duplicate year is reported even if it
            // is also out of range.
            if (!GetNewYear.Flag)
            {
                erroMessageStr = Resource.Text(Resource.Key.Message_UnableConvertValue);
            }
            else if (!IsNewYearUnique)
            {
                erroMessageStr = Resource.Text(Resource.Key.Message_YearAlreadyExists);
            }
            else if (!IsNewYearCorrect)
			{
				erroMessageStr = Resource.Text(Resource.Key.Message_IncorrectDate);
			}

            if (erroMessageStr == String.Empty)
            {
                this.CloseResult = DialogCloseResult.OK;
                this.DialogResult = true;
                this.Close();
                return;
            }

            MessageDLG dialog_ = new MessageDLG(erroMessageStr,
                Common.Resource.Text(Common.Resource.Key.Title_Error),
                Common.Resource.Text(Common.Resource.Key.Button_OK));
            dialog_.ShowDialog();
        }

        /// <summary>
        /// ОК / Отмена
        /// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            this.CloseResult = DialogCloseResult.Cancel;
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Если пустая, кнопка не активно / ОК / ОК
        /// </summary>
        private void TextBoxContentChangedOnClick(object sender, RoutedEventArgs args)
        {
            // Only emptiness is checked here. Any other text, numeric or not, enables OK, and
            // parsing is left to btnOKOnClick.
            if (itbNewYearOfObservation.GetText == String.Empty)
            {
                btnOK.IsEnabled = false;
                return;
            }
            btnOK.IsEnabled = true;
        }
        #endregion
    }
}
