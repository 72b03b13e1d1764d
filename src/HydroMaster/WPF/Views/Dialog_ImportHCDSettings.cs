/*
 * Asks the user for import options and exposes each one as a bool property that the caller reads
 * after the dialog closes. A radio group decides whether records with unknown post and river codes
 * are skipped or added. Three check boxes hold the overwrite choices and the prolonged-data
 * choice, each with a preset default. The buttons only set the close result; no input is checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Zenravo.Common.UIControls;

namespace Zenravo.HydroMaster.WPF.Views
{
    /// <summary>
    /// Представляет диалог импорта данных из файла испорта.
    /// </summary>
    class Dialog_ImportHCDSettings : WindowDLG
    {
        #region Properties
        ///<summary>
        ///Добавить или пропустить неизвестные код поста и код реки.
        ///</summary>
        public bool AddRiversAndPostsWithInvalidCode
        {
            get
            {
                // Index 0 is the first option, the skip text, so it maps to false. Any other
                // index, meaning the add option, maps to true.
                if (frbInvalidCode.GetSelectedIndex == 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Условие импорта, получить.
        /// </summary>
        public bool ImportProlongedData
        {
            get
            {
                // IsChecked is a nullable bool, so comparing it with true turns both false and
                // null into false.
                if (cbImportProlongedData.IsChecked == true)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Условие импорта, перезаписать существующие данные, получить.
        /// </summary>
        public bool OverwriteImportData
        {
            get
            {
                // Same null handling as ImportProlongedData: an indeterminate box reads as false.
                if (cbOverwriteImportData.IsChecked == true)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Условие импорта, перезаписать существующие данные из AdditionalTables, получить.
        /// </summary>
        public bool OverwriteAdditionalTables
        {
            get
            {
                if (cbOverwriteAdditionalTables.IsChecked == true)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region Elements
        /// <summary>
        /// The options are listed skip first and add second; AddRiversAndPostsWithInvalidCode
        /// depends on that order.
        /// </summary>
        private FramedRadioButton frbInvalidCode = new FramedRadioButton(
            Resource.Text(Resource.Key.Dialog_ImportHCDSettings_InvalidCodeHeader),
            new String[] { Resource.Text(Resource.Key.Dialog_ImportHCDSettings_InvalidCodeSkip),
            Resource.Text(Resource.Key.Dialog_ImportHCDSettings_InvalidCodeAdd)}, 0, "InvalidCode"
            , true);

        private CheckBox cbImportProlongedData = new CheckBox(); // импортировать продолженные данные?
        private CheckBox cbOverwriteImportData = new CheckBox(); // перезаписать существующие данные?
        private CheckBox cbOverwriteAdditionalTables = new CheckBox(); // перезаписать существующие 
                                                                       // данные из AdditionalTables?

        #endregion

        #region Constructor

        /// <summary>
        /// Представляет диалог импорта данных из файла испорта.
        /// </summary>
        public Dialog_ImportHCDSettings()
        {
            this.Title = Resource.Text(Resource.Key.Dialog_ImportHCDSettings_Title);

            // Defaults: overwriting imported data and importing prolonged data start checked, and
            // overwriting the additional tables starts cleared. A user who just presses OK gets
            // true, false and true from those three properties.
            cbOverwriteImportData.Content = Resource.Text(Resource.Key.Dialog_ImportHCDSettings_OverwriteImportData);
            cbOverwriteImportData.IsChecked = true;
            cbOverwriteImportData.Margin = new Thickness(5);

            cbOverwriteAdditionalTables.Content =
                Resource.Text(Resource.Key.Dialog_ImportHCDSettings_OverwriteAdditionalTables);
            cbOverwriteAdditionalTables.IsChecked = false;
            cbOverwriteAdditionalTables.Margin = new Thickness(5);

            cbImportProlongedData.Content = Resource.Text(Resource.Key.Dialog_ImportHCDSettings_ImportProlongedData);
            cbImportProlongedData.IsChecked = true;
            cbImportProlongedData.Margin = new Thickness(5);

            // Five rows: the radio group, the two overwrite boxes, a separator in row 3, then the
            // prolonged-data box in row 4.
            VerticalPanel vpBox = new VerticalPanel(5); 
            vpBox.Fill(frbInvalidCode, 0);
            vpBox.Fill(cbOverwriteImportData, 1);
            vpBox.Fill(cbOverwriteAdditionalTables, 2);
            vpBox.Fill(new Separator(), 3);
            vpBox.Fill(cbImportProlongedData, 4);

            GroupBox gbHeader = new GroupBox();
            gbHeader.Header = Resource.Text(Resource.Key.Dialog_ImportHCDSettings_Header);
            // Top alignment keeps the group box at its content height instead of stretching it to
            // fill its slot.
            gbHeader.VerticalAlignment = VerticalAlignment.Top;
            gbHeader.Content = vpBox;

            SomeButton btnOK = new SomeButton(DialogCloseResult.OK, String.Empty);
            SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, String.Empty);
            btnOK.Click += new RoutedEventHandler(btnOKOnClick);
            btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);

            HorizontalPanel hpButtons = new HorizontalPanel(2);
            hpButtons.Fill(btnOK, 0);
            hpButtons.Fill(btnCancel, 1);

            VerticalPanel vpMain = new VerticalPanel(2);
            vpMain.Fill(gbHeader, 0);
            vpMain.Fill(hpButtons, 1);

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
            // The properties read the controls directly, so they still return the user's choices
            // after either button closes the dialog; DialogResult tells the caller which button
            // was used.
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// ОК / ОК
        /// </summary>
        private void btnOKOnClick(object sender, RoutedEventArgs args)
        {
            this.CloseResult = DialogCloseResult.OK;
            this.DialogResult = true;
            this.Close();
        }
        #endregion
    }
}
