/*
 * Shows, for one hydrological data type and one post, each observed series with its Ki, Ki minus
 * 1, the running sum of Ki minus 1 and that sum divided by Cv, beside a statistics table and a
 * post selector. Both grids bind through the dialog's DataContext to collections on a context view
 * model, and the fill methods replace those collections wholesale. Choosing a post rebuilds the
 * rows from the database and recomputes everything. Toggling a row's Selected checkbox rebuilds
 * ActualHydroDataLine from the selected rows that have actual values, then refreshes the Ki
 * columns and the statistics. ActualHydroDataLine is the state the row calculations and the
 * statistics share.
 */
using Zenravo.Common.UIControls;
using Zenravo.HydroMaster.WPF.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Zenravo.HydroMaster.WPF.Views
{
    public class Dialog_DifferenceIntegralCurve : WindowDLG
    {
        #region Constants

        /// <summary>
        /// Serves as the minimum width of every grid column and as the equal star weight of the two
        /// statistics panel columns.
        /// </summary>
        private const double MIN_COLUMN_WIDTH = 50;

        #endregion

        #region Fields

        /// <summary>
        /// Holds only rows that are selected and have a non-NaN actual value; it is rebuilt by
        /// RefreshHydroDataLine and read by FillStatisticDataGrid.
        /// </summary>
        private HydroDataLine ActualHydroDataLine = new HydroDataLine();
        private readonly int SelectedHydroDataTypeIndex = -1;
        /// <summary>
        /// Starts as the requested post and is overwritten with the chosen post's Id each time the
        /// rows are refilled for a valid selection.
        /// </summary>
        private Guid SelectedPostId = Guid.Empty;
        private readonly HydroDataBaseViewModel HydroDataBase;
        private readonly DifferenceIntegralCurveDialogContextViewModel Context;
        /// <summary>
        /// Set while a BeginningEdit is being handled, so any BeginningEdit raised during that work
        /// is ignored rather than handled a second time.
        /// </summary>
        private bool DifferenceIntegralCurveEditProcessing = false;

        #endregion

        #region UI controls
        private GroupBox gbPostSelector = new GroupBox();
        private ComboBox cbPostSelector = new ComboBox();
        private DataGrid dgDifferenceIntegralCurve = new DataGrid();
        private DataGrid dgStatistic = new DataGrid();

        #endregion

        #region Main constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Dialog_DifferenceIntegralCurve(int HydroDataTypeIndex, Guid PostId, HydroDataBaseViewModel hydroDataBaseViewModel) : base()
        {
            this.Title = Resource.Text(Resource.Key.Dialog_DifferenceIntegralCurve_Title) + ": " + HydroDataTypeName.GetByIndex(HydroDataTypeIndex);
            this.SelectedPostId = PostId;
            this.SelectedHydroDataTypeIndex = HydroDataTypeIndex;
            this.HydroDataBase = hydroDataBaseViewModel;
            this.Context = new DifferenceIntegralCurveDialogContextViewModel();
            DataContext = Context;

            #region Selector of post
            // PostIndex ends as the last index in PostDataTable whose Id matches the requested
            // post, or -1 when none does; repeating the inner search for each post leaves that
            // result unchanged.
            int PostIndex = -1;
            foreach (HydroPostViewModel PostDatum in hydroDataBaseViewModel.PostDataTable)
            {
                for (int i = 0; i < hydroDataBaseViewModel.PostDataTable.Count; i++)
                {
                    if (hydroDataBaseViewModel.PostDataTable[i].Id == this.SelectedPostId)
                    {
                        PostIndex = i;
                    }
                }
            }
            
            // The selector lists PostList, but its index is later used to index PostDataTable, so
            // both collections must hold the posts in the same order.
            cbPostSelector.ItemsSource = hydroDataBaseViewModel.PostList;
            this.cbPostSelector.VerticalAlignment = VerticalAlignment.Top;
            this.cbPostSelector.HorizontalAlignment = HorizontalAlignment.Stretch;
            this.cbPostSelector.Margin = new Thickness(5);
            // The handler must be attached before SelectedIndex is set below, so that setting it
            // triggers the first fill.
            this.cbPostSelector.SelectionChanged += PostSelectionChanged;

            // When the index already matches, for example -1 against -1 when the post is not
            // found, no SelectionChanged is raised, so the grids are filled directly.
            if (cbPostSelector.SelectedIndex == PostIndex)
            {
                FillDataGrigs();
            }
            else
            {
                cbPostSelector.SelectedIndex = PostIndex;
            }
            #endregion

            #region DifferenceIntegralCurve DataGrid

            #region Grid setup
            // Replaces the grid created by the field initializer, so columns, bindings and
            // handlers must be attached to this instance, after this line.
            dgDifferenceIntegralCurve = new DataGrid();
            dgDifferenceIntegralCurve.Margin = new Thickness(5);
            dgDifferenceIntegralCurve.Name = "DataTypeTable";
            dgDifferenceIntegralCurve.HorizontalAlignment = HorizontalAlignment.Center;
            dgDifferenceIntegralCurve.VerticalAlignment = VerticalAlignment.Top;
            dgDifferenceIntegralCurve.AutoGenerateColumns = false;
            dgDifferenceIntegralCurve.GridLinesVisibility = DataGridGridLinesVisibility.All;
            dgDifferenceIntegralCurve.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            dgDifferenceIntegralCurve.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            dgDifferenceIntegralCurve.SelectionUnit = DataGridSelectionUnit.FullRow;
            dgDifferenceIntegralCurve.CanUserResizeRows = false;
            dgDifferenceIntegralCurve.CanUserAddRows = false;
            dgDifferenceIntegralCurve.CanUserDeleteRows = false;
            dgDifferenceIntegralCurve.CanUserReorderColumns = false;
            dgDifferenceIntegralCurve.CanUserResizeColumns = true;
            dgDifferenceIntegralCurve.CanUserSortColumns = true;
            #endregion

            // The header of the value column comes from the data type, so the column title matches
            // the dialog title.
            ConstructDifferenceIntegralCurveDataGrid(HydroDataTypeName.GetDataGridTableHeader(HydroDataTypeIndex));

            // Checkbox clicks on the Selected column are handled through BeginningEdit rather than
            // through the binding.
            dgDifferenceIntegralCurve.BeginningEdit += OnDifferenceIntegralCurveBeginningEdit;

            #endregion

            #region Statistic DataGrid

            #region Grid setup
            dgStatistic = new DataGrid();
            dgStatistic.Name = "StatisticTable";
            dgStatistic.Margin = new Thickness(5);
            dgStatistic.HorizontalAlignment = HorizontalAlignment.Left;
            dgStatistic.VerticalAlignment = VerticalAlignment.Top;
            dgStatistic.AutoGenerateColumns = false;
            dgStatistic.GridLinesVisibility = DataGridGridLinesVisibility.All;
            dgStatistic.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            dgStatistic.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            dgStatistic.SelectionUnit = DataGridSelectionUnit.FullRow;
            dgStatistic.CanUserResizeRows = false;
            dgStatistic.CanUserAddRows = false;
            dgStatistic.CanUserDeleteRows = false;
            dgStatistic.CanUserReorderColumns = false;
            dgStatistic.CanUserResizeColumns = true;
            dgStatistic.CanUserSortColumns = true;
            #endregion

            ConstructStatisticDataGrid();
            #endregion

            // Fills again now that both grids exist and are bound to the context collections.
            FillDiffeerenceIntegralCurve();
            FillStatisticDataGrid();

            #region Looking
            gbPostSelector = new GroupBox();
            gbPostSelector.Header = Resource.Text(Resource.Key.GroupBox_PostSelector_Title);
            gbPostSelector.Margin = new Thickness(5);
            gbPostSelector.HorizontalAlignment= HorizontalAlignment.Stretch;
            gbPostSelector.VerticalAlignment = VerticalAlignment.Top;
            gbPostSelector.Content = this.cbPostSelector;

            // Puts the post selector and the statistics grid side by side in two columns of equal
            // star weight.
            ConfiguredGrid dgStatisticPanel = new ConfiguredGrid(2, 1);
            dgStatisticPanel.SetColumnWidth(0, new GridLength(MIN_COLUMN_WIDTH, GridUnitType.Star));
            dgStatisticPanel.SetColumnWidth(1, new GridLength(MIN_COLUMN_WIDTH, GridUnitType.Star));

            ConfiguredGrid gbPostSelectorPanel = new ConfiguredGrid(1, 1);
            gbPostSelectorPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
            gbPostSelectorPanel.Fill(gbPostSelector, 0, 0);

            dgStatisticPanel.Fill(gbPostSelectorPanel, 0, 0);
            dgStatisticPanel.Fill(this.dgStatistic, 1, 0);

            SomeButton btnCancel = new SomeButton(DialogCloseResult.Close, string.Empty);
            btnCancel.Click += btnCancelOnClick;

            // Fill takes the column index before the row index. The 1:98:1 star widths and heights
            // leave thin borders around the middle column, the curve grid takes the large middle
            // row, and the statistics panel and the close button sit in the auto-sized rows.
            ConfiguredGrid MainPanel = new ConfiguredGrid(3, 5);
            MainPanel.SetColumnWidth(0, new GridLength(1, GridUnitType.Star));
            MainPanel.SetColumnWidth(1, new GridLength(98, GridUnitType.Star));
            MainPanel.SetColumnWidth(2, new GridLength(1, GridUnitType.Star));
            MainPanel.SetRowHeight(0, GridLength.Auto);
            MainPanel.SetRowHeight(1, new GridLength(1, GridUnitType.Star));
            MainPanel.SetRowHeight(2, new GridLength(98, GridUnitType.Star));
            MainPanel.SetRowHeight(3, new GridLength(1, GridUnitType.Star));
            MainPanel.SetRowHeight(4, GridLength.Auto);

            MainPanel.Fill(dgStatisticPanel, 1, 0);
            MainPanel.Fill(dgDifferenceIntegralCurve, 1, 2);
            MainPanel.Fill(btnCancel, 1, 4);

            // Caps the dialog height at the main window's current height, when one exists and its
            // height is a number.
            Window MainWindow = System.Windows.Application.Current.MainWindow;
            if (MainWindow != null)
            {
                double MainWindowHeight = MainWindow.ActualHeight;
                if (!Double.IsNaN(MainWindowHeight))
                {
                    this.MaxHeight = MainWindowHeight;
                }
            }

            this.Content = MainPanel;
            #endregion
        }

        #endregion

        #region Methods: public

        /// <summary>
        /// Fills the DataGrid dialog window.
        /// </summary>
        public void ConstructDifferenceIntegralCurveDataGrid(string DataGridHeader)
        {
            // Builds the curve grid's columns and binds its rows to the context's
            // DifferenceIntegralCurveDataTable. The last argument is false only for the Selected
            // checkbox column. The BeginningEdit handler recognises that column by a
            // SortMemberPath of "Selected", the same string passed here, so the two must change
            // together.
            var Columns = new List<DataGridColumn>();
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.CheckBox, Resource.Text(Resource.Key.DataGrid_Title_Selected), "Selected", DataGridLength.Auto, MIN_COLUMN_WIDTH, false));
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_Year), "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, true));
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, DataGridHeader, "ActualValue", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_Ki), "Ki", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_KiMinus1), "KiMinus1", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_SumKiMinus1), "SumKiMinus1", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_SumKiMinus1Cv), "SumKiMinus1Cv", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));

            foreach (DataGridColumn Column in Columns)
            {
                dgDifferenceIntegralCurve.Columns.Add(Column);
            }

            // The path resolves against the DataContext set in the constructor, so it must match
            // the context property name.
            Binding CreateBindingFile = new Binding("DifferenceIntegralCurveDataTable") { Mode = BindingMode.TwoWay };
            dgDifferenceIntegralCurve.SetBinding(ItemsControl.ItemsSourceProperty, CreateBindingFile);
        }
        

        /// <summary>
        /// Constructs the statistic DataGrid.
        /// </summary>
        public void ConstructStatisticDataGrid()
        {
            // Builds two columns, name and value, and binds them to the context's
            // StatisticDataTable, which FillStatisticDataGrid replaces on each refresh.
            var Columns = new List<DataGridColumn>();
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_PropertyName), "PropertyName", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
            Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_SimpleValue), "SimpleValue", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));

            foreach (DataGridColumn Column in Columns)
            {
                dgStatistic.Columns.Add(Column);
            }

            Binding CreateBindingFile = new Binding("StatisticDataTable") { Mode = BindingMode.TwoWay };
            dgStatistic.SetBinding(ItemsControl.ItemsSourceProperty, CreateBindingFile);
        }

        #endregion

        #region Methods: private
        private void RefreshHydroDataLine()
        {
            // Starts a fresh line so that deselected rows and rows from a previous post drop out.
            this.ActualHydroDataLine = new HydroDataLine();
            foreach (DifferenceIntegralCurveViewModel ActualHydroDataValue in Context.DifferenceIntegralCurveDataTable)
            {
                if (!Double.IsNaN(ActualHydroDataValue.GetActualValue) && ActualHydroDataValue.Selected)
                {
                    this.ActualHydroDataLine.Add(ActualHydroDataValue.Year, ActualHydroDataValue.GetActualValue);
                }
            }

            // Calc fills each datum's Ki and the line's Average, Cv and ActualDataCount, which are
            // read below and in FillStatisticDataGrid.
            this.ActualHydroDataLine.Calc();

            double SumKiMinus1 = 0;
            double SumKiMinus1Cv = 0;

            // The running sums follow table order, the order of the post's ObservedData, not year
            // order. Included rows get values and all others are blanked, so a deselected row
            // shows empty cells.
            foreach (DifferenceIntegralCurveViewModel HydroDataValue in Context.DifferenceIntegralCurveDataTable)
            {
                if (!Double.IsNaN(HydroDataValue.GetActualValue) && HydroDataValue.Selected)
                {
                    // Rows are matched to data by Year. If the line holds more than one datum for
                    // a year, each match adds to the running sum again and the last one's strings
                    // remain.
                    foreach (HydroData Value in this.ActualHydroDataLine.DataLine)
                    {
                        if (HydroDataValue.Year == Value.Year)
                        {
                            HydroDataValue.Ki = Common.StringHandle.Strings.GetStringFromDouble(Value.Ki, Common.Evaluations.GetDesiredTolerance(Value.Ki, Resource.DesiredCapacity));
                            // Example: Ki values 1.2, 0.9 and 1.1 give Ki minus 1 of 0.2, -0.1 and
                            // 0.1, and running sums 0.2, 0.1 and 0.2.
                            double _KiMinus1 = Value.Ki - 1;
                            HydroDataValue.KiMinus1 = Common.StringHandle.Strings.GetStringFromDouble(_KiMinus1, Common.Evaluations.GetDesiredTolerance(_KiMinus1, Resource.DesiredCapacity));
                            SumKiMinus1 += _KiMinus1;
                            HydroDataValue.SumKiMinus1 = Common.StringHandle.Strings.GetStringFromDouble(SumKiMinus1, Common.Evaluations.GetDesiredTolerance(SumKiMinus1, Resource.DesiredCapacity));
                            // Continuing the example with Cv 0.1, the normalised sums are 2, 1 and
                            // 2. A Cv of zero gives infinity or NaN from double division rather
                            // than an exception.
                            SumKiMinus1Cv = SumKiMinus1 / this.ActualHydroDataLine.Cv;
                            HydroDataValue.SumKiMinus1Cv = Common.StringHandle.Strings.GetStringFromDouble(SumKiMinus1Cv, Common.Evaluations.GetDesiredTolerance(SumKiMinus1Cv, Resource.DesiredCapacity));
                        }
                    }
                }
                else
                {
                    HydroDataValue.Ki = string.Empty;
                    HydroDataValue.KiMinus1 = string.Empty;
                    HydroDataValue.SumKiMinus1 = string.Empty;
                    HydroDataValue.SumKiMinus1Cv = string.Empty;
                }
            }
        }
        private void OnDifferenceIntegralCurveBeginningEdit(object sender, DataGridBeginningEditEventArgs args)
        {
            // Ignores nested BeginningEdit events raised while a toggle and its recalculation are
            // in progress.
            if (!DifferenceIntegralCurveEditProcessing)
            {
                DifferenceIntegralCurveEditProcessing = true;

                if (args.Row.DataContext is DifferenceIntegralCurveViewModel)
                {
                    DifferenceIntegralCurveViewModel HydroDataViewModel = args.Row.DataContext as DifferenceIntegralCurveViewModel;
                    if (HydroDataViewModel != null)
                    {
                        if (args.Column.SortMemberPath == "Selected")
                        {
                            // A row without an actual value can never be selected, because its
                            // edit is cancelled and Selected is left unchanged.
                            if (Double.IsNaN(HydroDataViewModel.GetActualValue))
                            {
                                args.Cancel = true;
                            }
                            else
                            {
                                // The checkbox is flipped here in a single click, and the edit
                                // itself is cancelled, so the grid never enters edit mode for this
                                // column.
                                if (HydroDataViewModel.Selected)
                                {
                                    HydroDataViewModel.Selected = false;
                                }
                                else
                                {
                                    HydroDataViewModel.Selected = true;
                                }

                                // Recomputes the line first, because the statistics read the
                                // refreshed ActualHydroDataLine.
                                args.Cancel = true;
                                this.RefreshHydroDataLine();
                                this.FillStatisticDataGrid();
                            }
                        }
                    }
                }

                // Edits on other columns fall through without being cancelled here.
                DifferenceIntegralCurveEditProcessing = false;
            }
        }

        /// <summary>
        /// Fills a statistic  DataGrid.
        /// </summary>
        private void FillStatisticDataGrid()
        {
            // Builds four rows. The total count includes every row with an actual value whether or
            // not it is selected, while the row labelled as the evaluation count shows the line's
            // ActualDataCount, which covers only the selected rows.
            StatisticViewModel Count = new StatisticViewModel();
            Count.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_TotalCount);
            StatisticViewModel Average = new StatisticViewModel();
            Average.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_EvaluationCount);
            StatisticViewModel Avg = new StatisticViewModel();
            Avg.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_Average);
            StatisticViewModel Cv = new StatisticViewModel();
            Cv.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_Cv);

            // With no post chosen, the four rows are still created but show empty values.
            if (cbPostSelector.SelectedIndex < 0)
            {
                Count.SimpleValue = string.Empty;
                Average.SimpleValue = string.Empty;
                Avg.SimpleValue = string.Empty;
                Cv.SimpleValue = string.Empty;
            }
            else
            {
                // Counts rows whose actual value is not NaN, the rows that could be selected.
                int C = 0;
                foreach (DifferenceIntegralCurveViewModel HydroDataViewModel in Context.DifferenceIntegralCurveDataTable)
                {
                    if (!Double.IsNaN(HydroDataViewModel.GetActualValue))
                    {
                        C++;
                    }
                }

                Count.SimpleValue = C.ToString();
                Average.SimpleValue = this.ActualHydroDataLine.ActualDataCount.ToString();
                Avg.SimpleValue = Common.StringHandle.Strings.GetStringFromDouble(this.ActualHydroDataLine.Average, Common.Evaluations.GetDesiredTolerance(this.ActualHydroDataLine.Average, Resource.DesiredCapacity));
                Cv.SimpleValue = Common.StringHandle.Strings.GetStringFromDouble(this.ActualHydroDataLine.Cv, Common.Evaluations.GetDesiredTolerance(this.ActualHydroDataLine.Cv, Resource.DesiredCapacity));
            }

            // Each call replaces the collection instead of clearing it, and the four rows are
            // added after the assignment.
            Context.StatisticDataTable = new System.Collections.ObjectModel.ObservableCollection<StatisticViewModel>();
            Context.StatisticDataTable.Add(Count);
            Context.StatisticDataTable.Add(Average);
            Context.StatisticDataTable.Add(Avg);
            Context.StatisticDataTable.Add(Cv);
        }

        /// <summary>
        /// Fills a DifferenceIntegralCurve Dialog DataGrid.
        /// </summary>
        private void FillDiffeerenceIntegralCurve()
        {
            // The table is always emptied first, so an invalid selection or a missing database
            // instance leaves the grid empty.
            Context.DifferenceIntegralCurveDataTable = new System.Collections.ObjectModel.ObservableCollection<DifferenceIntegralCurveViewModel>();

            // Bounds-checks the selector index against PostDataTable, since the index is used
            // directly on that collection below.
            if (cbPostSelector.SelectedIndex >= 0 && cbPostSelector.SelectedIndex < this.HydroDataBase.PostDataTable.Count)
            {
                if (this.HydroDataBase.HydroDataBaseInstance != null)
                {
                    this.SelectedPostId = this.HydroDataBase.PostDataTable[cbPostSelector.SelectedIndex].Id;
                    // Scans every post, so any post whose Id matches adds its series as rows.
                    foreach (HydroPost Post in this.HydroDataBase.HydroDataBaseInstance.Posts)
                    {
                        if (Post.GetId == this.SelectedPostId)
                        {
                            foreach (HydroDataSerie Serie in Post.ObservedData)
                            {
                                // Each observed series becomes one row, and the data type index
                                // decides which value that row presents.
                                DifferenceIntegralCurveViewModel Model = new DifferenceIntegralCurveViewModel(Serie, this.SelectedHydroDataTypeIndex);
                                Context.DifferenceIntegralCurveDataTable.Add(Model);
                            }
                        }
                    }

                    // Recomputes Ki and the line only after all rows exist, because the running
                    // sums depend on the complete table order.
                    RefreshHydroDataLine();
                }
            }
        }

        /// <summary>
        /// Fills the DataGrigs.
        /// </summary>
        private void FillDataGrigs()
        {
            // The rows must be filled first, since the statistics read the rows and the line they
            // produce.
            this.FillDiffeerenceIntegralCurve();
            this.FillStatisticDataGrid();
        }
        #endregion

        #region Methods: events

        /// <summary>
        /// Event handler: selection changed event of the post selector.
        /// </summary>
        private void PostSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            this.FillDataGrigs();
        }

        /// <summary>
        /// Closes with a Close result and a false DialogResult; this dialog has no OK path.
        /// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
        {
            this.CloseResult = DialogCloseResult.Close;
            this.DialogResult = false;
            Close();
        }

        #endregion
    }
}
