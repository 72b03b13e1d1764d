/*
 * Builds and runs a modal dialog that extends one hydrological data type for a chosen target post
 * by regression against analog posts. The dialog has two tabs. One lists every post with its
 * correlation statistics and a flag that includes it as an analog. The other holds a year-by-year
 * table of measured, analog and prolonged values, plus a statistics table and a threshold button.
 * FillProlongActionDataGrid builds the comparators and rows from the current analog selection,
 * CalcRegressionEquation fills each row from those comparators, and FillStatisticDataGrid then
 * summarizes the result. Every selection change, threshold change or return to the prolongation
 * tab runs this chain again. The save button writes the table back into the target post's
 * prolonged data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Zenravo.Common;
using Zenravo.Common.StringHandle;
using Zenravo.Common.UIControls;
using Zenravo.HydroMaster.WPF.ViewModels;

namespace Zenravo.HydroMaster.WPF.Views
{
  /// <summary>
  /// Modal window whose state lives in two places: the data context object, which holds the analog
  /// list, comparators, prolongation rows and statistics rows bound to the three grids, and private
  /// fields that hold the thresholds and target post. The combobox index and the database's
  /// PostDataTable index are used interchangeably, so both lists must keep the same order and
  /// count.
  /// </summary>
  public class Dialog_ProlongDataAction : WindowDLG
  {
    #region Поля

    // Минимальная ширина колонки DG
    private const double MIN_COLUMN_WIDTH = 50;
    // Сохранены ли продлённые значения в базу данных
    private bool IsProlongedValuesSavedIntoDataBase;

    // База данных гидрологической информации, с которой работает программа
    private readonly HydroDataBaseViewModel HydroDataBase;
    // Контекст диалога
    private readonly ProlongDataActionDialogContextViewModel Context;

    // Минимальный коэффициент корреляции для подбора постов-аналогов
    private double MinR = 0.7;
    // Минимальный общий период наблюдений для подбора постов-аналогов
    private int MinCommonPeriod = 6;
    // Минимальная относительная ошибка для подбора постов-аналогов
    private double MaxRelativeError = 50;

    // Набор данных по целевому посту -- ранее существовавшие и вновь продлеваемые;
    private HydroDataLine TargetHydroDataLine = new HydroDataLine();
    // Индекс выбранного для продления вида гидрологических данных в справочнике
    private readonly Int32 SelectedHydroDataTypeIndex = -1;
    /// <summary>
    /// Id of the post being prolonged. It starts as the constructor argument and is reassigned from
    /// the combobox on every rebuild. It is used to bold and exclude the target from the analog
    /// list, to refuse it as an analog, and to find the post to save into.
    /// </summary>
    private Guid TargetPostId = Guid.Empty;
    // Флаг того, что обрабатываем
    private bool AnalogPostListEditProcessing = false;
    // Флаг того, что обрабатываем
    private bool ProlongDataActionEditProcessing = false;

    #endregion

    #region Визуальные элементы

    // Рамка выбора целевого поста
    private GroupBox gbTargetPostSelector = new GroupBox();
    // Список целевых постов
    private ComboBox cbTargetPostSelector = new ComboBox();
    
    // Датагрид с продлеваемыми данными и учётом, выбранным для продления, постом-аналогом
    private DataGrid dgProlongDataAction = new DataGrid();
    // Датагрид со статистикой
    private DataGrid dgStatistic = new DataGrid();
    // Датагрид со списком постов-аналогов
    private DataGrid dgAnalogPostList = new DataGrid();
    // Кнопка "Закрыть"
    private SomeButton btnClose = new SomeButton(DialogCloseResult.Close, string.Empty);
    // Кнопка настройки уловий подбора постов-аналогов
    private SomeButton btnConditions = new SomeButton(Resource.Text(Resource.Key.Button_Conditions), Resource.Text(Resource.Key.Button_Conditions_ToolTip));
    // Кнопка сохранения продленных данных
    private SomeButton btnSaveProlongedValues = new SomeButton(Resource.Text(Resource.Key.Button_SaveProlongedValues), Resource.Text(Resource.Key.Button_SaveProlongedValues_ToolTip));
    // Таблица
    private TabControl tcMain = new TabControl();

    #endregion

    /// <summary>
    /// Copies the thresholds from the database view model, creates the context, builds the three
    /// grids and the tab layout, and fills the prolongation table once. HydroDataTypeIndex selects
    /// the data type used for every line and header. PostId picks the initial target post.
    /// </summary>
    public Dialog_ProlongDataAction(Int32 HydroDataTypeIndex, Guid PostId, HydroDataBaseViewModel hydroDataBaseViewModel)
    {
      // The window title is the dialog caption followed by the localized name of the data type
      // selected by HydroDataTypeIndex.
      this.Title = Resource.Text(Resource.Key.Dialog_ProlongData_Title) + ": " + HydroDataTypeName.GetByIndex(HydroDataTypeIndex);
      TargetPostId = PostId;
      this.SelectedHydroDataTypeIndex = HydroDataTypeIndex;
      this.HydroDataBase = hydroDataBaseViewModel;
      this.HydroDataBase.CheckUpPostList();
      // From here on, these three copies are the limits every check in the dialog compares
      // against. They are replaced only when the conditions dialog is confirmed.
      this.MinR = this.HydroDataBase.MinR;
      this.MinCommonPeriod = this.HydroDataBase.MinCommonPeriod;
      this.MaxRelativeError = this.HydroDataBase.MaxRelativeError;

      // The three grids bind by path to properties of this object, so it must be the DataContext
      // before any binding is resolved.
      this.Context = new ProlongDataActionDialogContextViewModel();
      // Устанавливаем контекст данных диалога
      this.DataContext = this.Context;

      // Поиск индекса выбранного поста
      var TargetPostIndex = -1;
      // The outer loop only repeats the same inner search once per post, so the result is the last
      // index in PostDataTable whose Id equals the target. If no Id matches, the index stays -1.
      foreach (var Post in hydroDataBaseViewModel.PostDataTable)
      {
        for (var i = 0; i < hydroDataBaseViewModel.PostDataTable.Count; i++)
        {
          if (hydroDataBaseViewModel.PostDataTable[i].Id == this.TargetPostId)
          {
            TargetPostIndex = i;
          }
        }
      }

      // Список целевых постов
      this.cbTargetPostSelector.ItemsSource = hydroDataBaseViewModel.PostList;
      this.cbTargetPostSelector.VerticalAlignment = VerticalAlignment.Top;
      this.cbTargetPostSelector.HorizontalAlignment = HorizontalAlignment.Stretch;
      this.cbTargetPostSelector.Margin = new Thickness(5);
      // The handler is attached before the initial index is set, so setting that index can also
      // trigger a rebuild through PostSelectionChanged.
      this.cbTargetPostSelector.SelectionChanged += this.PostSelectionChanged;
      // An index of -1 leaves the combobox empty. Every fill method then treats the selection as
      // out of range and shows empty tables and " - " statistics.
      this.cbTargetPostSelector.SelectedIndex = TargetPostIndex;

      // Формируем список постов-аналогов для продления
      this.Context.AnalogPostList = new ObservableCollection<ProlongDataActionAnalogPostListViewModel>();
      // Creates one analog-list row per post, in PostDataTable order. R, the periods and the
      // regression equation stay unset here and are filled in by FillProlongActionDataGrid.
      foreach (var HydroPost in hydroDataBaseViewModel.PostDataTable)
      {
        var NewPostViewModel = new ProlongDataActionAnalogPostListViewModel();
        // The initial analog inclusion comes from each post's own Selected flag. Posts that fail
        // the thresholds are deselected later during the first rebuild.
        NewPostViewModel.Selected = HydroPost.Selected;
        NewPostViewModel.Code = HydroPost.Code;
        NewPostViewModel.Id = HydroPost.Id;
        NewPostViewModel.PostName = HydroPost.PostName;
        NewPostViewModel.DrainageArea = HydroPost.DrainageArea;

        this.Context.AnalogPostList.Add(NewPostViewModel);
      }

      // Датагрид со списком постов-аналогов
      this.dgAnalogPostList = new DataGrid();
      this.dgAnalogPostList.Margin = new Thickness(5);
      this.dgAnalogPostList.Name = "ProlongDataAction";
      this.dgAnalogPostList.HorizontalAlignment = HorizontalAlignment.Center;
      this.dgAnalogPostList.VerticalAlignment = VerticalAlignment.Top;
      this.dgAnalogPostList.AutoGenerateColumns = false;
      this.dgAnalogPostList.GridLinesVisibility = DataGridGridLinesVisibility.All;
      this.dgAnalogPostList.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
      this.dgAnalogPostList.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
      this.dgAnalogPostList.SelectionUnit = DataGridSelectionUnit.FullRow;
      this.dgAnalogPostList.CanUserResizeRows = false;
      this.dgAnalogPostList.CanUserAddRows = false;
      this.dgAnalogPostList.CanUserDeleteRows = false;
      this.dgAnalogPostList.CanUserReorderColumns = false;
      this.dgAnalogPostList.CanUserResizeColumns = true;
      this.dgAnalogPostList.CanUserSortColumns = true;
      // Clicks on the inclusion checkbox are intercepted here so that the thresholds can be
      // checked before the flag changes.
      this.dgAnalogPostList.BeginningEdit += this.OnAnalogPostListBeginningEdit;
      // Columns and the ItemsSource binding to the context's analog list are added only after the
      // grid's own settings are in place.
      this.ConstructAnalogPostDataGrid();

      // Датагрид с продлением данных
      this.dgProlongDataAction = new DataGrid();
      this.dgProlongDataAction.Margin = new Thickness(5);
      this.dgProlongDataAction.Name = "ProlongDataAction";
      this.dgProlongDataAction.HorizontalAlignment = HorizontalAlignment.Center;
      this.dgProlongDataAction.VerticalAlignment = VerticalAlignment.Top;
      this.dgProlongDataAction.AutoGenerateColumns = false;
      this.dgProlongDataAction.GridLinesVisibility = DataGridGridLinesVisibility.All;
      this.dgProlongDataAction.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
      this.dgProlongDataAction.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
      this.dgProlongDataAction.SelectionUnit = DataGridSelectionUnit.FullRow;
      this.dgProlongDataAction.CanUserResizeRows = false;
      this.dgProlongDataAction.CanUserAddRows = false;
      this.dgProlongDataAction.CanUserDeleteRows = false;
      this.dgProlongDataAction.CanUserReorderColumns = false;
      this.dgProlongDataAction.CanUserResizeColumns = true;
      this.dgProlongDataAction.CanUserSortColumns = true;
      // Builds the columns and the binding to the prolongation rows. The header text for the data
      // type is passed in but is not used by the column builder.
      this.ConstructProlongDataActionDataGrid(HydroDataTypeName.GetDataGridTableHeader(HydroDataTypeIndex));
      
      // Clicks on the prolong checkbox and the analog code cell are intercepted here. Both
      // handlers cancel the edit and change the row themselves.
      this.dgProlongDataAction.BeginningEdit += this.OnProlongDataActionBeginningEdit;

      // Датагрид статистика
      this.dgStatistic = new DataGrid();
      this.dgStatistic.Name = "StatisticTable";
      this.dgStatistic.Margin = new Thickness(5);
      this.dgStatistic.HorizontalAlignment = HorizontalAlignment.Left;
      this.dgStatistic.VerticalAlignment = VerticalAlignment.Top;
      this.dgStatistic.AutoGenerateColumns = false;
      this.dgStatistic.GridLinesVisibility = DataGridGridLinesVisibility.All;
      this.dgStatistic.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
      this.dgStatistic.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
      this.dgStatistic.SelectionUnit = DataGridSelectionUnit.FullRow;
      this.dgStatistic.CanUserResizeRows = false;
      this.dgStatistic.CanUserAddRows = false;
      this.dgStatistic.CanUserDeleteRows = false;
      this.dgStatistic.CanUserReorderColumns = false;
      this.dgStatistic.CanUserResizeColumns = true;
      this.dgStatistic.CanUserSortColumns = true;
      // The statistics grid binds to a collection that FillStatisticDataGrid replaces on every
      // recalculation.
      this.ConstructStatisticDataGrid();

      // Заполняем ячейки ProlongActionDataGrid
      this.FillProlongActionDataGrid();

      // Дополнительное окно с датагридами
      this.tcMain.VerticalAlignment = VerticalAlignment.Stretch;
      this.tcMain.HorizontalAlignment = HorizontalAlignment.Center;
      // This handler rebuilds the prolongation table when the user comes back from the analog tab,
      // so that analog changes take effect there.
      this.tcMain.SelectionChanged += this.OnTabSelectionChanged;

      // Вкладка подбора постов-аналогов
      var AnalogPostListTabItem = new TabItem();
      var AnalogPostListTabItemText = new TextBlock();
      AnalogPostListTabItemText.Text = Resource.Text(Resource.Key.Tab_Header_AnalogPostList);
      AnalogPostListTabItem.Header = AnalogPostListTabItemText;

      // Вкладка продления данных
      var ProlongActionTabItem = new TabItem();
      var ProlongActionTabItemText = new TextBlock();
      ProlongActionTabItemText.Text = Resource.Text(Resource.Key.Tab_Header_ProlongAction);
      ProlongActionTabItem.Header = ProlongActionTabItemText;

      // Добавляем вкладки в TabControl
      this.tcMain.Items.Add(ProlongActionTabItem);
      // The prolongation tab is added first and so has index 0. OnTabSelectionChanged depends on
      // this order to know which tab is active.
      this.tcMain.Items.Add(AnalogPostListTabItem);

      // Разметка окна списка постов аналогов
      var AnalogPostListGrid = new ConfiguredGrid(3, 3);
      // The 1:98:1 star rows and columns give a thin proportional margin around the analog grid,
      // which sits in the centre cell.
      AnalogPostListGrid.SetRowHeight(0, new GridLength(1, GridUnitType.Star));
      AnalogPostListGrid.SetRowHeight(1, new GridLength(98, GridUnitType.Star));
      AnalogPostListGrid.SetRowHeight(2, new GridLength(1, GridUnitType.Star));
      AnalogPostListGrid.SetColumnWidth(0, new GridLength(1, GridUnitType.Star));
      AnalogPostListGrid.SetColumnWidth(1, new GridLength(98, GridUnitType.Star));
      AnalogPostListGrid.SetColumnWidth(2, new GridLength(1, GridUnitType.Star));
      // ConfiguredGrid.Fill takes the column first and the row second, so the grid goes into
      // column 1, row 1.
      AnalogPostListGrid.Fill(this.dgAnalogPostList, 1, 1);

      // Добавление на вкладку список постов-аналогов
      AnalogPostListTabItem.Content = AnalogPostListGrid;

      // Рамка выбора целевого поста
      this.gbTargetPostSelector = new GroupBox();
      this.gbTargetPostSelector.Header = Resource.Text(Resource.Key.GroupBox_TargetPostSelector_Title);
      this.gbTargetPostSelector.Margin = new Thickness(5);
      this.gbTargetPostSelector.HorizontalAlignment = HorizontalAlignment.Stretch;
      this.gbTargetPostSelector.VerticalAlignment = VerticalAlignment.Top;
      this.gbTargetPostSelector.Content = this.cbTargetPostSelector;
      this.btnConditions.Click += this.btnConditionsOnClick;

      // Разметка левого окна
      var LeftSideGrid = new ConfiguredGrid(1, 4);
      // This is one auto-sized column with four auto rows. Target selector, statistics and
      // conditions button fill the first three rows, and the fourth stays empty.
      LeftSideGrid.SetColumnWidth(0, GridLength.Auto);
      LeftSideGrid.SetRowHeight(0, GridLength.Auto);
      LeftSideGrid.SetRowHeight(1, GridLength.Auto);
      LeftSideGrid.SetRowHeight(2, GridLength.Auto);
      LeftSideGrid.SetRowHeight(3, GridLength.Auto);
      // The combobox sits inside the group box, so the group box is what goes into the layout.
      LeftSideGrid.Fill(this.gbTargetPostSelector, 0, 0);
      LeftSideGrid.Fill(this.dgStatistic, 0, 1);
      LeftSideGrid.Fill(this.btnConditions, 0, 2);

      // Разметка правого окна
      var RightSideGrid = new ConfiguredGrid(1, 3);
      RightSideGrid.SetColumnWidth(0, GridLength.Auto);
      // The prolongation grid is placed in the middle star row, between two thin star margins.
      RightSideGrid.SetRowHeight(0, new GridLength(1, GridUnitType.Star));
      RightSideGrid.SetRowHeight(1, new GridLength(98, GridUnitType.Star));
      RightSideGrid.SetRowHeight(2, new GridLength(1, GridUnitType.Star));
      RightSideGrid.Fill(this.dgProlongDataAction, 0, 1);

      // The close button carries its own close result. Clicking it still goes through
      // btnCancelOnClick, which sets the results and closes the window.
      this.btnClose.Click += this.btnCancelOnClick;
      this.btnSaveProlongedValues.Click += this.btnSaveProlongedValuesOnClick;

      // Two columns and three rows: the left panel and the prolongation grid sit side by side in
      // the middle row.
      var ProlongActionGrid = new ConfiguredGrid(2, 3);
      ProlongActionGrid.SetColumnWidth(0, GridLength.Auto);
      ProlongActionGrid.SetColumnWidth(1, GridLength.Auto);
      ProlongActionGrid.SetRowHeight(0, GridLength.Auto);
      ProlongActionGrid.SetRowHeight(0, new GridLength(1, GridUnitType.Star));
      ProlongActionGrid.SetRowHeight(1, new GridLength(98, GridUnitType.Star));
      ProlongActionGrid.SetRowHeight(2, new GridLength(1, GridUnitType.Star));
      // The left panel goes into column 0 and the right panel into column 1, both in the middle
      // star row.
      ProlongActionGrid.Fill(LeftSideGrid, 0, 1);
      ProlongActionGrid.Fill(RightSideGrid, 1, 1);

      ProlongActionTabItem.Content = ProlongActionGrid;
      
      // Кнопки окна
      var ButtonsPanel = new HorizontalPanel(2);
      // Save comes first and close second. Both are disabled while the analog tab is shown.
      ButtonsPanel.Fill(this.btnSaveProlongedValues, 0);
      ButtonsPanel.Fill(this.btnClose, 1);

      // Разметка окна
      var MainGrid = new ConfiguredGrid(1, 2);
      // The tabs take all the star height and the button row only its auto height below them.
      MainGrid.HorizontalAlignment = HorizontalAlignment.Center;
      MainGrid.SetColumnWidth(0, GridLength.Auto);
      MainGrid.SetRowHeight(0, new GridLength(100, GridUnitType.Star));
      MainGrid.SetRowHeight(1, GridLength.Auto);
      MainGrid.Fill(this.tcMain, 0, 0);
      MainGrid.Fill(ButtonsPanel, 0, 1);
      
      // Обрезание диалога, если главное окно -- не полноэкранное, а диалог больше по высоте, чем главное окно
      var m = Application.Current.MainWindow;
      // The main window can be absent, for example while no window is set as main. In that case no
      // height limit is applied.
      if (m != null)
      {
        var height = m.ActualHeight;
        if (!double.IsNaN(height))
        {
          // The dialog's height is capped at the main window's current actual height, so a tall
          // table scrolls instead of growing past the main window.
          this.MaxHeight = height;
        }
      }

      // Устанавливаем контент окна
      this.Content = MainGrid;
      // OnLoaded fixes the minimum size once the first layout pass has produced actual sizes.
      this.Loaded += OnLoaded;
    }

    /// <summary>
    /// Формирование колонок датагрида продления данных
    /// </summary>
    public void ConstructProlongDataActionDataGrid(string DataGridHeader)
    {
      // Each column's binding path must equal a property name of the row view model.
      // OnProlongDataActionBeginningEdit recognizes the clickable columns by comparing
      // SortMemberPath with nameof of those properties.
      var Columns = new List<DataGridColumn>();
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_Year), "Year", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, true));
      // The analog code column is one of the two built with false as the last argument. It is one
      // of the cells that OnProlongDataActionBeginningEdit handles.
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_AnalogPostCode), "AnalogPostCode", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, false));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_AnalogPostValue), "AnalogValue", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_TargetPostValue), "TargetValue", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      // The prolong checkbox column is the other column built with false as the last argument. Its
      // clicks toggle ProlongSelected through the BeginningEdit handler.
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.CheckBox, Resource.Text(Resource.Key.DataGrid_Title_ProlongSelected), "ProlongSelected", DataGridLength.Auto, MIN_COLUMN_WIDTH, false));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_ProlongedValue), "ProlongedValue", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_Error), "ErrorAbs", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      // The error-percent column also binds its foreground to a colour property of the row, so the
      // colour comes from the row view model.
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_ErrorPercent), "ErrorPercent", "CellColorErrorPercentForeground", string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      foreach (var Column in Columns)
      {
        this.dgProlongDataAction.Columns.Add(Column);
      }

      // Привязка к таблице продления данных
      var ItemsSourceBinding = new Binding("ProlongActionDataTable");
      ItemsSourceBinding.Mode = BindingMode.TwoWay;
      // The path resolves against the window's DataContext, so the grid shows whatever collection
      // the context currently holds under that name.
      this.dgProlongDataAction.SetBinding(ItemsControl.ItemsSourceProperty, ItemsSourceBinding);
    }

    /// <summary>
    /// Формирование колонок датагрида статистики
    /// </summary>
    public void ConstructStatisticDataGrid()
    {
      // Two text columns, one for the name and one for the value, for the rows built in
      // FillStatisticDataGrid.
      var Columns = new List<DataGridColumn>();
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_PropertyName), "PropertyName", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_SimpleValue), "SimpleValue", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      foreach (var Column in Columns)
      {
        this.dgStatistic.Columns.Add(Column);
      }

      // Привязка к таблице статистики
      var ItemsSourceBinding = new Binding("StatisticDataTable");
      ItemsSourceBinding.Mode = BindingMode.TwoWay;
      // Binds to the statistics collection. FillStatisticDataGrid creates a new instance of it on
      // every run.
      this.dgStatistic.SetBinding(ItemsControl.ItemsSourceProperty, ItemsSourceBinding);
    }

    /// <summary>
    /// Формирование колонок датагрида списка постов-аналогов
    /// </summary>
    public void ConstructAnalogPostDataGrid()
    {
      var Columns = new List<DataGridColumn>();
      // The inclusion checkbox column binds to Selected. OnAnalogPostListBeginningEdit matches it
      // through this path.
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.CheckBox, Resource.Text(Resource.Key.DataGrid_Title_Selected), "Selected", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, false));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_PostCode), "Code", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_PostName), "PostName", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_Title_DrainageArea), "DrainageArea", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_PropertyName_R), "R", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_PropertyName_CommonObservationPeriod), "CommonObservationPeriod", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_PropertyName_ExtraPeriod), "ExtraPeriod", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      Columns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text(Resource.Key.DataGrid_PropertyName_RegressionEquation), "RegressionEquation", string.Empty, string.Empty, string.Empty, "FontWeight", DataGridLength.Auto, MIN_COLUMN_WIDTH, true));
      foreach (var Column in Columns)
      {
        this.dgAnalogPostList.Columns.Add(Column);
      }

      // Привязка к списку постов-аналогов
      var ItemsSourceBinding = new Binding("AnalogPostList");
      ItemsSourceBinding.Mode = BindingMode.TwoWay;
      // Binds to the list the constructor builds once and FillProlongActionDataGrid later updates
      // entry by entry.
      this.dgAnalogPostList.SetBinding(ItemsControl.ItemsSourceProperty, ItemsSourceBinding);
    }

    /// <summary>
    /// Кнопка "Условия подбора постов-аналогов"
    /// </summary>
    private void btnConditionsOnClick(object sender, RoutedEventArgs e)
    {
      // The settings dialog opens pre-filled with the three thresholds this dialog currently uses.
      var Dialog = new Dialog_HydroDataBaseSettings(string.Empty, this.MinR, this.MinCommonPeriod, this.MaxRelativeError);
      Dialog.ShowDialog();
      if (Dialog.CloseResult == DialogCloseResult.OK)
      {
        // On OK the new limits go into the database instance first, so that they persist beyond
        // this dialog.
        this.HydroDataBase.HydroDataBaseInstance.MinR = Dialog.GetMinR.Value;
        this.HydroDataBase.HydroDataBaseInstance.MinCommonPeriod = Dialog.GetMinCommonPeriod.Value;
        this.HydroDataBase.HydroDataBaseInstance.MaxRelativeError = Dialog.GetMaxRelativeError.Value;
        // CheckUpSettings runs before the values are read back, so this dialog adopts whatever the
        // database instance holds after the check rather than the raw dialog input.
        this.HydroDataBase.HydroDataBaseInstance.CheckUpSettings();
        this.MinR = this.HydroDataBase.HydroDataBaseInstance.MinR;
        this.MinCommonPeriod = this.HydroDataBase.HydroDataBaseInstance.MinCommonPeriod;
        this.MaxRelativeError = this.HydroDataBase.HydroDataBaseInstance.MaxRelativeError;
        // A full rebuild is needed because the thresholds decide which analogs stay selected and
        // which comparators exist.
        this.FillProlongActionDataGrid();
      }
    }

    /// <summary>
    /// Смена вкладки: включение или отключение кнопок и обновление таблицы продления
    /// </summary>
    private void OnTabSelectionChanged(Object sender, SelectionChangedEventArgs args)
    {
      // SelectionChanged is a routed event that also bubbles up from the grids and the combobox
      // inside the tabs. Only events whose source is the TabControl itself are handled here.
      var tb = args.Source as TabControl;
      if (tb != null)
      {
        // The first automatic tab selection removes nothing, so it is skipped. Only real tab
        // switches run the code below.
        if (args.RemovedItems.Count > 0)
        {
          // Index 0 is the prolongation tab. Coming back to it re-enables the buttons and rebuilds
          // the table with the analog choices made on the other tab.
          if (tb.SelectedIndex == 0)
          {
            this.btnClose.IsEnabled = true;
            this.btnSaveProlongedValues.IsEnabled = true;

            this.FillProlongActionDataGrid();
          }
          else
          {
            // Saving and closing are blocked while the analog list is shown, so the table cannot
            // be saved before it is rebuilt from the new selection.
            this.btnClose.IsEnabled = false;
            this.btnSaveProlongedValues.IsEnabled = false;
          }
        }
      }
    }

    /// <summary>
    /// Handles clicks in the analog list. For the inclusion column it enforces, in this order: not
    /// the target post, a correlation exists, R is at least MinR, the common period is at least
    /// MinCommonPeriod, and there is at least one extra year. Only then is the flag toggled. For
    /// example, with MinR 0.7 a post with R 0.65 gets the low-correlation warning and stays
    /// unchanged.
    /// </summary>
    private void OnAnalogPostListBeginningEdit(Object sender, DataGridBeginningEditEventArgs args)
    {
      // A call that arrives while the flag is set does nothing. The flag is held for the whole
      // handler, including while modal message boxes are open.
      if (!this.AnalogPostListEditProcessing)
      {
        this.AnalogPostListEditProcessing = true;
        // Inside this handler, Context means the clicked row, while this.Context is the dialog's
        // data context.
        if (args.Row.DataContext is ProlongDataActionAnalogPostListViewModel)
        {
          var Context = args.Row.DataContext as ProlongDataActionAnalogPostListViewModel;
          if (Context != null)
          {
            // Only the inclusion column is handled. Edits in other columns are not cancelled here.
            if (args.Column.SortMemberPath == nameof(Context.Selected))
            {
              // The target post can never be its own analog. FillProlongActionDataGrid also clears
              // its flag on every rebuild.
              if (Context.Id == this.TargetPostId)
              {
                var dialog = new MessageDLG(Resource.Text(Resource.Key.Message_PostIsTargetPost), Common.Resource.Text(Common.Resource.Key.Title_Warning), Common.Resource.Text(Common.Resource.Key.Button_OK));
                dialog.ShowDialog();
                args.Cancel = true;
              }
              else if (double.IsNaN(Context.GetR))
              {
                // A NaN correlation is reported as no common observation period.
                // FillProlongActionDataGrid clears R for comparators that are not valid.
                var dialog = new MessageDLG(Resource.Text(Resource.Key.Message_NoCommonObservationPeriod), Common.Resource.Text(Common.Resource.Key.Title_Warning), Common.Resource.Text(Common.Resource.Key.Button_OK));
                dialog.ShowDialog();
                args.Cancel = true;
              }
              else if (Context.GetR < this.MinR)
              {
                var dialog = new MessageDLG(Resource.Text(Resource.Key.Message_CorrelationCoefficientIsTooLow), Common.Resource.Text(Common.Resource.Key.Title_Warning), Common.Resource.Text(Common.Resource.Key.Button_OK));
                dialog.ShowDialog();
                args.Cancel = true;
              }
              else if (Context.CommonObservationPeriod < this.MinCommonPeriod)
              {
                // The common period is compared against the current MinCommonPeriod, which may
                // have changed since the list was last rebuilt.
                var dialog = new MessageDLG(Resource.Text(Resource.Key.Message_CommonObservationPeriodIsTooShort), Common.Resource.Text(Common.Resource.Key.Title_Warning), Common.Resource.Text(Common.Resource.Key.Button_OK));
                dialog.ShowDialog();
                args.Cancel = true;
              }
              else if (Context.ExtraPeriod < 1)
              {
                // An analog with no years beyond the target's own data would add nothing to the
                // prolongation, so it is refused.
                var dialog = new MessageDLG(Resource.Text(Resource.Key.Message_NoExtraPeriod), Common.Resource.Text(Common.Resource.Key.Title_Warning), Common.Resource.Text(Common.Resource.Key.Button_OK));
                dialog.ShowDialog();
                args.Cancel = true;
              }
              else
              {
                // The flag is toggled directly on the row model. The cancelled edit keeps the
                // checkbox from entering edit mode and applying its own change as well.
                if (Context.Selected)
                {
                  Context.Selected = false;
                }
                else
                {
                  Context.Selected = true;
                }
                // The change takes effect in the prolongation table only when the user returns to
                // that tab, which triggers a rebuild.
                args.Cancel = true;
              }
            }
          }
        }
        // The flag is reset only inside the guarded block, so a nested call cannot clear it early.
        this.AnalogPostListEditProcessing = false;
      }
    }

    /// <summary>
    /// Обработка начала редактирования ячеек таблицы продления данных
    /// </summary>
    private void OnProlongDataActionBeginningEdit(Object sender, DataGridBeginningEditEventArgs args)
    {
      // Same guard as for the analog list: a call that comes in while this one runs is ignored.
      if (!this.ProlongDataActionEditProcessing)
      {
        this.ProlongDataActionEditProcessing = true;
        if (args.Row.DataContext is ProlongDataActionViewModel)
        {
          var Context = args.Row.DataContext as ProlongDataActionViewModel;
          if (Context != null)
          {
            var SortMemberPath = args.Column.SortMemberPath;
            // Toggling prolongation only makes sense for a year with an analog value and no
            // measured value. Every other click is cancelled without any effect.
            if (SortMemberPath == nameof(Context.ProlongSelected))
            {
              if (double.IsNaN(Context.GetAnalogValue) || (!double.IsNaN(Context.GetTargetValue)))
              {
                args.Cancel = true;
              }
              else
              {
                // The toggle is applied to the row model directly, and the edit is cancelled so
                // that the checkbox cell does not change the value a second time.
                if (Context.ProlongSelected)
                {
                  Context.ProlongSelected = false;
                }
                else
                {
                  Context.ProlongSelected = true;
                }
                // All rows are recalculated, not just this one, and the statistics are refreshed
                // as part of that recalculation.
                args.Cancel = true;

                // Перерасчёт коэффициентов всех регрессионных уравнений
                this.CalcRegressionEquation();
              }
            }
            else if (SortMemberPath == nameof(Context.AnalogPostCode))
            {
              // An analog can be chosen only for years without a measured value. For measured
              // years the click is cancelled.
              if (double.IsNaN(Context.GetTargetValue))
              {
                // Collects the selected analog posts that give a regression estimate for this
                // row's year. The choice dialog then offers only analogs that can actually produce
                // a value.
                var AnalogPostsList = new List<HydroPost>();
                foreach (var AnalogPostData in this.Context.AnalogPostList)
                {
                  if (AnalogPostData.Selected)
                  {
                    // Посчитаем регрессионные уравнения -- для того, чтобы немного почистить список постов-аналогов
                    var Equation = double.NaN;
                    // Comparators exist only for analogs that were still selected at the last
                    // rebuild. A post that was selected later has none, so its Equation stays NaN
                    // and it is left out.
                    foreach (var Comparator in this.Context.Comparators)
                    {
                      if (Comparator.Id == AnalogPostData.Id)
                      {
                        // The row's year is passed to the regression. A NaN result means this
                        // analog has no estimate for that year.
                        Equation = Comparator.Comparator.RegressionEquation(Context.Year, true);
                      }
                    }
                    if (!double.IsNaN(Equation))
                    {
                      var AnalogPost = new HydroPost(AnalogPostData.Id);
                      AnalogPost.Code = AnalogPostData.Code;
                      AnalogPost.PostName = AnalogPostData.PostName;
                      AnalogPostsList.Add(AnalogPost);
                    }
                  }
                }

                // The starting width of 5 plus the rendered widths of the code and name columns in
                // the analog grid gives the minimum width of the choice list. For example, 60 and
                // 240 give 305.
                var MinPostsListWidth = 5.0;
                foreach (var Column in this.dgAnalogPostList.Columns)
                {
                  if (Column.Header is TextBlock)
                  {
                    var tb = (TextBlock)Column.Header;
                    // Columns are recognized by comparing their header text with the localized
                    // titles, so only headers that are TextBlocks are counted.
                    if ((tb.Text == Resource.Text(Resource.Key.DataGrid_Title_PostCode)) || (tb.Text == Resource.Text(Resource.Key.DataGrid_Title_PostName)))
                    {
                      if (!double.IsNaN(Column.ActualWidth))
                      {
                        MinPostsListWidth += Column.ActualWidth;
                      }
                    }
                  }
                }

                // Открываем Dialog_SelectAnalogPost, показываем и передаём обработку его результатов
                var AnalogPostId = Guid.Empty;
                // In automatic mode Guid.Empty is passed, so the choice dialog does not pre-select
                // a specific post.
                if (!Context.AutoAnalogPostDetect)
                {
                  AnalogPostId = Context.AnalogPostId;
                }
                // The choice dialog receives the filtered analog posts, the current manual choice
                // and the computed width.
                var Dialog = new Dialog_SelectAnalogPost(AnalogPostsList, AnalogPostId, MinPostsListWidth);
                Dialog.ShowDialog();
                // Only OK changes the row. Any other result just cancels the edit.
                if (Dialog.CloseResult == DialogCloseResult.OK)
                {
                  var id = Dialog.GetSelectedPostId;
                  // Guid.Empty coming back from the choice dialog switches the row to automatic
                  // analog selection, and any other id fixes that post as the analog.
                  if (id == Guid.Empty)
                  {
                    // Пустой id является признаком того, что выбран пункт "Подбирать автоматически"
                    Context.AutoAnalogPostDetect = true;
                  }
                  else
                  {
                    Context.AutoAnalogPostDetect = false;
                    Context.AnalogPostId = id;
                  }
                  // Перерасчёт коэффициентов уравнения регрессии
                  this.CalcRegressionEquation();

                  // Every path cancels the edit, so the analog code cell is never edited as text.
                  // It changes only through the choice dialog.
                  args.Cancel = true;
                }
                else
                {
                  args.Cancel = true;
                }
              }
              else
              {
                // Measured years keep their measured value, and choosing an analog for them is
                // refused without a message.
                args.Cancel = true;
              }
            }
          }
        }
        // The reset happens after every branch, including those that showed modal dialogs.
        this.ProlongDataActionEditProcessing = false;
      }
    }

    /// <summary>
    /// Fills the analog and prolongation columns of every row from the current comparators. A row
    /// in automatic mode takes the first comparator in sorted order that meets R, common-period and
    /// relative-error limits. If none meets the error limit, it keeps the first one that meets the
    /// other two. A row with a fixed analog uses only that post's comparator and skips the error
    /// limit.
    /// </summary>
    private void CalcRegressionEquation()
    {
      // Надо посчитать регрессионное уравнение
      this.Context.Comparators.Sort();
      // Sort followed by Reverse puts the comparators in descending order of their own comparison,
      // so the automatic search tries the greatest ones first.
      this.Context.Comparators.Reverse();
      // The rows are updated in place, so the bound grid sees property changes rather than a new
      // collection.
      foreach (var ProlongData in this.Context.ProlongActionDataTable)
      {
        if (double.IsNaN(ProlongData.GetTargetValue)) // Если есть измеренное значение - оно "первее" и записывать отдельно аналог и продлённое значение нету смысла
        {
          // Проверка, включен ли флаг автоматического подбора поста-аналога
          if (ProlongData.AutoAnalogPostDetect)
          {
            // Text fields are cleared before the search, so a row that finds no analog shows empty
            // cells. The stored AnalogPostId is left untouched in this branch.
            ProlongData.AnalogPostCode = string.Empty;
            ProlongData.AnalogValue = string.Empty;
            ProlongData.ProlongedValue = string.Empty;
            ProlongData.ErrorAbs = string.Empty;
            ProlongData.ErrorPercent = string.Empty;
            // The flag records that a fallback analog has already been written. Later comparators
            // that fail the error limit must not overwrite it.
            var CalcsMade = false;
            foreach (var Comparator in this.Context.Comparators)
            {
              // A comparator must be valid, give an estimate for this year, and meet both MinR and
              // MinCommonPeriod. Only then is its relative error considered.
              if (Comparator.Comparator.IsValid)
              {
                // This is the estimate for the target post in this year, taken from the regression
                // on the analog.
                var Equation = Comparator.Comparator.RegressionEquation(ProlongData.Year, true);
                if (!double.IsNaN(Equation) && (Comparator.Comparator.R >= this.MinR) && (Comparator.Comparator.CommonPeriodCount >= this.MinCommonPeriod))
                {
                  // The relative error is the regression's Sigma_e as a percentage of the
                  // estimate. For example, Sigma_e 12 and an estimate of 80 give 15, which is
                  // accepted when MaxRelativeError is 50.
                  var RelativeError = (Comparator.Comparator.Sigma_e * 100) / Equation;
                  var AnalogByYear = Comparator.Comparator.GetAnalogValue(ProlongData.Year);
                  // An acceptable error ends the search with this comparator and overwrites any
                  // fallback written earlier in the loop.
                  if (RelativeError < this.MaxRelativeError)
                  {
                    CalcsMade = true;
                    // если ещё нету аналога - заполняем строки, если есть, но он заведомо худший - расчитываем и не записываем ничего
                    ProlongData.AnalogPostCode = Comparator.Code;
                    ProlongData.AnalogPostId = Comparator.Id;
                    ProlongData.AnalogValue = Strings.GetStringFromDouble(AnalogByYear, Evaluations.GetDesiredTolerance(AnalogByYear, Resource.DesiredCapacity));
                    // If the row is not marked for prolongation, only the analog code and value
                    // are shown, and the prolonged value and error cells stay empty.
                    if (!ProlongData.ProlongSelected)
                    {
                      break;
                    }
                    ProlongData.ProlongedValue = Strings.GetStringFromDouble(Equation, Evaluations.GetDesiredTolerance(Equation, Resource.DesiredCapacity));
                    ProlongData.ErrorAbs = Strings.GetStringFromDouble(Comparator.Comparator.Sigma_e, Evaluations.GetDesiredTolerance(Comparator.Comparator.Sigma_e, Resource.DesiredCapacity));
                    ProlongData.ErrorPercent = Strings.GetStringFromDouble(RelativeError, Evaluations.GetDesiredTolerance(RelativeError, Resource.DesiredCapacity));
                    break;
                  }
                  // If the error is too large and no candidate has been written yet, this
                  // comparator becomes the fallback. The loop keeps looking for one that meets the
                  // error limit.
                  if (!CalcsMade)
                  {
                    CalcsMade = true;
                    ProlongData.AnalogPostCode = Comparator.Code;
                    ProlongData.AnalogPostId = Comparator.Id;
                    ProlongData.AnalogValue = Strings.GetStringFromDouble(AnalogByYear, Evaluations.GetDesiredTolerance(AnalogByYear, Resource.DesiredCapacity));
                    if (ProlongData.ProlongSelected)
                    {
                      ProlongData.ProlongedValue = Strings.GetStringFromDouble(Equation, Evaluations.GetDesiredTolerance(Equation, Resource.DesiredCapacity));
                      ProlongData.ErrorAbs = Strings.GetStringFromDouble(Comparator.Comparator.Sigma_e, Evaluations.GetDesiredTolerance(Comparator.Comparator.Sigma_e, Resource.DesiredCapacity));
                      ProlongData.ErrorPercent = Strings.GetStringFromDouble(RelativeError, Evaluations.GetDesiredTolerance(RelativeError, Resource.DesiredCapacity));
                    }
                  }
                }
              }
            }
            // If no comparator qualifies at all, the row cannot be prolonged, so its prolongation
            // mark is removed.
            if (!CalcsMade)
            {
              ProlongData.ProlongSelected = false;
            }
          }
          else
          {
            // Manual mode starts from empty cells as well. Only the comparator whose Id equals the
            // row's chosen analog is used.
            ProlongData.AnalogPostCode = string.Empty;
            ProlongData.AnalogValue = string.Empty;
            ProlongData.ProlongedValue = string.Empty;
            ProlongData.ErrorAbs = string.Empty;
            ProlongData.ErrorPercent = string.Empty;
            // Запись аналога в соотв параметры таблицы, если нету выбранного поста, или эта строка помечена как "пустая"
            var CalcsMade = false;
            // If the chosen analog was deselected, it has no comparator. The row then gets no
            // values and loses its prolongation mark below.
            foreach (var Comparator in this.Context.Comparators)
            {
              if (Comparator.Id == ProlongData.AnalogPostId)
              {
                if (Comparator.Comparator.IsValid)
                {
                  var Equation = Comparator.Comparator.RegressionEquation(ProlongData.Year, true);
                  // The fixed analog must still meet MinR and MinCommonPeriod. The relative-error
                  // limit is not applied in this branch.
                  if (!double.IsNaN(Equation) && (Comparator.Comparator.R >= this.MinR) && (Comparator.Comparator.CommonPeriodCount >= this.MinCommonPeriod))
                  {
                    CalcsMade = true;
                    var RelativeError = (Comparator.Comparator.Sigma_e * 100) / Equation;
                    var AnalogByYear = Comparator.Comparator.GetAnalogValue(ProlongData.Year);
                    // если ещё нету аналога - заполняем строки, если есть, но он заведомо худший - расчитываем и не записываем ничего
                    ProlongData.AnalogPostCode = Comparator.Code;
                    ProlongData.AnalogPostId = Comparator.Id;
                    ProlongData.AnalogValue = Strings.GetStringFromDouble(AnalogByYear, Evaluations.GetDesiredTolerance(AnalogByYear, Resource.DesiredCapacity));
                    // As in automatic mode, an unmarked row shows only the analog code and value.
                    if (!ProlongData.ProlongSelected)
                    {
                      break;
                    }
                    ProlongData.ProlongedValue = Strings.GetStringFromDouble(Equation, Evaluations.GetDesiredTolerance(Equation, Resource.DesiredCapacity));
                    ProlongData.ErrorAbs = Strings.GetStringFromDouble(Comparator.Comparator.Sigma_e, Evaluations.GetDesiredTolerance(Comparator.Comparator.Sigma_e, Resource.DesiredCapacity));
                    ProlongData.ErrorPercent = Strings.GetStringFromDouble(RelativeError, Evaluations.GetDesiredTolerance(RelativeError, Resource.DesiredCapacity));
                    break;
                  }
                }
              }
            }
            // An analog that is missing or no longer qualifies clears the prolongation mark, so
            // the row cannot be saved as prolonged.
            if (!CalcsMade)
            {
              ProlongData.ProlongSelected = false;
            }
          }
        }
        else
        {
          // A measured year never carries an analog or a prolonged value. Everything, including
          // the analog id and the bold marker, is reset.
          ProlongData.AnalogPostCode = string.Empty;
          ProlongData.AnalogPostId = Guid.Empty;
          ProlongData.AnalogValue = string.Empty;
          ProlongData.ErrorAbs = string.Empty;
          ProlongData.ErrorPercent = string.Empty;
          ProlongData.FontWeight = string.Empty;
          ProlongData.ProlongedValue = string.Empty;
          ProlongData.ProlongSelected = false;
        }
      }
      // Any recalculation marks the table as differing from what was last saved.
      this.IsProlongedValuesSavedIntoDataBase = false;
      // The statistics always follow the recalculation, so counts and averages match the rows as
      // they are now.
      this.FillStatisticDataGrid();
    }

    /// <summary>
    /// Обновление статистики в диалоге продления данных
    /// </summary>
    private void FillStatisticDataGrid()
    {
      // Продленные значения - выбрано столько значений - а рассчитан как среднее по всем из списка продлённых (выбранных и нет)
      // Измеренные значения - всего таких строк в таблице
      // Среднее за период наблюдений
      // Средняя по периоду продления

      var ItemNamesList = new StatisticViewModel();
      // Builds six rows in a fixed order: measured count, prolonged count, observed mean, mean of
      // observed plus prolonged values, Fisher coefficient and Student coefficient. Any value that
      // cannot be computed is shown as " - ".
      ItemNamesList.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_TargetValueCount);
      var ProlongedSelectedItemsList = new StatisticViewModel();
      ProlongedSelectedItemsList.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_ProlongedValueCount);
      var ObservedItemsAverage = new StatisticViewModel();
      ObservedItemsAverage.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_TargetObservedAverage);
      var ObservedAndProlongedItemsAverage = new StatisticViewModel();
      ObservedAndProlongedItemsAverage.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_TargetProlongedAverage);
      var FisherCoefficientValue = new StatisticViewModel();
      FisherCoefficientValue.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_FisherCoefficient);
      var StudentCoefficientValue = new StatisticViewModel();
      StudentCoefficientValue.PropertyName = Resource.Text(Resource.Key.DataGrid_PropertyName_StudentCoefficient);
      
      // Without a valid combobox index there is no target post, so every value is shown as " - ".
      if ((this.cbTargetPostSelector.SelectedIndex >= 0) && (this.cbTargetPostSelector.SelectedIndex < this.HydroDataBase.PostDataTable.Count))
      {
        // ProlongedCount counts rows marked for prolongation, and TargetCount counts rows with a
        // measured value.
        Int32 ProlongedCount = 0;
        Int32 TargetCount = 0;
        foreach (var Context in this.Context.ProlongActionDataTable)
        {
          if (Context.ProlongSelected)
          {
            ProlongedCount++;
          }
          if (!double.IsNaN(Context.GetTargetValue))
          {
            TargetCount++;
          }
        }
        ProlongedSelectedItemsList.SimpleValue = ProlongedCount.ToString();
        ItemNamesList.SimpleValue = TargetCount.ToString();

        // Расчёт статистических показателей
        var HydroDataLine = new HydroDataLine();
        // Builds a combined series: a row adds its measured value if it has one, otherwise its
        // prolonged value. Rows with neither are left out.
        foreach (var Context in this.Context.ProlongActionDataTable)
        {
          var DataYear = Context.Year;
          var Prolonged = Context.GetProlongedValue;
          var Target = Context.GetTargetValue;
          if (!double.IsNaN(Target))
          {
            HydroDataLine.Add(DataYear, Target);
          }
          else if (!double.IsNaN(Prolonged))
          {
            HydroDataLine.Add(DataYear, Prolonged);
          }
        }
        // Calc must run before IsValid, Average and the coefficients are read from the line.
        HydroDataLine.Calc();
        if (HydroDataLine.IsValid)
        {
          // DefaultDivide runs before the Fisher and Student coefficients are read, and both
          // coefficients are computed on the line in this state.
          HydroDataLine.DefaultDivide();
          var Average = HydroDataLine.Average;
          var FisherCoefficient = HydroDataLine.FisherCoefficient();
          var StudentCoefficient = HydroDataLine.StudentCoefficient();

          ObservedAndProlongedItemsAverage.SimpleValue = Strings.GetStringFromDouble(Average, Evaluations.GetDesiredTolerance(Average, Resource.DesiredCapacity));
          // A NaN coefficient is shown as " - " instead of a number.
          if (double.IsNaN(FisherCoefficient))
          {
            FisherCoefficientValue.SimpleValue = " - ";
          }
          else
          {
            FisherCoefficientValue.SimpleValue = Strings.GetStringFromDouble(FisherCoefficient, Evaluations.GetDesiredTolerance(FisherCoefficient, Resource.DesiredCapacity));
          }
          if (double.IsNaN(StudentCoefficient))
          {
            StudentCoefficientValue.SimpleValue = " - ";
          }
          else
          {
            StudentCoefficientValue.SimpleValue = Strings.GetStringFromDouble(StudentCoefficient, Evaluations.GetDesiredTolerance(StudentCoefficient, Resource.DesiredCapacity));
          }
        }
        else
        {
          // If the combined series is not valid, the mean and both coefficients are shown as " -
          // ".
          ObservedAndProlongedItemsAverage.SimpleValue = " - ";
          FisherCoefficientValue.SimpleValue = " - ";
          StudentCoefficientValue.SimpleValue = " - ";
        }
      }
      else
      {
        ItemNamesList.SimpleValue = " - ";
        ProlongedSelectedItemsList.SimpleValue = " - ";
        ObservedAndProlongedItemsAverage.SimpleValue = " - ";
        FisherCoefficientValue.SimpleValue = " - ";
        StudentCoefficientValue.SimpleValue = " - ";
      }
      // The observed mean is computed separately and uses only measured values.
      if ((this.cbTargetPostSelector.SelectedIndex >= 0) && (this.cbTargetPostSelector.SelectedIndex < this.HydroDataBase.PostDataTable.Count))
      {
        // Среднее за период наблюдений
        Int32 TargetCount = 0;
        // The sum and count cover only rows with a non-NaN measured value.
        Double TargetSum = 0;
        foreach (var Context in this.Context.ProlongActionDataTable)
        {
          var TargetValue = Context.GetTargetValue;
          if (!double.IsNaN(TargetValue))
          {
            TargetSum += TargetValue;
            TargetCount++;
          }
        }
        if (TargetCount > 0)
        {
          // This is a plain arithmetic mean. For example, measured values 10, 20 and 30 give 20.
          var value = TargetSum / TargetCount;
          ObservedItemsAverage.SimpleValue = Strings.GetStringFromDouble(value, Evaluations.GetDesiredTolerance(value, Resource.DesiredCapacity));
        }
        else
        {
          ObservedItemsAverage.SimpleValue = " - ";
        }
      }
      else
      {
        // With no valid target selection, the observed mean is also shown as " - ".
        ObservedItemsAverage.SimpleValue = " - ";
      }
      

      // Заносим информацию в соответствующую таблицу
      this.Context.StatisticDataTable = new ObservableCollection<StatisticViewModel>();
      // The order of these Adds is the order of the rows in the statistics grid.
      this.Context.StatisticDataTable.Add(ItemNamesList);
      this.Context.StatisticDataTable.Add(ProlongedSelectedItemsList);
      this.Context.StatisticDataTable.Add(ObservedItemsAverage);

      this.Context.StatisticDataTable.Add(ObservedAndProlongedItemsAverage);
      this.Context.StatisticDataTable.Add(FisherCoefficientValue);
      this.Context.StatisticDataTable.Add(StudentCoefficientValue);
    }

    /// <summary>
    /// Rebuilds everything that depends on the target post, the data type and the thresholds. It
    /// updates each analog-list entry's statistics and flag, creates one comparator per analog that
    /// is still selected, creates one row per year from the earliest to the latest year of the
    /// target and the selected analogs, and then runs CalcRegressionEquation.
    /// </summary>
    private void FillProlongActionDataGrid()
    {
      // New collections are created on every call. If there is no valid target, the grid ends up
      // empty and CalcRegressionEquation only refreshes the statistics.
      this.Context.ProlongActionDataTable = new ObservableCollection<ProlongDataActionViewModel>();
      this.Context.Comparators = new List<AnalogPostComparator>();

      // The combobox index is used as an index into PostDataTable, which relies on both lists
      // keeping the same order.
      if ((this.cbTargetPostSelector.SelectedIndex >= 0) && (this.cbTargetPostSelector.SelectedIndex < this.HydroDataBase.PostDataTable.Count))
      {
        // Without a loaded database instance, nothing is built and the tables stay empty.
        if (this.HydroDataBase.HydroDataBaseInstance != null)
        {
          // The target follows the combobox, so changing the selected post changes which post is
          // prolonged and saved.
          this.TargetPostId = this.HydroDataBase.PostDataTable[this.cbTargetPostSelector.SelectedIndex].Id;

          // Сделаем для целевого поста надпись жирным шрифтом
          foreach (var PostData in this.Context.AnalogPostList)
          {
            PostData.FontWeight = string.Empty; // обнуляем всё, что было жирным

            // The target is shown in bold and cleared from the analogs. Because of this, its
            // comparison with itself never becomes a comparator below.
            if (PostData.Id == this.TargetPostId)
            {
              PostData.Selected = false;
              PostData.FontWeight = "Bold";
            }
          }

          // выбираем продлеваемый посту = по нему расчитывать регрессию и по нему заполнять таблицу        
          var min_year = 3000;
          // If no post in the instance has the target Id, this empty post stays as the source of
          // the target data.
          var SelectedPostDataTableItem = new HydroPost();
          // The lookup keeps the last post whose Id matches the target.
          foreach (var HydroPost in this.HydroDataBase.HydroDataBaseInstance.Posts)
          {
            if (HydroPost.GetId == this.TargetPostId)
            {
              SelectedPostDataTableItem = HydroPost;
            }
          }

          // Продлеваемый пост
          this.TargetHydroDataLine = SelectedPostDataTableItem.GetSpecifiedHydroDataLine(this.SelectedHydroDataTypeIndex);
          // The initial 3000 is replaced here by the target's first year. The year range starts as
          // the target's own span of data.
          min_year = this.TargetHydroDataLine.StartYear; // Первый год
          var max_year = this.TargetHydroDataLine.EndYear; // Последний год

          // ищем, где начало всех данных во всех постах
          var first_common_data_year = min_year; // Первый год с данными
          // The range is widened below by every selected analog's data span. For example, a target
          // with data from 1960 to 1990 and an analog with data from 1950 to 2000 give rows for
          // 1950 to 2000, which is 51 rows.
          var last_common_data_year = max_year; // Последний год с данными
          var analogPost = new HydroPost();
          // A comparator is built against every post in the instance, including the target itself.
          // Only posts whose list entry stays selected are kept.
          foreach (var HydroPost in this.HydroDataBase.HydroDataBaseInstance.Posts)
          {
            analogPost = HydroPost;
            var post = analogPost.GetSpecifiedHydroDataLine(this.SelectedHydroDataTypeIndex);
            // The comparator receives the current MinR and MinCommonPeriod along with the two data
            // lines.
            var comparator = new HydroDataLineComparator(this.TargetHydroDataLine, post, true, this.MinR, this.MinCommonPeriod);
            foreach (var analogPostListData in this.Context.AnalogPostList)
            {
              // The comparator's results are written into the analog-list entry with the same Id,
              // so the analog tab shows R, the periods and the equation for every post.
              if (analogPostListData.Id == analogPost.GetId)
              {
                // A valid comparator fills the statistics. Then each failed threshold, an R below
                // MinR, a common period below MinCommonPeriod or no extra years, clears the
                // inclusion flag, using the same rules the analog tab enforces on click.
                if (comparator.IsValid)
                {
                  analogPostListData.R = Strings.GetStringFromDouble(comparator.R, Evaluations.GetDesiredTolerance(comparator.R, Resource.DesiredCapacity));
                  analogPostListData.CommonObservationPeriod = comparator.CommonPeriodCount;
                  analogPostListData.ExtraPeriod = comparator.ExtraPeriodCount;
                  analogPostListData.SetRegressionEquation(comparator.a, comparator.b);
                  if (comparator.R < this.MinR)
                  {
                    analogPostListData.Selected = false;
                  }
                  if (comparator.CommonPeriodCount < this.MinCommonPeriod)
                  {
                    analogPostListData.Selected = false;
                  }
                  if (comparator.ExtraPeriodCount < 1)
                  {
                    analogPostListData.Selected = false;
                  }
                }
                else
                {
                  // An invalid comparison leaves R empty, resets the common period and the
                  // equation, and always deselects the post.
                  analogPostListData.R = string.Empty;
                  analogPostListData.CommonObservationPeriod = 0;
                  analogPostListData.SetRegressionEquation(double.NaN, double.NaN);
                  analogPostListData.Selected = false;
                }

                // Only analogs that survive the checks above extend the year range and become
                // comparators for CalcRegressionEquation.
                if (analogPostListData.Selected)
                {
                  // These are the first and last years of the analog's data for the selected type.
                  var start = post.StartYear; // Первый год у поста-аналога
                  var end = post.EndYear; // Последний год у поста-аналога

                  // определение "всего временного промежутка в выборках"
                  if (first_common_data_year > start)
                  {
                    first_common_data_year = start;
                  }
                  if (last_common_data_year < end)
                  {
                    last_common_data_year = end;
                  }

                  // The comparator keeps the analog's Id, code and name, so that rows can display
                  // the code and match a fixed analog choice by Id.
                  var AnalogPostComparatorViewModelAnalog = new AnalogPostComparator();
                  AnalogPostComparatorViewModelAnalog.Id = analogPostListData.Id;
                  AnalogPostComparatorViewModelAnalog.Code = analogPostListData.Code;
                  AnalogPostComparatorViewModelAnalog.PostName = analogPostListData.PostName;
                  AnalogPostComparatorViewModelAnalog.Comparator = comparator;

                  this.Context.Comparators.Add(AnalogPostComparatorViewModelAnalog);
                }
              }
            }
          }

          // One row is created for every year in the inclusive range, including years that have
          // data from neither the target nor any analog.
          for (var i = first_common_data_year; i <= last_common_data_year; i++)
          {
            // читаем данные по продлеваемому посту
            var tmpProlongActionDataTable = new ProlongDataActionViewModel(i, SelectedPostDataTableItem, this.SelectedHydroDataTypeIndex, this.MaxRelativeError);
            // Each row is built from the target post, the data type index and MaxRelativeError.
            // Earlier row objects are discarded.
            this.Context.ProlongActionDataTable.Add(tmpProlongActionDataTable);
          }
        }
      }

      // Rows start without analog values, and the recalculation fills them in from the comparators
      // just built.
      this.CalcRegressionEquation();
    }

    /// <summary>
    /// Any change of target post rebuilds the analog statistics, comparators, rows and statistics.
    /// </summary>
    private void PostSelectionChanged(Object sender, SelectionChangedEventArgs args)
    {
      this.FillProlongActionDataGrid();
    }

    private void OnLoaded(Object sender, RoutedEventArgs e)
    {
      // The first laid-out size becomes the minimum, so the window can be enlarged but not made
      // smaller than its initial layout.
      this.MinHeight = this.ActualHeight;
      this.MinWidth = this.ActualWidth;
    }

    /// <summary>
    /// Сохранение введённых значений в таблицу.
    /// Нажатие на кнопку "Сохранить введённые значения".
    /// </summary>
    private void btnSaveProlongedValuesOnClick(Object sender, RoutedEventArgs args)
    {
      // Saves every row of the current table into the target post's prolonged data for the
      // selected type. It first asks for confirmation if prolonged values for this type already
      // exist, and then reports how many rows were written.
      if (this.HydroDataBase.HydroDataBaseInstance != null)
      {
        // The extreme starting values are replaced by the first counted entry. They are shown only
        // when at least one existing value was found.
        var MinYear = Int32.MaxValue;
        var MaxYear = Int32.MinValue;
        Int32 SetBackedValuesCount = 0;

        String TargetPostHeader = string.Empty;

        // The target is looked up by Id in the database instance. Its code and name are kept for
        // the confirmation text.
        foreach (var PostData in this.HydroDataBase.HydroDataBaseInstance.Posts)
        {
          if (PostData.GetId == this.TargetPostId)
          {
            TargetPostHeader = PostData.Code + " | " + PostData.PostName;
            foreach (var Prolonged in PostData.ProlongedData)
            {
              // Only existing prolonged entries with a non-NaN value for the selected type count
              // as data that would be overwritten.
              if (!double.IsNaN(Prolonged.GetSpecifiedValue(this.SelectedHydroDataTypeIndex).Value))
              {
                SetBackedValuesCount++;
                if (Prolonged.Year < MinYear)
                {
                  MinYear = Prolonged.Year;
                }
                if (Prolonged.Year > MaxYear)
                {
                  MaxYear = Prolonged.Year;
                }
              }
            }
          }
        }

        // Подтверждение требуется только при перезаписи ранее продлённых данных
        var SaveConfirmed = true;
        // The question appears only when there is something to overwrite. It shows the post, the
        // year range and the count of existing values.
        if (SetBackedValuesCount > 0)
        {
          var qdialog = new QuestionDLG(Resource.Text(Resource.Key.Dialog_RewriteProlongedData_Content1) + TargetPostHeader +
            Resource.Text(Resource.Key.Dialog_RewriteProlongedData_Content2) + Resource.Text(Resource.Key.Dialog_RewriteProlongedData_Content3) + MinYear.ToString() +
            Resource.Text(Resource.Key.Dialog_RewriteProlongedData_Content4) +
            MaxYear.ToString() + Resource.Text(Resource.Key.Dialog_RewriteProlongedData_Content5) + SetBackedValuesCount.ToString() + Resource.Text(Resource.Key.Dialog_RewriteProlongedData_Content6),
            Resource.Text(Resource.Key.Dialog_RewriteProlongedData_Title), false);
          qdialog.ShowDialog();
          // Any answer other than Yes cancels the save without a message.
          SaveConfirmed = qdialog.CloseResult == DialogCloseResult.Yes;
        }
        if (SaveConfirmed)
        {
          var SavedValues = 0;
          var FailedToSaveValues = 0;
          var InstanceDataTableIndex = -1;
          // The dialog's data type index is mapped to the storage index used by
          // HydroDataSerieProlonged.Set. Without a mapping, nothing is written, IsChanged stays
          // untouched, and the message reports zero saved.
          if (HydroDictionaries.HCD_DataTypeIndex.TryGetValue(this.SelectedHydroDataTypeIndex, out InstanceDataTableIndex))
          {
            foreach (var PostData in this.HydroDataBase.HydroDataBaseInstance.Posts)
            {
              if (PostData.GetId == this.TargetPostId)
              {
                // Every row in the table is written, not only the rows marked for prolongation.
                // For example, a table from 1950 to 2000 writes 51 years.
                foreach (var ProlongData in this.Context.ProlongActionDataTable)
                {
                  var ProlongedValue = double.NaN;
                  var ProlongedValueError = double.NaN;
                  if (double.IsNaN(ProlongData.GetTargetValue)) // Если в выбранном списке нет уже измеренных данных - нечего вписывать, пишем то, что нашли
                  {
                    // A row without a measured value writes its prolonged value and absolute
                    // error. If it was not prolonged, both are NaN and replace any stored value
                    // for that year.
                    ProlongedValue = ProlongData.GetProlongedValue;
                    ProlongedValueError = ProlongData.GetErrorAbs;
                  }
                  else
                  {
                    // A measured value is copied into the prolonged data with an error of 0.
                    ProlongedValue = ProlongData.GetTargetValue;
                    ProlongedValueError = 0;
                  }
                  // An existing entry for the same year is updated in place. Otherwise a new entry
                  // is added, so each year appears at most once per save.
                  var NewValueFlag = false;
                  // The search stops at the first entry for the year, so if several entries share
                  // a year only the first is updated.
                  foreach (var ProlongedData in PostData.ProlongedData)
                  {
                    if (ProlongedData.Year == ProlongData.Year)
                    {
                      ProlongedData.Set(InstanceDataTableIndex, ProlongedValue, ProlongedValueError);
                      NewValueFlag = true;
                      break;
                    }
                  }
                  // A year with no stored entry gets a new one. This is how saving extends the
                  // stored range to all table years.
                  if (!NewValueFlag)
                  {
                    var ProlongedData = new HydroDataSerieProlonged(ProlongData.Year);
                    ProlongedData.Set(InstanceDataTableIndex, ProlongedValue, ProlongedValueError);
                    PostData.ProlongedData.Add(ProlongedData);
                    NewValueFlag = true;
                  }
                  if (NewValueFlag)
                  {
                    SavedValues++;
                  }
                  else
                  {
                    FailedToSaveValues++;
                  }
                }
              }
            }

            // Marks the database as modified after writing.
            this.HydroDataBase.IsChanged = true;
          }

          // The message always reports the saved count and adds the failed count only when it is
          // above zero.
          String ErrorString = Resource.Text(Resource.Key.Message_ProlongedValueSavedCount) + SavedValues.ToString();
          String SuccessString = string.Empty;
          if (FailedToSaveValues > 0)
          {
            SuccessString = Resource.Text(Resource.Key.Message_ProlongedValueFailedCount) + FailedToSaveValues.ToString();
            ErrorString = ErrorString + "\n" + SuccessString;
          }
          else
          {
            // The saved flag is set only when no row failed. Any later recalculation clears it
            // again.
            IsProlongedValuesSavedIntoDataBase = true;
          }
          // The summary is shown modally after the save and before control returns to the dialog.
          var dialog = new MessageDLG(ErrorString, Common.Resource.Text(Common.Resource.Key.Title_Information), Common.Resource.Text(Common.Resource.Key.Button_OK));
          dialog.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Кнопка закрытия диалога продлённых данных.
    /// </summary>
    private void btnCancelOnClick(Object sender, RoutedEventArgs args)
    {
      // Sets both the custom close result and DialogResult to false, so the caller sees this as a
      // close without confirmation, and then closes the window.
      this.CloseResult = Common.UIControls.DialogCloseResult.Close;
      this.DialogResult = false;
      this.Close();
    }
  }
}
