/*
 * Shows a correlation matrix between posts in a resizable dialog. Callers add one row per post
 * through Add, then call ConstructMatrixDataGrid, which builds the columns from the rows present
 * at that moment: four fixed columns, then one matrix column per row, headed by that row's code.
 * Each matrix column binds by index into the row view model's cell lists, so cell i of any row
 * lines up with the post heading column i. After loading, the minimum size is set from the first
 * columns and the button row. Later size changes cap the maximum size once the window outgrows the
 * grid.
 */
namespace Zenravo.HydroMaster.WPF.Views
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using Zenravo.Common.StringHandle;
    using Zenravo.Common.UIControls;
    using Zenravo.HydroMaster.WPF.ViewModels;

    /// <summary>
    /// Окно, предназначенное для вывода диалога по коррелляционной матрице.
    /// </summary>
    public class Dialog_CorrelationMatrix : WindowDLG
    {
        // -----------------------------------------
        #region Закрытые члены
        // -----------------------------------------

        private const double MIN_COLUMN_WIDTH = 50;

        private DataGrid dgCorrelationMatrix = new DataGrid();
        private ConfiguredGrid cgMain = new ConfiguredGrid(3, 4);
        /// <summary>
        /// Lets OnSizeChanged ignore the first SizeChanged event, so the initial layout sets no
        /// maximum size.
        /// </summary>
        private bool FirstTimeSizeChanging = true;

        // -----------------------------------------
        #endregion
        #region Свойства
        // -----------------------------------------

        /// <summary>
        /// Коррелляционная матрица.
        /// </summary>
        public ObservableCollection<CorrelationMatrixViewModel> MatrixDataTable { get; set; }

        // #########################################

        // -----------------------------------------
        #endregion
        #region Методы
        // -----------------------------------------

        /// <summary>
        /// Добавляет новую строку в коррелляционную матрицу.
        /// </summary>
        public void Add(string Code, string PostName, Guid Id, bool Selected, double DrainageArea, List<double> R, List<int> Years)
        {
            CorrelationMatrixViewModel viewModel = new CorrelationMatrixViewModel();
            viewModel.Code = Code;
            viewModel.PostName = PostName;
            viewModel.Id = Id;
            viewModel.Selected = Selected;
            viewModel.DrainageArea = Strings.GetStringFromDouble(DrainageArea);
            viewModel.CorrelationCoefficient = R;
            viewModel.CommonObservationPeriod = Years;

            // A row added after ConstructMatrixDataGrid still appears through the bound observable
            // collection, but no matrix column is created for it.
            this.MatrixDataTable.Add(viewModel);
        }

        /// <summary>
        /// Конструирует таблицу отображения коррелляционной матрицы.
        /// </summary>
        public void ConstructMatrixDataGrid()
        {
            // Collects each row's code in row order; the codes become the matrix column headers,
            // so there are as many matrix columns as rows.
            List<string> r = new List<string>();

            foreach (CorrelationMatrixViewModel row in this.MatrixDataTable)
            {
                // Each row's SetCellContent runs before any column bound to CellContent or the
                // colour and tooltip lists is created.
                row.SetCellContent();
                r.Add(row.Code);
            }

            List<DataGridColumn> columns = new List<DataGridColumn>();
            columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.CheckBox, Resource.Text(Resource.Key.DataGrid_Title_Selected), "Selected", DataGridLength.Auto, MIN_COLUMN_WIDTH, false));
            columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_PostCode), "Code", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true));
            columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_PostName), "PostName", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, true));
            columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_DrainageArea), "DrainageArea", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true));

            // Column i binds to CellContent[i], ForegroundColor[i], BackgroundColor[i] and
            // ToolTip[i] of every row; with three rows coded A, B and C, the fifth grid column is
            // headed A and shows each row's element 0.
            for (int i = 0; i < r.Count; i++)
            {
                columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, r[i], "CellContent[" + i.ToString() + "]", "ForegroundColor[" + i.ToString() + "]", "BackgroundColor[" + i.ToString() + "]", "ToolTip[" + i.ToString() + "]", string.Empty, DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, true));
            }

            // Columns are appended to any already in the grid, so each call adds a complete set.
            foreach (DataGridColumn column in columns)
            {
                this.dgCorrelationMatrix.Columns.Add(column);
            }

            this.dgCorrelationMatrix.ItemsSource = this.MatrixDataTable;
        }

        // #########################################

        #region Конструкторы
        /// <summary>
        /// Создает новый экземпляр класса <see cref="Dialog_CorrelationMatrix" />.
        /// </summary>
        public Dialog_CorrelationMatrix(int HydroDataTypeIndex)
        {
            this.Title = Resource.Text(Resource.Key.Dialog_CorrelationMatrix_Title) + ": " + HydroDataTypeName.GetByIndex(HydroDataTypeIndex);

            this.MatrixDataTable = new ObservableCollection<CorrelationMatrixViewModel>();

            this.dgCorrelationMatrix = new DataGrid();
            this.dgCorrelationMatrix.HorizontalAlignment = HorizontalAlignment.Left;
            this.dgCorrelationMatrix.VerticalAlignment = VerticalAlignment.Top;
            this.dgCorrelationMatrix.Name = "CorrelationMatrix";
            this.dgCorrelationMatrix.AutoGenerateColumns = false;
            this.dgCorrelationMatrix.GridLinesVisibility = DataGridGridLinesVisibility.All;
            this.dgCorrelationMatrix.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.dgCorrelationMatrix.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            this.dgCorrelationMatrix.SelectionUnit = DataGridSelectionUnit.Cell;
            this.dgCorrelationMatrix.CanUserResizeRows = false;
            this.dgCorrelationMatrix.CanUserAddRows = false;
            this.dgCorrelationMatrix.CanUserDeleteRows = false;
            // With sorting and column reordering off, row i and matrix column i keep referring to
            // the same post.
            this.dgCorrelationMatrix.CanUserReorderColumns = false;
            this.dgCorrelationMatrix.CanUserResizeColumns = true;
            this.dgCorrelationMatrix.CanUserSortColumns = false;

            SomeButton btnClose = new SomeButton(DialogCloseResult.Close, string.Empty);
            btnClose.Click += this.btnCancelOnClick;

            // The 1:98:1 star ratios leave thin margins around the centre cell that holds the
            // matrix; the fourth, auto-height row holds the Close button, and OnLoaded reads that
            // row's height.
            this.cgMain.SetColumnWidth(0, new GridLength(1, GridUnitType.Star));
            this.cgMain.SetColumnWidth(1, new GridLength(98, GridUnitType.Star));
            this.cgMain.SetColumnWidth(2, new GridLength(1, GridUnitType.Star));
            this.cgMain.SetRowHeight(0, new GridLength(1, GridUnitType.Star));
            this.cgMain.SetRowHeight(1, new GridLength(98, GridUnitType.Star));
            this.cgMain.SetRowHeight(2, new GridLength(1, GridUnitType.Star));
            this.cgMain.SetRowHeight(3, GridLength.Auto);
            this.cgMain.Fill(this.dgCorrelationMatrix, 1, 1);
            this.cgMain.Fill(btnClose, 1, 3);

            this.ResizeMode = ResizeMode.CanResize;
            this.Content = this.cgMain;

            // Actual column widths are only known after layout, so the minimum size is computed in
            // Loaded rather than in the constructor.
            this.Loaded += this.OnLoaded;
            this.SizeChanged += this.OnSizeChanged;
        }
        #endregion

        /// <summary>
        /// Процедура фильтрует событие щелчка покнопке Закрыть.
        /// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            this.CloseResult = DialogCloseResult.Close;
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Процедура вызывается после отрисовки окна.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Only when at least one matrix column exists, MinWidth becomes the sum of the first
            // five actual widths (the four fixed columns plus the first matrix column): widths 40,
            // 60, 150, 70 and 55 give 375. A zero sum leaves MinWidth unchanged.
            int N = this.dgCorrelationMatrix.Columns.Count;
            if (N > 4) N = 5;
            if (this.dgCorrelationMatrix.Columns.Count > 4)
            {
                double tw = 0;
                for (int i = 0; i < N; i++)
                {
                    tw = tw + this.dgCorrelationMatrix.Columns[i].ActualWidth;
                }
                if (tw > 0) this.MinWidth = tw;
                // Minimum height is four times the button row, so a 30-pixel row gives 120.
                this.MinHeight = this.cgMain.GetRowActualHeight(3) * 4;
            }

            this.WindowState = WindowState.Normal;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// Процедура вызывается после изменения размера окна.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (FirstTimeSizeChanging)
            {
                FirstTimeSizeChanging = false;
                return;
            }

            // If the centre row is more than one pixel taller than the grid, the window has grown
            // past the grid, so MaxHeight is pinned to the current height; a 400-pixel row around
            // a 380-pixel grid pins it, and a NaN height is skipped.
            double th = this.cgMain.GetRowActualHeight(1);
            if (!double.IsNaN(th) && (th > (this.dgCorrelationMatrix.ActualHeight + 1)))
            {
                this.MaxHeight = this.ActualHeight;
            }

            // Width follows the same rule against the centre column; once set, neither cap is
            // lifted again by this code.
            double tw = this.cgMain.GetColumnActualWidth(1);
            if (!double.IsNaN(tw) && (tw > (this.dgCorrelationMatrix.ActualWidth + 1)))
            {
                this.MaxWidth = this.ActualWidth;
            }
        }

        // -----------------------------------------
        #endregion
    }
}
