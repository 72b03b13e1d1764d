/*
 * Lets the user view and edit one year of daily runoff values in a grid of 31 rows, one per day,
 * with a text column for each month. The constructor unpacks a flat array laid out month by month,
 * index = month * 31 + day, into string cells of QDayViewModel rows, then builds the columns and
 * the OK and Cancel buttons. The grid is bound to that same row collection. After the dialog
 * closes, the caller reads GetQDay, which parses the cells back into a new array of the same
 * layout, with NaN wherever a cell does not give a number.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.UIControls;
using Zenravo.Common.StringHandle;
using Zenravo.HydroMaster.WPF.ViewModels;


namespace Zenravo.HydroMaster.WPF.Views
{
//*************************************************************************************************
//*************************************************************************************************
// Суточные данные объема стока
//*************************************************************************************************
//*************************************************************************************************
  public class Dialog_QDayDataGrid : WindowDLG
  {
    //=============================================================================================
    // Константы

    private const double  MIN_COLUMN_WIDTH    = 50;
    /// <summary>
    /// Given as the minimum width of all thirteen grid columns built in the constructor, the day
    /// column included.
    /// </summary>
    private const double  MIN_MONTH_COLUMN_WIDTH  = 60; // Минимальная ширина колонок месяцев таблицы данных

    //=============================================================================================
    // Поля

    private bool DataGridBeginningEditProcessing = false;   // Идентификатор произведения события BeginningEdit 


    //*************************************************************************************************
    // Свойства

    //====================================================================
    // Свойства для привязки грида с данными
    //====================================================================
    private ObservableCollection<QDayViewModel> QDayDataTable { get; set; }

    //====================================================================
    // Построение массива для Наблюденных данных стока расчетного года
    //====================================================================
    public double[] GetQDay 
    {
      // Builds a fresh array on every read from the current cell strings, so changes to the
      // returned array never reach the grid rows.
      get 
      {
        // Every month gets 31 slots whatever its real length: January is 0..30, February 31..61,
        // December 341..371, 372 slots in all.
        double[] rQDayValues = new double[31 * 12];
        // Pre-filling with NaN means any slot the loop below does not set, including a cell that
        // does not parse, comes back as missing instead of 0.
        for (int i = 0; i < rQDayValues.Length; i++)
        {
          rQDayValues[i] = Double.NaN;
        }
                            
        // With no table the result is all NaN.
        if (QDayDataTable != null)
        {
          // The row's position i in the collection is used as the day index, not its Day property.
          // The constructor adds rows in day order and nothing here adds or deletes rows, so
          // position i holds day i + 1. Sorting in the grid reorders its view, not this
          // collection.
          for (int i = 0; i < QDayDataTable.Count; i++)
          {
            QDayViewModel tValueRow = QDayDataTable[i];
            
            // 01
            LogicDouble tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_01);
            // Flag is true only when the cell text was read as a number; otherwise the NaN from
            // the pre-fill stays in the slot. The same test and write repeat for each of the
            // twelve month properties.
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[0 * 31 + i] = tLogicDouble.Value; 
            } 
            // 02
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_02);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[1 * 31 + i] = tLogicDouble.Value; 
            } 
            // 03
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_03);
            if (tLogicDouble.Flag == true) 
            { 
              // March, month index 2: day 5 (i = 4) goes to 2 * 31 + 4 = 66.
              rQDayValues[2 * 31 + i] = tLogicDouble.Value; 
            } 
            // 04
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_04);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[3 * 31 + i] = tLogicDouble.Value; 
            } 
            // 05
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_05);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[4 * 31 + i] = tLogicDouble.Value; 
            } 
            // 06
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_06);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[5 * 31 + i] = tLogicDouble.Value; 
            } 
            // 07
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_07);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[6 * 31 + i] = tLogicDouble.Value; 
            } 
            // 08
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_08);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[7 * 31 + i] = tLogicDouble.Value; 
            } 
            // 09
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_09);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[8 * 31 + i] = tLogicDouble.Value; 
            } 
            // 10
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_10);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[9 * 31 + i] = tLogicDouble.Value; 
            } 
            // 11
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_11);
            if (tLogicDouble.Flag == true) 
            { 
              rQDayValues[10 * 31 + i] = tLogicDouble.Value; 
            } 
            // 12
            tLogicDouble = Evaluations.GetLogicDouble(tValueRow.QMonth_12);
            if (tLogicDouble.Flag == true) 
            { 
              // December, month index 11: day 31 (i = 30) lands at 11 * 31 + 30 = 371, the last
              // slot of the array.
              rQDayValues[11 * 31 + i] = tLogicDouble.Value; 
            }                                 
          }
        }
        
        // The array always has 372 slots, even if the caller passed a shorter one to the
        // constructor.
        return rQDayValues;
      }  
    }



    //*************************************************************************************************
    // Конструкторы

    //====================================================================
    // Конструктор диалога суточных данных стока
    //====================================================================
    public Dialog_QDayDataGrid(int CurrentYear, double[] QDay)
    {      
      // Заголовок диалогового окна и загрузка данных
      //-------------------------------------------------------
      this.Title = Resource.Text(Resource.Key.Dialog_QDayDataGrid_Title) + Strings.GetStringFromInteger(CurrentYear, true);

      // The table is always 31 rows, one per possible day, regardless of the length of QDay.
      this.QDayDataTable = new ObservableCollection<QDayViewModel>();
      for (int i = 0; i < 31; i++)
      {
        QDayViewModel NewRow = new QDayViewModel();
        // Day is shown 1-based while i stays the 0-based offset used in the array index.
        NewRow.Day = i + 1;
        for (int j = 0; j < 12; j++)
        {
          // Same month-major layout that GetQDay writes back. Example: day 10 of July, i = 9 and j
          // = 6, reads QDay[6 * 31 + 9] = QDay[195].
          int k = j * 31 + i;
          // With a null QDay, or one shorter than 372, the cells past its end are not assigned and
          // keep whatever the new QDayViewModel starts with; an array of 62 values fills only
          // January and February.
          if ((QDay != null) && (k < QDay.Length))
          {
            // Maps month index j to its property, 0 to QMonth_01 through 11 to QMonth_12; the cell
            // holds text, which GetQDay parses back.
            switch (j)
            {
              case 0: { NewRow.QMonth_01 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 1: { NewRow.QMonth_02 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 2: { NewRow.QMonth_03 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 3: { NewRow.QMonth_04 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 4: { NewRow.QMonth_05 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 5: { NewRow.QMonth_06 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 6: { NewRow.QMonth_07 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 7: { NewRow.QMonth_08 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 8: { NewRow.QMonth_09 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 9: { NewRow.QMonth_10 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 10: { NewRow.QMonth_11 = Strings.GetStringFromDouble(QDay[k]); break; }
              case 11: { NewRow.QMonth_12 = Strings.GetStringFromDouble(QDay[k]); break; }
            }
          }
        }        
        QDayDataTable.Add(NewRow);
      }  

      // DataGrid

      List<DataGridColumn> tColumns = new List<DataGridColumn>();              
      // Column order follows the property names, so the header for month n sits over binding
      // QMonth_n; the day column alone is built with true as the last argument.
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_Day), "Day", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, true));       
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_01), "QMonth_01", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_02), "QMonth_02", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_03), "QMonth_03", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_04), "QMonth_04", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_05), "QMonth_05", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_06), "QMonth_06", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_07), "QMonth_07", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_08), "QMonth_08", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_09), "QMonth_09", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_10), "QMonth_10", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_11), "QMonth_11", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));
      tColumns.Add(DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text(Resource.Key.DataGrid_Title_QMonth_12), "QMonth_12", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH, false));            

      DataGrid OutObservedVariantsDG = new DataGrid();
      OutObservedVariantsDG.Name = "QDay";
      OutObservedVariantsDG.VerticalAlignment = System.Windows.VerticalAlignment.Top;
      // Off so the grid shows only the thirteen columns listed above and not a column per
      // view-model property.
      OutObservedVariantsDG.AutoGenerateColumns = false;
      OutObservedVariantsDG.GridLinesVisibility = DataGridGridLinesVisibility.All;
      OutObservedVariantsDG.CanUserResizeRows = false;
      // With rows neither added nor deleted, the grid keeps exactly the 31 rows that GetQDay maps
      // by position to days.
      OutObservedVariantsDG.CanUserAddRows = false;
      OutObservedVariantsDG.CanUserDeleteRows = false;
      OutObservedVariantsDG.CanUserReorderColumns = false;
      OutObservedVariantsDG.CanUserResizeColumns = true;
      // Sorting reorders the grid's view of the collection, not the collection GetQDay walks.
      OutObservedVariantsDG.CanUserSortColumns = true;      

      foreach (DataGridColumn tColumn in tColumns) { OutObservedVariantsDG.Columns.Add(tColumn); }      

      // Every start of a cell edit passes through OnQDayBeginningEdit before the cell becomes
      // editable.
      OutObservedVariantsDG.BeginningEdit += OnQDayBeginningEdit;
      // Binds the grid to the same collection GetQDay reads, so edits committed through the column
      // bindings need no copying back.
      OutObservedVariantsDG.ItemsSource = QDayDataTable;

      // Нижний горизонтальный блок с кнопками
      //-------------------------------------------------------      
      SomeButton btnOK = new SomeButton(DialogCloseResult.OK, string.Empty); 
      SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel, string.Empty); 
      btnOK.Click += new RoutedEventHandler(btnOKOnClick);
      btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);
              
      // The number passed is the slot count, filled by index below: OK first, then Cancel.
      HorizontalPanel tButtonPanel = new HorizontalPanel(2);
      tButtonPanel.Fill(btnOK, 0);
      tButtonPanel.Fill(btnCancel, 1);

      // Вертикальная панель с гридом данных и панелью кнопок
      //----------------------------------------------------------------
      VerticalPanel tMainVert = new VerticalPanel(2);
      // Grid goes in the first slot and the buttons under it.
      tMainVert.Fill(OutObservedVariantsDG, 0);
      tMainVert.Fill(tButtonPanel, 1);

      // Формируем содержимое диалогового окна
      //-------------------------------------------------------       
      this.Content = tMainVert;
    }

    //*************************************************************************************************
    // Обработчики событий

    //====================================================================
    // Обработчик парного события начала редактирования ячейки грида
    //====================================================================
    private void OnQDayBeginningEdit(object sender, DataGridBeginningEditEventArgs args)
    {
      // Попытка выставить признак редактируемости выбранной строки грида
      if (DataGridBeginningEditProcessing == false)
      {
        // Setting the flag makes any call that arrives while this block runs skip it; clearing it
        // at the end lets the next edit be handled.
        DataGridBeginningEditProcessing = true;        

        // Only rows whose DataContext is an ObservedDataViewModel get InEditByUser set; a row of
        // any other type starts editing with nothing changed.
        if (args.Row.DataContext is ObservedDataViewModel)
        {
            ObservedDataViewModel tRowData = args.Row.DataContext as ObservedDataViewModel;
            if (tRowData != null) { tRowData.InEditByUser = true; }
        }                    
      
        DataGridBeginningEditProcessing = false;
      }
    }

    //====================================================================
    // Обработчик событий нажатия на кнопку OK
    //====================================================================
    void btnOKOnClick(object sender, RoutedEventArgs args) 
    {
      // CloseResult records which button closed the dialog; DialogResult = true is what ShowDialog
      // returns to the caller, who can then read GetQDay.
      this.CloseResult = DialogCloseResult.OK;
      this.DialogResult = true;
      this.Close();
    }
    //====================================================================
    // Обработчик событий нажатия на кнопку Cancel
    //====================================================================
    void btnCancelOnClick(object sender, RoutedEventArgs args) 
    {
      // Cancel does not undo edits: they stay in the bound collection, so GetQDay still returns
      // them if read after Cancel, and the false result is the only sign of Cancel.
      this.CloseResult = DialogCloseResult.Cancel;
      this.DialogResult = false;
      this.Close();
    }
  } 
}
