/*
 * Shows a resizable dialog with a table of rows and a single close button. The caller creates it
 * with a data type index that goes into the title, adds rows through Add, and calls
 * ConstructDataTypeDataGrid to attach six bound columns. Rows and columns can come in either
 * order, because the collection exists from the constructor on. On load, the window's minimum size
 * is taken from the measured columns and the button row. On later resizes, the maximum size is
 * frozen once a layout cell grows beyond the table, so the window cannot be stretched past its
 * content.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Zenravo.Common.UIControls;
using Zenravo.HydroMaster.WPF.ViewModels;
using System.Windows;

namespace Zenravo.HydroMaster.WPF.Views
{
    /// <summary>
    /// Представляет диалог Dialog_DataLineCount.
    /// </summary>
    public class Dialog_DataLineCount : WindowDLG
    {
        #region Properties

        /// <summary>
        /// Коллекция ViewModel.
        /// </summary>
        public ObservableCollection<FindDataTypeViewModel> DataTypeDataTable { get; set; }

        /// <summary>
        /// Добавить запись в коллекцию ViewModel.
        /// </summary>
        public void Add(string Code, string PostName, Guid Id, bool Selected, int StartYear, 
            int EndYear, int ActualCount)
        { 
            // Each call builds a new view model and appends it. There is no check for an existing
            // row with the same Id, so duplicates show as separate rows.
            var viewModel_ = new FindDataTypeViewModel();
            viewModel_.Code = Code;
            viewModel_.PostName = PostName;
            viewModel_.Id = Id;
            viewModel_.Selected = Selected;
            viewModel_.StartYear = StartYear;
            viewModel_.EndYear = EndYear;
            viewModel_.DataLineCount = ActualCount;

            // The collection is observable and becomes the grid's ItemsSource in
            // ConstructDataTypeDataGrid, so a row added after that appears in the table with no
            // further call.
            DataTypeDataTable.Add(viewModel_);
        }

        #endregion

        #region Element

        private const double MIN_COLUMN_WIDTH = 50;

        private DataGrid dgDataType = new DataGrid(); // Таблица

        private ConfiguredGrid cgMain = new ConfiguredGrid(3, 4); // Панель
        /// <summary>
        /// Lets OnSizeChanged skip the size change raised when the window first gets its size, so
        /// the max-size freeze applies only to later resizes.
        /// </summary>
        private bool FirstTimeSizeChanging = true; // Первый вызов OnSizeChanged после создания окна
        #endregion

        #region Constructor

        /// <summary>
        /// Представляет диалог Dialog_DataLineCount.
        /// </summary>
        public Dialog_DataLineCount(int HydroDataTypeIndex)
        {
            this.Title = Resource.Text(Resource.Key.DataGrid_Title_DataLineCount) + ": " +
                HydroDataTypeName.GetByIndex(HydroDataTypeIndex);
            DataTypeDataTable = new ObservableCollection<FindDataTypeViewModel>();

            // Replaces the grid created by the field initializer; all later code uses this
            // instance.
            dgDataType = new DataGrid();
            dgDataType.Name = "DataTypeTable";
            dgDataType.HorizontalAlignment = HorizontalAlignment.Left;
            dgDataType.VerticalAlignment = VerticalAlignment.Top;
            // Columns are not generated from the view model, so only the six added in
            // ConstructDataTypeDataGrid appear.
            dgDataType.AutoGenerateColumns = false;
            dgDataType.GridLinesVisibility = DataGridGridLinesVisibility.All;
            dgDataType.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            dgDataType.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            dgDataType.SelectionUnit = DataGridSelectionUnit.FullRow;
            dgDataType.CanUserResizeRows = false;
            dgDataType.CanUserAddRows = false;
            dgDataType.CanUserDeleteRows = false;
            dgDataType.CanUserReorderColumns = false;
            dgDataType.CanUserResizeColumns = true;
            dgDataType.CanUserSortColumns = true;

            // The only button. It carries the Close result and is wired to the handler that closes
            // the dialog with DialogResult false.
            SomeButton btnOK = new SomeButton(DialogCloseResult.Close, String.Empty);

            btnOK.Click += new RoutedEventHandler(btnCancelOnClick);

            // Star sizes of 1:98:1 give the middle column 98% of the width and a thin margin on
            // each side. For a 500-pixel-wide area, the middle column gets 490 pixels and each
            // margin 5. Rows 0–2 split the height the same way, and row 3 takes the button's own
            // height.
            cgMain.SetColumnWidth(0, new GridLength(1, GridUnitType.Star));
            cgMain.SetColumnWidth(1, new GridLength(98, GridUnitType.Star));
            cgMain.SetColumnWidth(2, new GridLength(1, GridUnitType.Star));
            cgMain.SetRowHeight(0, new GridLength(1, GridUnitType.Star));
            cgMain.SetRowHeight(1, new GridLength(98, GridUnitType.Star));
            cgMain.SetRowHeight(2, new GridLength(1, GridUnitType.Star));
            cgMain.SetRowHeight(3, GridLength.Auto);
            cgMain.Fill(dgDataType, 1, 1);
            // Row 3 is the auto-height row, so the button keeps its natural height while the table
            // in row 1 takes the stretch.
            cgMain.Fill(btnOK, 1, 3);

            this.ResizeMode = ResizeMode.CanResize;
            this.Content = cgMain;
            // OnLoaded reads measured column widths; if ConstructDataTypeDataGrid has not run by
            // then, their sum is 0 and MinWidth stays unset.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);

        }
        #endregion

        #region Methods

        /// <summary>
        /// Создать таблицу DataType.
        /// </summary>
        public void ConstructDataTypeDataGrid()
        {
            // Builds the six columns in display order. Each one is given the name of a
            // FindDataTypeViewModel property as its string argument, so renaming a property needs
            // the matching string changed here. Calling this method a second time appends a second
            // set of six columns.
            List<DataGridColumn> dataTypeTableColumns_ = new List<DataGridColumn>();
            dataTypeTableColumns_.Add(DataGridColumnConstructor.GetColumn(
                DataGridColumnConstructor.DataGridColumnType.CheckBox,
                Resource.Text(Resource.Key.DataGrid_Title_Selected), "Selected",
                DataGridLength.Auto, MIN_COLUMN_WIDTH, false));

            dataTypeTableColumns_.Add(DataGridColumnConstructor.GetColumn(
                DataGridColumnConstructor.DataGridColumnType.Text,
                Resource.Text(Resource.Key.DataGrid_Title_PostCode), "Code",
                DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true));
            dataTypeTableColumns_.Add(DataGridColumnConstructor.GetColumn(
                DataGridColumnConstructor.DataGridColumnType.Text,
                Resource.Text(Resource.Key.DataGrid_Title_PostName), "PostName",
                DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, true));
            dataTypeTableColumns_.Add(DataGridColumnConstructor.GetColumn(
                DataGridColumnConstructor.DataGridColumnType.Text,
                Resource.Text(Resource.Key.DataGrid_Title_ObservationPeriod), "ObservationPeriod",
                DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true));
            dataTypeTableColumns_.Add(DataGridColumnConstructor.GetColumn(
                DataGridColumnConstructor.DataGridColumnType.Text,
                Resource.Text(Resource.Key.DataGrid_Title_ObservedDataRecordCount), "ObservedDataRecordCount",
                DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true));
            dataTypeTableColumns_.Add(DataGridColumnConstructor.GetColumn(
                DataGridColumnConstructor.DataGridColumnType.Text,
                Resource.Text(Resource.Key.DataGrid_Title_DataLineCount), "DataLineCount",
                DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true));

            foreach (DataGridColumn column in dataTypeTableColumns_)
            {
                dgDataType.Columns.Add(column);
            }

            dgDataType.ItemsSource = DataTypeDataTable;
        }

        #endregion

        #region Events delegate

        /// <summary>
        /// Кнопка OK / Отмена
        /// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            // Commits a pending cell edit, such as a just-clicked check box, so its value reaches
            // the view model before the caller reads DataTypeDataTable after the dialog closes.
            dgDataType.CommitEdit();

            this.CloseResult = DialogCloseResult.Close;
            // WPF allows setting DialogResult only on a window opened with ShowDialog and throws
            // InvalidOperationException otherwise. The value is always false here; CloseResult
            // carries how the dialog closed.
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// При загрузке формы установить размер и положениеы
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // MinWidth becomes the sum of the measured column widths. For example, columns of 60,
            // 80, 200, 90, 90 and 100 give 620. A zero sum leaves MinWidth unchanged.
            double dgWidth = 0;
            foreach (DataGridColumn column in dgDataType.Columns)
            {
                dgWidth += column.ActualWidth;
            }
            if (dgWidth > 0)
            {
                this.MinWidth = dgWidth;
            }

            // The minimum height is four times the button row's measured height, so a 30-pixel
            // button row gives 120.
            MinHeight = cgMain.GetRowActualHeight(3) * 4;

            this.WindowState = WindowState.Normal;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// При изменить размкра окна, запрет на slider,
        /// когда изменить размкра окна больше, чем содержимое.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (FirstTimeSizeChanging)
            {
                FirstTimeSizeChanging = false;
                return;
            }

            // Row 1 holds the table. When that row is more than 1 pixel taller than the table, the
            // window has grown past the content, and MaxHeight is pinned to the current window
            // height. For example, a 400-pixel row holding a 350-pixel table freezes MaxHeight at
            // the window's present ActualHeight.
            double rowHeightActual = cgMain.GetRowActualHeight(1);

            // NaN means the row height is not available, so both checks are skipped for this
            // event.
            if (double.IsNaN(rowHeightActual))
            {
                return;
            }

            if (rowHeightActual > dgDataType.ActualHeight + 1)
            {
                MaxHeight = this.ActualHeight;
            }

            // The same rule applies to width, using the middle column. The 1-pixel slack keeps
            // small rounding differences from triggering the freeze.
            double columnWidhtActual = cgMain.GetColumnActualWidth(1);

            if (!double.IsNaN(columnWidhtActual))
            {
                if (columnWidhtActual > dgDataType.ActualWidth + 1)
                {
                    MaxWidth = this.ActualWidth;
                }
            }
        }
        #endregion
    }
}
