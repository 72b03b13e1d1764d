/*
 * View model behind one hydrological database window: it holds a HydroDataBase and mirrors its
 * rivers, posts, observed series and prolonged series into observable tables that WPF grids bind
 * to. Routed commands built in BindCommands call the edit and analysis methods, and their
 * CanExecute handlers read boolean flags that cascade from the selected tab, grid visibility and
 * selected row. Edits touch only the tables and raise one of three per-table change flags, which
 * also raise IsChanged and add an asterisk to Title. RefreshChangedData copies the flagged tables
 * back into HydroDataBaseInstance, and every analysis calls it first. Many setters do more than
 * store a value: they rebuild tables or recompute flags, so the order of assignments in the
 * constructor and in the edit methods matters.
 */
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using Zenravo.Common.UIControls;
using Zenravo.HydroMaster.WPF.Views;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public class HydroDataBaseViewModel : ViewModelBase
    {
        #region FIELDS INITIALIZATIONS
        //Карта команд -> Кнопки Сервис
        public RoutedCommand Command_DataTolerance;
        /// <summary>
        /// Each RoutedCommand field is paired with a CommandBinding that links it to one Execute
        /// and one CanExecute handler in this class. BindCommands fills every pair, so all of them
        /// are null until the constructor has run. A binding has no effect until it is added to
        /// some element's CommandBindings collection.
        /// </summary>
        public CommandBinding bindDataTolerance;

        //Карта команд -> Кнопки Rollup
        public RoutedCommand Command_CollapseRivers;
        /// <summary>
        /// The four collapse commands below share one Execute handler, Collapse_Execute. Only their
        /// CanExecute handlers differ, and each one is tied to the visibility flag of a single
        /// grid.
        /// </summary>
        public CommandBinding bindCollapseRivers;

        public RoutedCommand Command_CollapsePosts;
        public CommandBinding bindCollapsePosts;

        public RoutedCommand Command_CollapseObserved;
        public CommandBinding bindCollapseObserved;

        public RoutedCommand Command_CollapseProlonged;
        public CommandBinding bindCollapseProlonged;

        //Карта команд -> Кнопки Rollout
        public RoutedCommand Command_ExpandRivers;
        /// <summary>
        /// The expand commands mirror the collapse ones: one shared Expand_Execute handler, and a
        /// per-grid CanExecute check.
        /// </summary>
        public CommandBinding bindExpandRivers;

        public RoutedCommand Command_ExpandPosts;
        public CommandBinding bindExpandPosts;

        public RoutedCommand Command_ExpandObserved;
        public CommandBinding bindExpandObserved;

        public RoutedCommand Command_ExpandProlonged;
        public CommandBinding bindExpandProlonged;

        //Карта команд -> Кнопки Rivers
        public RoutedCommand Command_AddRiver;
        /// <summary>
        /// River commands are enabled only while the Rivers tab is current. All except AddRiver
        /// also need a selected river row.
        /// </summary>
        public CommandBinding bindAddRiver;

        public RoutedCommand Command_EraseRivers;
        public CommandBinding bindEraseRivers;

        public RoutedCommand Command_ShowRiverLinks;
        public CommandBinding bindShowRiverLinks;

        public RoutedCommand Command_RiverProperties;
        public CommandBinding bindRiverProperties;

        //Карта команд -> Кнопки Posts
        public RoutedCommand Command_AddPost;
        /// <summary>
        /// Post commands follow the same rule on the Posts tab. AddPost needs no selected row.
        /// </summary>
        public CommandBinding bindAddPost;

        public RoutedCommand Command_ErasePosts;
        public CommandBinding bindErasePosts;

        public RoutedCommand Command_PostProperties;
        public CommandBinding bindPostProperties;

        //Карта команд -> Кнопки ObservedData
        public RoutedCommand Command_AddObserved;
        /// <summary>
        /// Observed-data commands are gated by combined flags that merge tab selection, grid
        /// visibility and row selection.
        /// </summary>
        public CommandBinding bindAddObserved;

        public RoutedCommand Command_EraseObserved;
        public CommandBinding bindEraseObserved;

        public RoutedCommand Command_DeleteProlonged;
        /// <summary>
        /// The single prolonged-data command removes one data type from the post currently shown on
        /// the prolonged tab.
        /// </summary>
        public CommandBinding bindDeleteProlonged;
        #endregion



        /// <summary>
        /// Привязка указанной команды
        /// </summary>
        private void BindCommands()
        {
            #region Кнопка СЕРВИС
            // Every command is created with its name and with MainWindow as owner type, then wired
            // to its handlers. The constructor calls BindCommands before it assigns any data.
            Command_DataTolerance = new RoutedCommand("DataTolerance", typeof(MainWindow));
            bindDataTolerance = new CommandBinding();
            bindDataTolerance.Command = Command_DataTolerance;
            bindDataTolerance.Executed += DataTolerance_Execute;
            bindDataTolerance.CanExecute += DataTolerance_CanExecute;
            #endregion

            #region Кнопки ROLLUP
            // Collapse commands: all four call the same Execute handler.
            Command_CollapseRivers = new RoutedCommand("CollapseRivers", typeof(Views.MainWindow));
            bindCollapseRivers = new CommandBinding();
            bindCollapseRivers.Command = Command_CollapseRivers;
            bindCollapseRivers.Executed += Collapse_Execute;
            bindCollapseRivers.CanExecute += CollapseRivers_CanExecute;

            Command_CollapsePosts = new RoutedCommand("CollapsePosts", typeof(Views.MainWindow));
            bindCollapsePosts = new CommandBinding();
            bindCollapsePosts.Command = Command_CollapsePosts;
            bindCollapsePosts.Executed += Collapse_Execute;
            bindCollapsePosts.CanExecute += CollapsePosts_CanExecute;

            Command_CollapseObserved = new RoutedCommand("CollapseObserved", typeof(Views.MainWindow));
            bindCollapseObserved = new CommandBinding();
            bindCollapseObserved.Command = Command_CollapseObserved;
            bindCollapseObserved.Executed += Collapse_Execute;
            bindCollapseObserved.CanExecute += CollapseObserved_CanExecute;

            Command_CollapseProlonged = new RoutedCommand("CollapseProlonged", typeof(Views.MainWindow));
            bindCollapseProlonged = new CommandBinding();
            bindCollapseProlonged.Command = Command_CollapseProlonged;
            bindCollapseProlonged.Executed += Collapse_Execute;
            bindCollapseProlonged.CanExecute += CollapseProlonged_CanExecute;
            #endregion

            #region Кнопки ROLLOUT
            // Expand commands: all four call the same Execute handler.
            Command_ExpandRivers = new RoutedCommand("ExpandRivers", typeof(Views.MainWindow));
            bindExpandRivers = new CommandBinding();
            bindExpandRivers.Command = Command_ExpandRivers;
            bindExpandRivers.Executed += Expand_Execute;
            bindExpandRivers.CanExecute += ExpandRivers_CanExecute;

            Command_ExpandPosts = new RoutedCommand("ExpandPosts", typeof(Views.MainWindow));
            bindExpandPosts = new CommandBinding();
            bindExpandPosts.Command = Command_ExpandPosts;
            bindExpandPosts.Executed += Expand_Execute;
            bindExpandPosts.CanExecute += ExpandPosts_CanExecute;

            Command_ExpandObserved = new RoutedCommand("ExpandObserved", typeof(Views.MainWindow));
            bindExpandObserved = new CommandBinding();
            bindExpandObserved.Command = Command_ExpandObserved;
            bindExpandObserved.Executed += Expand_Execute;
            bindExpandObserved.CanExecute += ExpandObserved_CanExecute;

            Command_ExpandProlonged = new RoutedCommand("ExpandProlonged", typeof(Views.MainWindow));
            bindExpandProlonged = new CommandBinding();
            bindExpandProlonged.Command = Command_ExpandProlonged;
            bindExpandProlonged.Executed += Expand_Execute;
            bindExpandProlonged.CanExecute += ExpandProlonged_CanExecute;
            #endregion

            #region Кнопки RIVERS
            // River commands: each one has its own Execute and CanExecute handler.
            Command_AddRiver = new RoutedCommand("AddRiver", typeof(Views.MainWindow));
            bindAddRiver = new CommandBinding();
            bindAddRiver.Command = Command_AddRiver;
            bindAddRiver.Executed += AddRiver_Execute;
            bindAddRiver.CanExecute += AddRiver_CanExecute;

            Command_EraseRivers = new RoutedCommand("EraseRivers", typeof(Views.MainWindow));
            bindEraseRivers = new CommandBinding();
            bindEraseRivers.Command = Command_EraseRivers;
            bindEraseRivers.Executed += EraseRivers_Execute;
            bindEraseRivers.CanExecute += EraseRivers_CanExecute;

            Command_ShowRiverLinks = new RoutedCommand("ShowRiverLinks", typeof(Views.MainWindow));
            bindShowRiverLinks = new CommandBinding();
            bindShowRiverLinks.Command = Command_ShowRiverLinks;
            bindShowRiverLinks.Executed += ShowRiverLinks_Execute;
            bindShowRiverLinks.CanExecute += ShowRiverLinks_CanExecute;

            Command_RiverProperties = new RoutedCommand("RiverProperties", typeof(Views.MainWindow));
            bindRiverProperties = new CommandBinding();
            bindRiverProperties.Command = Command_RiverProperties;
            bindRiverProperties.Executed += RiverProperties_Execute;
            bindRiverProperties.CanExecute += RiverProperties_CanExecute;
            #endregion

            #region Кнопки POSTS
            // Post commands: each one has its own Execute and CanExecute handler.
            Command_AddPost = new RoutedCommand("AddPost", typeof(Views.MainWindow));
            bindAddPost = new CommandBinding();
            bindAddPost.Command = Command_AddPost;
            bindAddPost.Executed += AddPost_Execute;
            bindAddPost.CanExecute += AddPost_CanExecute;

            Command_ErasePosts = new RoutedCommand("ErasePosts", typeof(Views.MainWindow));
            bindErasePosts = new CommandBinding();
            bindErasePosts.Command = Command_ErasePosts;
            bindErasePosts.Executed += ErasePosts_Execute;
            bindErasePosts.CanExecute += ErasePosts_CanExecute;

            Command_PostProperties = new RoutedCommand("PostProperties", typeof(Views.MainWindow));
            bindPostProperties = new CommandBinding();
            bindPostProperties.Command = Command_PostProperties;
            bindPostProperties.Executed += PostProperties_Execute;
            bindPostProperties.CanExecute += PostProperties_CanExecute;
            #endregion

            #region Кнопки OBSERVED DATA
            // Observed-data commands.
            Command_AddObserved = new RoutedCommand("AddObserved", typeof(Views.MainWindow));
            bindAddObserved = new CommandBinding();
            bindAddObserved.Command = Command_AddObserved;
            bindAddObserved.Executed += AddObserved_Execute;
            bindAddObserved.CanExecute += AddObserved_CanExecute;

            Command_EraseObserved = new RoutedCommand("EraseObserved", typeof(Views.MainWindow));
            bindEraseObserved = new CommandBinding();
            bindEraseObserved.Command = Command_EraseObserved;
            bindEraseObserved.Executed += EraseObserved_Execute;
            bindEraseObserved.CanExecute += EraseObserved_CanExecute;
            #endregion

            #region Кнопки PROLONGED DATA
            // Prolonged-data command.
            Command_DeleteProlonged = new RoutedCommand("DeleteProlonged", typeof(MainWindow));
            bindDeleteProlonged = new CommandBinding();
            bindDeleteProlonged.Command = Command_DeleteProlonged;
            bindDeleteProlonged.Executed += DeleteProlonged_Execute;
            bindDeleteProlonged.CanExecute += DeleteProlonged_CanExecute;
            #endregion
        }



        #region КОМАНДЫ
        #region ПРИВЯЗКИ КОМАНД: Сервис
        /// <summary>
        /// The tolerance dialog can be opened in every state.
        /// </summary>
        public void DataTolerance_Execute(object sender, ExecutedRoutedEventArgs args) { DataTolerance(); }
        public void DataTolerance_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }
        #endregion

        #region ПРИВЯЗКИ КОМАНД: Rollup
        /// <summary>
        /// All four collapse commands arrive here. The command that fired is not inspected, so
        /// collapsing always acts through the single IsCollapsed flag, whichever grid's button was
        /// pressed.
        /// </summary>
        public void Collapse_Execute(object sender, ExecutedRoutedEventArgs args) { Collapse(); }
        /// <summary>
        /// Each collapse command is enabled only while the visibility flag of its own grid is true.
        /// </summary>
        public void CollapseRivers_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsRiverDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        public void CollapsePosts_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsPostDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        public void CollapseObserved_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsObservedDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        public void CollapseProlonged_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsProlongedDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        /// <summary>
        /// Generic variant that enables on IsAnyDataGridVisible. BindCommands attaches the per-grid
        /// variants, not this one.
        /// </summary>
        public void Collapse_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsAnyDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        #endregion

        #region ПРИВЯЗКИ КОМАНД: Rollout
        /// <summary>
        /// All four expand commands arrive here and act through the single IsExpanded flag.
        /// </summary>
        public void Expand_Execute(object sender, ExecutedRoutedEventArgs args) { Expand(); }
        /// <summary>
        /// Each expand command is enabled only while the visibility flag of its own grid is true.
        /// </summary>
        public void ExpandRivers_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsRiverDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        public void ExpandPosts_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsPostDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        public void ExpandObserved_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsObservedDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        public void ExpandProlonged_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsProlongedDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        /// <summary>
        /// Generic variant keyed on IsAnyDataGridVisible. BindCommands attaches the per-grid
        /// variants, not this one.
        /// </summary>
        public void Expand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.IsAnyDataGridVisible) e.CanExecute = true;
            else e.CanExecute = false;
        }
        #endregion

        #region ПРИВЯЗКИ КОМАНД: Rivers
        /// <summary>
        /// The view's RiverNameColumnMaxWidth, an int, is passed to AddRiver, whose parameter is a
        /// double.
        /// </summary>
        public void AddRiver_Execute(object sender, ExecutedRoutedEventArgs args) { AddRiver(this.RiverNameColumnMaxWidth); }
        public void AddRiver_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Adding a river needs only the Rivers tab to be current. No row has to be selected.
            if (this.SelectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Rivers)
            {
                e.CanExecute = true;
            }
            else e.CanExecute = false;
        }
        public void EraseRivers_Execute(object sender, ExecutedRoutedEventArgs args) { EraseRivers(); }
        public void EraseRivers_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Starts false and becomes true only when the Rivers tab is current and a river row is
            // selected. Setting SelectedRiverIndex to 0 or more turns IsRiverRecordSelected on.
            e.CanExecute = false;
            if (this.SelectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Rivers && this.IsRiverRecordSelected)
            {
                e.CanExecute = true;
            }
        }
        /// <summary>
        /// Shows the direct child rivers and posts of the selected river.
        /// </summary>
        public void ShowRiverLinks_Execute(object sender, ExecutedRoutedEventArgs args) { ShowSelectedRiverLinks(); }
        public void ShowRiverLinks_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // Same condition as erasing: Rivers tab current and a river row selected.
            if (this.SelectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Rivers && this.IsRiverRecordSelected)
            {
                e.CanExecute = true;
            }
        }
        /// <summary>
        /// RiverProperties edits a single river. It also receives RiverNameColumnMaxWidth.
        /// </summary>
        public void RiverProperties_Execute(object sender, ExecutedRoutedEventArgs args) { RiverProperties(this.RiverNameColumnMaxWidth); }
        public void RiverProperties_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // Same condition as erasing: Rivers tab current and a river row selected.
            if (this.SelectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Rivers && this.IsRiverRecordSelected)
            {
                e.CanExecute = true;
            }
        }
        #endregion

        #region ПРИВЯЗКИ КОМАНД: Posts
        /// <summary>
        /// AddPost is also passed RiverNameColumnMaxWidth, and it forwards this value to the post
        /// dialog.
        /// </summary>
        public void AddPost_Execute(object sender, ExecutedRoutedEventArgs args) { AddPost(this.RiverNameColumnMaxWidth); }
        public void AddPost_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // Adding a post needs only the Posts tab to be current.
            if (this.SelectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Posts)
            {
                e.CanExecute = true;
            }
        }
        public void ErasePosts_Execute(object sender, ExecutedRoutedEventArgs args) { ErasePosts(); }
        public void ErasePosts_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // Erasing posts needs the Posts tab to be current and SelectedPostIndex to be 0 or
            // more.
            if (this.SelectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Posts && this.IsPostRecordSelected)
            {
                e.CanExecute = true;
            }
        }
        public void PostProperties_Execute(object sender, ExecutedRoutedEventArgs args) { PostProperties(this.RiverNameColumnMaxWidth); }
        public void PostProperties_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // Post properties use the same condition as erasing. PostProperties itself then checks
            // that exactly one row is in the multi-selection.
            if (this.SelectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Posts && this.IsPostRecordSelected)
            {
                e.CanExecute = true;
            }
        }
        #endregion

        #region ОБРАБОТЧИКИ КОМАНД: Observed Data
        /// <summary>
        /// Adds one year row to the observed table of the loaded post.
        /// </summary>
        public void AddObserved_Execute(object sender, ExecutedRoutedEventArgs args) { AddObserved(); }
        public void AddObserved_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // IsTabItemObservedDataSelectedAndGridVisible is true only when the ObservedData tab
            // is current and its grid is visible. No row has to be selected to add one.
            if (this.IsTabItemObservedDataSelectedAndGridVisible)
            {
                e.CanExecute = true;
            }
        }
        /// <summary>
        /// Erases the rows in the observed grid's multi-selection.
        /// </summary>
        public void EraseObserved_Execute(object sender, ExecutedRoutedEventArgs args) { EraseObserved(); }
        public void EraseObserved_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // This flag is true only when the tab is current, its grid is visible and an observed
            // row is selected. The property setters below keep it up to date.
            if (this.IsSelectedTabItemObservedDataAndObservedRecordSelected)
            {
                e.CanExecute = true;
            }
        }
        #endregion

        #region ОБРАБОТЧИКИ КОМАНД: Prolonged Data
        /// <summary>
        /// Clears one prolonged data type from the post shown on the prolonged tab.
        /// </summary>
        public void DeleteProlonged_Execute(object sender, ExecutedRoutedEventArgs args) { DeleteProlonged(); }
        public void DeleteProlonged_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            // Enabled when the ProlongedData tab is current and its grid is visible.
            // DeleteProlonged does its own further checks on type and post.
            if (this.IsTabItemProlongedDataSelectedAndGridVisible)
            {
                e.CanExecute = true;
            }
        }
        #endregion
        #endregion



        /// <summary>
        /// Line-count handler pair. Its CanExecute is always true.
        /// </summary>
        public void DataLineCount_Execute(object sender, ExecutedRoutedEventArgs args) { DataLineCount(); }
        public void DataLineCount_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }

        /// <summary>
        /// Correlation-matrix handler pair. Its CanExecute is always true.
        /// </summary>
        public void CorrelationMatrix_Execute(object sender, ExecutedRoutedEventArgs args) { CorrelationMatrix(); }
        public void CorrelationMatrix_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }

        /// <summary>
        /// Difference-integral-curve handler pair. Its CanExecute is always true.
        /// </summary>
        public void DifferenceIntegralCurve_Execute(object sender, ExecutedRoutedEventArgs args) { DifferenceIntegralCurve(); }
        public void DifferenceIntegralCurve_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }

        /// <summary>
        /// Prolongation handler pair. Its CanExecute is always true.
        /// </summary>
        public void ProlongData_Execute(object sender, ExecutedRoutedEventArgs args) { ProlongData(); }
        public void ProlongData_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = true; }








        #region ПЕРЕМЕННЫЕ
        /// <summary>
        /// Starts at 0. CorrelationMatrix, DataLineCount and ProlongData all use it as the
        /// preselected type, so a choice made in one dialog carries over to the others.
        /// DifferenceIntegralCurve resets it to 0.
        /// </summary>
        private int LastSelectedDataTypeIndex; //Переменная, содержащая индекс последнего выбранного типа гидрометрических данных (чтобы при создании нового запроса на основе матрицы корреляции он был устанавливался в рассматриваемое значение)
        /// <summary>
        /// Guid.Empty means no post is loaded in the observed table. RefreshObservedData does
        /// nothing in that state.
        /// </summary>
        private Guid SelectedPostId = Guid.Empty; //Идентификатор поста, выбранного для оперативной работы с наблюдёнными данными
        #endregion

        #region КОМАНДЫ
        /// <summary>
        /// Метод переносит изменения из таблиц в HydroDataBaseInstance
        /// </summary>
        public void RefreshChangedData()
        {
            //СПРОСИТЬ ОБ ОБНОВЛЕНИИ НАБЛЮДЕННЫХ ДАННЫХ В ЗАВИСИМОСТИ ОТ ФЛАГА IsObservedDataChanged
            if (this.IsObservedDataChanged)
            {
                // Observed rows are written back first, into the post whose id is in
                // SelectedPostId. Posts and rivers follow, each only when its own change flag is
                // set.
                RefreshObservedData();
            }
            //СПРОСИТЬ ОБ ОБНОВЛЕНИИ ДАННЫХ ПОСТОВ В ЗАВИСИМОСТИ ОТ ФЛАГА IsHydroPostListChanged
            if (this.IsHydroPostListChanged)
            {
                // RefreshHydroPostList merges the post grid into the database by id, then clears
                // IsHydroPostListChanged.
                RefreshHydroPostList();
            }
            //СПРОСИТЬ ОБ ОБНОВЛЕНИИ ДАННЫХ РЕК В ЗАВИСИМОСТИ ОТ ФЛАГА IsRiverListChanged
            if (this.IsRiverListChanged)
            {
                // RefreshRiverList replaces the stored river list wholesale, then clears
                // IsRiverListChanged.
                RefreshRiverList();
            }
        }

        /// <summary>
        /// Метод вычисляет корреляционную матрицу выбранного гидрометрического параметра между постами
        /// </summary>
        public void CorrelationMatrix()
        {
            // Pending grid edits are written into HydroDataBaseInstance first, so the correlations
            // use what the grids show now.
            RefreshChangedData();



            // The dialog preselects LastSelectedDataTypeIndex. This index is shared with
            // DataLineCount and ProlongData.
            Views.Dialog_SelectHydroDataType dlg_SelectHydroDataType =
                new Views.Dialog_SelectHydroDataType(null,
                LastSelectedDataTypeIndex);
            dlg_SelectHydroDataType.ShowDialog();
            if (dlg_SelectHydroDataType.CloseResult == DialogCloseResult.OK)
            {
                // The chosen type is stored so that the next analysis dialog opens on the same
                // type.
                int ActualDataTypeIndex = dlg_SelectHydroDataType.GetSelectedHydroDataTypeIndex;
                LastSelectedDataTypeIndex = ActualDataTypeIndex;

                // When the database is null, all further work is skipped, but the chosen type has
                // already been stored.
                if (this.HydroDataBaseInstance != null)
                {    
                    //Просчитываем корреляции выбранного вида данных между всеми вариантами пар постов
                    Views.Dialog_SelectPost dlg_SelectPost = new Views.Dialog_SelectPost(
                        HydroDataBaseInstance.GetHydroPostCount,
                        HydroDataBaseInstance.GetSelectedHydroPostCount);
                    // The scope dialog gets the total post count and the selected post count. Its
                    // GetSelectedIndex then decides whether unselected posts take part.
                    dlg_SelectPost.ShowDialog();

                    if (dlg_SelectPost.CloseResult== DialogCloseResult.OK)
                    {
                        // Only index 1 narrows the set. With it, posts whose Selected is false are
                        // left out of both the rows and the columns. Any other index includes
                        // every post.
                        int SelectedIndex = dlg_SelectPost.GetSelectedIndex;

                        // One row is added per included post, in the order of
                        // HydroDataBaseInstance.Posts. The columns use the same order and the same
                        // filter, so the matrix is square and symmetric in layout.
                        Dialog_CorrelationMatrix dlg_MatrixResult = new Dialog_CorrelationMatrix(ActualDataTypeIndex);
                        foreach (HydroPost CurrentPost in HydroDataBaseInstance.Posts)
                        {
                            // DoValidation is reused for the column posts below, so it is reset at
                            // the start of each inner pass.
                            bool DoValidation = true;
                            if (SelectedIndex == 1 && !CurrentPost.Selected)
                            {
                                DoValidation = false;
                            }
                            if (DoValidation)
                            {
                                // The series of the row post for the chosen type is read once,
                                // then compared with each column post. The code dereferences it
                                // without a null check.
                                HydroDataLine CurrentHydroDataLine = CurrentPost.GetSpecifiedHydroDataLine(ActualDataTypeIndex);

                                // Two parallel lists, matched by position: the correlation values
                                // and the lengths of the common period.
                                List<double> MatrixRow = new List<double>();
                                List<int> MatrixRow_CommonPeriodCount = new List<int>();
                                foreach (HydroPost TestPost in HydroDataBaseInstance.Posts)
                                {
                                    DoValidation = true;
                                    if (SelectedIndex == 1 && !TestPost.Selected)
                                    {
                                        DoValidation = false;
                                    }
                                    if (DoValidation)
                                    {
                                        //В случае если это диагональ:
                                        if (CurrentPost.GetId == TestPost.GetId)
                                        {
                                            //Вносим в матрицу обозначение не-данных
                                            MatrixRow.Add(double.NaN);
                                            // The diagonal gets NaN with a count of -1, because a
                                            // post is not compared with itself. The -1 keeps both
                                            // lists the same length as the column set.
                                            MatrixRow_CommonPeriodCount.Add(-1);
                                        }
                                        else
                                        {
                                            // The series of the column post, for the same data
                                            // type.
                                            HydroDataLine TestHydroDataLine = TestPost.GetSpecifiedHydroDataLine(ActualDataTypeIndex);

                                            //Создаём компаратор для текущего поста и тестового поста
                                            HydroDataLineComparator CurrentComparator
                                                = new HydroDataLineComparator(CurrentHydroDataLine, TestHydroDataLine, true, MinR, MinCommonPeriod);

                                            //Вносим в матрицу коэффициент корреляции для соответствующей пары, а также число лет общего с ней периода
                                            if (CurrentComparator.IsValid)
                                            {
                                                // A valid comparator supplies R and the common
                                                // period. Example: posts A, B and C are all
                                                // included, and only the A–C pair is invalid. Row A
                                                // is then [NaN, R(A,B), NaN] with counts [-1,
                                                // n(A,B), n(A,C)].
                                                MatrixRow.Add(CurrentComparator.R);
                                                MatrixRow_CommonPeriodCount.Add(CurrentComparator.CommonPeriodCount);
                                            }
                                            else //если невалидный сопоставитель - это не данные
                                            {
                                                // An invalid pair still stores its common-period
                                                // count, so the dialog can show the overlap in years
                                                // even without a coefficient. MinR and
                                                // MinCommonPeriod come from the database settings
                                                // and are handed to the comparator, which decides
                                                // validity.
                                                MatrixRow.Add(double.NaN);
                                                MatrixRow_CommonPeriodCount.Add(CurrentComparator.CommonPeriodCount);
                                            }
                                        }
                                    }
                                }
                                // Each row carries the identity of its post, its Selected flag and
                                // its drainage area next to the two value lists.
                                dlg_MatrixResult.Add(CurrentPost.Code, CurrentPost.PostName, CurrentPost.GetId, CurrentPost.Selected, CurrentPost.DrainageArea,
                                    MatrixRow, MatrixRow_CommonPeriodCount);
                            }
                        }

                        // The grid is built only after every row has been added.
                        dlg_MatrixResult.ConstructMatrixDataGrid();


                        // The dialog is modal. The user may change the Selected flags in the
                        // matrix before closing it.
                        dlg_MatrixResult.ShowDialog();
                        // After the dialog closes, whatever its close result, the Selected flags
                        // of the matrix rows are copied back to the posts with the same Id. Posts
                        // that were not in the matrix keep their flags.
                        foreach (CorrelationMatrixViewModel CurrentModel in dlg_MatrixResult.MatrixDataTable)
                        {
                            foreach (HydroPost CurrentPost in HydroDataBaseInstance.Posts)
                            {
                                if (CurrentPost.GetId == CurrentModel.Id)
                                {
                                    CurrentPost.Selected = CurrentModel.Selected;
                                }
                            }
                        }
                        // Assigning PostCount rebuilds PostDataTable from
                        // HydroDataBaseInstance.Posts, so the new Selected flags reach the post
                        // grid. The count itself is unchanged here.
                        this.PostCount = HydroDataBaseInstance.Posts.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Метод вычисляет количество заполненных значений выбранного гидрометрического параметра у отмеченных постов
        /// </summary>
        public void DataLineCount()
        {
            // Pending grid edits are written into the database first, as in CorrelationMatrix.
            RefreshChangedData();



            // Opens on the same shared last type as the other analyses.
            Views.Dialog_SelectHydroDataType dlg_SelectHydroDataType =
                new Views.Dialog_SelectHydroDataType(null,
                LastSelectedDataTypeIndex);
            dlg_SelectHydroDataType.ShowDialog();
            if (dlg_SelectHydroDataType.CloseResult == DialogCloseResult.OK)
            {
                int ActualDataTypeIndex = dlg_SelectHydroDataType.GetSelectedHydroDataTypeIndex;
                // Stored for the next dialog, as in CorrelationMatrix.
                LastSelectedDataTypeIndex = ActualDataTypeIndex;

                if (this.HydroDataBaseInstance != null)
                {    
                    Views.Dialog_SelectPost dlg_SelectPost = new Views.Dialog_SelectPost(
                        HydroDataBaseInstance.GetHydroPostCount,
                        HydroDataBaseInstance.GetSelectedHydroPostCount);
                    // Same scope dialog: an index of 1 limits the table to posts whose Selected
                    // flag is true.
                    dlg_SelectPost.ShowDialog();

                    if (dlg_SelectPost.CloseResult == DialogCloseResult.OK)
                    {
                        int SelectedIndex = dlg_SelectPost.GetSelectedIndex;

                        // Each included post gives one row, built from its series for the chosen
                        // type: StartYear, EndYear and ActualDataCount.
                        Dialog_DataLineCount dlg_MatrixResult = new Dialog_DataLineCount(ActualDataTypeIndex);
                        foreach (HydroPost CurrentPost in HydroDataBaseInstance.Posts)
                        {
                            bool DoValidation = true;
                            if (SelectedIndex == 1 && !CurrentPost.Selected)
                            {
                                DoValidation = false;
                            }
                            if (DoValidation)
                            {
                                // GetSpecifiedHydroDataLine is dereferenced directly, so a post
                                // must return a series for every type index.
                                HydroDataLine CurrentHydroDataLine = CurrentPost.GetSpecifiedHydroDataLine(ActualDataTypeIndex);

                                dlg_MatrixResult.Add(CurrentPost.Code, CurrentPost.PostName, CurrentPost.GetId, CurrentPost.Selected,
                                    CurrentHydroDataLine.StartYear, CurrentHydroDataLine.EndYear, CurrentHydroDataLine.ActualDataCount);
                            }                     
                        }

                        // The grid is built after every row has been added.
                        dlg_MatrixResult.ConstructDataTypeDataGrid();

                        dlg_MatrixResult.ShowDialog();
                        // As in CorrelationMatrix, the Selected flags chosen in the dialog are
                        // copied back to the matching posts by Id.
                        foreach (FindDataTypeViewModel CurrentModel in dlg_MatrixResult.DataTypeDataTable)
                        {
                            foreach (HydroPost CurrentPost in HydroDataBaseInstance.Posts)
                            {
                                if (CurrentPost.GetId == CurrentModel.Id)
                                {
                                    CurrentPost.Selected = CurrentModel.Selected;
                                }
                            }
                        }
                        // Rebuilds the post grid so that it shows the updated Selected flags.
                        this.PostCount = HydroDataBaseInstance.Posts.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Метод вычисляет интегральную разностную кривую среднегодовых расходов для выбранного поста
        /// </summary>
        public void DifferenceIntegralCurve()
        {
            // Grid edits are written back before the dialog reads the database through this view
            // model.
            RefreshChangedData();

            // The type is fixed at index 0 instead of being asked for. LastSelectedDataTypeIndex
            // is overwritten with it, so the next type dialog opens on 0.
            int DataTypeIndex = 0;
            LastSelectedDataTypeIndex = DataTypeIndex;

            //Просчитываем разностные кривые выбранного вида данных между исходным постом и всеми остальными
            Views.Dialog_DifferenceIntegralCurve dlg_SelectHydroDataType = new Views.Dialog_DifferenceIntegralCurve(
                DataTypeIndex, 
                SelectedPostId,
                this);
            // The dialog gets SelectedPostId, which is the post loaded on the observed-data tab,
            // or Guid.Empty when none is loaded. It also gets this view model to work with.
            dlg_SelectHydroDataType.ShowDialog();            
        }

        /// <summary>
        /// Метод продляет хронологический ряд выбранного гидрометрического параметра
        /// </summary>
        public void ProlongData()
        {            
            // Grid edits are written back first, so prolongation starts from the current data.
            RefreshChangedData();




            // Opens on the shared last type.
            Views.Dialog_SelectHydroDataType dlg_SelectHydroDataType =
                new Views.Dialog_SelectHydroDataType(null,
                LastSelectedDataTypeIndex);
            dlg_SelectHydroDataType.ShowDialog();
            if (dlg_SelectHydroDataType.CloseResult == DialogCloseResult.OK)
            {
                int ActualDataTypeIndex = dlg_SelectHydroDataType.GetSelectedHydroDataTypeIndex;
                // Kept for the next type dialog.
                LastSelectedDataTypeIndex = ActualDataTypeIndex;

                // The action dialog gets the chosen type, the id of the observed-tab post and this
                // view model.
                Views.Dialog_ProlongDataAction dlg_ProlongDataAction = new Views.Dialog_ProlongDataAction(
                    ActualDataTypeIndex, SelectedPostId, this);
                dlg_ProlongDataAction.ShowDialog();

                // Runs whenever the type dialog closed with OK, whatever the action dialog
                // returned. It rebuilds the table for the type that is currently selected on the
                // prolonged tab, not the type that was just chosen.
                ConstructProlongedDataBindTable(SelectedProlongedDataTypeIndex);
            }            
        }
        #endregion











        #region Управление элементами
        /// <summary>
        /// Погрешность сравнения данных
        /// </summary>
        public int DataToleranceValue
        {
            get
            {
                // Mirrors Resource.DesiredCapacity for binding. DataTolerance writes both
                // together.
                return _dataToleranceValue;
            }
            set
            {
                _dataToleranceValue = value;
                OnPropertyChanged("DataToleranceValue");
            }
        }
        /// <summary>
        /// Starts from the shared Resource.DesiredCapacity at construction.
        /// </summary>
        private int _dataToleranceValue = Resource.DesiredCapacity;

        /// <summary>
        /// Флаг, при истине которого сворачиваются данные
        /// </summary>
        public bool IsCollapsed
        {
            get
            {
                return _isCollapsed;
            }
            set
            {
                // Bound targets see the change because Collapse pulses this flag from false to
                // true.
                _isCollapsed = value;
                OnPropertyChanged("IsCollapsed");
            }
        }
        /// <summary>
        /// Stays true between collapses. Each Collapse call sets it to false first.
        /// </summary>
        private bool _isCollapsed;

        /// <summary>
        /// Флаг, при истине которого разворачиваются данные
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                // Bound targets see the change because Expand pulses this flag from false to true.
                _isExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
        private bool _isExpanded;





        /// <summary>
        /// Метод выбора погрешности размещения наблюдённых данных
        /// </summary>
        public void DataTolerance()
        {
            // The dialog opens on the current Resource.DesiredCapacity, not on DataToleranceValue,
            // although the two are kept equal by this method.
            Views.Dialog_DataTolerance dlg_DataTolerance = new Views.Dialog_DataTolerance(Resource.DesiredCapacity);
            dlg_DataTolerance.ShowDialog();
            if (dlg_DataTolerance.CloseResult == DialogCloseResult.OK)
            {
                // GetDesiredCapacity returns a LogicInteger whose Flag marks a usable Value. When
                // Flag is false, closing with OK changes nothing.
                LogicInteger DesiredCapacity = dlg_DataTolerance.GetDesiredCapacity;
                if (DesiredCapacity.Flag == true)
                {
                    // Resource.DesiredCapacity is shared state that
                    // ConstructProlongedDataBindTable reads when it formats values. The new
                    // tolerance therefore applies at the next table rebuild; the table on screen
                    // is not rebuilt here.
                    Resource.DesiredCapacity = DesiredCapacity.Value;
                    this.DataToleranceValue = DesiredCapacity.Value;
                }
            }
        }

        /// <summary>
        /// Метод сворачивания данных
        /// </summary>
        public void Collapse()
        {
            // Set to false and then to true, so every call makes a false-to-true transition, even
            // when IsCollapsed is still true from an earlier call.
            this.IsCollapsed = false;
            this.IsCollapsed = true;
        }

        /// <summary>
        /// Метод разворачивания данных
        /// </summary>
        public void Expand()
        {
            // Same pulse as Collapse, so a bound target reacts to every call.
            this.IsExpanded = false;
            this.IsExpanded = true;
        }
        #endregion






        #region ОПЕРАТИВНЫЙ ДОСТУП К РЯДАМ НАБЛЮДЁННЫХ ДАННЫХ
        #region Поле DataGrid
        /// <summary>
        /// Флаг установки фокуса
        /// </summary>
        public bool IsObservedDataGridFocused
        {
            get
            {
                return _isObservedDataGridFocused;
            }
            set
            {
                // Stores and notifies only. Nothing in this class reads it back.
                _isObservedDataGridFocused = value;
                OnPropertyChanged("IsObservedDataGridFocused");
            }
        }
        private bool _isObservedDataGridFocused;        

        /// <summary>
        /// Флаг активности DataGrid
        /// </summary>
        public bool IsObservedDataGridVisible
        {
            get
            {
                return _isObservedDataGridVisible;
            }
            set
            {
                // Changing grid visibility recomputes the tab-and-grid flag, whose setter in turn
                // recomputes the erase flag. One assignment updates the whole chain.
                _isObservedDataGridVisible = value;
                OnPropertyChanged("IsObservedDataGridVisible");
                this.IsTabItemObservedDataSelectedAndGridVisible = this.IsTabItemObservedDataSelected && this.IsObservedDataGridVisible;              
            }
        }
        private bool _isObservedDataGridVisible;

        /// <summary>
        /// Флаг выбора TabItem опреативного доступа к данным И записи в этом TabItem
        /// </summary>
        public bool IsSelectedTabItemObservedDataAndObservedRecordSelected
        {
            get
            {
                return _isSelectedTabItemObservedDataAndObservedRecordSelected;
            }
            set
            {
                // Read by EraseObserved_CanExecute. It is written only by the setters of
                // IsTabItemObservedDataSelectedAndGridVisible and IsObservedDataRecordSelected,
                // and only as the AND of those two flags.
                _isSelectedTabItemObservedDataAndObservedRecordSelected = value;
                OnPropertyChanged("IsSelectedTabItemObservedDataAndObservedRecordSelected");
            }
        }
        private bool _isSelectedTabItemObservedDataAndObservedRecordSelected;

        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к данным И активности DataGrid
        /// </summary>
        public bool IsTabItemObservedDataSelectedAndGridVisible
        {
            get
            {
                return _isTabItemObservedDataSelectedAndGridVisible;
            }
            set
            {
                // Read by AddObserved_CanExecute. Example: with the tab selected and the grid
                // hidden, this is false, and the next line makes the erase flag false as well,
                // even when a row is selected.
                _isTabItemObservedDataSelectedAndGridVisible = value;
                OnPropertyChanged("IsTabItemObservedDataSelectedAndGridVisible");
                //запись доступна на удаление если раздел выбран И запись выбрана также
                this.IsSelectedTabItemObservedDataAndObservedRecordSelected = this.IsTabItemObservedDataSelectedAndGridVisible && this.IsObservedDataRecordSelected;
            }
        }
        private bool _isTabItemObservedDataSelectedAndGridVisible;

        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к данным
        /// </summary>
        public bool IsTabItemObservedDataSelected
        {
            get
            {
                return _isTabItemObservedDataSelected;
            }
            set
            {
                // Set by SelectedHydroDataBaseTabItem. True only while the ObservedData tab is
                // current.
                _isTabItemObservedDataSelected = value;
                OnPropertyChanged("IsTabItemObservedDataSelected");
                //запись доступна на удаление если раздел выбран И запись выбрана также
                this.IsTabItemObservedDataSelectedAndGridVisible = this.IsTabItemObservedDataSelected && this.IsObservedDataGridVisible;
            }
        }
        private bool _isTabItemObservedDataSelected;

        /// <summary>
        /// Флаг выбора записи наблюденных даных
        /// </summary>
        public bool IsObservedDataRecordSelected
        {
            get
            {
                return _isObservedDataRecordSelected;
            }
            set
            {
                // Driven by SelectedObservedDataIndex. Its setter pushes the new value into the
                // erase flag.
                _isObservedDataRecordSelected = value;
                OnPropertyChanged("IsObservedDataRecordSelected");
                //запись доступна на удаление если раздел выбран И запись выбрана также
                this.IsSelectedTabItemObservedDataAndObservedRecordSelected = this.IsTabItemObservedDataSelectedAndGridVisible && this.IsObservedDataRecordSelected;
            }
        }
        private bool _isObservedDataRecordSelected;

        /// <summary>
        /// Выбранная запись ряда наблюденных данных
        /// </summary>
        public int SelectedObservedDataIndex
        {
            get
            {
                return _selectedObservedDataIndex;
            }
            set
            {
                // Any index of 0 or more counts as a selection. The initial value, -1, clears it.
                // Example: 2 turns IsObservedDataRecordSelected on, and -1 turns it off.
                _selectedObservedDataIndex = value;
                OnPropertyChanged("SelectedObservedDataIndex");
                if (_selectedObservedDataIndex >= 0)
                {
                    this.IsObservedDataRecordSelected = true;
                }
                else
                {
                    this.IsObservedDataRecordSelected = false;
                }
            }
        }
        /// <summary>
        /// -1 means no row is selected.
        /// </summary>
        private int _selectedObservedDataIndex = -1;

        /// <summary>
        /// Выбранные записи ряда наблюденных данных
        /// </summary>
        public IList SelectedObservedDataItems
        {
            get
            {
                return _selectedObservedDataItems;
            }
            set
            {
                // Holds the grid's multi-selection. EraseObserved works from this list, not from
                // SelectedObservedDataIndex.
                _selectedObservedDataItems = value;
                OnPropertyChanged("SelectedObservedDataItems");
            }
        }
        private IList _selectedObservedDataItems;
        #endregion

        #region Команды и панели инструментов
        /// <summary>
        /// Флаг Все виды данных
        /// </summary>
        public bool ObservedDataTypeFlag_All
        {
            get
            {
                return _observedDataTypeFlag_All;
            }
            set
            {
                // Set by ObservedDataPostSelectorIndex: true whenever a post index of 0 or more is
                // chosen.
                _observedDataTypeFlag_All = value;
                OnPropertyChanged("ObservedDataTypeFlag_All");
            }
        }
        private bool _observedDataTypeFlag_All;

        /// <summary>
        /// Выбранный индекс ряда наблюденных данных
        /// </summary>
        public int SelectedObservedDataTypeIndex
        {
            get
            {
                return _selectedObservedDataTypeIndex;
            }
            set
            {
                // Stores and notifies only. Nothing in this class reads it back.
                _selectedObservedDataTypeIndex = value;
                OnPropertyChanged("SelectedObservedDataTypeIndex");
            }
        }
        private int _selectedObservedDataTypeIndex;


        /// <summary>
        /// Индекс выбора поста для оперативной работы с гидрологическими данными
        /// </summary>
        public int ObservedDataPostSelectorIndex
        {
            get
            {
                return _observedDataPostSelectorIndex;
            }
            set
            {
                // The index is stored before the rebuild below, because
                // ConstructObservedDataBindTable reads the new post position through this
                // property.
                _observedDataPostSelectorIndex = value;
                OnPropertyChanged("ObservedDataPostSelectorIndex");

                // A negative index means no post, and the all-types flag follows it.
                if (_observedDataPostSelectorIndex < 0)
                {

                    this.ObservedDataTypeFlag_All = false;

                }
                else this.ObservedDataTypeFlag_All = true;

                // The rebuild first writes the rows of the previously loaded post back to the
                // database, then loads the newly selected post.
                this.ConstructObservedDataBindTable();
            }
        }
        /// <summary>
        /// Position in HydroDataBaseInstance.Posts, and in the same order as PostList.
        /// </summary>
        private int _observedDataPostSelectorIndex;
        #endregion

        #region Структура наблюденных данных
        /// <summary>
        /// Таблица наблюденных данных для оперативной работы
        /// </summary>
        public ObservableCollection<ObservedDataViewModel> ObservedDataTable
        {
            // Auto-property: assigning a new collection raises no PropertyChanged. It is null
            // after construction until a change of the post selector builds it.
            get;
            set;
        }        

        /// <summary>
        /// Метод добавляет запись в хранилище данных для оперативной работы сообразно выбранному посту
        /// </summary>
        public void AddObserved()
        {
            // The years already in the table are handed to the dialog, so that it knows which
            // years exist.
            List<int> ExistsYears = new List<int>();

            if (this.ObservedDataTable != null)
            {
                foreach (ObservedDataViewModel Item in this.ObservedDataTable)
                {
                    ExistsYears.Add(Item.Year);
                }
            }

            Views.Dialog_NewObservedData dlg_NewObservedData = new Views.Dialog_NewObservedData(ExistsYears);
            dlg_NewObservedData.ShowDialog();
            if (dlg_NewObservedData.CloseResult == DialogCloseResult.OK)
            {
                // The new row starts from a HydroDataSerie built only from the year that the
                // dialog returns.
                ObservedDataViewModel NewObservedData =
                    new ObservedDataViewModel(new HydroDataSerie(dlg_NewObservedData.GetNewYear.Value));

                // Insertion point: after the selected row when the selection index is above 0,
                // otherwise at the top. Example: with row 3 selected the new row goes to 4; with 0
                // or -1 it goes to 0.
                int CurrentIndex = 0;
                if (this.SelectedObservedDataIndex > 0)
                {
                    CurrentIndex = this.SelectedObservedDataIndex + 1;
                }

                // The table stays unsorted until its next rebuild, which sorts the stored series.
                if (this.ObservedDataTable != null)
                {
                    this.ObservedDataTable.Insert(CurrentIndex, NewObservedData);
                }

                // Marks the observed table for write-back by RefreshChangedData or by the next
                // table rebuild, and raises IsChanged.
                this.IsObservedDataChanged = true;
            }
        }

        /// <summary>
        /// Метод удаляет помеченные записи ряда наблюденных данных
        /// </summary>
        public void EraseObserved()
        {
            // Works on the grid's multi-selection. Without a selection list, nothing happens and
            // no message is shown.
            IList SelectedItems = this.SelectedObservedDataItems;
            if (SelectedItems != null)
            {
                List<string> SelectedString = new List<string>();
                List<int> SelectedIndexes = new List<int>();
                // Each selected item must be an ObservedDataViewModel, otherwise the foreach cast
                // throws. Each item's position in the selection list is recorded for the removal
                // pass.
                foreach (ObservedDataViewModel Item in SelectedItems)
                {
                    SelectedString.Add(Item.Year.ToString());
                    SelectedIndexes.Add(SelectedItems.IndexOf(Item));
                }

                string Content = string.Empty;
                // Confirmation text: one year shows Content1, the year and "?"; several show
                // Content2, the count, a line break and Content3. An empty selection leaves
                // Content empty and skips the question.
                if (SelectedString.Count == 1)
                {
                    Content = Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Content1) + SelectedString[0] + "?";
                }
                else if (SelectedString.Count > 1)
                {
                    Content = Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Content2)
                           + SelectedString.Count.ToString()
                           + "." + "\n"
                           + Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Content3);
                }

                if (Content != string.Empty)
                {
                    // Only a Yes answer proceeds. Any other close result leaves the table
                    // untouched.
                    QuestionDLG QUERY_EraseRivers_Records = new QuestionDLG(Content, Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Title), true);
                    QUERY_EraseRivers_Records.ShowDialog();

                    if (QUERY_EraseRivers_Records.CloseResult == DialogCloseResult.Yes)
                    {
                        // SelectedString is reused to collect the years that were actually
                        // removed, for the report.
                        SelectedString = new List<string>();
                        if (ObservedDataTable != null)
                        {
                            List<int> SelectedCollectionIndexes = new List<int>();
                            // Selection entries are mapped to their positions in ObservedDataTable
                            // before anything is removed. Items no longer in the table give -1 and
                            // are dropped.
                            for (int i = 0; i < SelectedItems.Count; i++)
                            {
                                if (SelectedIndexes.Contains(i))
                                {
                                    object objItem = SelectedItems[i];
                                    if (objItem is ObservedDataViewModel)
                                    {
                                        ObservedDataViewModel item = (ObservedDataViewModel)objItem;
                                        int CollectionIndex = this.ObservedDataTable.IndexOf(item);
                                        if (CollectionIndex >= 0)
                                        {
                                            SelectedCollectionIndexes.Add(CollectionIndex);
                                        }
                                    }
                                }                                
                            }

                            // Removal runs from the end, so each RemoveAt leaves the lower indices
                            // valid. Example: in a five-row table, marked positions 1 and 3 are
                            // removed as 3, then 1.
                            for (int i = this.ObservedDataTable.Count - 1; i >= 0; i--)
                            {
                                if (SelectedCollectionIndexes.Contains(i))
                                {
                                    string REC = ObservedDataTable[i].Year.ToString();
                                    ObservedDataTable.RemoveAt(i);
                                    SelectedString.Add(REC);

                                    // Set once for each removed row. When nothing is removed, the
                                    // change flag stays as it was.
                                    this.IsObservedDataChanged = true;
                                }
                            }                            
                        }

                        // The report counts the rows removed: one names its year, several give
                        // their number, and none shows Content7.
                        if (SelectedString.Count == 1)
                        {
                            MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Content4) 
                                                                              + SelectedString[0] 
                                                                              + Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Content5),
                                                                              Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                              Common.Resource.Text(Common.Resource.Key.Button_OK));
                            DLG_ERASERECORDS_REPORT.ShowDialog();
                        }
                        else if (SelectedString.Count > 1)
                        {
                            MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Content6)
                                                                              + SelectedString.Count.ToString(),
                                                                              Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                              Common.Resource.Text(Common.Resource.Key.Button_OK));
                            DLG_ERASERECORDS_REPORT.ShowDialog();
                        }
                        else if (SelectedString.Count == 0)
                        {
                            MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_EraseObservedDataRecords_Content7),
                                                                              Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                              Common.Resource.Text(Common.Resource.Key.Button_OK));
                            DLG_ERASERECORDS_REPORT.ShowDialog();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Метод строит таблицу наблюдённых данных для выбранного поста
        /// </summary>
        public void ConstructObservedDataBindTable()
        {
            //обнуляем всё с начала
            RefreshObservedData();
            // By this point the previous table has already been written back by
            // RefreshObservedData. Here it is replaced with an empty collection.
            this.ObservedDataTable = new ObservableCollection<ObservedDataViewModel>();
            // Cleared before the checks, so if any check fails no post is loaded and the next
            // RefreshObservedData does nothing.
            SelectedPostId = Guid.Empty;
            //если данные есть
            if (this.HydroDataBaseInstance != null && HydroDataBaseInstance.Posts != null && this.ObservedDataPostSelectorIndex >= 0 &&
                this.ObservedDataPostSelectorIndex < HydroDataBaseInstance.Posts.Count && HydroDataBaseInstance.Posts[this.ObservedDataPostSelectorIndex].ObservedData != null)
            {
                // The post is picked by its position. Its id is kept so that a later write-back
                // finds it even if positions shift.
                SelectedPostId = HydroDataBaseInstance.Posts[this.ObservedDataPostSelectorIndex].GetId;
                // The sort is done in place, so it reorders the stored list itself, not only the
                // table.
                HydroDataBaseInstance.Posts[this.ObservedDataPostSelectorIndex].ObservedData.Sort();
                foreach (HydroDataSerie CurrentObservedData in HydroDataBaseInstance.Posts[this.ObservedDataPostSelectorIndex].ObservedData)
                {
                    // Each row wraps one stored series. RefreshObservedData later reads the series
                    // back through GetHydroDataSerie.
                    ObservedDataViewModel DataRow = new ObservedDataViewModel(CurrentObservedData);

                    this.ObservedDataTable.Add(DataRow);
                }
            }
        }
        #endregion

        #region Основные методы операций по пересчету данных
        /// <summary>
        /// Флаг, указывающий, что в наблюденных данных имеются изменения, неучтённые в основном хранилище
        /// Требует обновления ff
        /// </summary>
        public bool IsObservedDataChanged
        {
            get
            {
                return _isObservedDataChanged;
            }
            set
            {
                // Setting it to true also sets IsChanged. Setting it to false leaves IsChanged
                // alone, so the title keeps its asterisk after a write-back.
                _isObservedDataChanged = value;
                OnPropertyChanged("IsObservedDataChanged");

                if (_isObservedDataChanged == true)
                {
                    this.IsChanged = true;
                }
            }
        }
        /// <summary>
        /// The shown table differs from the stored series when true.
        /// </summary>
        private bool _isObservedDataChanged;

        /// <summary>
        /// Метод обновляет ряды наблюдённых данных
        /// </summary>
        public void RefreshObservedData()
        {
            // Needs a loaded post: with Guid.Empty, a null table or no database it does nothing.
            // When it runs, it writes back whether or not IsObservedDataChanged is set.
            if (HydroDataBaseInstance != null && HydroDataBaseInstance.Posts != null && ObservedDataTable != null && !SelectedPostId.Equals(Guid.Empty))
            {
                for (int i = 0; i < HydroDataBaseInstance.Posts.Count; i++)
                {
                    // Posts are matched by id, not by the selector index.
                    if (HydroDataBaseInstance.Posts[i].GetId.Equals(SelectedPostId))
                    {
                        // The post's list is replaced by a new one built from the rows in table
                        // order, so deleted rows disappear and added rows appear.
                        List<HydroDataSerie> ObservedData = new List<HydroDataSerie>();
                        foreach (ObservedDataViewModel ROW in ObservedDataTable)
                        {
                            ObservedData.Add(ROW.GetHydroDataSerie);
                        }
                        HydroDataBaseInstance.Posts[i].ObservedData = ObservedData;
                        // Cleared only after a successful write-back. If no post matches the id,
                        // the flag stays true.
                        this.IsObservedDataChanged = false;
                        // Moving the counter to the end leaves the loop after the first match.
                        i = HydroDataBaseInstance.Posts.Count;
                    }
                }
            }            
        }
        #endregion
        #endregion







        #region ОПЕРАТИВНЫЙ ДОСТУП К ДАННЫМ ХАРАКТЕРИСТИК ПОСТОВ
        #region DataGrid
        /// <summary>
        /// Флаг активности DataGrid
        /// </summary>
        public bool IsPostDataGridVisible
        {
            get
            {
                return _isPostDataGridVisible;
            }
            set
            {
                // Read by CollapsePosts_CanExecute and ExpandPosts_CanExecute.
                _isPostDataGridVisible = value;
                OnPropertyChanged("IsPostDataGridVisible");
            }
        }
        private bool _isPostDataGridVisible;

        /// <summary>
        /// Флаг установки фокуса
        /// </summary>
        public bool IsPostDataGridFocused
        {
            get
            {
                return _isPostDataGridFocused;
            }
            set
            {
                // AddPost, ErasePosts and PostProperties set this to false and then true at their
                // end, so a bound target sees a false-to-true change every time.
                _isPostDataGridFocused = value;
                OnPropertyChanged("IsPostDataGridFocused");
            }
        }
        private bool _isPostDataGridFocused;
        #endregion

        #region Перечни
        /// <summary>
        /// Список постов
        /// </summary>
        public ObservableCollection<string> PostList
        {
            get
            {
                return _postList;
            }
            set
            {
                _postList = value;
                // Replaced as a whole by CheckUpPostList, so bindings get one notification per
                // rebuild.
                OnPropertyChanged("PostList");
            }
        }
        private ObservableCollection<string> _postList;

        /// <summary>
        /// Метод формирует перечень постов
        /// </summary>
        public void CheckUpPostList()
        {
            // Each call builds and assigns a new collection of "Code | PostName" entries in
            // database order. A null database gives an empty list.
            ObservableCollection<string> _result = new ObservableCollection<string>();
            if (this.HydroDataBaseInstance != null)
            {
                // HydroDataBaseInstance.Posts is enumerated directly, so it must not be null here.
                foreach (HydroPost Item in this.HydroDataBaseInstance.Posts)
                {
                    _result.Add(Item.Code + " | " + Item.PostName);
                }
            }
            this.PostList = _result;
        }

        /// <summary>
        /// Максимально возможная ширина колонки наименования поста
        /// </summary>
        public int PostNameColumnMaxWidth
        {
            get
            {
                return _postNameColumnMaxWidth;
            }
            set
            {
                // Passed to Dialog_RiverLinks together with the river width.
                _postNameColumnMaxWidth = value;
                OnPropertyChanged("PostNameColumnMaxWidth");
            }
        }
        /// <summary>
        /// Defaults to 10 until the view assigns a width.
        /// </summary>
        private int _postNameColumnMaxWidth = 10;

        /// <summary>
        /// Геттер для возвращения списка постов из DataGrid
        /// </summary>
        public List<HydroPost> GetHydroPostList
        {
            get
            {
                // Each read builds new HydroPost objects from the rows, using only Code, PostName
                // and OwnerCode. Changes to them never reach the table.
                List<HydroPost> _result = new List<HydroPost>();
                if (this.PostDataTable != null)
                {
                    foreach (HydroPostViewModel Item in this.PostDataTable)
                    {
                        // A null table yields an empty list rather than null.
                        HydroPost Temp = new HydroPost(Item.Code, Item.PostName, Item.OwnerCode);
                        _result.Add(Temp);
                    }
                }

                return _result;
            }
        }
        
        #endregion

        #region Команды и панели инструментов
        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к данным постов И записи в этом TabItem
        /// </summary>
        public bool IsSelectedTabItemPostsAndPostRecordSelected
        {
            get
            {
                return _isSelectedTabItemPostsAndPostRecordSelected;
            }
            set
            {
                // Combined flag: the setters of IsTabItemPostsSelected and IsPostRecordSelected
                // keep it equal to their AND.
                _isSelectedTabItemPostsAndPostRecordSelected = value;
                OnPropertyChanged("IsSelectedTabItemPostsAndPostRecordSelected");
            }
        }
        private bool _isSelectedTabItemPostsAndPostRecordSelected;

        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к данным постов
        /// </summary>
        public bool IsTabItemPostsSelected
        {
            get
            {
                return _isTabItemPostsSelected;
            }
            set
            {
                // Set by SelectedHydroDataBaseTabItem. It updates the combined flag right away.
                _isTabItemPostsSelected = value;
                OnPropertyChanged("IsTabItemPostsSelected");
                //запись доступна на удаление если раздел выбран И запись выбрана также
                this.IsSelectedTabItemPostsAndPostRecordSelected = this.IsTabItemPostsSelected && this.IsPostRecordSelected;
            }
        }
        private bool _isTabItemPostsSelected;

        /// <summary>
        /// Флаг выбора записи постов
        /// </summary>
        public bool IsPostRecordSelected
        {
            get
            {
                return _isPostRecordSelected;
            }
            set
            {
                // Driven by SelectedPostIndex. It updates the combined flag right away.
                _isPostRecordSelected = value;
                OnPropertyChanged("IsPostRecordSelected");
                //запись доступна на удаление если раздел выбран И запись выбрана также
                this.IsSelectedTabItemPostsAndPostRecordSelected = this.IsTabItemPostsSelected && this.IsPostRecordSelected;
            }
        }
        private bool _isPostRecordSelected;

        /// <summary>
        /// Выбранная запись таблицы постов
        /// </summary>
        public int SelectedPostIndex
        {
            get
            {
                return _selectedPostIndex;
            }
            set
            {
                // An index of 0 or more marks a post as selected, and -1 clears it. The add and
                // edit methods set -1 first to force a change.
                _selectedPostIndex = value;
                OnPropertyChanged("SelectedPostIndex");
                if (_selectedPostIndex >= 0)
                {
                    this.IsPostRecordSelected = true;
                }
                else
                {
                    this.IsPostRecordSelected = false;
                }
            }
        }
        private int _selectedPostIndex = -1;

        /// <summary>
        /// Выбранные записи таблицы постов
        /// </summary>
        public IList SelectedPostItems
        {
            get
            {
                return _selectedPostItems;
            }
            set
            {
                // The grid's multi-selection. ErasePosts and PostProperties read it.
                _selectedPostItems = value;
                OnPropertyChanged("SelectedPostItems");
            }
        }
        private IList _selectedPostItems;

        /// <summary>
        /// Количество постов
        /// </summary>
        public int PostCount
        {
            get
            {
                return _postCount;
            }
            set
            {
                // The table is rebuilt from HydroDataBaseInstance.Posts before the value is
                // stored. The number itself is not used, so any assignment refreshes PostDataTable
                // and replaces rows that have not been written back.
                ConstructPostDataBindTable();

                _postCount = value;
                OnPropertyChanged("PostCount");
            }
        }
        private int _postCount;
        #endregion

        #region Основные методы операций
        /// <summary>
        /// Флаг, указывающий, что в постах имеются изменения, неучтённые в основном хранилище
        /// Требует обновления ff
        /// </summary>
        public bool IsHydroPostListChanged
        {
            get { return _isHydroPostListChanged; }
            set
            {
                // Setting it to true also sets IsChanged. Setting it to false does not clear
                // IsChanged.
                _isHydroPostListChanged = value;
                OnPropertyChanged("IsHydroPostListChanged");                

                if (_isHydroPostListChanged == true)
                {
                    this.IsChanged = true;
                }
            }
        }
        private bool _isHydroPostListChanged = false;

        /// <summary>
        /// Внутренний флаг подтверждения изменения значения в DataGrid
        /// </summary>
        public bool IsPostDataTableEditCancelled
        {
            get
            {
                return _isPostDataTableEditCancelled;
            }
            set
            {
                // RefreshHydroPostList pulses it from false to true before it reads the rows.
                // Nothing in this class reads it.
                _isPostDataTableEditCancelled = value;
                OnPropertyChanged("IsPostDataTableEditCancelled");
            }
        }
        private bool _isPostDataTableEditCancelled;

        /// <summary>
        /// Основная таблица данных постов для оперативной работы
        /// </summary>
        public ObservableCollection<HydroPostViewModel> PostDataTable
        {
            get
            {
                return _postDataTable;
            }
            set
            {
                // Replaced as a whole by ConstructPostDataBindTable. Row edits change the existing
                // collection in place.
                _postDataTable = value;
                OnPropertyChanged("PostDataTable");
            }
        }
        /// <summary>
        /// Starts as an empty collection, so RecalcDenendencyRiversDataTableFields counts zero
        /// posts until the table is built.
        /// </summary>
        private ObservableCollection<HydroPostViewModel> _postDataTable = new ObservableCollection<HydroPostViewModel>();

        /// <summary>
        /// Метод обновляет список посотов 
        /// </summary>
        public void RefreshHydroPostList()
        {
            // Merges PostDataTable into HydroDataBaseInstance.Posts by id. Example: stored posts A
            // and B, with rows A (edited) and C, become A in its edited form followed by C, and B
            // is removed.
            if (this.HydroDataBaseInstance != null)
            {
                // Collects the ids already matched, so the second pass appends only the rows that
                // are new to the database.
                List<Guid> AddPosts = new List<Guid>();
                if (this.HydroDataBaseInstance.Posts != null)
                {
                    // Walks backwards, so RemoveAt(i) does not shift the posts still to be
                    // visited.
                    for (int i = this.HydroDataBaseInstance.Posts.Count - 1; i >= 0; i--)
                    {
                        bool IsFound = false;
                        if (this.PostDataTable != null)
                        {
                            // Pulsed once per stored post, before the rows are scanned.
                            this.IsPostDataTableEditCancelled = false;
                            this.IsPostDataTableEditCancelled = true;

                            foreach (HydroPostViewModel CurrentModel in this.PostDataTable)
                            {
                                if (this.HydroDataBaseInstance.Posts[i].GetId.Equals(CurrentModel.Id))
                                {
                                    // GetHydroPost receives the stored post, so the row's values
                                    // are applied onto it. New rows below pass null instead.
                                    this.HydroDataBaseInstance.Posts[i] = CurrentModel.GetHydroPost(HydroDataBaseInstance.Posts[i]);
                                    IsFound = true;
                                    AddPosts.Add(CurrentModel.Id);
                                    break;
                                }
                            }

                            // A stored post with no matching row is deleted. This happens only
                            // when PostDataTable exists, so a null table keeps every post.
                            if (IsFound == false)
                            {
                                this.HydroDataBaseInstance.Posts.RemoveAt(i);
                            }
                        }
                    }
                }

                // A null list is replaced with an empty one before new rows are appended.
                if (this.HydroDataBaseInstance.Posts == null)
                {
                    this.HydroDataBaseInstance.Posts = new List<HydroPost>();
                }
                if (this.PostDataTable != null)
                {
                    // Unmatched rows are appended at the end in table order. The list is not
                    // sorted again here.
                    foreach (HydroPostViewModel Item in this.PostDataTable)
                    {
                        if (!AddPosts.Contains(Item.Id))
                        {
                            HydroPost NewPost = Item.GetHydroPost(null);
                            this.HydroDataBaseInstance.Posts.Add(NewPost);
                        }
                    }
                }

                // Cleared after the merge. IsChanged stays as it was.
                this.IsHydroPostListChanged = false;

                // PostList is rebuilt last, so the post selectors show the merged list.
                CheckUpPostList();
            }
        }
        #endregion

        #region Методы редактирования
        /// <summary>
        /// Метод добавляет новый пост
        /// </summary>
        public void AddPost(double RiverNameColumnMaxWidth)
        {
            // The selection is read before the modal dialog opens.
            int SelectedValue = this.SelectedPostIndex;
            
            // A blank HydroPost seeds the dialog, together with the current river list and post
            // list built from the grids.
            HydroPost APost = new HydroPost();
            List<River> TestCollection = this.GetRiverList;
            List<HydroPost> PostCollection = this.GetHydroPostList;

            Views.Dialog_PostProperties dlg_AddPost = new Views.Dialog_PostProperties(APost, TestCollection, PostCollection, RiverNameColumnMaxWidth);
            dlg_AddPost.ShowDialog();
            
            if (dlg_AddPost.CloseResult == DialogCloseResult.OK)
            {
                HydroPost NewPost = dlg_AddPost.GetPostProperties;
                if (NewPost != null)
                {
                    // A missing table is created here, so the new post is never lost.
                    if (this.PostDataTable == null)
                    {
                        this.PostDataTable = new ObservableCollection<HydroPostViewModel>();
                    }
                    
                    HydroPostViewModel VIEW_NewPost = new HydroPostViewModel(NewPost);
                    // The post is inserted right after the selected row when that index lies
                    // inside the table; otherwise it is appended. Example: row 2 selected in five
                    // rows inserts at 3; -1 appends at 5.
                    if (SelectedValue >= 0 && SelectedValue < this.PostDataTable.Count)
                    {
                        SelectedValue++;
                        this.PostDataTable.Insert(SelectedValue, VIEW_NewPost);
                    }
                    else
                    {
                        this.PostDataTable.Add(VIEW_NewPost);
                        SelectedValue = this.PostDataTable.Count - 1;
                    }

                    // Raises IsChanged. The database is updated only at RefreshHydroPostList.
                    this.IsHydroPostListChanged = true;
                    // If the index already equals the target, it is first set to -1, so that the
                    // final assignment is a real change for bound targets.
                    if (this.SelectedPostIndex == SelectedValue)
                    {
                        this.SelectedPostIndex = -1;
                    }
                    // Selects the new row. River child counts are recomputed right after, because
                    // the new post may belong to a river.
                    this.SelectedPostIndex = SelectedValue;

                    // Пересчитываем зависимые показатели времени реки
                    this.RecalcDenendencyRiversDataTableFields();
                }
            }
            // The focus pulse runs whatever the dialog result, so the grid is focused again even
            // after Cancel.
            this.IsPostDataGridFocused = false;
            this.IsPostDataGridFocused = true;
        }

        /// <summary>
        /// Метод удаляет выбранные посты
        /// </summary>
        public void ErasePosts()
        {
            // Works on the multi-selection. Without a selection list, nothing happens.
            IList SelectedItems = this.SelectedPostItems;
            if (SelectedItems != null)
            {
                List<string> SelectedString = new List<string>();
                List<int> SelectedIndexes = new List<int>();
                // Each selected item must be a HydroPostViewModel, otherwise the cast throws.
                // Labels use "Code | PostName".
                foreach (HydroPostViewModel Item in SelectedItems)
                {
                    SelectedString.Add(Item.Code + " | " + Item.PostName);
                    SelectedIndexes.Add(SelectedItems.IndexOf(Item));
                }

                string Content = string.Empty;
                
                // One post is named in the question; several are counted. An empty selection skips
                // the question.
                if (SelectedString.Count == 1)
                {
                    Content = Resource.Text(Resource.Key.Dialog_ErasePosts_Content1) + SelectedString[0] + "?";
                }
                else if (SelectedString.Count > 1)
                {
                    Content = Resource.Text(Resource.Key.Dialog_ErasePosts_Content2)
                           + SelectedString.Count.ToString()
                           + "." + "\n"
                           + Resource.Text(Resource.Key.Dialog_ErasePosts_Content3);
                }

                if (Content != string.Empty)
                {
                    // Only a Yes answer proceeds to removal.
                    QuestionDLG QUERY_ErasePosts_Records = new QuestionDLG(Content, Resource.Text(Resource.Key.Dialog_ErasePosts_Title), true);
                    QUERY_ErasePosts_Records.ShowDialog();

                    if (QUERY_ErasePosts_Records.CloseResult == DialogCloseResult.Yes)
                    {
                        // Reused to collect the labels of the rows that were actually removed.
                        SelectedString = new List<string>();
                        if (PostDataTable != null)
                        {                            
                            List<int> SelectedCollectionIndexes = new List<int>();
                            // Selection entries are turned into table positions before any
                            // removal. Items not found in the table are skipped.
                            for (int i = 0; i < SelectedItems.Count; i++)
                            {
                                if (SelectedIndexes.Contains(i))
                                {
                                    object objItem = SelectedItems[i];
                                    if (objItem is HydroPostViewModel)
                                    {
                                        HydroPostViewModel item = (HydroPostViewModel)objItem;
                                        int CollectionIndex = this.PostDataTable.IndexOf(item);
                                        if (CollectionIndex >= 0)
                                        {
                                            SelectedCollectionIndexes.Add(CollectionIndex);
                                        }
                                    }
                                }                                
                            }

                            // Removal runs from the end, so each RemoveAt leaves the lower indices
                            // valid.
                            for (int i = PostDataTable.Count - 1; i >= 0; i--)
                            {
                                if (SelectedCollectionIndexes.Contains(i))
                                {
                                    string REC = PostDataTable[i].Code + " | " + PostDataTable[i].PostName;
                                    PostDataTable.RemoveAt(i);
                                    SelectedString.Add(REC);                                    
                                }
                            }

                            // Set whenever the table exists and the answer was Yes, even if no row
                            // matched. River child counts are then recounted, because the removed
                            // posts may have been counted under a river.
                            this.IsHydroPostListChanged = true;

                            // Пересчитываем зависимые показатели времени реки
                            this.RecalcDenendencyRiversDataTableFields();
                        }

                        // The report mirrors the one for observed rows: one label, a count, or
                        // Content7 when nothing was removed.
                        if (SelectedString.Count == 1)
                        {
                            MessageDLG DLG_ERASEPOSTS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_ErasePosts_Content4)
                                                                        + SelectedString[0] 
                                                                        + Resource.Text(Resource.Key.Dialog_ErasePosts_Content5),
                                                                        Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                        Common.Resource.Text(Common.Resource.Key.Button_OK));
                            DLG_ERASEPOSTS_REPORT.ShowDialog();
                        }
                        else if (SelectedString.Count > 1)
                        {
                            MessageDLG DLG_ERASEPOSTS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_ErasePosts_Content6)
                                                                        + SelectedString.Count.ToString(),
                                                                        Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                        Common.Resource.Text(Common.Resource.Key.Button_OK));
                            DLG_ERASEPOSTS_REPORT.ShowDialog();
                        }
                        else if (SelectedString.Count == 0)
                        {
                            MessageDLG DLG_ERASEPOSTS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_ErasePosts_Content7),
                                                                        Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                        Common.Resource.Text(Common.Resource.Key.Button_OK));
                            DLG_ERASEPOSTS_REPORT.ShowDialog();
                        }
                    }
                }
            }
            // The focus pulse runs on every path, including a cancelled question.
            this.IsPostDataGridFocused = false;
            this.IsPostDataGridFocused = true;
        }

        /// <summary>
        /// Метод меняет параметры выбранного поста
        /// </summary>
        public void PostProperties(double RiverNameColumnMaxWidth)
        {
            // Kept so that the selection can be restored to the same index after the row is
            // replaced.
            int SelectedValue = this.SelectedPostIndex;

            IList SelectedItems = this.SelectedPostItems;
            if (SelectedItems != null)
            {
                // Exactly one row is required. Any other count shows the one-record warning.
                if (SelectedItems.Count == 1)
                {
                    object objItem = SelectedItems[0];
                    if (objItem is HydroPostViewModel)
                    {
                        // The dialog edits a new HydroPost built from the row, so cancelling
                        // leaves the row untouched.
                        HydroPost APost = ((HydroPostViewModel)objItem).GetHydroPost(null);
                        List<River> TestCollection = this.GetRiverList;
                        List<HydroPost> PostCollection = this.GetHydroPostList;

                        Views.Dialog_PostProperties dlg_PostProperties = new Views.Dialog_PostProperties(APost, TestCollection, PostCollection, RiverNameColumnMaxWidth);
                        dlg_PostProperties.ShowDialog();
                        if (dlg_PostProperties.CloseResult == DialogCloseResult.OK)
                        {
                            HydroPost ChangedRiver = dlg_PostProperties.GetPostProperties;
                            if (ChangedRiver != null)
                            {
                                // The replacement goes to SelectedPostIndex, and only when that
                                // row's Id equals the edited post's id. This check ties the single
                                // selected item to the index.
                                if (this.PostDataTable != null && this.SelectedPostIndex < this.PostDataTable.Count && this.SelectedPostIndex >= 0)
                                {
                                    if (this.PostDataTable[this.SelectedPostIndex].Id.Equals(ChangedRiver.GetId))
                                    {
                                        // A new row object replaces the old one, so the grid gets
                                        // a replace notification for that position.
                                        this.PostDataTable[this.SelectedPostIndex] = new HydroPostViewModel(ChangedRiver);

                                        // Setting the index to -1 first makes the next assignment
                                        // a real change.
                                        if (this.SelectedPostIndex == SelectedValue)
                                        {
                                            this.SelectedPostIndex = -1;
                                        }
                                        this.SelectedPostIndex = SelectedValue;
                                    }

                                    // Set whenever the index is in range, whether or not the ids
                                    // matched. River child counts are recomputed next.
                                    this.IsHydroPostListChanged = true;

                                    // Пересчитываем зависимые показатели времени реки
                                    this.RecalcDenendencyRiversDataTableFields();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Shown when the multi-selection has zero items or more than one.
                    MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Message_OneRecord),
                                                                        Common.Resource.Text(Common.Resource.Key.Title_Warning),
                                                                        Common.Resource.Text(Common.Resource.Key.Button_OK));
                    DLG_ERASERECORDS_REPORT.ShowDialog();
                }
            }

            // Focus is pulsed on every path.
            this.IsPostDataGridFocused = false;
            this.IsPostDataGridFocused = true;
        }

        /// <summary>
        /// Метод строит таблицу для дерева постов
        /// </summary>
        public void ConstructPostDataBindTable()
        {
            // With no database or no post list, the existing table is kept. Otherwise a new
            // collection is built from the stored posts in their current order.
            if (this.HydroDataBaseInstance != null && this.HydroDataBaseInstance.Posts != null)
            {
                this.PostDataTable = new ObservableCollection<HydroPostViewModel>();

                foreach (HydroPost Item in this.HydroDataBaseInstance.Posts)
                {
                    HydroPostViewModel ROW = new HydroPostViewModel(Item);
                    this.PostDataTable.Add(ROW);
                }
            }
        }
        #endregion
        #endregion






        #region ОПЕРАТИВНЫЙ ДОСТУП К ДАННЫМ ПРОДЛЁННЫХ ХАРАКТЕРИСТИК
        #region Поле DataGrid
        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к продлённым данным И активности DataGrid
        /// </summary>
        public bool IsTabItemProlongedDataSelectedAndGridVisible
        {
            get
            {
                return _isTabItemProlongedDataSelectedAndGridVisible;
            }
            set
            {
                // Read by DeleteProlonged_CanExecute. Its two source setters keep it equal to
                // tab-selected AND grid-visible.
                _isTabItemProlongedDataSelectedAndGridVisible = value;
                OnPropertyChanged("IsTabItemProlongedDataSelectedAndGridVisible");
            }
        }
        private bool _isTabItemProlongedDataSelectedAndGridVisible;

        public bool IsProlongedDataGridVisible
        {
            get
            {
                return _isProlongedDataGridVisible;
            }
            set
            {
                // Read by CollapseProlonged_CanExecute and ExpandProlonged_CanExecute.
                _isProlongedDataGridVisible = value;
                OnPropertyChanged("IsProlongedDataGridVisible");
                // Recomputes the combined flag that enables DeleteProlonged.
                this.IsTabItemProlongedDataSelectedAndGridVisible = this.IsTabItemProlongedDataSelected && this.IsProlongedDataGridVisible;
            }
        }
        private bool _isProlongedDataGridVisible;

        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к продлённым данным
        /// </summary>
        public bool IsTabItemProlongedDataSelected
        {
            get
            {
                return _isTabItemProlongedDataSelected;
            }
            set
            {
                // Set by SelectedHydroDataBaseTabItem. It updates the combined flag right away.
                _isTabItemProlongedDataSelected = value;
                OnPropertyChanged("IsTabItemProlongedDataSelected");
                //продление доступно на удаление если раздел выбран И запись выбрана также
                this.IsTabItemProlongedDataSelectedAndGridVisible = this.IsTabItemProlongedDataSelected && this.IsProlongedDataGridVisible;
            }
        }
        private bool _isTabItemProlongedDataSelected;
        #endregion

        #region Панели инструментов
        /// <summary>
        /// Флаг Все виды данных
        /// </summary>
        public bool ProlongedDataTypeFlag_All
        {
            get
            {
                return _prolongedDataTypeFlag_All;
            }
            set
            {
                // The assigned value is ignored: the setter computes the flag as true when at
                // least one of the fifty type flags is true, and stops at the first true one.
                // Example: assigning true while every type flag is off stores false.
                bool IsAnyFlagSet = false;

                if (this.ProlongedDataTypeFlag_IceThicknessMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelAutumnIceDriftMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelAutumnIceDriftMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelGlaciationMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelGlaciationMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelIceHigh) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelIceLow) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelOpenWaterMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelOpenWaterMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelSpringIceDriftMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelSpringIceDriftMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelYearAverage) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelYearMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_LevelYearMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_Q30DaysSummerMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_Q30DaysWinterMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_Q30DaysYearMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMomentSummerMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMomentWinterMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMomentYearMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMomentYearMin) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonthSummerMinAverage) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonthWinterMinAverage) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonthYearMinAverage) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_01) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_02) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_03) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_04) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_05) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_06) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_07) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_08) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_09) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_10) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_11) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QMonth_12) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QRainFloodBefore) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QRainFloodMomentMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QSpringFloodMomentMax) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_QYearAverage) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_RainFloodRunoffDepth) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_RainFloodRunoffDepthBefore) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_SpringFloodRunoffDepth) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_UserValue_1) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_UserValue_2) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_UserValue_3) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_UserValue_4) { IsAnyFlagSet = true; }
                else if (this.ProlongedDataTypeFlag_UserValue_5) { IsAnyFlagSet = true; }

                // Always notifies, even when the computed value is unchanged.
                this._prolongedDataTypeFlag_All = IsAnyFlagSet;
                OnPropertyChanged("ProlongedDataTypeFlag_All");
            }
        }
        /// <summary>
        /// Derived from the type flags and never set directly.
        /// </summary>
        private bool _prolongedDataTypeFlag_All;

        /// <summary>
        /// Метод устанавливает все переключатели на определённое значение
        /// </summary>
        public void ProlongedDataTypeFlag_Set(bool Value)
        {
            // Assigns all fifty type flags. Each assignment triggers the All recomputation, so
            // after Set(false) ProlongedDataTypeFlag_All ends false, and after Set(true) it ends
            // true.
            this.ProlongedDataTypeFlag_IceThicknessMax = Value;
            this.ProlongedDataTypeFlag_LevelAutumnIceDriftMax = Value;
            this.ProlongedDataTypeFlag_LevelAutumnIceDriftMin = Value;
            this.ProlongedDataTypeFlag_LevelGlaciationMax = Value;
            this.ProlongedDataTypeFlag_LevelGlaciationMin = Value;
            this.ProlongedDataTypeFlag_LevelIceHigh = Value;
            this.ProlongedDataTypeFlag_LevelIceLow = Value;
            this.ProlongedDataTypeFlag_LevelOpenWaterMax = Value;
            this.ProlongedDataTypeFlag_LevelOpenWaterMin = Value;
            this.ProlongedDataTypeFlag_LevelSpringIceDriftMax = Value;
            this.ProlongedDataTypeFlag_LevelSpringIceDriftMin = Value;
            this.ProlongedDataTypeFlag_LevelYearAverage = Value;
            this.ProlongedDataTypeFlag_LevelYearMax = Value;
            this.ProlongedDataTypeFlag_LevelYearMin = Value;
            this.ProlongedDataTypeFlag_Q30DaysSummerMin = Value;
            this.ProlongedDataTypeFlag_Q30DaysWinterMin = Value;
            this.ProlongedDataTypeFlag_Q30DaysYearMin = Value;
            this.ProlongedDataTypeFlag_QMomentSummerMin = Value;
            this.ProlongedDataTypeFlag_QMomentWinterMin = Value;
            this.ProlongedDataTypeFlag_QMomentYearMax = Value;
            this.ProlongedDataTypeFlag_QMomentYearMin = Value;
            this.ProlongedDataTypeFlag_QMonthSummerMinAverage = Value;
            this.ProlongedDataTypeFlag_QMonthWinterMinAverage = Value;
            this.ProlongedDataTypeFlag_QMonthYearMinAverage = Value;
            this.ProlongedDataTypeFlag_QMonth_01 = Value;
            this.ProlongedDataTypeFlag_QMonth_02 = Value;
            this.ProlongedDataTypeFlag_QMonth_03 = Value;
            this.ProlongedDataTypeFlag_QMonth_04 = Value;
            this.ProlongedDataTypeFlag_QMonth_05 = Value;
            this.ProlongedDataTypeFlag_QMonth_06 = Value;
            this.ProlongedDataTypeFlag_QMonth_07 = Value;
            this.ProlongedDataTypeFlag_QMonth_08 = Value;
            this.ProlongedDataTypeFlag_QMonth_09 = Value;
            this.ProlongedDataTypeFlag_QMonth_10 = Value;
            this.ProlongedDataTypeFlag_QMonth_11 = Value;
            this.ProlongedDataTypeFlag_QMonth_12 = Value;
            this.ProlongedDataTypeFlag_QRainFloodBefore = Value;
            this.ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay = Value;
            this.ProlongedDataTypeFlag_QRainFloodMomentMax = Value;
            this.ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay = Value;
            this.ProlongedDataTypeFlag_QSpringFloodMomentMax = Value;
            this.ProlongedDataTypeFlag_QYearAverage = Value;
            this.ProlongedDataTypeFlag_RainFloodRunoffDepth = Value;
            this.ProlongedDataTypeFlag_RainFloodRunoffDepthBefore = Value;
            this.ProlongedDataTypeFlag_SpringFloodRunoffDepth = Value;
            this.ProlongedDataTypeFlag_UserValue_1 = Value;
            this.ProlongedDataTypeFlag_UserValue_2 = Value;
            this.ProlongedDataTypeFlag_UserValue_3 = Value;
            this.ProlongedDataTypeFlag_UserValue_4 = Value;
            this.ProlongedDataTypeFlag_UserValue_5 = Value;
        }

        /// <summary>
        /// Метод устанавливает значения переключателей, исходя из текущих значений поста
        /// </summary>
        public void ProlongedDataTypeFlag_Refresh(int SelectedPostIndex)
        {
            // Runs only for an existing post index that has prolonged data. Otherwise every flag
            // keeps its previous value, including for the -1 used to reset the selector.
            if (HydroDataBaseInstance != null && HydroDataBaseInstance.Posts != null &&
                SelectedPostIndex >= 0 && SelectedPostIndex < HydroDataBaseInstance.Posts.Count && HydroDataBaseInstance.Posts[SelectedPostIndex].ProlongedData != null)
            {
                // One slot per data type. The slot of each type is fixed by the code below and
                // must be the same in the scan and in the assignment block. Example: QYearAverage
                // uses slot 0 and UserValue_5 uses slot 49.
                bool[] TestFlags = new bool[50];
                for (int i = 0; i < TestFlags.Length; i++)
                {
                    TestFlags[i] = false;
                }



                // A type's slot becomes true once any year holds a non-NaN value for that type,
                // and slots already true are not tested again. Example: two years where only one
                // has QYearAverage set turn on slot 0 and nothing else.
                foreach (HydroDataSerieProlonged CurrentData in HydroDataBaseInstance.Posts[SelectedPostIndex].ProlongedData) //цикл по лет, проверяем - если нет ни одного значения с данным свойством
                {
                    //внимательно, нумерация с 0
                    if (TestFlags[44] == false) { if (!double.IsNaN(CurrentData.IceThicknessMax.Value)) { TestFlags[44] = true; } }
                    if (TestFlags[42] == false) { if (!double.IsNaN(CurrentData.LevelAutumnIceDriftMax.Value)) { TestFlags[42] = true; } }
                    if (TestFlags[43] == false) { if (!double.IsNaN(CurrentData.LevelAutumnIceDriftMin.Value)) { TestFlags[43] = true; } }
                    if (TestFlags[40] == false) { if (!double.IsNaN(CurrentData.LevelGlaciationMax.Value)) { TestFlags[40] = true; } }
                    if (TestFlags[41] == false) { if (!double.IsNaN(CurrentData.LevelGlaciationMin.Value)) { TestFlags[41] = true; } }
                    if (TestFlags[38] == false) { if (!double.IsNaN(CurrentData.LevelIceHigh.Value)) { TestFlags[38] = true; } }
                    if (TestFlags[39] == false) { if (!double.IsNaN(CurrentData.LevelIceLow.Value)) { TestFlags[39] = true; } }
                    if (TestFlags[36] == false) { if (!double.IsNaN(CurrentData.LevelOpenWaterMax.Value)) { TestFlags[36] = true; } }
                    if (TestFlags[37] == false) { if (!double.IsNaN(CurrentData.LevelOpenWaterMin.Value)) { TestFlags[37] = true; } }
                    if (TestFlags[34] == false) { if (!double.IsNaN(CurrentData.LevelSpringIceDriftMax.Value)) { TestFlags[34] = true; } }
                    if (TestFlags[35] == false) { if (!double.IsNaN(CurrentData.LevelSpringIceDriftMin.Value)) { TestFlags[35] = true; } }
                    if (TestFlags[31] == false) { if (!double.IsNaN(CurrentData.LevelYearAverage.Value)) { TestFlags[31] = true; } }
                    if (TestFlags[32] == false) { if (!double.IsNaN(CurrentData.LevelYearMax.Value)) { TestFlags[32] = true; } }
                    if (TestFlags[33] == false) { if (!double.IsNaN(CurrentData.LevelYearMin.Value)) { TestFlags[33] = true; } }
                    if (TestFlags[9] == false) { if (!double.IsNaN(CurrentData.Q30DaysSummerMin.Value)) { TestFlags[9] = true; } }
                    if (TestFlags[10] == false) { if (!double.IsNaN(CurrentData.Q30DaysWinterMin.Value)) { TestFlags[10] = true; } }
                    if (TestFlags[8] == false) { if (!double.IsNaN(CurrentData.Q30DaysYearMin.Value)) { TestFlags[8] = true; } }
                    if (TestFlags[3] == false) { if (!double.IsNaN(CurrentData.QMomentSummerMin.Value)) { TestFlags[3] = true; } }
                    if (TestFlags[4] == false) { if (!double.IsNaN(CurrentData.QMomentWinterMin.Value)) { TestFlags[4] = true; } }
                    if (TestFlags[1] == false) { if (!double.IsNaN(CurrentData.QMomentYearMax.Value)) { TestFlags[1] = true; } }
                    if (TestFlags[2] == false) { if (!double.IsNaN(CurrentData.QMomentYearMin.Value)) { TestFlags[2] = true; } }
                    if (TestFlags[6] == false) { if (!double.IsNaN(CurrentData.QMonthSummerMinAverage.Value)) { TestFlags[6] = true; } }
                    if (TestFlags[7] == false) { if (!double.IsNaN(CurrentData.QMonthWinterMinAverage.Value)) { TestFlags[7] = true; } }
                    if (TestFlags[5] == false) { if (!double.IsNaN(CurrentData.QMonthYearMinAverage.Value)) { TestFlags[5] = true; } }
                    if (TestFlags[11] == false) { if (!double.IsNaN(CurrentData.QMonth_01.Value)) { TestFlags[11] = true; } }
                    if (TestFlags[12] == false) { if (!double.IsNaN(CurrentData.QMonth_02.Value)) { TestFlags[12] = true; } }
                    if (TestFlags[13] == false) { if (!double.IsNaN(CurrentData.QMonth_03.Value)) { TestFlags[13] = true; } }
                    if (TestFlags[14] == false) { if (!double.IsNaN(CurrentData.QMonth_04.Value)) { TestFlags[14] = true; } }
                    if (TestFlags[15] == false) { if (!double.IsNaN(CurrentData.QMonth_05.Value)) { TestFlags[15] = true; } }
                    if (TestFlags[16] == false) { if (!double.IsNaN(CurrentData.QMonth_06.Value)) { TestFlags[16] = true; } }
                    if (TestFlags[17] == false) { if (!double.IsNaN(CurrentData.QMonth_07.Value)) { TestFlags[17] = true; } }
                    if (TestFlags[18] == false) { if (!double.IsNaN(CurrentData.QMonth_08.Value)) { TestFlags[18] = true; } }
                    if (TestFlags[19] == false) { if (!double.IsNaN(CurrentData.QMonth_09.Value)) { TestFlags[19] = true; } }
                    if (TestFlags[20] == false) { if (!double.IsNaN(CurrentData.QMonth_10.Value)) { TestFlags[20] = true; } }
                    if (TestFlags[21] == false) { if (!double.IsNaN(CurrentData.QMonth_11.Value)) { TestFlags[21] = true; } }
                    if (TestFlags[22] == false) { if (!double.IsNaN(CurrentData.QMonth_12.Value)) { TestFlags[22] = true; } }
                    if (TestFlags[25] == false) { if (!double.IsNaN(CurrentData.QRainFloodBefore.Value)) { TestFlags[25] = true; } }
                    if (TestFlags[24] == false) { if (!double.IsNaN(CurrentData.QRainFloodMaxAveragePerDay.Value)) { TestFlags[24] = true; } }
                    if (TestFlags[23] == false) { if (!double.IsNaN(CurrentData.QRainFloodMomentMax.Value)) { TestFlags[23] = true; } }
                    if (TestFlags[29] == false) { if (!double.IsNaN(CurrentData.QSpringFloodMaxAveragePerDay.Value)) { TestFlags[29] = true; } }
                    if (TestFlags[28] == false) { if (!double.IsNaN(CurrentData.QSpringFloodMomentMax.Value)) { TestFlags[28] = true; } }
                    if (TestFlags[0] == false) { if (!double.IsNaN(CurrentData.QYearAverage.Value)) { TestFlags[0] = true; } }
                    if (TestFlags[26] == false) { if (!double.IsNaN(CurrentData.RainFloodRunoffDepth.Value)) { TestFlags[26] = true; } }
                    if (TestFlags[27] == false) { if (!double.IsNaN(CurrentData.RainFloodRunoffDepthBefore.Value)) { TestFlags[27] = true; } }
                    if (TestFlags[30] == false) { if (!double.IsNaN(CurrentData.SpringFloodRunoffDepth.Value)) { TestFlags[30] = true; } }
                    if (TestFlags[45] == false) { if (!double.IsNaN(CurrentData.UserValue_1.Value)) { TestFlags[45] = true; } }
                    if (TestFlags[46] == false) { if (!double.IsNaN(CurrentData.UserValue_2.Value)) { TestFlags[46] = true; } }
                    if (TestFlags[47] == false) { if (!double.IsNaN(CurrentData.UserValue_3.Value)) { TestFlags[47] = true; } }
                    if (TestFlags[48] == false) { if (!double.IsNaN(CurrentData.UserValue_4.Value)) { TestFlags[48] = true; } }
                    if (TestFlags[49] == false) { if (!double.IsNaN(CurrentData.UserValue_5.Value)) { TestFlags[49] = true; } }
                }










                //установка переключателей по значениям массива
                {
                    // Each flag takes the value of its slot. Every assignment also recomputes
                    // ProlongedDataTypeFlag_All.
                    this.ProlongedDataTypeFlag_IceThicknessMax = TestFlags[44];
                    this.ProlongedDataTypeFlag_LevelAutumnIceDriftMax = TestFlags[42];
                    this.ProlongedDataTypeFlag_LevelAutumnIceDriftMin = TestFlags[43];
                    this.ProlongedDataTypeFlag_LevelGlaciationMax = TestFlags[40];
                    this.ProlongedDataTypeFlag_LevelGlaciationMin = TestFlags[41];
                    this.ProlongedDataTypeFlag_LevelIceHigh = TestFlags[38];
                    this.ProlongedDataTypeFlag_LevelIceLow = TestFlags[39];
                    this.ProlongedDataTypeFlag_LevelOpenWaterMax = TestFlags[36];
                    this.ProlongedDataTypeFlag_LevelOpenWaterMin = TestFlags[37];
                    this.ProlongedDataTypeFlag_LevelSpringIceDriftMax = TestFlags[34];
                    this.ProlongedDataTypeFlag_LevelSpringIceDriftMin = TestFlags[35];
                    this.ProlongedDataTypeFlag_LevelYearAverage = TestFlags[31];
                    this.ProlongedDataTypeFlag_LevelYearMax = TestFlags[32];
                    this.ProlongedDataTypeFlag_LevelYearMin = TestFlags[33];
                    this.ProlongedDataTypeFlag_Q30DaysSummerMin = TestFlags[9];
                    this.ProlongedDataTypeFlag_Q30DaysWinterMin = TestFlags[10];
                    this.ProlongedDataTypeFlag_Q30DaysYearMin = TestFlags[8];
                    this.ProlongedDataTypeFlag_QMomentSummerMin = TestFlags[3];
                    this.ProlongedDataTypeFlag_QMomentWinterMin = TestFlags[4];
                    this.ProlongedDataTypeFlag_QMomentYearMax = TestFlags[1];
                    this.ProlongedDataTypeFlag_QMomentYearMin = TestFlags[2];
                    this.ProlongedDataTypeFlag_QMonthSummerMinAverage = TestFlags[6];
                    this.ProlongedDataTypeFlag_QMonthWinterMinAverage = TestFlags[7];
                    this.ProlongedDataTypeFlag_QMonthYearMinAverage = TestFlags[5];
                    this.ProlongedDataTypeFlag_QMonth_01 = TestFlags[11];
                    this.ProlongedDataTypeFlag_QMonth_02 = TestFlags[12];
                    this.ProlongedDataTypeFlag_QMonth_03 = TestFlags[13];
                    this.ProlongedDataTypeFlag_QMonth_04 = TestFlags[14];
                    this.ProlongedDataTypeFlag_QMonth_05 = TestFlags[15];
                    this.ProlongedDataTypeFlag_QMonth_06 = TestFlags[16];
                    this.ProlongedDataTypeFlag_QMonth_07 = TestFlags[17];
                    this.ProlongedDataTypeFlag_QMonth_08 = TestFlags[18];
                    this.ProlongedDataTypeFlag_QMonth_09 = TestFlags[19];
                    this.ProlongedDataTypeFlag_QMonth_10 = TestFlags[20];
                    this.ProlongedDataTypeFlag_QMonth_11 = TestFlags[21];
                    this.ProlongedDataTypeFlag_QMonth_12 = TestFlags[22];
                    this.ProlongedDataTypeFlag_QRainFloodBefore = TestFlags[25];
                    this.ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay = TestFlags[24];
                    this.ProlongedDataTypeFlag_QRainFloodMomentMax = TestFlags[23];
                    this.ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay = TestFlags[29];
                    this.ProlongedDataTypeFlag_QSpringFloodMomentMax = TestFlags[28];
                    this.ProlongedDataTypeFlag_QYearAverage = TestFlags[0];
                    this.ProlongedDataTypeFlag_RainFloodRunoffDepth = TestFlags[26];
                    this.ProlongedDataTypeFlag_RainFloodRunoffDepthBefore = TestFlags[27];
                    this.ProlongedDataTypeFlag_SpringFloodRunoffDepth = TestFlags[30];
                    this.ProlongedDataTypeFlag_UserValue_1 = TestFlags[45];
                    this.ProlongedDataTypeFlag_UserValue_2 = TestFlags[46];
                    this.ProlongedDataTypeFlag_UserValue_3 = TestFlags[47];
                    this.ProlongedDataTypeFlag_UserValue_4 = TestFlags[48];
                    this.ProlongedDataTypeFlag_UserValue_5 = TestFlags[49];
                    // This final assignment recomputes All once more after every flag is in place.
                    // The value passed is ignored.
                    this.ProlongedDataTypeFlag_All = true;
                }
            }
        }

        /// <summary>
        /// Флаг Среднегодовые расходы
        /// </summary>
        public bool ProlongedDataTypeFlag_QYearAverage
        {
            get
            {
                return _prolongedDataTypeFlag_QYearAverage;
            }
            set
            {
                _prolongedDataTypeFlag_QYearAverage = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QYearAverage");
                // As with every type flag, the setter ends by recomputing
                // ProlongedDataTypeFlag_All. It is true while at least one type flag is true.
                this.ProlongedDataTypeFlag_All = true;                
            }
        }
        private bool _prolongedDataTypeFlag_QYearAverage;

        /// <summary>
        /// Флаг Максимальные годовые расходы за паводок
        /// </summary>
        public bool ProlongedDataTypeFlag_QMomentYearMax
        {
            get
            {
                return _prolongedDataTypeFlag_QMomentYearMax;
            }
            set
            {
                _prolongedDataTypeFlag_QMomentYearMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMomentYearMax");
                // Same pattern as the other type flags: store the value, notify, then recompute
                // All.
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMomentYearMax;

        /// <summary>
        /// Флаг Минимальные годовые расходы
        /// </summary>
        public bool ProlongedDataTypeFlag_QMomentYearMin
        {
            get
            {
                return _prolongedDataTypeFlag_QMomentYearMin;
            }
            set
            {
                _prolongedDataTypeFlag_QMomentYearMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMomentYearMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMomentYearMin;

        /// <summary>
        /// Флаг Минимальные годовые расходы за период открытого русла
        /// </summary>
        public bool ProlongedDataTypeFlag_QMomentSummerMin
        {
            get
            {
                return _prolongedDataTypeFlag_QMomentSummerMin;
            }
            set
            {
                _prolongedDataTypeFlag_QMomentSummerMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMomentSummerMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMomentSummerMin;

        /// <summary>
        /// Флаг Минимальные годовые расходы воды в период ледостава
        /// </summary>
        public bool ProlongedDataTypeFlag_QMomentWinterMin
        {
            get
            {
                return _prolongedDataTypeFlag_QMomentWinterMin;
            }
            set
            {
                _prolongedDataTypeFlag_QMomentWinterMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMomentWinterMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMomentWinterMin;

        /// <summary>
        /// Флаг Среднемесячные минимальные расходы за год
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonthYearMinAverage
        {
            get
            {
                return _prolongedDataTypeFlag_QMonthYearMinAverage;
            }
            set
            {
                _prolongedDataTypeFlag_QMonthYearMinAverage = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonthYearMinAverage");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonthYearMinAverage;

        /// <summary>
        /// Флаг Среднемесячные минимальные расходы за период открытого русла
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonthSummerMinAverage
        {
            get
            {
                return _prolongedDataTypeFlag_QMonthSummerMinAverage;
            }
            set
            {
                _prolongedDataTypeFlag_QMonthSummerMinAverage = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonthSummerMinAverage");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonthSummerMinAverage;

        /// <summary>
        /// Флаг Среднемесячные минимальные расходы воды в зимнюю межень
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonthWinterMinAverage
        {
            get
            {
                return _prolongedDataTypeFlag_QMonthWinterMinAverage;
            }
            set
            {
                _prolongedDataTypeFlag_QMonthWinterMinAverage = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonthWinterMinAverage");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonthWinterMinAverage;

        /// <summary>
        /// Флаг Среднесуточные минимальные за тридцать дней года
        /// </summary>
        public bool ProlongedDataTypeFlag_Q30DaysYearMin
        {
            get
            {
                return _prolongedDataTypeFlag_Q30DaysYearMin;
            }
            set
            {
                _prolongedDataTypeFlag_Q30DaysYearMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_Q30DaysYearMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_Q30DaysYearMin;

        /// <summary>
        /// Флаг Среднесуточные минимальные за тридцать дней открытого русла
        /// </summary>
        public bool ProlongedDataTypeFlag_Q30DaysSummerMin
        {
            get
            {
                return _prolongedDataTypeFlag_Q30DaysSummerMin;
            }
            set
            {
                _prolongedDataTypeFlag_Q30DaysSummerMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_Q30DaysSummerMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_Q30DaysSummerMin;

        /// <summary>
        /// Флаг Среднесуточные минимальные за тридцать дней ледостава
        /// </summary>
        public bool ProlongedDataTypeFlag_Q30DaysWinterMin
        {
            get
            {
                return _prolongedDataTypeFlag_Q30DaysWinterMin;
            }
            set
            {
                _prolongedDataTypeFlag_Q30DaysWinterMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_Q30DaysWinterMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_Q30DaysWinterMin;

        /// <summary>
        /// Флаг Среднемесячные расходы января
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_01
        {
            // The twelve monthly flags share this pattern. Refresh fills them from slots 11 to 22.
            get
            {
                return _prolongedDataTypeFlag_QMonth_01;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_01 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_01");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_01;

        /// <summary>
        /// Флаг Среднемесячные расходы февраль
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_02
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_02;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_02 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_02");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_02;

        /// <summary>
        /// Флаг Среднемесячные расходы март
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_03
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_03;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_03 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_03");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_03;

        /// <summary>
        /// Флаг Среднемесячные расходы апрель
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_04
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_04;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_04 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_04");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_04;

        /// <summary>
        /// Флаг Среднемесячные расходы май
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_05
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_05;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_05 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_05");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_05;

        /// <summary>
        /// Флаг Среднемесячные расходы июнь
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_06
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_06;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_06 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_06");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_06;

        /// <summary>
        /// Флаг Среднемесячные расходы июль
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_07
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_07;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_07 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_07");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_07;

        /// <summary>
        /// Флаг Среднемесячные расходы август
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_08
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_08;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_08 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_08");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_08;

        /// <summary>
        /// Флаг Среднемесячные расходы сентябрь
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_09
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_09;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_09 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_09");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_09;

        /// <summary>
        /// Флаг Среднемесячные расходы октябрь
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_10
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_10;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_10 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_10");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_10;

        /// <summary>
        /// Флаг Среднемесячные расходы ноябрь
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_11
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_11;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_11 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_11");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_11;

        /// <summary>
        /// Флаг Среднемесячные расходы декабрь
        /// </summary>
        public bool ProlongedDataTypeFlag_QMonth_12
        {
            get
            {
                return _prolongedDataTypeFlag_QMonth_12;
            }
            set
            {
                _prolongedDataTypeFlag_QMonth_12 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QMonth_12");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QMonth_12;

        /// <summary>
        /// Флаг Максимальные расходы дождевого паводка
        /// </summary>
        public bool ProlongedDataTypeFlag_QRainFloodMomentMax
        {
            get
            {
                return _prolongedDataTypeFlag_QRainFloodMomentMax;
            }
            set
            {
                _prolongedDataTypeFlag_QRainFloodMomentMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QRainFloodMomentMax");
                // The flood-related flags take slots 23 to 30 in ProlongedDataTypeFlag_Refresh.
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QRainFloodMomentMax;

        /// <summary>
        /// Флаг Максимальные среднесуточные расходы дождевого паводка
        /// </summary>
        public bool ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay
        {
            get
            {
                return _prolongedDataTypeFlag_QRainFloodMaxAveragePerDay;
            }
            set
            {
                _prolongedDataTypeFlag_QRainFloodMaxAveragePerDay = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QRainFloodMaxAveragePerDay");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QRainFloodMaxAveragePerDay;

        /// <summary>
        /// Флаг Предпаводочные расходы воды перед дождевым паводком
        /// </summary>
        public bool ProlongedDataTypeFlag_QRainFloodBefore
        {
            get
            {
                return _prolongedDataTypeFlag_QRainFloodBefore;
            }
            set
            {
                _prolongedDataTypeFlag_QRainFloodBefore = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QRainFloodBefore");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QRainFloodBefore;

        /// <summary>
        /// Флаг Слой стока паводка
        /// </summary>
        public bool ProlongedDataTypeFlag_RainFloodRunoffDepth
        {
            get
            {
                return _prolongedDataTypeFlag_RainFloodRunoffDepth;
            }
            set
            {
                _prolongedDataTypeFlag_RainFloodRunoffDepth = value;
                OnPropertyChanged("ProlongedDataTypeFlag_RainFloodRunoffDepth");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_RainFloodRunoffDepth;

        /// <summary>
        /// Флаг Слой стока предпаводочного периода
        /// </summary>
        public bool ProlongedDataTypeFlag_RainFloodRunoffDepthBefore
        {
            get
            {
                return _prolongedDataTypeFlag_RainFloodRunoffDepthBefore;
            }
            set
            {
                _prolongedDataTypeFlag_RainFloodRunoffDepthBefore = value;
                OnPropertyChanged("ProlongedDataTypeFlag_RainFloodRunoffDepthBefore");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_RainFloodRunoffDepthBefore;

        /// <summary>
        /// Флаг Максимальные расходы весеннего паводка
        /// </summary>
        public bool ProlongedDataTypeFlag_QSpringFloodMomentMax
        {
            get
            {
                return _prolongedDataTypeFlag_QSpringFloodMomentMax;
            }
            set
            {
                _prolongedDataTypeFlag_QSpringFloodMomentMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QSpringFloodMomentMax");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QSpringFloodMomentMax;

        /// <summary>
        /// Флаг Максимальные среднесуточные расходы весеннего паводка
        /// </summary>
        public bool ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay
        {
            get
            {
                return _prolongedDataTypeFlag_QSpringFloodMaxAveragePerDay;
            }
            set
            {
                _prolongedDataTypeFlag_QSpringFloodMaxAveragePerDay = value;
                OnPropertyChanged("ProlongedDataTypeFlag_QSpringFloodMaxAveragePerDay");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_QSpringFloodMaxAveragePerDay;


        /// <summary>
        /// Флаг Слой стока весеннего паводка
        /// </summary>
        public bool ProlongedDataTypeFlag_SpringFloodRunoffDepth
        {
            get
            {
                return _prolongedDataTypeFlag_SpringFloodRunoffDepth;
            }
            set
            {
                _prolongedDataTypeFlag_SpringFloodRunoffDepth = value;
                OnPropertyChanged("ProlongedDataTypeFlag_SpringFloodRunoffDepth");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_SpringFloodRunoffDepth;

        /// <summary>
        /// Среднегодовые уровни
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelYearAverage
        {
            get
            {
                return _prolongedDataTypeFlag_LevelYearAverage;
            }
            set
            {
                _prolongedDataTypeFlag_LevelYearAverage = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelYearAverage");
                // The level flags take slots 31 to 43 in ProlongedDataTypeFlag_Refresh.
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelYearAverage;

        /// <summary>
        /// Годичные максимумы уровня
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelYearMax
        {
            get
            {
                return _prolongedDataTypeFlag_LevelYearMax;
            }
            set
            {
                _prolongedDataTypeFlag_LevelYearMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelYearMax");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelYearMax;

        /// <summary>
        /// Годичные минимумы уровня
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelYearMin
        {
            get
            {
                return _prolongedDataTypeFlag_LevelYearMin;
            }
            set
            {
                _prolongedDataTypeFlag_LevelYearMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelYearMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelYearMin;

        /// <summary>
        /// Максимальные весенние уровни ледохода
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelSpringIceDriftMax
        {
            get
            {
                return _prolongedDataTypeFlag_LevelSpringIceDriftMax;
            }
            set
            {
                _prolongedDataTypeFlag_LevelSpringIceDriftMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelSpringIceDriftMax");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelSpringIceDriftMax;

        /// <summary>
        /// Минимальные весенние уровни ледохода
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelSpringIceDriftMin
        {
            get
            {
                return _prolongedDataTypeFlag_LevelSpringIceDriftMin;
            }
            set
            {
                _prolongedDataTypeFlag_LevelSpringIceDriftMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelSpringIceDriftMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelSpringIceDriftMin;

        /// <summary>
        /// Максимальные летне-осенние уровни открытого русла
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelOpenWaterMax
        {
            get
            {
                return _prolongedDataTypeFlag_LevelOpenWaterMax;
            }
            set
            {
                _prolongedDataTypeFlag_LevelOpenWaterMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelOpenWaterMax");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelOpenWaterMax;

        /// <summary>
        /// Минимальные летне-осенние уровни открытого русла
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelOpenWaterMin
        {
            get
            {
                return _prolongedDataTypeFlag_LevelOpenWaterMin;
            }
            set
            {
                _prolongedDataTypeFlag_LevelOpenWaterMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelOpenWaterMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelOpenWaterMin;

        /// <summary>
        /// Высокие уровни зимней межени
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelIceHigh
        {
            get
            {
                return _prolongedDataTypeFlag_LevelIceHigh;
            }
            set
            {
                _prolongedDataTypeFlag_LevelIceHigh = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelIceHigh");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelIceHigh;

        /// <summary>
        /// Низкие уровни зимней межени
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelIceLow
        {
            get
            {
                return _prolongedDataTypeFlag_LevelIceLow;
            }
            set
            {
                _prolongedDataTypeFlag_LevelIceLow = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelIceLow");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelIceLow;

        /// <summary>
        /// Максимальные уровни осенне-зимнего ледостава
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelGlaciationMax
        {
            get
            {
                return _prolongedDataTypeFlag_LevelGlaciationMax;
            }
            set
            {
                _prolongedDataTypeFlag_LevelGlaciationMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelGlaciationMax");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelGlaciationMax;

        /// <summary>
        /// Минимальные уровни осенне-зимнего ледостава
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelGlaciationMin
        {
            get
            {
                return _prolongedDataTypeFlag_LevelGlaciationMin;
            }
            set
            {
                _prolongedDataTypeFlag_LevelGlaciationMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelGlaciationMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelGlaciationMin;

        /// <summary>
        /// Максимальные осенние уровни ледохода
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelAutumnIceDriftMax
        {
            get
            {
                return _prolongedDataTypeFlag_LevelAutumnIceDriftMax;
            }
            set
            {
                _prolongedDataTypeFlag_LevelAutumnIceDriftMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelAutumnIceDriftMax");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelAutumnIceDriftMax;

        /// <summary>
        /// Минимальные осенние уровни ледохода
        /// </summary>
        public bool ProlongedDataTypeFlag_LevelAutumnIceDriftMin
        {
            get
            {
                return _prolongedDataTypeFlag_LevelAutumnIceDriftMin;
            }
            set
            {
                _prolongedDataTypeFlag_LevelAutumnIceDriftMin = value;
                OnPropertyChanged("ProlongedDataTypeFlag_LevelAutumnIceDriftMin");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_LevelAutumnIceDriftMin;



        /// <summary>
        /// Максимальная толщина льда
        /// </summary>
        public bool ProlongedDataTypeFlag_IceThicknessMax
        {
            get
            {
                return _prolongedDataTypeFlag_IceThicknessMax;
            }
            set
            {
                _prolongedDataTypeFlag_IceThicknessMax = value;
                OnPropertyChanged("ProlongedDataTypeFlag_IceThicknessMax");
                // The ice-thickness flag takes slot 44 in ProlongedDataTypeFlag_Refresh.
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_IceThicknessMax;
        



        /// <summary>
        /// Пользовательская характеристика 1
        /// </summary>
        public bool ProlongedDataTypeFlag_UserValue_1
        {
            get
            {
                return _prolongedDataTypeFlag_UserValue_1;
            }
            set
            {
                _prolongedDataTypeFlag_UserValue_1 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_UserValue_1");
                // The five user-value flags take slots 45 to 49 in ProlongedDataTypeFlag_Refresh.
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_UserValue_1;

        /// <summary>
        /// Пользовательская характеристика 2
        /// </summary>
        public bool ProlongedDataTypeFlag_UserValue_2
        {
            get
            {
                return _prolongedDataTypeFlag_UserValue_2;
            }
            set
            {
                _prolongedDataTypeFlag_UserValue_2 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_UserValue_2");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_UserValue_2;

        /// <summary>
        /// Пользовательская характеристика 3
        /// </summary>
        public bool ProlongedDataTypeFlag_UserValue_3
        {
            get
            {
                return _prolongedDataTypeFlag_UserValue_3;
            }
            set
            {
                _prolongedDataTypeFlag_UserValue_3 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_UserValue_3");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_UserValue_3;

        /// <summary>
        /// Пользовательская характеристика 4
        /// </summary>
        public bool ProlongedDataTypeFlag_UserValue_4
        {
            get
            {
                return _prolongedDataTypeFlag_UserValue_4;
            }
            set
            {
                _prolongedDataTypeFlag_UserValue_4 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_UserValue_4");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_UserValue_4;

        /// <summary>
        /// Пользовательская характеристика 5
        /// </summary>
        public bool ProlongedDataTypeFlag_UserValue_5
        {
            get
            {
                return _prolongedDataTypeFlag_UserValue_5;
            }
            set
            {
                _prolongedDataTypeFlag_UserValue_5 = value;
                OnPropertyChanged("ProlongedDataTypeFlag_UserValue_5");
                this.ProlongedDataTypeFlag_All = true;
            }
        }
        private bool _prolongedDataTypeFlag_UserValue_5;
        #endregion

        #region Структура продлённых данных
        /// <summary>
        /// Таблица продлённых данных
        /// </summary>
        public ObservableCollection<ProlongedDataViewModel> ProlongedDataTable
        {
            get
            {
                return _prolongedDataTable;
            }
            set
            {
                // Replaced on every rebuild. The constructor sets it to null at the end.
                _prolongedDataTable = value;
                OnPropertyChanged("ProlongedDataTable");
            }
        }
        private ObservableCollection<ProlongedDataViewModel> _prolongedDataTable = new ObservableCollection<ProlongedDataViewModel>();

        /// <summary>
        /// Метод строит таблицу продлённых данных в соответствии с указанным индексом поста и типом данных
        /// </summary>
        public void ConstructProlongedDataBindTable(int ActualProlongedDataTypeIndex)
        {
            // A new table is assigned first, so with no valid post the grid shows an empty table,
            // not stale rows.
            this.ProlongedDataTable = new ObservableCollection<ProlongedDataViewModel>();

            // The post comes from ProlongedDataPostSelectorIndex, while the type comes from the
            // argument. This lets the setter of SelectedProlongedDataTypeIndex build for a type
            // before storing it.
            if (this.HydroDataBaseInstance != null && HydroDataBaseInstance.Posts != null &&
                this.ProlongedDataPostSelectorIndex >= 0 && this.ProlongedDataPostSelectorIndex < HydroDataBaseInstance.Posts.Count && HydroDataBaseInstance.Posts[this.ProlongedDataPostSelectorIndex].ProlongedData != null)
            {
                // The sort is done in place, reordering the post's stored prolonged list by year.
                HydroDataBaseInstance.Posts[this.ProlongedDataPostSelectorIndex].ProlongedData.Sort();
                foreach (HydroDataSerieProlonged CurrentData in HydroDataBaseInstance.Posts[this.ProlongedDataPostSelectorIndex].ProlongedData)
                {
                    ProlongedDataViewModel DataRow = new ProlongedDataViewModel();
                    DataRow.Year = CurrentData.Year;
                    // Picks this year's value for the requested type. Its Error is copied to the
                    // row unchanged.
                    ProlongedData TestProlongedData = CurrentData.GetSpecifiedValue(ActualProlongedDataTypeIndex);
                    // The value is formatted with a tolerance derived from the value and the
                    // shared Resource.DesiredCapacity. Changing the tolerance in DataTolerance
                    // therefore changes the formatting of the next rebuild.
                    DataRow.ProlongedValue = Strings.GetStringFromDouble(TestProlongedData.Value, Evaluations.GetDesiredTolerance(TestProlongedData.Value, Resource.DesiredCapacity));
                    DataRow.Error = TestProlongedData.Error;
                    // Years whose formatted value comes back empty are left out, so the table
                    // lists only the years that have a value for this type.
                    if (DataRow.ProlongedValue != string.Empty)
                    {
                        this.ProlongedDataTable.Add(DataRow);
                    }
                }
            }
        }

        /// <summary>
        /// Выбранный тип продлённых данных
        /// </summary>
        public int SelectedProlongedDataTypeIndex
        {
            get
            {
                return _selectedProlongedDataTypeIndex;
            }
            set
            {
                // The previous index is saved, and the table is rebuilt for the incoming value
                // before the field changes, because ConstructProlongedDataBindTable takes the type
                // as its argument.
                this._previousSelectedProlongedDataTypeIndex = _selectedProlongedDataTypeIndex;
                this.ConstructProlongedDataBindTable(value);                
                _selectedProlongedDataTypeIndex = value;
                OnPropertyChanged("SelectedProlongedDataTypeIndex");
            }
        }
        /// <summary>
        /// -1 means no type is chosen. DeleteProlonged requires 0 or more.
        /// </summary>
        private int _selectedProlongedDataTypeIndex = -1;
        /// <summary>
        /// Set on each change. Nothing in this class reads it.
        /// </summary>
        private int _previousSelectedProlongedDataTypeIndex = -1;

        /// <summary>
        /// Индекс выбора поста для оперативной работы с продлёнными данными
        /// </summary>
        public int ProlongedDataPostSelectorIndex
        {
            get
            {
                return _prolongedDataPostSelectorIndex;
            }
            set
            {
                // Stored before the refresh so that later reads see the new post.
                _prolongedDataPostSelectorIndex = value;
                OnPropertyChanged("ProlongedDataPostSelectorIndex");

                // Changing the post refreshes the type flags from that post's data. It does not
                // rebuild the table; the type index drives the rebuild.
                ProlongedDataTypeFlag_Refresh(value);
            }
        }
        private int _prolongedDataPostSelectorIndex = -1;
        #endregion

        #region Основные методы операций по пересчету данных
        /// <summary>
        /// Метод удаляет выбранный продлённый ряд для определённого поста
        /// </summary>
        public void DeleteProlonged()
        {
            // The post is found through ProlongedDataPostSelectorIndex, the post shown on the
            // prolonged tab.
            if (HydroDataBaseInstance != null && HydroDataBaseInstance.Posts != null && ProlongedDataPostSelectorIndex >= 0)
            {
                // The loop only serves to reach the selected index and stop there. A selector
                // index past the end matches nothing.
                for (int i = 0; i < HydroDataBaseInstance.Posts.Count; i++)
                {
                    if (i == ProlongedDataPostSelectorIndex)
                    {
                        //только если таблица получилась не пуста
                        if (SelectedProlongedDataTypeIndex >= 0 && HydroDataBaseInstance.Posts[i].ProlongedData != null)
                        {
                            // The prolonged type index is translated through HCD_DataTypeIndex
                            // into the index that Set expects. A type without an entry makes the
                            // command do nothing, with no message.
                            int TestIndex = -1;
                            if (HydroDictionaries.HCD_DataTypeIndex.TryGetValue(SelectedProlongedDataTypeIndex, out TestIndex) == true)
                            {
                                QuestionDLG QUERY_DeleteProlonged = new QuestionDLG(Resource.Text(Resource.Key.Dialog_DeleteAllProlongedData_Content1),
                                    Resource.Text(Resource.Key.Dialog_DeleteAllProlongedData_Title),
                                    true);
                                // Only a Yes answer clears data. Other answers leave the post
                                // unchanged.
                                QUERY_DeleteProlonged.ShowDialog();
                                if (QUERY_DeleteProlonged.CloseResult == DialogCloseResult.Yes)
                                {                                
                                    for (int j = 0; j < HydroDataBaseInstance.Posts[i].ProlongedData.Count; j++) //цикл по лет
                                    {
                                        // Every year's value for the chosen type is set to NaN.
                                        HydroDataBaseInstance.Posts[i].ProlongedData[j].Set(TestIndex, double.NaN, double.NaN); //очищаем значение в этом ряду
                                    }

                                    // Years left with no values at all are then removed, walking
                                    // backwards so that removals do not skip entries. Example: of
                                    // three years, the middle one held only this type, so two
                                    // years remain.
                                    for (int j = HydroDataBaseInstance.Posts[i].ProlongedData.Count - 1; j >= 0; j--)
                                    {
                                        if (HydroDataBaseInstance.Posts[i].ProlongedData[j].IsEmpty == true)
                                        {
                                            HydroDataBaseInstance.Posts[i].ProlongedData.RemoveAt(j);
                                        }
                                    }

                                    // Marks the database changed directly. The per-table change
                                    // flags play no part in prolonged data.
                                    this.IsChanged = true;
                                    // The flags are recomputed from the selected position, so
                                    // types with no values left turn off.
                                    ProlongedDataTypeFlag_Refresh(i);
                                    // Resetting the type index rebuilds the table for -1 and
                                    // clears the type selection.
                                    SelectedProlongedDataTypeIndex = -1;
                                    // Setting -1 and then the old index makes the selector setter
                                    // run twice. The -1 pass leaves the flags alone, because
                                    // Refresh skips negative indices; the second pass refreshes
                                    // them for the same post.
                                    int CurrentSelectorIndex = ProlongedDataPostSelectorIndex; //перезагружаем таблицу данных
                                    ProlongedDataPostSelectorIndex = -1;
                                    ProlongedDataPostSelectorIndex = CurrentSelectorIndex;
                                }
                            }
                        }
                        // Ends the loop after the selected post.
                        i = HydroDataBaseInstance.Posts.Count;
                    }
                }
            }            
        }
        #endregion
        #endregion







        #region ОПЕРАТИВНЫЙ ДОСТУП К ДАННЫМ ХАРАКТЕРИСТИК РЕК
        #region DataGrid
        /// <summary>
        /// Флаг установки фокуса
        /// </summary>
        public bool IsRiverDataGridFocused
        {
            get
            {
                return _isRiverDataGridFocused;
            }
            set
            {
                // AddRiver, RiverProperties, EraseRivers and ShowSelectedRiverLinks set this to
                // false and then true at their end, so bound targets see a change every time.
                _isRiverDataGridFocused = value;
                OnPropertyChanged("IsRiverDataGridFocused");
            }
        }
        private bool _isRiverDataGridFocused;

        /// <summary>
        /// Флаг активности DataGrid
        /// </summary>
        public bool IsRiverDataGridVisible
        {
            get
            {
                return _isRiverDataGridVisible;
            }
            set
            {
                // Read by CollapseRivers_CanExecute and ExpandRivers_CanExecute.
                _isRiverDataGridVisible = value;
                OnPropertyChanged("IsRiverDataGridVisible");
            }
        }
        private bool _isRiverDataGridVisible;
        #endregion

        #region Команды и панели инструментов
        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к данным рек И записи в этом TabItem
        /// </summary>
        public bool IsSelectedTabItemRiversAndRiverRecordSelected
        {
            get
            {
                return _isSelectedTabItemRiversAndRiverRecordSelected;
            }
            set
            {
                // Combined flag kept equal to tab-selected AND record-selected by the two setters
                // below.
                _isSelectedTabItemRiversAndRiverRecordSelected = value;
                OnPropertyChanged("IsSelectedTabItemRiversAndRiverRecordSelected");
            }
        }
        private bool _isSelectedTabItemRiversAndRiverRecordSelected;

        /// <summary>
        /// Флаг выбора TabItem оперативного доступа к данным рек
        /// </summary>
        public bool IsTabItemRiversSelected
        {
            get
            {
                return _isTabItemRiversSelected;
            }
            set
            {
                // Set by SelectedHydroDataBaseTabItem. It updates the combined flag right away.
                _isTabItemRiversSelected = value;
                OnPropertyChanged("IsTabItemRiversSelected");
                //запись доступна на удаление если раздел выбран И запись выбрана также
                this.IsSelectedTabItemRiversAndRiverRecordSelected = this.IsTabItemRiversSelected && this.IsRiverRecordSelected;
            }
        }
        private bool _isTabItemRiversSelected;

        /// <summary>
        /// Флаг выбора записи рек
        /// </summary>
        public bool IsRiverRecordSelected
        {
            get
            {
                return _isRiverRecordSelected;
            }
            set
            {
                // Driven by SelectedRiverIndex. It updates the combined flag right away.
                _isRiverRecordSelected = value;
                OnPropertyChanged("IsRiverRecordSelected");
                //запись доступна на удаление если раздел выбран И запись выбрана также
                this.IsSelectedTabItemRiversAndRiverRecordSelected = this.IsTabItemRiversSelected && this.IsRiverRecordSelected;
            }
        }
        private bool _isRiverRecordSelected;

        /// <summary>
        /// Выбранные записи таблицы рек
        /// </summary>
        public IList SelectedRiverItems
        {
            get
            {
                return _selectedRiverItems;
            }
            set
            {
                // The grid's multi-selection. EraseRivers, RiverProperties and
                // ShowSelectedRiverLinks read it.
                _selectedRiverItems = value;
                OnPropertyChanged("SelectedRiverItems");
            }
        }
        private IList _selectedRiverItems;

        /// <summary>
        /// Максимально возможная ширина колонки наименования рек
        /// </summary>
        public int RiverNameColumnMaxWidth
        {
            get
            {
                return _riverNameColumnMaxWidth;
            }
            set
            {
                // Passed to the river dialogs and the links dialog. The command handlers also pass
                // it to the post dialogs.
                _riverNameColumnMaxWidth = value;
                OnPropertyChanged("RiverNameColumnMaxWidth");
            }
        }
        private int _riverNameColumnMaxWidth = 10;

        /// <summary>
        /// Выбранная запись таблицы рек
        /// </summary>
        public int SelectedRiverIndex
        {
            get
            {
                return _selectedRiverIndex;
            }
            set
            {
                // An index of 0 or more marks a river as selected, and -1 clears it. The edit
                // methods set -1 first to force a change.
                _selectedRiverIndex = value;
                OnPropertyChanged("SelectedRiverIndex");
                if (_selectedRiverIndex >= 0)
                {
                    this.IsRiverRecordSelected = true;
                }
                else
                {
                    this.IsRiverRecordSelected = false;
                }
            }
        }
        private int _selectedRiverIndex = -1;

        /// <summary>
        /// Количество рек
        /// </summary>
        public int RiverCount
        {
            get
            {
                return _riversCount;
            }
            set
            {
                // The table is rebuilt from HydroDataBaseInstance.Rivers before the value is
                // stored. The number is not used, so any assignment reloads the river grid.
                ConstructRiversDataBindTable();

                _riversCount = value;
                OnPropertyChanged("RiverCount");
            }
        }
        private int _riversCount;
        #endregion

        #region Структура рек
        /// <summary>
        /// Таблица данных о реках для оперативной работы
        /// </summary>
        public ObservableCollection<RiversViewModel> RiversDataTable
        {
            // Auto-property: assigning a new collection raises no PropertyChanged.
            get;
            set;
        }

        /// <summary>
        /// Метод обновляет список постов и зависимых от их количества данных в таблице рек
        /// </summary>
        public void RecalcDenendencyRiversDataTableFields()
        {
            // For every river, this counts the rivers and posts whose OwnerCode equals that
            // river's Code. Only direct children are counted, and the cost grows with rivers ×
            // (rivers + posts). Example: a river owned by two rivers and one post gets
            // ChildrenRiverCount 2 and ChildrenPostCount 1.
            if (this.RiversDataTable != null)
            {
                for (int i = 0; i < this.RiversDataTable.Count; i++)
                {
                    // Рассчитываем количество вложений
                    int specialRiverCounter = 0;
                    foreach(RiversViewModel CurrentModel in this.RiversDataTable)
                    {
                        if(CurrentModel.OwnerCode == this.RiversDataTable[i].Code)
                        {
                            specialRiverCounter++;
                        }
                    }
                    // The stored count later decides whether EraseRivers may delete this river.
                    this.RiversDataTable[i].ChildrenRiverCount = specialRiverCounter;

                    // Рассчитываем количество постов
                    int specialPostCounter = 0;
                    // An empty or null post table gives 0 posts for every river. For that reason
                    // the constructor builds the post table before the river table.
                    if (this.PostDataTable != null)
                    {
                        foreach (HydroPostViewModel CurrentModel in this.PostDataTable)
                        {
                            if (CurrentModel.OwnerCode == this.RiversDataTable[i].Code)
                            {
                                specialPostCounter++;
                            }
                        }
                    }
                    this.RiversDataTable[i].ChildrenPostCount = specialPostCounter;
                }
            }
        }

        /// <summary>
        /// Геттер для возвращения списка рек из DataGrid
        /// </summary>
        public List<River> GetRiverList
        {
            get
            {
                // Each read builds new River objects from the rows, using only Code, RiverName and
                // OwnerCode. A null table gives an empty list.
                List<River> _result = new List<River>();
                if (this.RiversDataTable != null)
                {
                    foreach (RiversViewModel Item in this.RiversDataTable)
                    {
                        River Temp = new River(Item.Code, Item.RiverName, Item.OwnerCode);
                        _result.Add(Temp);
                    }
                }

                return _result;
            }
        }

        /// <summary>
        /// Метод меняет параметры выбранной реки
        /// </summary>
        public void RiverProperties(double RiverNameColumnMaxWidth)
        {
            // Kept so that the same index can be selected again after the row is replaced.
            int SelectedValue = this.SelectedRiverIndex;

            IList SelectedItems = this.SelectedRiverItems;
            if (SelectedItems != null)
            {
                // Exactly one selected river is required. Any other count shows the one-record
                // warning.
                if (SelectedItems.Count == 1)
                {
                    object objItem = SelectedItems[0];
                    if (objItem is RiversViewModel)
                    {
                        RiversViewModel VIEW_CurrentRiver = (RiversViewModel)objItem;
                        // GetRiver supplies the river for the dialog. TestCollection holds every
                        // river in the table, the edited one included.
                        River CurrentRiver = VIEW_CurrentRiver.GetRiver;
                        List<River> TestCollection = this.GetRiverList;

                        Views.Dialog_RiverProperties dlg_RiverProperties = new Views.Dialog_RiverProperties(CurrentRiver, TestCollection, RiverNameColumnMaxWidth);
                        dlg_RiverProperties.ShowDialog();

                        if (dlg_RiverProperties.CloseResult == DialogCloseResult.OK)
                        {
                            River ChangedRiver = dlg_RiverProperties.GetRiverProperties;
                            if (ChangedRiver != null)
                            {
                                // The edited river is wrapped in a new row object, which replaces
                                // the old one.
                                VIEW_CurrentRiver = new RiversViewModel(ChangedRiver);

                                // The row at SelectedRiverIndex is replaced when that index lies
                                // inside the table. No id comparison is made here.
                                if (this.RiversDataTable != null && this.SelectedRiverIndex < this.RiversDataTable.Count && this.SelectedRiverIndex >= 0)
                                {
                                    this.RiversDataTable[this.SelectedRiverIndex] = VIEW_CurrentRiver;                                    

                                    // Setting the index to -1 first makes the next assignment a
                                    // real change.
                                    if (this.SelectedRiverIndex == SelectedValue)
                                    {
                                        this.SelectedRiverIndex = -1;
                                    }
                                    this.SelectedRiverIndex = SelectedValue;

                                    // Пересчитываем зависимые показатели времени реки
                                    this.RecalcDenendencyRiversDataTableFields();

                                    // Child counts are recomputed first, because an edit can
                                    // change Code or OwnerCode, and the counts compare exactly
                                    // those fields.
                                    this.IsRiverListChanged = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Shown when the multi-selection has zero items or more than one.
                    MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Message_OneRecord),
                                                                        Common.Resource.Text(Common.Resource.Key.Title_Warning),
                                                                        Common.Resource.Text(Common.Resource.Key.Button_OK));
                    DLG_ERASERECORDS_REPORT.ShowDialog();
                }
            }

            // Focus is pulsed on every path.
            this.IsRiverDataGridFocused = false;
            this.IsRiverDataGridFocused = true;
        }

        /// <summary>
        /// Метод добавляет выбранную реку
        /// </summary>
        public void AddRiver(double RiverNameColumnMaxWidth)
        {
            // The selection is read before the modal dialog opens.
            int SelectedValue = this.SelectedRiverIndex;

            River ARiver = new River();
            List<River> TestCollection = this.GetRiverList;

            // A blank River seeds the dialog, together with every river currently in the table.
            Views.Dialog_RiverProperties dlg_AddRiver = new Views.Dialog_RiverProperties(ARiver, TestCollection, RiverNameColumnMaxWidth);
            dlg_AddRiver.ShowDialog();
            if (dlg_AddRiver.CloseResult == DialogCloseResult.OK)
            {
                River newRiver = dlg_AddRiver.GetRiverProperties;
                if (newRiver != null)
                {                    
                    RiversViewModel VIEW_newRiver = new RiversViewModel(newRiver);

                    // The river is inserted only when RiversDataTable exists. Otherwise the dialog
                    // result is not stored.
                    if (this.RiversDataTable != null)
                    {
                        // The river goes right after the selected row when that index is in range;
                        // otherwise it is appended. Example: row 0 selected inserts at 1; -1
                        // appends.
                        if (SelectedValue >= 0 && SelectedValue < this.RiversDataTable.Count)
                        {
                            SelectedValue++;
                            this.RiversDataTable.Insert(SelectedValue, VIEW_newRiver);
                        }
                        else
                        {
                            this.RiversDataTable.Add(VIEW_newRiver);
                            SelectedValue = this.RiversDataTable.Count - 1;
                        }

                        // Counts are recomputed at once, so the new river and its owner show
                        // correct child numbers.
                        this.RecalcDenendencyRiversDataTableFields();

                        this.IsRiverListChanged = true;
                        // Setting -1 first guarantees that the new selection is a real change.
                        if (this.SelectedRiverIndex == SelectedValue)
                        {
                            this.SelectedRiverIndex = -1;
                        }
                        this.SelectedRiverIndex = SelectedValue;
                    }
                }
            }

            // Focus is pulsed whatever the dialog result.
            this.IsRiverDataGridFocused = false;
            this.IsRiverDataGridFocused = true;
        }

        /// <summary>
        /// Метод удаляет выбранные реки
        /// </summary>
        public void EraseRivers()
        {
            // Works on the multi-selection. Without a selection list, only the focus pulse runs.
            IList SelectedItems = this.SelectedRiverItems;
            if (SelectedItems != null)
            {
                // Rivers that own posts or other rivers are counted separately and kept. Only
                // rivers with no children become candidates for deletion.
                int IMPOSSIBLE_ERASE_RIVERS = 0;
                int IMPOSSIBLE_ERASE_RIVERS_COMPOSITE = 0;
                int countdata = 0;
                List<string> SelectedString = new List<string>();
                List<int> SelectedIndexes = new List<int>();
                // Each selected item must be a RiversViewModel. Its child counts come from the
                // last RecalcDenendencyRiversDataTableFields.
                foreach (RiversViewModel IT in SelectedItems)
                {
                    if (IT.ChildrenPostCount > 0) { IMPOSSIBLE_ERASE_RIVERS++; };
                    if (IT.ChildrenRiverCount > 0) { IMPOSSIBLE_ERASE_RIVERS_COMPOSITE++; };

                    if (IT.ChildrenPostCount == 0 && IT.ChildrenRiverCount == 0) 
                    {
                        SelectedString.Add(IT.Code + " | " + IT.RiverName);
                        SelectedIndexes.Add(SelectedItems.IndexOf(IT));
                        countdata++;
                    }
                }

                string Content = string.Empty;
                string SECCONTENT = string.Empty;
                // The warning text depends on which blocks occurred: both kinds, child rivers
                // only, or posts only. Example: three rivers are selected and one owns a post; the
                // post warning appears and the question offers the other two, as Content4, "2",
                // Content3.
                if (IMPOSSIBLE_ERASE_RIVERS_COMPOSITE > 0 && IMPOSSIBLE_ERASE_RIVERS > 0)
                {
                    SECCONTENT = Resource.Text(Resource.Key.Message_ImpossibleEraseRiverCombo);
                    if (countdata == 1)
                    {
                        // With one candidate, the question names it. SelectedString holds exactly
                        // the candidates.
                        if (SelectedString.Count > 0)
                        {
                            Content = Resource.Text(Resource.Key.Dialog_EraseRivers_Content4) + SelectedString[0] + ".\n" + Resource.Text(Resource.Key.Dialog_EraseRivers_Content5);
                        }
                    }
                    else if (countdata > 1)
                    {
                        Content = Resource.Text(Resource.Key.Dialog_EraseRivers_Content4)
                               + countdata.ToString()
                               + "." + "\n"
                               + Resource.Text(Resource.Key.Dialog_EraseRivers_Content3);
                    }
                }
                else
                {
                    if (IMPOSSIBLE_ERASE_RIVERS_COMPOSITE > 0)
                    {
                        SECCONTENT = Resource.Text(Resource.Key.Message_ImpossibleEraseRiverWithChildrenRiver);
                        if (countdata == 1)
                        {
                            if (SelectedString.Count > 0)
                            {
                                Content = Resource.Text(Resource.Key.Dialog_EraseRivers_Content4) + SelectedString[0] + ".\n" + Resource.Text(Resource.Key.Dialog_EraseRivers_Content5);
                            }
                        }
                        else if (countdata > 1)
                        {
                            Content = Resource.Text(Resource.Key.Dialog_EraseRivers_Content4) 
                                   + countdata.ToString() 
                                   + "." + "\n" 
                                   + Resource.Text(Resource.Key.Dialog_EraseRivers_Content3);
                        }
                    }
                    else
                    {
                        if (IMPOSSIBLE_ERASE_RIVERS > 0)
                        {
                            SECCONTENT = Resource.Text(Resource.Key.Message_ImpossibleEraseRiverWithPost);
                            if (countdata == 1)
                            {
                                if (SelectedString.Count > 0)
                                {
                                    Content = Resource.Text(Resource.Key.Dialog_EraseRivers_Content4) + SelectedString[0] + ".\n" + Resource.Text(Resource.Key.Dialog_EraseRivers_Content5);
                                }
                            }
                            else if (countdata > 1)
                            {
                                Content =
                                    Resource.Text(Resource.Key.Dialog_EraseRivers_Content4) 
                                    + countdata.ToString() 
                                    + "." + "\n" 
                                    + Resource.Text(Resource.Key.Dialog_EraseRivers_Content3);
                            }
                        }
                        else
                        {
                            // With nothing blocked, the question uses the full selection count,
                            // which equals countdata in that case.
                            if (SelectedItems.Count == 1)
                            {
                                if (SelectedItems[0] is RiversViewModel && SelectedString.Count == 1)
                                {
                                    Content = Resource.Text(Resource.Key.Dialog_EraseRivers_Content1) + SelectedString[0] + "?";
                                }
                            }
                            else if (SelectedItems.Count > 1)
                            {
                                Content = Resource.Text(Resource.Key.Dialog_EraseRivers_Content2)
                                       + SelectedItems.Count.ToString()
                                       + "." + "\n"
                                       + Resource.Text(Resource.Key.Dialog_EraseRivers_Content3);
                            }
                        }
                    }
                }

                // Deletion needs a Yes to the question. When every selected river is blocked,
                // Content stays empty and only the warning is shown.
                bool Access = false;
                if (SECCONTENT != string.Empty)
                {
                    // The warning about blocked rivers always comes before the question.
                    new MessageDLG(SECCONTENT,
                                Common.Resource.Text(Common.Resource.Key.Title_Warning),
                                Common.Resource.Text(Common.Resource.Key.Button_OK)).ShowDialog();
                }
                if (Content != string.Empty)
                {
                    QuestionDLG QUERY_EraseRivers_Records = new QuestionDLG(Content, Resource.Text(Resource.Key.Dialog_EraseRivers_Title), true);
                    QUERY_EraseRivers_Records.ShowDialog();

                    if (QUERY_EraseRivers_Records.CloseResult == DialogCloseResult.Yes)
                    {
                        Access = true;
                    }
                }
                
                if (Access == true) // После всех проверок - удаляем
                {
                    SelectedString = new List<string>();
                    if (RiversDataTable != null)
                    {
                        List<int> SelectedCollectionIndexes = new List<int>();
                        // Candidate positions in the selection are turned into table positions
                        // before any removal.
                        for (int i = 0; i < SelectedItems.Count; i++)
                        {
                            if (SelectedIndexes.Contains(i))
                            {
                                object objItem = SelectedItems[i];
                                if (objItem is RiversViewModel)
                                {
                                    RiversViewModel item = (RiversViewModel)objItem;
                                    int CollectionIndex = this.RiversDataTable.IndexOf(item);
                                    if (CollectionIndex >= 0)
                                    {
                                        SelectedCollectionIndexes.Add(CollectionIndex);
                                    }
                                }
                            }                            
                        }

                        // Removal runs from the end, so the lower indices stay valid.
                        for (int i = RiversDataTable.Count - 1; i >= 0; i--)
                        {
                            if (SelectedCollectionIndexes.Contains(i))
                            {
                                string REC = RiversDataTable[i].Code + " | " + RiversDataTable[i].RiverName;
                                RiversDataTable.RemoveAt(i);
                                SelectedString.Add(REC);
                            }
                        }

                        // Counts are recomputed after removal, and then the river list is marked
                        // changed.
                        this.RecalcDenendencyRiversDataTableFields();

                        this.IsRiverListChanged = true;
                    }

                    // The report names one river, gives a count, or shows Content9 when nothing
                    // was removed.
                    if (SelectedString.Count == 1)
                    {
                        MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_EraseRivers_Content6) 
                                                                          + SelectedString[0] 
                                                                          + Resource.Text(Resource.Key.Dialog_EraseRivers_Content7),
                                                                          Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                          Common.Resource.Text(Common.Resource.Key.Button_OK));
                        DLG_ERASERECORDS_REPORT.ShowDialog();
                    }
                    else if (SelectedString.Count > 1)
                    {
                        MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_EraseRivers_Content8)
                                                                          + SelectedString.Count.ToString(),
                                                                          Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                          Common.Resource.Text(Common.Resource.Key.Button_OK));
                        DLG_ERASERECORDS_REPORT.ShowDialog();
                    }
                    else if (SelectedString.Count == 0)
                    {
                        MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Dialog_EraseRivers_Content9),
                                                                          Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                          Common.Resource.Text(Common.Resource.Key.Button_OK));
                        DLG_ERASERECORDS_REPORT.ShowDialog();
                    }
                }
            }
            
            // Focus is pulsed on every path.
            this.IsRiverDataGridFocused = false;
            this.IsRiverDataGridFocused = true;
        }



        /// <summary>
        /// Метод отображает связи для выбранной реки
        /// </summary>
        public void ShowSelectedRiverLinks()
        {
            // Only direct children are collected. Grandchildren are not followed.
            List<River> VIEW_RiverList = new List<River>(); //список прямых связей (дочерних рек)
            List<HydroPost> VIEW_PostList = new List<HydroPost>(); //список прямых связей (дочерних постов)

            int SelectedValue = this.SelectedRiverIndex;

            IList SelectedItems = this.SelectedRiverItems;
            if (SelectedItems != null)
            {
                // Exactly one selected river is required. Any other count shows the one-record
                // warning.
                if (SelectedItems.Count == 1)
                {
                    object objItem = SelectedItems[0];

                    if (objItem is RiversViewModel)
                    {
                        RiversViewModel VIEW_CurrentRiver = (RiversViewModel)objItem;

                        if (this.RiversDataTable != null)
                        {
                            // A river counts as a child when its OwnerCode equals the selected
                            // river's Code.
                            foreach (RiversViewModel CurrentModel in this.RiversDataTable)
                            {
                                if (CurrentModel.OwnerCode == VIEW_CurrentRiver.Code)
                                {
                                    VIEW_RiverList.Add(new River(CurrentModel.Code, CurrentModel.RiverName, CurrentModel.OwnerCode));
                                }
                            }
                        }

                        // Posts are matched the same way, through their OwnerCode.
                        if (this.PostDataTable != null)
                        {
                            foreach (HydroPostViewModel CurrentModel in this.PostDataTable)
                            {
                                if (CurrentModel.OwnerCode == VIEW_CurrentRiver.Code)
                                {
                                    VIEW_PostList.Add(new HydroPost(CurrentModel.Code, CurrentModel.PostName, CurrentModel.OwnerCode));
                                }
                            }
                        }

                        // With no children of either kind, an information message is shown instead
                        // of the links dialog.
                        if (VIEW_PostList.Count == 0 && VIEW_RiverList.Count == 0)
                        {
                            MessageDLG DLG_REPORT = new MessageDLG(Resource.Text(Resource.Key.Message_RiverHasGotNoLinks),
                                                                          Common.Resource.Text(Common.Resource.Key.Title_Information),
                                                                          Common.Resource.Text(Common.Resource.Key.Button_OK));
                            DLG_REPORT.ShowDialog();
                        }
                        else
                        {
                            // The dialog gets a copy of the river and both child lists, together
                            // with the two column-width properties.
                            Views.Dialog_RiverLinks dlg_RiverLinks = new Views.Dialog_RiverLinks(
                                new River(VIEW_CurrentRiver.Code, VIEW_CurrentRiver.RiverName, VIEW_CurrentRiver.OwnerCode),
                                VIEW_RiverList,
                                VIEW_PostList,
                                RiverNameColumnMaxWidth,
                                PostNameColumnMaxWidth);
                            dlg_RiverLinks.ShowDialog();
                        }
                    }
                }
                else
                {
                    MessageDLG DLG_ERASERECORDS_REPORT = new MessageDLG(Resource.Text(Resource.Key.Message_OneRecord),
                                                                        Common.Resource.Text(Common.Resource.Key.Title_Warning),
                                                                        Common.Resource.Text(Common.Resource.Key.Button_OK));
                    DLG_ERASERECORDS_REPORT.ShowDialog();
                }
            }

            // Focus is pulsed on every path.
            this.IsRiverDataGridFocused = false;
            this.IsRiverDataGridFocused = true;
        }

        /// <summary>
        /// Метод строит таблицу данных для древовидной структуры рек
        /// </summary>
        public void ConstructRiversDataBindTable()
        {
            // Builds RiversDataTable from HydroDataBaseInstance.Rivers and recounts children
            // against the current PostDataTable. With no database or a null Rivers list, it does
            // nothing and the old table and counts remain.
            if (this.HydroDataBaseInstance != null && this.HydroDataBaseInstance.Rivers != null)
            {
                this.RiversDataTable = new ObservableCollection<RiversViewModel>();

                foreach (River Item in this.HydroDataBaseInstance.Rivers)
                {
                    RiversViewModel ROW = new RiversViewModel(Item);
                    this.RiversDataTable.Add(ROW);
                }

                this.RecalcDenendencyRiversDataTableFields();
            }
        }
        #endregion

        #region Основные методы операций
        /// <summary>
        /// Флаг, указывающий, что в реках имеются изменения, неучтённые в основном хранилище
        /// Требует обновления ff
        /// </summary>
        public bool IsRiverListChanged
        {
            get
            {
                return _isRiverListChanged;
            }
            set
            {
                // Setting it to true also sets IsChanged. Setting it to false does not clear
                // IsChanged.
                _isRiverListChanged = value;
                OnPropertyChanged("IsRiverListChanged");

                if (_isRiverListChanged == true)
                {
                    this.IsChanged = true;
                }
            }
        }
        private bool _isRiverListChanged = false;

        /// <summary>
        /// Метод обновляет список рек
        /// </summary>
        public void RefreshRiverList()
        {
            if (this.HydroDataBaseInstance != null)
            {
                // The stored river list is replaced outright by the rows in table order, so edits
                // and deletions need no matching. A null table leaves the database with an empty
                // river list.
                this.HydroDataBaseInstance.Rivers = new List<River>();
                if (this.RiversDataTable != null)
                {
                    foreach (RiversViewModel Item in this.RiversDataTable)
                    {
                        River River = Item.GetRiver;
                        this.HydroDataBaseInstance.Rivers.Add(River);
                    }
                }

                // Cleared after the replacement, so RefreshChangedData skips rivers until the next
                // edit.
                this.IsRiverListChanged = false;
            }
        }
        #endregion
        #endregion



        /// <summary>
        /// Свойство, обозначающее название базы данных
        /// Также находится в HydroDataBase, как Name, служит для обеспечения работы с Binding
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Every change refreshes Title.
                _name = value;
                OnPropertyChanged("Name");
                // Title is recomputed so that it always reflects both Name and IsChanged.
                RefreshTitle();
            }
        }
        private string _name = string.Empty;

        /// <summary>
        /// Свойство, обозначающее заголовок окна базы данных
        /// Также находится в HydroDataBase, как Title, служит для обеспечения работы с Binding
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // Written by RefreshTitle whenever Name or IsChanged changes.
                _title = value;
                OnPropertyChanged("Title");
            }
        }
        private string _title = string.Empty;

        private void RefreshTitle()
        {
            // Example: Name "Basin" with IsChanged true gives "Basin*"; with IsChanged false it
            // gives "Basin".
            if (this.IsChanged == true)
            {
                this.Title = this.Name + "*";
            }
            else
            {
                this.Title = this.Name;
            }
        }

        /// <summary>
        /// Свойство, обозначающее полное имя файла без расширения
        /// Также находится в HydroDataBase, как FileName, служит для обеспечения работы с Binding
        /// </summary>
        public string FullFileName
        {
            get
            {
                return _fullFileName;
            }
            set
            {
                // Stores and notifies only. Nothing in this class reads it back.
                _fullFileName = value;
                OnPropertyChanged("FullFileName");
            }
        }
        private string _fullFileName = string.Empty;

        /// <summary>
        /// Флаг, указывающий, что в базе данных имеются изменения, неучтённые в памяти
        /// Требует обновления ff
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            set
            {
                // The three per-table change flags only ever set this to true. No method here sets
                // it back to false.
                _isChanged = value;
                OnPropertyChanged("IsChanged");
                // Each assignment refreshes Title, so the asterisk appears as soon as any edit is
                // flagged.
                RefreshTitle();
            }
        }
        private bool _isChanged = false;








        /// <summary>
        /// Минимальное значение коэффициента корреляции
        /// </summary>
        public double MinR
        {
            get
            {
                // Reads go straight to HydroDataBaseInstance, which must not be null.
                // CorrelationMatrix passes this value to every comparator.
                return HydroDataBaseInstance.MinR;
            }
            set
            {
                // Each write is followed by CheckUpSettings on the database.
                HydroDataBaseInstance.MinR = value;
                HydroDataBaseInstance.CheckUpSettings();
            }
        }

        /// <summary>
        /// Минимальная продолжительность общего за коэффициентом корреляции периода наблюдений
        /// </summary>
        public int MinCommonPeriod
        {
            get
            {
                // Read from the database. CorrelationMatrix passes it to each comparator together
                // with MinR.
                return HydroDataBaseInstance.MinCommonPeriod;
            }
            set
            {
                // Each write is followed by CheckUpSettings on the database.
                HydroDataBaseInstance.MinCommonPeriod = value;
                HydroDataBaseInstance.CheckUpSettings();
            }
        }

        /// <summary>
        /// Максимально допустимое значение относительной погрешности продлённого значения
        /// </summary>
        public double MaxRelativeError
        {
            get
            {
                // Read straight from the database. Nothing in this class reads it.
                return HydroDataBaseInstance.MaxRelativeError;
            }
            set
            {
                // Each write is followed by CheckUpSettings on the database.
                HydroDataBaseInstance.MaxRelativeError = value;
                HydroDataBaseInstance.CheckUpSettings();
            }
        }

        
        /// <summary>
        /// Основной экземпляр текущей базы данных
        /// </summary>
        public HydroDataBase HydroDataBaseInstance
        {
            get
            {
                return _hydroDataBaseInstance;
            }
            set
            {
                // The setter does not rebuild any table. The constructor assigns it before the
                // count properties that build the tables.
                _hydroDataBaseInstance = value;
                OnPropertyChanged("HydroDataBaseInstance");
            }
        }
        /// <summary>
        /// Starts as a new database. The constructor replaces it with its argument.
        /// </summary>
        private HydroDataBase _hydroDataBaseInstance = new HydroDataBase(); //MUST BE NOT NULL ALWAYS

        


        /// <summary>
        /// Выбранная вкладка
        /// </summary>
        public Views.HydroDataBaseView.enumHydroDatabaseTabItems SelectedHydroDataBaseTabItem  //выбранная вкладка
        {
            get
            {
                return _selectedHydroDataBaseTabItem;
            }
            set
            {
                // Each assignment runs the setter chain of all four tab flags.
                _selectedHydroDataBaseTabItem = value;
                OnPropertyChanged("SelectedHydroDataBaseTabItem");

                // At most one of the four tab flags ends true: one each for Rivers, Posts,
                // ObservedData and ProlongedData. None, or any other value, turns all four off.
                if (_selectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Rivers)
                {
                    this.IsTabItemRiversSelected = true;
                }
                else
                {
                    this.IsTabItemRiversSelected = false;
                }
                if (_selectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.Posts)
                {
                    this.IsTabItemPostsSelected = true;
                }
                else
                {
                    this.IsTabItemPostsSelected = false;
                }
                if (_selectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.ObservedData)
                {
                    this.IsTabItemObservedDataSelected = true;
                }
                else
                {
                    this.IsTabItemObservedDataSelected = false;
                }
                if (_selectedHydroDataBaseTabItem == Views.HydroDataBaseView.enumHydroDatabaseTabItems.ProlongedData)
                {
                    this.IsTabItemProlongedDataSelected = true;
                }
                else
                {
                    this.IsTabItemProlongedDataSelected = false;
                }
            }
        }
        /// <summary>
        /// Starts at None, so every tab flag is false until the view selects a tab.
        /// </summary>
        private Views.HydroDataBaseView.enumHydroDatabaseTabItems _selectedHydroDataBaseTabItem = Views.HydroDataBaseView.enumHydroDatabaseTabItems.None;

        /// <summary>
        /// Общий флаг активности DataGrid
        /// </summary>
        public bool IsAnyDataGridVisible
        {
            get
            {
                return _isAnyDataGridVisible;
            }
            set
            {
                // Collapse_CanExecute and Expand_CanExecute read it.
                _isAnyDataGridVisible = value;
                OnPropertyChanged("IsAnyDataGridVisible");
            }
        }
        private bool _isAnyDataGridVisible;


























        #region КОНСТРУКТОРЫ












        public HydroDataBaseViewModel(string Name, string FullFileName, HydroDataBase HydroDataBaseInstance)
        {
            // Commands are created before any data is assigned.
            BindCommands();
            this.Name = Name;
            this.FullFileName = FullFileName;
            // The argument must not be null, and its Posts and Rivers must not be null, because
            // both lists are sorted in place on the next lines.
            this.HydroDataBaseInstance = HydroDataBaseInstance;

            this.HydroDataBaseInstance.Posts.Sort();
            this.HydroDataBaseInstance.Rivers.Sort();
            // PostList is filled before the selectors are reset, so they have entries to show.
            this.CheckUpPostList();
            // Setting -1 runs ConstructObservedDataBindTable, which finds no post and leaves an
            // empty table. The table is set to null at the end anyway.
            this.ObservedDataPostSelectorIndex = -1;
            // Setting -1 leaves the prolonged flags untouched, because Refresh ignores negative
            // indices.
            this.ProlongedDataPostSelectorIndex = -1;
            // PostCount builds the post table before RiverCount builds the river table, so each
            // river's child post count is computed against the loaded posts.
            this.PostCount = this.HydroDataBaseInstance.Posts.Count;
            // Builds RiversDataTable and computes the child counts of every river.
            this.RiverCount = this.HydroDataBaseInstance.Rivers.Count;

            this.ObservedDataTypeFlag_All = false;
            // All fifty prolonged flags start off, which also leaves ProlongedDataTypeFlag_All
            // false.
            this.ProlongedDataTypeFlag_Set(false);

            this.SelectedObservedDataTypeIndex = -1;
            // Assigning -1 builds an empty prolonged table for type -1, because no post is
            // selected. The table is cleared below.
            this.SelectedProlongedDataTypeIndex = -1;
            // Index -1 clears the record-selected flags, and through them the combined erase
            // flags.
            this.SelectedRiverIndex = -1;
            this.SelectedPostIndex = -1;

            // Both tables end up null, so the grids start empty until a post is chosen.
            // AddObserved and the rebuild methods check for null before they use these tables.
            this.ProlongedDataTable = null;
            this.ObservedDataTable = null;
        }






















        #endregion
    }
}
