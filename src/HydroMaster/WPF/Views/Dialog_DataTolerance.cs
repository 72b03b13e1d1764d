/*
 * Lets the user edit the Capacity value passed to the constructor. The typed text is parsed again
 * through Common.Evaluations.GetLogicInteger each time GetDesiredCapacity is read. The Flag of
 * that result gates the OK button, is rechecked on every text change, and is checked once more
 * inside the OK handler. OK closes with DialogResult true and Cancel with false, so a caller reads
 * GetDesiredCapacity after a true result.
 */
namespace Zenravo.HydroMaster.WPF.Views
{
    using System.Windows;
    using Zenravo.Common.DataTypes;
    using Zenravo.Common.UIControls;

    /// <summary>
    /// Окно, предназначенное для шаблона диалога "Редактирование толерантности табличных данных.".
    /// </summary>
    internal class Dialog_DataTolerance : WindowDLG
    {
        // -----------------------------------------
        #region Закрытые члены
        // -----------------------------------------

        private SomeButton btnOK = new SomeButton(DialogCloseResult.OK, string.Empty);
        private InputTextBox itbTolerance = new InputTextBox(Resource.Text(Resource.Key.Dialog_DataTolerance_Content), string.Empty, 60);
        
        // -----------------------------------------
        #endregion
        #region Свойства
        // -----------------------------------------

        #region Публичные свойства

        /// <summary>
        /// Введеное пользователем кол-во знаков после запятой.
        /// </summary>
        public LogicInteger GetDesiredCapacity { get { return Common.Evaluations.GetLogicInteger(this.itbTolerance.GetText); } }

        #endregion

        // #########################################

        // -----------------------------------------
        #endregion
        #region Методы
        // -----------------------------------------

        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="Dialog_DataTolerance" />.
        /// </summary>
        public Dialog_DataTolerance(int Capacity)
        {
            this.Title = Resource.Text(Resource.Key.Dialog_DataTolerance_Title);
            
            // The starting text is set before the enable check, so the OK button's initial state
            // matches it; a starting value whose parse has Flag false leaves OK disabled.
            this.itbTolerance.SetText(Capacity.ToString());

            this.DetectOKAvailability();

            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, string.Empty);

            this.btnOK.Click += this.btnOKOnClick;
            btnCancel.Click += this.btnCancelOnClick;

            HorizontalPanel hPanel = new HorizontalPanel(2);
            hPanel.Fill(this.btnOK, 0);
            hPanel.Fill(btnCancel, 1);

            VerticalPanel vPanel = new VerticalPanel(2);
            vPanel.Fill(this.itbTolerance, 0);
            vPanel.Fill(hPanel, 1);

            this.Content = vPanel;

            // The change handler is attached after SetText, so the starting text is covered by the
            // explicit DetectOKAvailability call above rather than by this event.
            this.itbTolerance.TextBoxContentChanged += this.TextBoxContentChangedOnClick;
            this.itbTolerance.SetFocus();
        }

        #endregion

        #region Закрытые процедуры и функции

        /// <summary>
        /// Процедура фильтрует событие щелчка покнопке ОК.
        /// </summary>
        private void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            // Repeating the Flag check here means OK never closes the dialog while the text fails
            // to parse with Flag set.
            if (this.GetDesiredCapacity.Flag)
            {
                this.CloseResult = DialogCloseResult.OK;
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Процедура фильтрует событие щелчка покнопке Отмена.
        /// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            // Returning false lets a caller tell a cancelled edit from a confirmed one.
            this.CloseResult = DialogCloseResult.Cancel;
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Процедура проверки доступности кнопки ОК.
        /// </summary>
        private void DetectOKAvailability()
        {
            // OK is enabled exactly when the freshly parsed Flag is true.
            if (this.GetDesiredCapacity.Flag) this.btnOK.IsEnabled = true; else this.btnOK.IsEnabled = false;
        }

        /// <summary>
        /// Процедура фильтрует событие изменения содержимого текстового поля.
        /// </summary>
        private void TextBoxContentChangedOnClick(object sender, RoutedEventArgs args)
        {
            this.DetectOKAvailability();
        }

        #endregion

        // -----------------------------------------
        #endregion
    }
}
