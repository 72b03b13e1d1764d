/*
 * Shows a dialog listing the rivers and hydro posts linked under one river, on two tabs inside a
 * group box headed by that river's code and name. The constructor copies code and name from each
 * River and HydroPost into the small ChildrenRiver and ChildrenPost row classes and binds each
 * list to its own grid. Each name column gets a minimum width taken from a caller-supplied width
 * less the code column. An empty list leaves its grid off the tab and shows only a message line; a
 * non-empty list shows the grid with a count line under it. OK is the only button.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenravo.Common.UIControls;
using Zenravo.Common;


namespace Zenravo.HydroMaster.WPF.Views
{
//*************************************************************************************************
//*************************************************************************************************
// Класс объекта данных дочерней реки
//*************************************************************************************************
//*************************************************************************************************
  class ChildrenRiver
  {
    //=============================================================================================
    // Свойства

    //====================================================================
    // Код реки
    //====================================================================
    public string               Code { get; set; }

    //====================================================================
    // Наименование реки
    //====================================================================
    public string               RiverName { get; set; }


    //=============================================================================================
    // Конструкторы

    //====================================================================
    // Конструктор класса данных
    //====================================================================
    public ChildrenRiver(string Code, string RiverName)
    {
      //.............................................................       
      this.Code = Code;
      // Keeps the values exactly as passed, with no check for null or empty strings.
      this.RiverName = RiverName;
    }
  }



//*************************************************************************************************
//*************************************************************************************************
// Класс объекта данных дочернего гидропоста
//*************************************************************************************************
//*************************************************************************************************
  class ChildrenPost
  {
    //=============================================================================================
    // Свойства

    //====================================================================
    // Код гидропоста
    //====================================================================
    public string               Code { get; set; }

    //====================================================================
    // Наименование гидропоста
    //====================================================================
    public string               PostName { get; set; }


    //=============================================================================================
    // Конструкторы

    //====================================================================
    // Конструктор класса данных
    //====================================================================
    public ChildrenPost(string Code, string PostName)
    {
      //............................................................. 
      this.Code = Code;
      // Same as ChildrenRiver: the code and post name are stored as passed, and the HydroPost
      // itself is not kept.
      this.PostName = PostName;
    }
  }



//*************************************************************************************************
//*************************************************************************************************
// Диалог просмотра дочерних рек и гидропостов реки
//*************************************************************************************************
//*************************************************************************************************
  class Dialog_RiverLinks : WindowDLG
  {
    //==================================================================================================
    // Свойства

    //============================================================
    // Список созданных объектов
    //============================================================
    public ObservableCollection<ChildrenRiver> ChildrenRiverList { get; }            
    /// <summary>
    /// Getter-only, so only the constructor can assign it; the collection is filled once there and
    /// nothing in this class changes it afterwards.
    /// </summary>
    private ObservableCollection<ChildrenPost> ChildrenPostList { get; }
    //=============================================================================================
    // Константы

    private const double  MIN_COLUMN_WIDTH    = 50; // Минимальная ширина колонки таблицы данных грида

    //==================================================================================================
    // Конструкторы 

    //============================================================
    // Конструктор формы
    //============================================================
    public Dialog_RiverLinks(River      CurrentRiver, 
                             List<River> ChildrenRivers, 
                             List<HydroPost> ChildrenPosts,
                             double     RiverMinWidth, 
                             double     PostMinWidth)
    {      
      // Добавляем заголовок на форму      
      Title = Resource.Text(Resource.Key.Dialog_RiverLinks_Title);


      // TabControl
      //-------------------------------------------------------  
      TabControl tTabControl = new TabControl();

      // TabItem - Дочерние реки

      TabItem tChildrenRivers_TabItem = new TabItem();
      tChildrenRivers_TabItem.Header = Resource.Text(Resource.Key.Dialog_RiverLinks_ChildrenRiversHeader);

      // Формируем данные для грида дочерних рек
      //--------------------------------------------
      ChildrenRiverList = new ObservableCollection<ChildrenRiver>();

      // A null ChildrenRivers throws here; an empty one is allowed and leads to the no-rivers
      // message below.
      foreach (River tRiver in ChildrenRivers)
      {
        // Only Code and Name are copied, so later changes to the River objects do not show in the
        // grid.
        ChildrenRiverList.Add(new ChildrenRiver(tRiver.Code,
                                                tRiver.Name));
      }

      // Инициализация DataGrid
      //-------------------------------------------------------
      DataGrid tChildrenRivers = new DataGrid();
      tChildrenRivers.Name = "ChildrenRivers";
      // Off so only the two columns built below are shown.
      tChildrenRivers.AutoGenerateColumns = false;
      tChildrenRivers.GridLinesVisibility = DataGridGridLinesVisibility.All;
      tChildrenRivers.CanUserResizeRows = false;
      // No adding or deleting rows, so the grid always shows exactly the rivers that were passed
      // in.
      tChildrenRivers.CanUserAddRows = false;
      tChildrenRivers.CanUserDeleteRows = false;
      tChildrenRivers.CanUserReorderColumns = false;
      tChildrenRivers.CanUserResizeColumns = true;
      tChildrenRivers.CanUserSortColumns = true;
      // The grid shows ChildrenRiverList, the public copy a caller can still read after the dialog
      // closes.
      tChildrenRivers.ItemsSource = ChildrenRiverList;

      // Определение колонок и ширины столбцов      
      //-------------------------------------------------------
      DataGridColumn tCodeRiverColumn = DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text,
                                                                    Resource.Text(Resource.Key.DataGrid_Title_Code), 
                                                                    "Code", 
                                                                    DataGridLength.Auto, 
                                                                    MIN_COLUMN_WIDTH, 
                                                                    true);
      // The name column's minimum is what is left of RiverMinWidth after the code column's
      // ActualWidth as read here, before the column is in a grid. Example: 300 - 80 gives the name
      // column a minimum of 220.
      RiverMinWidth = RiverMinWidth - tCodeRiverColumn.ActualWidth;

      // Корректировка во избежания отрицательной ширины колонки
      if (RiverMinWidth <= 0.0) { RiverMinWidth = MIN_COLUMN_WIDTH; }

      // Gets the corrected width: if RiverMinWidth were 40 against a code column of 80, the -40
      // result would already have been replaced by MIN_COLUMN_WIDTH, 50.
      DataGridColumn tRiverNameColumn = DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text,
                                                                   Resource.Text(Resource.Key.DataGrid_Title_RiverName), 
                                                                   "RiverName", 
                                                                   DataGridLength.Auto, 
                                                                   RiverMinWidth, 
                                                                   true);
      
      // Добавление колонок в грид
      tChildrenRivers.Columns.Add(tCodeRiverColumn);
      tChildrenRivers.Columns.Add(tRiverNameColumn);

      // Stretch lets the grid fill the panel width rather than sizing to its columns.
      tChildrenRivers.HorizontalAlignment = HorizontalAlignment.Stretch;

      // Slot count for the tab's panel: 2 for grid plus info line, cut to 1 when there is nothing
      // to list.
      int tValChildrenRivers = 2;

      // Информационная строка
      TextBlock ChildrenRiversInfo = new TextBlock();
      ChildrenRiversInfo.Margin = new Thickness(10);

			if (ChildrenRiverList.Count > 0)
			{      
        // The count is appended straight after the resource text, so 3 rivers give that text
        // followed by "3".
        ChildrenRiversInfo.Text = Resource.Text(Resource.Key.Dialog_RiverLinks_ChildrenRiversCount) + ChildrenRiverList.Count.ToString();
      }
      else
			{       
        ChildrenRiversInfo.Text = Resource.Text(Resource.Key.Dialog_RiverLinks_NoChildrenRivers);
        // With no rivers the panel gets one slot, holding only the message.
        tValChildrenRivers = 1;
      }
      
      // The slot count matches the Fill calls below: two when the grid is shown, one when it is
      // not.
      VerticalPanel ChildrenRiversPanel = new VerticalPanel(tValChildrenRivers);
            
      // i is the next free panel slot, so the info line goes to slot 1 after the grid or to slot 0
      // when the grid is left out.
      int i = 0;
      if (ChildrenRiverList.Count > 0)
			{
        // The grid is only placed when there is something to list; otherwise it is built but never
        // shown.
        ChildrenRiversPanel.Fill(tChildrenRivers, i); i++;
      } 
      
      // Always placed, whether it shows the count or the empty message.
      ChildrenRiversPanel.Fill(ChildrenRiversInfo, i);

      tChildrenRivers_TabItem.Content = ChildrenRiversPanel;

      // TabItem - Дочерние посты

      TabItem tChildrenPosts_TabItem = new TabItem();
      tChildrenPosts_TabItem.Header = Resource.Text(Resource.Key.Dialog_RiverLinks_ChildrenPostsHeader); 

      // Формируем данные для грида дочерних гидропостов
      //--------------------------------------------
      ChildrenPostList = new ObservableCollection<ChildrenPost>();
      // Same rules as the river list: a null ChildrenPosts throws, and an empty one leads to the
      // no-posts message.
      foreach (HydroPost tPost in ChildrenPosts)
      {
        // Copies Code and PostName only.
        ChildrenPostList.Add(new ChildrenPost(tPost.Code,
                                              tPost.PostName));
      }

      // Инициализация DataGrid
      //-------------------------------------------------------
      DataGrid tChildrenPosts = new DataGrid();
      tChildrenPosts.ItemsSource = ChildrenPostList;
      tChildrenPosts.Name = "ChildrenPosts";
      tChildrenPosts.AutoGenerateColumns = false;
      tChildrenPosts.GridLinesVisibility = DataGridGridLinesVisibility.All;
      tChildrenPosts.CanUserResizeRows = false;
      tChildrenPosts.CanUserAddRows = false;
      tChildrenPosts.CanUserDeleteRows = false;
      tChildrenPosts.CanUserReorderColumns = false;
      tChildrenPosts.CanUserResizeColumns = true;
      // Sorting and column resizing are allowed; rows cannot be added to or deleted from the list
      // through the grid.
      tChildrenPosts.CanUserSortColumns = true;

      // Определение колонок и ширины столбцов      
      //-------------------------------------------------------
      DataGridColumn tCodePostColumn = DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text,
                                                                    Resource.Text(Resource.Key.DataGrid_Title_Code), 
                                                                    "Code", 
                                                                    DataGridLength.Auto, 
                                                                    MIN_COLUMN_WIDTH, 
                                                                    true);
      // Same arithmetic as for rivers: PostMinWidth less the post code column's ActualWidth,
      // replaced by 50 when the result is zero or below.
      PostMinWidth = PostMinWidth - tCodePostColumn.ActualWidth;

      // Корректировка во избежания отрицательной ширины колонки
      if (PostMinWidth <= 0.0) { PostMinWidth = MIN_COLUMN_WIDTH; }

      // Binds to PostName with the corrected minimum width.
      DataGridColumn tPostNameColumn = DataGridColumnConstructor.GetColumn(DataGridColumnConstructor.DataGridColumnType.Text,
                                                                   Resource.Text(Resource.Key.DataGrid_Title_RiverName), 
                                                                   "PostName", 
                                                                   DataGridLength.Auto, 
                                                                   PostMinWidth, 
                                                                   true);
      
      // Добавление колонок в грид
      tChildrenPosts.Columns.Add(tCodePostColumn);
      tChildrenPosts.Columns.Add(tPostNameColumn);

      int tValChildrenPosts = 2;

      // Информационная строка
      TextBlock ChildrenPostsInfo = new TextBlock();
      ChildrenPostsInfo.Margin = new Thickness(10);

			if (ChildrenPostList.Count > 0)
			{      
        ChildrenPostsInfo.Text = Resource.Text(Resource.Key.Dialog_RiverLinks_ChildrenPostsCount) + ChildrenPostList.Count.ToString();
      }
      else
			{       
        ChildrenPostsInfo.Text = Resource.Text(Resource.Key.Dialog_RiverLinks_NoChildrenPosts);
        // With no posts the panel shrinks to one slot for the message.
        tValChildrenPosts = 1;
      }
      
      // Sized like the river panel: two slots with posts, one without.
      VerticalPanel ChildrenPostsPanel = new VerticalPanel(tValChildrenPosts);
            
      // i is reused from the rivers tab, so it must be reset before filling the posts panel.
      i = 0;
      if (ChildrenPostList.Count > 0)
			{
        // Grid in slot 0 and info line in slot 1 when posts exist, as on the rivers tab.
        ChildrenPostsPanel.Fill(tChildrenPosts, i); i++;
      } 
      
      ChildrenPostsPanel.Fill(ChildrenPostsInfo, i);   
     
      tChildrenPosts_TabItem.Content = ChildrenPostsPanel;

      // Формируем общий контент таббирования
      tTabControl.Margin = new Thickness(10);
      // Tab order is rivers first, then posts.
      tTabControl.Items.Add(tChildrenRivers_TabItem);
      tTabControl.Items.Add(tChildrenPosts_TabItem);
      
      // Границы группы - Дочерние реки
      GroupBox ChildrenLinks = new GroupBox();
      // A null CurrentRiver throws here. The header is the resource text, then code, " | " and
      // name; code 17 with name North gives that text followed by "17 | North".
      ChildrenLinks.Header = Resource.Text(Resource.Key.Dialog_RiverLinks_RiverName) + CurrentRiver.Code + " | " + CurrentRiver.Name;
      ChildrenLinks.Content = tTabControl;
      
      // Нижний горизонтальный блок с кнопками
      //-------------------------------------------------------      
      SomeButton btnOK = new SomeButton(DialogCloseResult.OK, string.Empty);      
      btnOK.Click += new RoutedEventHandler(btnOKOnClick);

      // One slot, since this dialog has no Cancel button.
      HorizontalPanel ButtonPanel = new HorizontalPanel(1);
      ButtonPanel.Fill(btnOK, 0);      

      // Формирование основной вертикальной панели
      VerticalPanel VerticalPanel_FORM = new VerticalPanel(2);
      // Group box with both tabs on top, the OK button panel under it.
      VerticalPanel_FORM.Fill(ChildrenLinks, 0);
      VerticalPanel_FORM.Fill(ButtonPanel, 1);

      // Контент формируемой формы
      this.Content = VerticalPanel_FORM;
    }


    //==================================================================================================
    // Обработчики

    //============================================================
    // btnOKOnClick - Обработчик кнопки OK нижней панели диалога
    //============================================================
    void btnOKOnClick(object sender, RoutedEventArgs args) 
    {
      // OK is the only button, so CloseResult is always OK when the dialog is closed this way;
      // nothing in the lists is returned.
      CloseResult = DialogCloseResult.OK;

      // Делаем закрытие диалогового окна      
      this.DialogResult = true;
      // DialogResult = true is what ShowDialog returns to the caller.
      this.Close();
    }
  }
}
