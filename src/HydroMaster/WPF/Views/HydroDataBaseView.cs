/*
 * Builds a four-tab WPF editor over a HydroDataBaseViewModel. The tabs hold rivers, hydrological
 * posts, observed data for a chosen post and prolonged data for a chosen post, and each tab pairs
 * a DataGrid with a vertical strip of command icons. The constructor wires every icon to a
 * view-model command and binds a set of dependency properties on the view to view-model paths, so
 * selection indexes, change flags, grid visibility, focus requests and column widths travel
 * between the two. Each grid is thrown away and rebuilt by its Construct method whenever the
 * record count, the chosen post, the data type or the tolerance changes, and CheckUpActiveTab then
 * recomputes which grid counts as visible. Edit handlers intercept cell edits to open selection
 * dialogs or to check codes, years and dates before values reach the row view models, and guard
 * flags stop those handlers from re-entering while a modal dialog is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.UIControls;
using Zenravo.HydroMaster.WPF.ViewModels;


namespace Zenravo.HydroMaster.WPF.Views
{
	/// <summary>
	/// A UserControl whose DataContext is the view model handed to the constructor. State shared
	/// with the view model flows mostly through the dependency properties declared further down,
	/// which the constructor binds by path; the DataGrids and the two post comboboxes bind their
	/// ItemsSource straight to table and list paths of the same DataContext.
	/// </summary>
	public class HydroDataBaseView : UserControl
	{
		// Конструктор
		internal HydroDataBaseView (HydroDataBaseViewModel hdbViewModel)
		{
			// DataContext is assigned before any Binding is created, because every Binding below
			// carries only a path and no Source, so each one resolves against this view model as
			// soon as SetBinding is called.
			DataContext = hdbViewModel;
			// ContextHelper wraps the same view model and is later handed to the
			// prolonged-data-type dialog; CheckSelectedProlongedDataTypeIndexAccordance also asks
			// it, through GetFlag, whether a given data type index is currently allowed.
			ContextHelper = new HydroDataBaseDataContext (hdbViewModel);

			// TwoWay, because CheckUpActiveTab writes SelectedHydroDataBaseTabItem each time the
			// tab or a grid changes, and the view model receives the active tab from that write.
			Binding BINDING_SELECTED_TAB_ITEM = new Binding ("SelectedHydroDataBaseTabItem");
			BINDING_SELECTED_TAB_ITEM.Mode = BindingMode.TwoWay;
			SetBinding (SelectedHydroDataBaseTabItemProperty, BINDING_SELECTED_TAB_ITEM);

			// The IsCollapsed and IsExpanded callbacks act only when the value changes to true. A
			// dependency property raises no change when set to the value it already holds, so the
			// view model has to return the flag to false before a second true can trigger another
			// collapse or expand.
			Binding BINDING_IS_COLLAPSED = new Binding ("IsCollapsed");
			BINDING_IS_COLLAPSED.Mode = BindingMode.TwoWay;
			SetBinding (IsCollapsedProperty, BINDING_IS_COLLAPSED);

			Binding BINDING_IS_EXPANDED = new Binding ("IsExpanded");
			BINDING_IS_EXPANDED.Mode = BindingMode.TwoWay;
			SetBinding (IsExpandedProperty, BINDING_IS_EXPANDED);

			// OneWayToSource: the view is the only writer of this flag. CheckUpActiveTab computes
			// it from the per-grid visibility flags and pushes the result to IsAnyDataGridVisible
			// on the view model.
			Binding BINDING_IS_ANY_DATAGRID_VISIBLE = new Binding ("IsAnyDataGridVisible");
			BINDING_IS_ANY_DATAGRID_VISIBLE.Mode = BindingMode.OneWayToSource;
			SetBinding (IsAnyDataGridVisibleProperty, BINDING_IS_ANY_DATAGRID_VISIBLE);


		#region "Вкладка 'Водотоки'"
			// Rivers tab: an icon strip in layout column 0, the rivers DataGrid in column 1 and a
			// narrow star spacer in column 2.
			TabItem tiRivers = new TabItem ();
			tiRivers.Header = Resource.Text (Resource.Key.Tab_Header_Rivers);

			// Создание и регистрация команд для иконок
			vpRiverButtons.Fill (iconToleranceRivers, 0);
			vpRiverButtons.Fill (iconCollapseRivers, 1);
			vpRiverButtons.Fill (iconExpandRivers, 2);
			// The rivers panel was created with nine slots and is filled at positions 0 to 8; the
			// separators at slots 3 and 7 split the icons into three groups.
			vpRiverButtons.Fill (new Separator (), 3);
			vpRiverButtons.Fill (iconAddRecordRivers, 4);
			vpRiverButtons.Fill (iconEraseRivers, 5);
			vpRiverButtons.Fill (iconShowLinkRivers, 6);
			vpRiverButtons.Fill (new Separator (), 7);
			vpRiverButtons.Fill (iconPropertiesRivers, 8);

			// Top alignment keeps the icon strip at the top of its cell instead of stretching over
			// the full height of the tab.
			vpRiverButtons.VerticalAlignment = VerticalAlignment.Top;

			// Each icon receives both the command and the matching CommandBinding from the view
			// model. For a routed command, the binding placed in the icon's own CommandBindings is
			// where the search for Execute and CanExecute handlers starts, so the icon works
			// without any handler further up the tree.
			iconCollapseRivers.Command = hdbViewModel.Command_CollapseRivers;
			iconCollapseRivers.CommandBindings.Add (hdbViewModel.bindCollapseRivers);

			iconExpandRivers.Command = hdbViewModel.Command_ExpandRivers;
			iconExpandRivers.CommandBindings.Add (hdbViewModel.bindExpandRivers);

			// The same Command_DataTolerance and bindDataTolerance pair is attached to the
			// tolerance icon on all four tabs, so every tab triggers one shared handler in the
			// view model.
			iconToleranceRivers.Command = hdbViewModel.Command_DataTolerance;
			iconToleranceRivers.CommandBindings.Add (hdbViewModel.bindDataTolerance);

			iconAddRecordRivers.Command = hdbViewModel.Command_AddRiver;
			iconAddRecordRivers.CommandBindings.Add (hdbViewModel.bindAddRiver);

			iconEraseRivers.Command = hdbViewModel.Command_EraseRivers;
			iconEraseRivers.CommandBindings.Add (hdbViewModel.bindEraseRivers);

			iconShowLinkRivers.Command = hdbViewModel.Command_ShowRiverLinks;
			iconShowLinkRivers.CommandBindings.Add (hdbViewModel.bindShowRiverLinks);

			iconPropertiesRivers.Command = hdbViewModel.Command_RiverProperties;
			iconPropertiesRivers.CommandBindings.Add (hdbViewModel.bindRiverProperties);

			// Column 0 sizes to the button panel, column 1 takes 99 star parts and column 2 one
			// part, so the grid gets 99 percent of whatever width is left. For example, with 500
			// px left over, column 1 receives 495 px and the spacer 5 px.
			gridRivers.SetColumnWidth (0, GridLength.Auto);
			gridRivers.SetColumnWidth (1, new GridLength (99.0, GridUnitType.Star));
			gridRivers.SetColumnWidth (2, new GridLength (1.0, GridUnitType.Star));


			// Таблица водотоков
			Binding BINDING_IS_RIVERLIST_CHANGED = new Binding ("IsRiverListChanged");
			// IsRiverListChanged is bound TwoWay to IsRiverDataTableChanged: the edit handlers set
			// it to true, and the tab selection handler reads it to decide whether the view model
			// must refresh its river list.
			BINDING_IS_RIVERLIST_CHANGED.Mode = BindingMode.TwoWay;
			SetBinding (IsRiverDataTableChangedProperty, BINDING_IS_RIVERLIST_CHANGED);

			// ActualRiverCount is read by ConstructRiverDataGrid, which builds no grid when the
			// count is negative. The binding is attached here, before that method is called
			// further down, so the view model's count is already in place for the first build.
			Binding BINDING_RIVER_COUNT = new Binding ("RiverCount");
			BINDING_RIVER_COUNT.Mode = BindingMode.TwoWay;
			SetBinding (ActualRiverCountProperty, BINDING_RIVER_COUNT);

			// When the view model sets IsRiverDataGridFocused to true, the property callback moves
			// keyboard focus to dgRivers, but only if the rivers grid is the visible one.
			Binding BINDING_IS_RIVERDATAGRID_FOCUSED = new Binding ("IsRiverDataGridFocused");
			BINDING_IS_RIVERDATAGRID_FOCUSED.Mode = BindingMode.TwoWay;
			SetBinding (IsRiverDataGridFocusedProperty, BINDING_IS_RIVERDATAGRID_FOCUSED);

			// TwoWay binding of the selected rows. OnRiversSelectionChanged writes the grid's
			// SelectedItems list into this property on every selection change.
			Binding BINDING_RIVER_SELECTED_ITEMS = new Binding ("SelectedRiverItems");
			BINDING_RIVER_SELECTED_ITEMS.Mode = BindingMode.TwoWay;
			SetBinding (ActualSelectedRiverItemsProperty, BINDING_RIVER_SELECTED_ITEMS);

			// SelectedRiverIndex is a position in the bound collection, not in the sorted view.
			// OnRiversSelectionChanged writes it from the grid, and the property callback moves
			// the grid selection when the view model writes a different value.
			Binding BINDING_RIVER_SELECTED_INDEX = new Binding ("SelectedRiverIndex");
			BINDING_RIVER_SELECTED_INDEX.Mode = BindingMode.TwoWay;
			SetBinding (ActualSelectedRiverIndexProperty, BINDING_RIVER_SELECTED_INDEX);

			// RiverNameColumnMaxWidth is calculated by CheckUpRiverNameColumnMaxWidth and passed
			// as a width to the owner-river selection dialog.
			Binding BINDING_RIVER_NAME_COLUMN_MAX_WIDTH = new Binding ("RiverNameColumnMaxWidth");
			BINDING_RIVER_NAME_COLUMN_MAX_WIDTH.Mode = BindingMode.TwoWay;
			SetBinding (RiverNameColumnMaxWidthProperty, BINDING_RIVER_NAME_COLUMN_MAX_WIDTH);

			Binding BINDING_IS_RIVERDATAGRID_VISIBLE = new Binding ("IsRiverDataGridVisible");
			BINDING_IS_RIVERDATAGRID_VISIBLE.Mode = BindingMode.OneWayToSource;
			// OneWayToSource like the other visibility flags: CheckUpActiveTab sets
			// IsRiverDataGridVisible only when the rivers tab is selected and its grid has been
			// built.
			SetBinding (IsRiverDataGridVisibleProperty, BINDING_IS_RIVERDATAGRID_VISIBLE);

			// Called only after all rivers bindings are in place, because the build reads
			// ActualRiverCount and its width helper writes RiverNameColumnMaxWidth through the
			// binding.
			ConstructRiverDataGrid ();


			// The layout grid becomes the tab content now; later rebuilds swap only the DataGrid
			// inside it and leave the tab content unchanged.
			tiRivers.Content = gridRivers;
		#endregion

		#region "Вкладка 'Гидрологические посты'"
			// Posts tab, laid out the same way as the rivers tab: icons in column 0, the grid in
			// column 1 and a spacer in column 2.
			TabItem tiPosts = new TabItem ();
			tiPosts.Header = Resource.Text (Resource.Key.Tab_Header_Posts);

			// The posts panel was created with seven slots and is filled at positions 0 to 6, with
			// a single separator at slot 3.
			vpPostButtons.Fill (iconTolerancePosts, 0);
			vpPostButtons.Fill (iconCollapsePosts, 1);
			vpPostButtons.Fill (iconExpandPosts, 2);
			vpPostButtons.Fill (new Separator (), 3);
			vpPostButtons.Fill (iconAddPost, 4);
			vpPostButtons.Fill (iconErasePosts, 5);
			vpPostButtons.Fill (iconPostProperties, 6);

			vpPostButtons.VerticalAlignment = VerticalAlignment.Top;

			// The tolerance icon on this tab reuses the shared Command_DataTolerance and
			// bindDataTolerance that the rivers tab also uses.
			iconTolerancePosts.Command = hdbViewModel.Command_DataTolerance;
			iconTolerancePosts.CommandBindings.Add (hdbViewModel.bindDataTolerance);

			iconCollapsePosts.Command = hdbViewModel.Command_CollapsePosts;
			iconCollapsePosts.CommandBindings.Add (hdbViewModel.bindCollapsePosts);

			iconExpandPosts.Command = hdbViewModel.Command_ExpandPosts;
			iconExpandPosts.CommandBindings.Add (hdbViewModel.bindExpandPosts);

			iconAddPost.Command = hdbViewModel.Command_AddPost;
			iconAddPost.CommandBindings.Add (hdbViewModel.bindAddPost);

			iconErasePosts.Command = hdbViewModel.Command_ErasePosts;
			iconErasePosts.CommandBindings.Add (hdbViewModel.bindErasePosts);

			iconPostProperties.Command = hdbViewModel.Command_PostProperties;
			iconPostProperties.CommandBindings.Add (hdbViewModel.bindPostProperties);

			// Same 99-to-1 star split as the rivers layout, so the posts grid takes nearly all of
			// the width left after the icon column.
			gridPosts.SetColumnWidth (0, GridLength.Auto);
			gridPosts.SetColumnWidth (1, new GridLength (99.0, GridUnitType.Star));
			gridPosts.SetColumnWidth (2, new GridLength (1.0, GridUnitType.Star));


			// Таблица гидрологических постов
			Binding BINDING_IS_HYDROPOSTLIST_CHANGED = new Binding ("IsHydroPostListChanged");
			// The edit handlers set IsPostDataTableChanged to true, and the tab selection handler
			// uses it to ask the view model for RefreshHydroPostList.
			BINDING_IS_HYDROPOSTLIST_CHANGED.Mode = BindingMode.TwoWay;
			SetBinding (IsPostDataTableChangedProperty, BINDING_IS_HYDROPOSTLIST_CHANGED);

			Binding BINDING_POST_COUNT = new Binding ("PostCount");
			BINDING_POST_COUNT.Mode = BindingMode.TwoWay;
			// ActualPostCount gates ConstructPostDataGrid in the same way the river count gates
			// the rivers grid: a negative count builds no grid.
			SetBinding (ActualPostCountProperty, BINDING_POST_COUNT);

			Binding BINDING_IS_POSTDATAGRID_FOCUSED = new Binding ("IsPostDataGridFocused");
			BINDING_IS_POSTDATAGRID_FOCUSED.Mode = BindingMode.TwoWay;
			SetBinding (IsPostDataGridFocusedProperty, BINDING_IS_POSTDATAGRID_FOCUSED);

			// When the view model sets IsPostDataTableEditCancelled to true, the property callback
			// calls CommitEdit on dgPosts, which ends any edit that is still open in that grid.
			Binding BINDING_IS_POST_DATATABLE_EDIT_CANCELLED = new Binding ("IsPostDataTableEditCancelled");
			BINDING_IS_POST_DATATABLE_EDIT_CANCELLED.Mode = BindingMode.TwoWay;
			SetBinding (IsPostDataTableEditCancelledProperty, BINDING_IS_POST_DATATABLE_EDIT_CANCELLED);

			Binding BINDING_POST_SELECTED_ITEMS = new Binding ("SelectedPostItems");
			BINDING_POST_SELECTED_ITEMS.Mode = BindingMode.TwoWay;
			SetBinding (ActualSelectedPostItemsProperty, BINDING_POST_SELECTED_ITEMS);

			// SelectedPostIndex holds a position in the bound post collection;
			// OnPostSelectionChanged writes it, and the callback selects the matching row when the
			// view model changes it.
			Binding BINDING_POST_SELECTED_INDEX = new Binding ("SelectedPostIndex");
			BINDING_POST_SELECTED_INDEX.Mode = BindingMode.TwoWay;
			SetBinding (ActualSelectedPostIndexProperty, BINDING_POST_SELECTED_INDEX);

			// PostNameColumnMaxWidth is also copied to the MinWidth of both post comboboxes each
			// time the posts tab is selected.
			Binding BINDING_POST_NAME_COLUMN_MAX_WIDTH = new Binding ("PostNameColumnMaxWidth");
			BINDING_POST_NAME_COLUMN_MAX_WIDTH.Mode = BindingMode.TwoWay;
			SetBinding (PostNameColumnMaxWidthProperty, BINDING_POST_NAME_COLUMN_MAX_WIDTH);

			Binding BINDING_IS_POSTDATAGRID_VISIBLE = new Binding ("IsPostDataGridVisible");
			BINDING_IS_POSTDATAGRID_VISIBLE.Mode = BindingMode.OneWayToSource;
			SetBinding (IsPostDataGridVisibleProperty, BINDING_IS_POSTDATAGRID_VISIBLE);

			// Built after the posts bindings so that ActualPostCount is already available to the
			// build.
			ConstructPostDataGrid ();

			tiPosts.Content = gridPosts;
		#endregion

		#region "Вкладка 'Наблюденные данные'"
			// Observed data tab: columns 0 to 3 hold the icons, the grid, a star spacer and the
			// selector panel, in that order, matching enumHydroDatabaseTabItemDataColumns.
			TabItem tiObservedData = new TabItem ();
			tiObservedData.Header = Resource.Text (Resource.Key.Tab_Header_ObservedData);

			// The observed data panel was created with six slots and is filled at positions 0 to
			// 5.
			vpObservedDataButtons.Fill (iconToleranceObserved, 0);
			vpObservedDataButtons.Fill (iconCollapseObserved, 1);
			vpObservedDataButtons.Fill (iconExpandObserved, 2);
			vpObservedDataButtons.Fill (new Separator (), 3);
			vpObservedDataButtons.Fill (iconAddObserved, 4);
			vpObservedDataButtons.Fill (iconEraseObserved, 5);

			vpObservedDataButtons.VerticalAlignment = VerticalAlignment.Top;

			iconToleranceObserved.Command = hdbViewModel.Command_DataTolerance;
			iconToleranceObserved.CommandBindings.Add (hdbViewModel.bindDataTolerance);

			iconCollapseObserved.Command = hdbViewModel.Command_CollapseObserved;
			iconCollapseObserved.CommandBindings.Add (hdbViewModel.bindCollapseObserved);

			iconExpandObserved.Command = hdbViewModel.Command_ExpandObserved;
			iconExpandObserved.CommandBindings.Add (hdbViewModel.bindExpandObserved);

			iconAddObserved.Command = hdbViewModel.Command_AddObserved;
			iconAddObserved.CommandBindings.Add (hdbViewModel.bindAddObserved);

			iconEraseObserved.Command = hdbViewModel.Command_EraseObserved;
			iconEraseObserved.CommandBindings.Add (hdbViewModel.bindEraseObserved);

			// TwoWay change flag for observed data; the BeginningEdit and CellEditEnding handlers
			// set it to true whenever they write a value into a row.
			Binding BINDING_IS_OBSERVEDDATA_CHANGED = new Binding ("IsObservedDataChanged");
			BINDING_IS_OBSERVEDDATA_CHANGED.Mode = BindingMode.TwoWay;
			SetBinding (IsObservedDataTableChangedProperty, BINDING_IS_OBSERVEDDATA_CHANGED);

			// OneWayToSource; CheckUpActiveTab reports through it whether this tab is selected and
			// an observed grid is currently built.
			Binding BINDING_IS_OBSERVEDDATAGRID_VISIBLE = new Binding ("IsObservedDataGridVisible");
			BINDING_IS_OBSERVEDDATAGRID_VISIBLE.Mode = BindingMode.OneWayToSource;
			SetBinding (IsObservedDataGridVisibleProperty, BINDING_IS_OBSERVEDDATAGRID_VISIBLE);

			// Both post comboboxes take ItemsSource from the same PostList path, so a given index
			// names the same post in each of them; OnPostSelectionIndexChanged depends on this
			// when it mirrors a selection by index.
			Binding BINDING_POST_LIST_FOR_OBSERVEDDATA_TAB = new Binding ("PostList");
			cbObservedDataPostSelector.SetBinding (ItemsControl.ItemsSourceProperty, BINDING_POST_LIST_FOR_OBSERVEDDATA_TAB);

			Binding BINDING_POST_SELECTED_INDEX_FOR_OBSERVEDDATA_TAB = new Binding ("ObservedDataPostSelectorIndex");
			BINDING_POST_SELECTED_INDEX_FOR_OBSERVEDDATA_TAB.Mode = BindingMode.TwoWay;
			// The combobox index is exchanged with ObservedDataPostSelectorIndex, so a post chosen
			// here reaches the view model, and a change made by the view model shows up here.
			cbObservedDataPostSelector.SetBinding (ComboBox.SelectedIndexProperty, BINDING_POST_SELECTED_INDEX_FOR_OBSERVEDDATA_TAB);

			Binding BINDING_IS_OBSERVEDDATAGRID_FOCUSED = new Binding ("IsObservedDataGridFocused");
			BINDING_IS_OBSERVEDDATAGRID_FOCUSED.Mode = BindingMode.TwoWay;
			SetBinding (IsObservedDataGridFocusedProperty, BINDING_IS_OBSERVEDDATAGRID_FOCUSED);

			Binding BINDING_OBSERVED_DATA_SELECTED_INDEX = new Binding ("SelectedObservedDataIndex");
			BINDING_OBSERVED_DATA_SELECTED_INDEX.Mode = BindingMode.TwoWay;
			SetBinding (ActualSelectedObservedDataIndexProperty, BINDING_OBSERVED_DATA_SELECTED_INDEX);

			// OneWayToSource: OnObservedDataSelectionChanged pushes the grid's SelectedItems to
			// the view model, and nothing flows back into the grid through this binding.
			Binding BINDING_OBSERVED_DATA_SELECTED_ITEMS = new Binding ("SelectedObservedDataItems");
			BINDING_OBSERVED_DATA_SELECTED_ITEMS.Mode = BindingMode.OneWayToSource;
			SetBinding (ActualSelectedObservedDataItemsProperty, BINDING_OBSERVED_DATA_SELECTED_ITEMS);

			// Both comboboxes share OnPostSelectionIndexChanged; the Name set on the next line is
			// the only way that handler tells which combobox fired.
			cbObservedDataPostSelector.SelectionChanged += new SelectionChangedEventHandler (OnPostSelectionIndexChanged);
			cbObservedDataPostSelector.Name = "ObservedDataPostSelector";
			cbObservedDataPostSelector.HorizontalAlignment = HorizontalAlignment.Stretch;

			gbObservedDataPostSelector.Header = Resource.Text (Resource.Key.GroupBox_PostSelector_Title);
			gbObservedDataPostSelector.Content = cbObservedDataPostSelector;

			// The order of these ten captions fixes the radio index that ConstructObservedDataGrid
			// maps to a column set: index 0 is QYear, 1 QMonth and so on up to index 9 for Custom.
			// Reordering the captions without changing that mapping would show the wrong columns
			// under a caption.
			string[] ObsDataFRB_Contents = { 
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_QYear),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_QMonth),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_QMinFullForm),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_QSpringFloodMax),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_QRainFloodMax),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_QDay),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_FloodAndRain),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_LevelsYear),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_LevelsIce),
				Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_Custom)
			};

			// Replaces the empty FramedRadioButton created by the field initializer. The initial
			// index -1 leaves no type selected, so ConstructObservedDataGrid adds no grid until
			// the user clicks a radio button.
			frbObservedDataType = new FramedRadioButton (Resource.Text (Resource.Key.GroupBox_ObservedDataSelector_Title),
				ObsDataFRB_Contents, -1, "ObservedData", true);

			// Any radio click rebuilds the observed grid, while the TwoWay binding on
			// ActualSelectedRadioButtonIndexProperty stores the chosen index in
			// SelectedObservedDataTypeIndex on the view model.
			frbObservedDataType.AnyRadioButtonClick += new RoutedEventHandler (OnSelectedObservedDataTypeIndexChanged);
			Binding BINDING_OBSERVED_DATA_FRB_SELECTED_INDEX = new Binding ("SelectedObservedDataTypeIndex");
			BINDING_OBSERVED_DATA_FRB_SELECTED_INDEX.Mode = BindingMode.TwoWay;
			frbObservedDataType.SetBinding (FramedRadioButton.ActualSelectedRadioButtonIndexProperty, BINDING_OBSERVED_DATA_FRB_SELECTED_INDEX);
			// SetBind connects the view-model path ObservedDataTypeFlag_All to the radio control's
			// IsEnabled property with a one-way binding.
			frbObservedDataType.SetBind ("ObservedDataTypeFlag_All", IsEnabledProperty, BindingMode.OneWay, enumButtons.None);

			// Columns 0, 1 and 3 size to their content, and column 2 is the only star column.
			// ResizeDataGrid later switches column 1 to 99 stars when the content becomes wider
			// than the tab control, so the grid is held within the available space.
			gridObservedData.SetColumnWidth (0, GridLength.Auto);
			gridObservedData.SetColumnWidth (1, GridLength.Auto);
			gridObservedData.SetColumnWidth (2, new GridLength (1.0, GridUnitType.Star));
			gridObservedData.SetColumnWidth (3, GridLength.Auto);

			// In the selector stack, row 0 holds the post group box and row 1 the type radio
			// group; the star row 2 absorbs the remaining height, so both groups stay at the top.
			gridObservedDataSelector.VerticalAlignment = VerticalAlignment.Top;
			gridObservedDataSelector.SetRowHeight (0, GridLength.Auto);
			gridObservedDataSelector.SetRowHeight (1, GridLength.Auto);
			gridObservedDataSelector.SetRowHeight (2, new GridLength (100.0, GridUnitType.Star));
			gridObservedDataSelector.Children.Add (gbObservedDataPostSelector);
			Grid.SetRow (gbObservedDataPostSelector, 0);
			Grid.SetColumn (gbObservedDataPostSelector, 0);
			gridObservedDataSelector.Children.Add (frbObservedDataType);
			Grid.SetRow (frbObservedDataType, 1);
			Grid.SetColumn (frbObservedDataType, 0);

			// The selector stack goes into column 3, the Post column of
			// enumHydroDatabaseTabItemDataColumns, at the far right of the tab.
			gridObservedData.Children.Add (gridObservedDataSelector);
			Grid.SetRow (gridObservedDataSelector, 0);
			Grid.SetColumn (gridObservedDataSelector, 3);

			// An empty one-cell grid occupies the star column 2 between the data grid and the
			// selector.
			ConfiguredGrid gridEmpty = new ConfiguredGrid (1, 1);
			gridObservedData.Children.Add (gridEmpty);
			Grid.SetRow (gridEmpty, 0);
			Grid.SetColumn (gridEmpty, 2);

			tiObservedData.Content = gridObservedData;
		#endregion

		#region "Вкладка 'Выбранные гидрологические данные'"
			// Prolonged data tab: the same four-column layout as the observed tab, but the data
			// type is chosen through a dialog rather than radio buttons.
			TabItem tiProlongedData = new TabItem ();
			tiProlongedData.Header = Resource.Text (Resource.Key.Tab_Header_ProlongedData);

			// The prolonged data panel was created with five slots and is filled at positions 0 to
			// 4.
			vpProlongedDataButtons.Fill (iconToleranceProlonged, 0);
			vpProlongedDataButtons.Fill (iconCollapseProlonged, 1);
			vpProlongedDataButtons.Fill (iconExpandProlonged, 2);
			vpProlongedDataButtons.Fill (new Separator (), 3);
			vpProlongedDataButtons.Fill (iconDeleteProlonged, 4);

			vpProlongedDataButtons.VerticalAlignment = VerticalAlignment.Top;

			iconToleranceProlonged.Command = hdbViewModel.Command_DataTolerance;
			iconToleranceProlonged.CommandBindings.Add (hdbViewModel.bindDataTolerance);

			iconCollapseProlonged.Command = hdbViewModel.Command_CollapseProlonged;
			iconCollapseProlonged.CommandBindings.Add (hdbViewModel.bindCollapseProlonged);

			iconExpandProlonged.Command = hdbViewModel.Command_ExpandProlonged;
			iconExpandProlonged.CommandBindings.Add (hdbViewModel.bindExpandProlonged);

			iconDeleteProlonged.Command = hdbViewModel.Command_DeleteProlonged;
			iconDeleteProlonged.CommandBindings.Add (hdbViewModel.bindDeleteProlonged);

			Binding BINDING_IS_PROLONGEDDATAGRID_VISIBLE = new Binding ("IsProlongedDataGridVisible");
			BINDING_IS_PROLONGEDDATAGRID_VISIBLE.Mode = BindingMode.OneWayToSource;
			SetBinding (IsProlongedDataGridVisibleProperty, BINDING_IS_PROLONGEDDATAGRID_VISIBLE);

			Binding BINDING_POST_LIST_FOR_PROLONGEDDATA_TAB = new Binding ("PostList");
			cbProlongedDataPostSelector.SetBinding (ItemsControl.ItemsSourceProperty, BINDING_POST_LIST_FOR_PROLONGEDDATA_TAB);

			Binding BINDING_POST_SELECTED_INDEX_FOR_PROLONGEDDATA_TAB = new Binding ("ProlongedDataPostSelectorIndex");
			BINDING_POST_SELECTED_INDEX_FOR_PROLONGEDDATA_TAB.Mode = BindingMode.TwoWay;
			cbProlongedDataPostSelector.SetBinding (ComboBox.SelectedIndexProperty, BINDING_POST_SELECTED_INDEX_FOR_PROLONGEDDATA_TAB);

			// The prolonged combobox uses the same handler as the observed one, so a post chosen
			// on either tab is mirrored to the other and both grids are rebuilt.
			cbProlongedDataPostSelector.SelectionChanged += new SelectionChangedEventHandler (OnPostSelectionIndexChanged);
			cbProlongedDataPostSelector.Name = "ProlongedDataPostSelector";
			cbProlongedDataPostSelector.HorizontalAlignment = HorizontalAlignment.Stretch;

			gbProlongedDataPostSelector.Header = Resource.Text (Resource.Key.GroupBox_PostSelector_Title);
			gbProlongedDataPostSelector.Content = cbProlongedDataPostSelector;

			gbProlongedDataType.Header = Resource.Text (Resource.Key.GroupBox_ProlongedDataSelector_Title);
			// intProlongedDataTypeSelectedIndex is still -1 at this point, so the caption starts
			// as whatever GetByIndex returns for -1; ConstructProlongedDataGrid overwrites the
			// caption each time it runs.
			tbSelectedProlongedDataTypeName.Text = HydroDataTypeName.GetByIndex (intProlongedDataTypeSelectedIndex);

			// ActualSelectedProlongedDataTypeIndex decides the header, and through it whether a
			// prolonged grid is built; the selection dialog and the accordance check both write to
			// this property.
			Binding BINDING_SELECTED_INDEX_PRLNGND_DATA = new Binding ("SelectedProlongedDataTypeIndex");
			BINDING_SELECTED_INDEX_PRLNGND_DATA.Mode = BindingMode.TwoWay;
			SetBinding (ActualSelectedProlongedDataTypeIndexProperty, BINDING_SELECTED_INDEX_PRLNGND_DATA);

			// The select button is enabled only while the view-model flag
			// ProlongedDataTypeFlag_All is true.
			Binding BINDING_ENABLE_FLAG_PRLNGND_DATA = new Binding ("ProlongedDataTypeFlag_All");
			BINDING_ENABLE_FLAG_PRLNGND_DATA.Mode = BindingMode.TwoWay;
			btnSelectProlongedDataType.SetBinding (IsEnabledProperty, BINDING_ENABLE_FLAG_PRLNGND_DATA);
			btnSelectProlongedDataType.Click += new RoutedEventHandler (OnClickSelectProlongedDataType);

			// A two-slot panel shows the caption of the current data type above the button that
			// opens the type dialog.
			VerticalPanel vpProlongedDataType = new VerticalPanel (2);
			vpProlongedDataType.Fill (tbSelectedProlongedDataTypeName, 0);
			vpProlongedDataType.Fill (btnSelectProlongedDataType, 1);
			gbProlongedDataType.Content = vpProlongedDataType;

			gridProlongedData.SetColumnWidth (0, GridLength.Auto);
			gridProlongedData.SetColumnWidth (1, GridLength.Auto);
			gridProlongedData.SetColumnWidth (2, new GridLength (1.0, GridUnitType.Star));
			gridProlongedData.SetColumnWidth (3, GridLength.Auto);

			// Same three-row selector layout as the observed tab: post selection on top, data type
			// below it, and a star row filling the rest.
			gridProlongedDataSelector.SetRowHeight (0, GridLength.Auto);
			gridProlongedDataSelector.SetRowHeight (1, GridLength.Auto);
			gridProlongedDataSelector.SetRowHeight (2, new GridLength (100.0, GridUnitType.Star));
			gridProlongedDataSelector.Children.Add (gbProlongedDataPostSelector);
			Grid.SetRow (gbProlongedDataPostSelector, 0);
			Grid.SetColumn (gbProlongedDataPostSelector, 0);
			gridProlongedDataSelector.Children.Add (gbProlongedDataType);
			Grid.SetRow (gbProlongedDataType, 1);
			Grid.SetColumn (gbProlongedDataType, 0);

			gridProlongedData.Children.Add (gridProlongedDataSelector);
			Grid.SetRow (gridProlongedDataSelector, 0);
			Grid.SetColumn (gridProlongedDataSelector, 3);

			ConfiguredGrid gridEmpty2 = new ConfiguredGrid (1, 1);
			gridProlongedData.Children.Add (gridEmpty2);
			Grid.SetRow (gridEmpty2, 0);
			Grid.SetColumn (gridEmpty2, 2);

			tiProlongedData.Content = gridProlongedData;
		#endregion


			// The tabs are added in the order Rivers, Posts, ObservedData, ProlongedData. That
			// order must match the values 0 to 3 of enumHydroDatabaseTabItems, because
			// CheckUpActiveTab, ResizeDataGrid and ResizePostSelector compare SelectedIndex with
			// those enum values.
			tbHydroDatabase = new TabControl ();
			tbHydroDatabase.Margin = new Thickness (10.0);
			tbHydroDatabase.Items.Add (tiRivers);
			tbHydroDatabase.Items.Add (tiPosts);
			tbHydroDatabase.Items.Add (tiObservedData);
			tbHydroDatabase.Items.Add (tiProlongedData);

			// A size change re-fits the post selector and the data grid of the visible tab; a tab
			// change recomputes visibility and may ask the view model to refresh its lists.
			tbHydroDatabase.SizeChanged += new SizeChangedEventHandler (OnHydroDatabaseTabControlSizeChanged);
			tbHydroDatabase.SelectionChanged += new SelectionChangedEventHandler (OnHydroDatabaseTabControlSelectionChanged);

			GroupBox gbData = new GroupBox ();
			// The header of the surrounding group box follows the Title path of the view model.
			Binding BINDING_GRPBOX_DATABASE_TITLE = new Binding ("Title");
			gbData.SetBinding (GroupBox.HeaderProperty, BINDING_GRPBOX_DATABASE_TITLE);
			gbData.Margin = new Thickness (5.0);
			gbData.Content = tbHydroDatabase;

			Margin = new Thickness (3.0);
			Content = gbData;

			// The first CheckUpActiveTab publishes the visibility flags and the active tab once
			// the whole visual tree is assembled.
			CheckUpActiveTab ();
			// The flag is set before the tolerance binding is attached, so if the view model holds
			// a value that differs from the default, the change that binding causes passes the
			// guard in SetDataTolerance and rebuilds all four grids.
			_isConstructed = true;

			// DataToleranceValue is bound last. Its callback calls SetDataTolerance, which
			// rebuilds the grids only after construction is complete.
			Binding BINDING_DATA_TOLERANCE = new Binding ("DataToleranceValue");
			BINDING_DATA_TOLERANCE.Mode = BindingMode.TwoWay;
			SetBinding (DataToleranceValueProperty, BINDING_DATA_TOLERANCE);
		}

		/// <summary>
		/// Перестроение DataGrid для вкладки Rivers
		/// </summary>
		public void ConstructRiverDataGrid ()
		{
			// The previous grid is removed and marked as not filled first, so when the count check
			// fails below, no stale grid stays on screen and CheckUpActiveTab reports the tab as
			// having no visible grid.
			if (gridRivers.Children.Contains (dgRivers)) {
				gridRivers.Children.Remove (dgRivers);
				IsRiverDataGridFilled = false;
			}

			// A count of zero still builds an empty grid; only a negative count skips the build
			// and leaves the tab with no grid.
			if (ActualRiverCount >= 0) {
				dgRivers = new DataGrid ();
				dgRivers.VerticalAlignment = VerticalAlignment.Top;
				dgRivers.HorizontalAlignment = HorizontalAlignment.Left;
				// AutoGenerateColumns is off, so only the columns from RiverDataTableColumns
				// appear. Rows cannot be added or deleted inside the grid; adding and erasing
				// records go through the icon commands instead.
				dgRivers.Name = string.Empty;

				dgRivers.AutoGenerateColumns = false;
				dgRivers.GridLinesVisibility = DataGridGridLinesVisibility.All;
				dgRivers.CanUserResizeRows = false;
				dgRivers.CanUserAddRows = false;
				dgRivers.CanUserDeleteRows = false;
				dgRivers.CanUserReorderColumns = false;
				dgRivers.CanUserResizeColumns = true;
				dgRivers.CanUserSortColumns = true;

				// ItemsSource follows RiversDataTable on the view model; each river row's
				// DataContext is a RiversViewModel, which the edit handlers expect.
				Binding BINDING_SELECTED_RIVERS_TABLE = new Binding ("RiversDataTable");
				BINDING_SELECTED_RIVERS_TABLE.Mode = BindingMode.TwoWay;
				dgRivers.SetBinding (DataGrid.ItemsSourceProperty, BINDING_SELECTED_RIVERS_TABLE);

				// The RiverDataTableColumns getter builds new column objects on every call, so
				// each rebuilt grid gets its own set of columns.
				foreach (DataGridColumn TmpColumn in RiverDataTableColumns) {
					dgRivers.Columns.Add (TmpColumn);
				}

				dgRivers.Name = "Rivers";

				// The grid is placed in layout row 0, column 1, next to the icon column.
				gridRivers.Children.Add (dgRivers);
				Grid.SetRow (dgRivers, 0);
				Grid.SetColumn (dgRivers, 1);
				IsRiverDataGridFilled = true;

				// The icon panel is added only once; later rebuilds find it already present and
				// leave it where it is.
				if (!gridRivers.Children.Contains (vpRiverButtons)) {
					gridRivers.Children.Add (vpRiverButtons);
					Grid.SetRow (gridRivers, 0);
					Grid.SetColumn (gridRivers, 0);
				}

				// The selection and edit handlers are attached to every new grid instance, because
				// each rebuild creates a fresh DataGrid.
				dgRivers.SelectionChanged += new SelectionChangedEventHandler (OnRiversSelectionChanged);
				dgRivers.BeginningEdit += new EventHandler <DataGridBeginningEditEventArgs> (OnRiversBeginningEdit);
				dgRivers.CellEditEnding += new EventHandler <DataGridCellEditEndingEventArgs> (OnRiversCellEditEnding);

				// The name-column width is recomputed first, because
				// CheckUpRiverNameColumnMaxWidth forces a layout pass on dgRivers. The column
				// widths captured afterwards become the starting maxima for Collapse and Expand,
				// one entry per column in the same order.
				CheckUpRiverNameColumnMaxWidth ();

				lstRiversColumnMaxWidth = new List <double> ();
				foreach (DataGridColumn TempColumn in dgRivers.Columns) {
					lstRiversColumnMaxWidth.Add (TempColumn.ActualWidth);
				}
			}
			// CheckUpActiveTab runs whether or not a grid was built, so the visibility flags
			// always describe the current state.
			CheckUpActiveTab ();
		}

		/// <summary>
		/// Перестроение DataGrid для вкладки Posts
		/// </summary>
		public void ConstructPostDataGrid ()
		{
			// Same teardown as the rivers build: the old posts grid leaves the layout and is
			// marked as not filled before a replacement is considered.
			if (gridPosts.Children.Contains (dgPosts)) {
				gridPosts.Children.Remove (dgPosts);
				IsPostDataGridFilled = false;
			}

			// Posts are built for any count of zero or more; a negative ActualPostCount leaves the
			// tab with no grid.
			if (ActualPostCount >= 0) {
				dgPosts = new DataGrid ();
				dgPosts.VerticalAlignment = VerticalAlignment.Top;
				dgPosts.HorizontalAlignment = HorizontalAlignment.Left;
				dgPosts.Name = string.Empty;

				dgPosts.AutoGenerateColumns = false;
				dgPosts.GridLinesVisibility = DataGridGridLinesVisibility.All;
				dgPosts.CanUserResizeRows = false;
				dgPosts.CanUserAddRows = false;
				dgPosts.CanUserDeleteRows = false;
				dgPosts.CanUserReorderColumns = false;
				dgPosts.CanUserResizeColumns = true;
				dgPosts.CanUserSortColumns = true;

				// Each post row's DataContext is a HydroPostViewModel, which the posts edit
				// handlers check before they act.
				Binding BINDING_SELECTED_POSTS_TABLE = new Binding ("PostDataTable");
				BINDING_SELECTED_POSTS_TABLE.Mode = BindingMode.TwoWay;
				dgPosts.SetBinding (DataGrid.ItemsSourceProperty, BINDING_SELECTED_POSTS_TABLE);

				// Column order comes from PostDataTableColumns, and the column-width list for
				// Collapse and Expand is built in that same order further down.
				foreach (DataGridColumn TmpColumn in PostDataTableColumns) {
					dgPosts.Columns.Add (TmpColumn);
				}

				dgPosts.Name = "Rivers";

				gridPosts.Children.Add (dgPosts);
				Grid.SetRow (dgPosts, 0);
				Grid.SetColumn (dgPosts, 1);
				IsPostDataGridFilled = true;

				if (!gridPosts.Children.Contains (vpPostButtons)) {
					gridPosts.Children.Add (vpPostButtons);
					Grid.SetRow (gridPosts, 0);
					Grid.SetColumn (gridPosts, 0);
				}

				dgPosts.SelectionChanged += new SelectionChangedEventHandler (OnPostSelectionChanged);
				dgPosts.BeginningEdit += new EventHandler <DataGridBeginningEditEventArgs> (OnPostBeginningEdit);
				dgPosts.CellEditEnding += new EventHandler <DataGridCellEditEndingEventArgs> (OnPostCellEditEnding);

				// CheckUpPostNameColumnMaxWidth calls UpdateLayout on dgPosts, so the ActualWidth
				// values recorded next come from that layout pass.
				CheckUpPostNameColumnMaxWidth ();

				lstPostsColumnMaxWidth = new List <double> ();
				foreach (DataGridColumn TempColumn in dgPosts.Columns) {
					lstPostsColumnMaxWidth.Add (TempColumn.ActualWidth);
				}
			}
			CheckUpActiveTab ();
		}

		/// <summary>
		/// Перестроение DataGrid для вкладки Observed Data
		/// </summary>
		public void ConstructObservedDataGrid ()
		{
			// The old observed grid is detached before the type check, so choosing no type removes
			// any grid shown before.
			if (gridObservedData.Children.Contains (dgObservedData)) {
				gridObservedData.Children.Remove (dgObservedData);
				IsObservedDataGridFilled = false;
			}

			// Unlike the river and post builds, there is no count check here; whether the new grid
			// is shown depends only on the selected radio index.
			dgObservedData = new DataGrid ();
			dgObservedData.VerticalAlignment = VerticalAlignment.Top;
			dgObservedData.Name = string.Empty;

			dgObservedData.AutoGenerateColumns = false;
			dgObservedData.GridLinesVisibility = DataGridGridLinesVisibility.All;
			dgObservedData.CanUserResizeRows = false;
			dgObservedData.CanUserAddRows = false;
			dgObservedData.CanUserDeleteRows = false;
			dgObservedData.CanUserReorderColumns = false;
			dgObservedData.CanUserResizeColumns = true;
			dgObservedData.CanUserSortColumns = true;

			Binding BINDING_OBSERVEDDATA_TABLE = new Binding ("ObservedDataTable");
			BINDING_OBSERVEDDATA_TABLE.Mode = BindingMode.TwoWay;
			dgObservedData.SetBinding (DataGrid.ItemsSourceProperty, BINDING_OBSERVEDDATA_TABLE);

			// The radio index selects both the column set and the grid Name. For example, index 7
			// adds the LevelsYear columns and names the grid LevelsYear. Any other index,
			// including -1 when nothing is selected, leaves the Name empty.
			if (frbObservedDataType.GetSelectedIndex == 0) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_QYear) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "QYear";
			} else if (frbObservedDataType.GetSelectedIndex == 1) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_QMonth) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "QMonth";
			} else if (frbObservedDataType.GetSelectedIndex == 2) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_QMinFullForm) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "QMinFullForm";
			} else if (frbObservedDataType.GetSelectedIndex == 3) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_QSpringFloodMax) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "QSpringFloodMax";
			} else if (frbObservedDataType.GetSelectedIndex == 4) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_QRainFloodMax) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "QRainFloodMax";
			} else if (frbObservedDataType.GetSelectedIndex == 5) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_QDays) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "QDay";
			} else if (frbObservedDataType.GetSelectedIndex == 6) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_FloodAndRain) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "FloodAndRain";
			} else if (frbObservedDataType.GetSelectedIndex == 7) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_LevelsYear) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "LevelsYear";
			} else if (frbObservedDataType.GetSelectedIndex == 8) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_LevelsIce) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "LevelsIce";
			} else if (frbObservedDataType.GetSelectedIndex == 9) {
				foreach (DataGridColumn TmpColumn in ObservedDataTableColumns_Custom) {
					dgObservedData.Columns.Add (TmpColumn);
				}
				dgObservedData.Name = "Custom";
			}

			// The handlers are attached before the Name check, so they are attached even to a grid
			// that is never added to the layout.
			dgObservedData.SelectionChanged += new SelectionChangedEventHandler (OnObservedDataSelectionChanged);
			dgObservedData.BeginningEdit += new EventHandler <DataGridBeginningEditEventArgs> (OnObservedDataBeginningEdit);
			dgObservedData.CellEditEnding += new EventHandler <DataGridCellEditEndingEventArgs> (OnObservedDataCellEditEnding);

			// An empty Name is the marker for no data type; only a named grid is placed in the
			// layout and marked as filled.
			if (dgObservedData.Name != string.Empty) {
				gridObservedData.Children.Add (dgObservedData);
				Grid.SetRow (dgObservedData, 0);
				Grid.SetColumn (dgObservedData, (int)enumHydroDatabaseTabItemDataColumns.DataGrid);
				IsObservedDataGridFilled = true;

				if (!gridObservedData.Children.Contains (vpObservedDataButtons)) {
					gridObservedData.Children.Add (vpObservedDataButtons);
					Grid.SetRow (gridObservedData, 0);
					Grid.SetColumn (gridObservedData, (int)enumHydroDatabaseTabItemDataColumns.Buttons);
				}

				// ResizePostSelector and ResizeDataGrid run before the widths are captured;
				// ResizeDataGrid calls UpdateLayout on this tab's layout grid when the tab is
				// selected, so the ActualWidth values that follow are measured.
				ResizePostSelector ();
				ResizeDataGrid ();

				// Вычисление максимальных ширин столбцов для сворачивания
				lstObservedDataColumnMaxWidth = new List <double> ();
				// One maximum width is recorded per column, in column order; CollapseObserved and
				// ExpandObserved index this list by column position.
				foreach (DataGridColumn TempColumn in dgObservedData.Columns) {
					lstObservedDataColumnMaxWidth.Add (TempColumn.ActualWidth);
				}
			} else {
				// When no data type is selected, the icon panel is removed too, so the tab shows
				// only the post and type selectors.
				if (gridObservedData.Children.Contains (vpObservedDataButtons)) {
					gridObservedData.Children.Remove (vpObservedDataButtons);
				}
			}
			CheckUpActiveTab ();
		}

		/// <summary>
		/// Handler for a click on any observed-data radio button; it rebuilds the observed grid for
		/// the newly selected type.
		/// </summary>
		public void OnSelectedObservedDataTypeIndexChanged (object sender, RoutedEventArgs args)
		{
			ConstructObservedDataGrid ();
		}

		/// <summary>
		/// Перестроение DataGrid для вкладки ProlongedData
		/// </summary>
		public void ConstructProlongedDataGrid ()
		{
			if (gridProlongedData.Children.Contains (dgProlongedData)) {
				gridProlongedData.Children.Remove (dgProlongedData);
				IsProlongedDataGridFilled = false;
			}

			// A new grid is created on each call; whether it is shown depends on the header text
			// worked out next.
			dgProlongedData = new DataGrid ();
			dgProlongedData.VerticalAlignment = VerticalAlignment.Top;

			// The header for the chosen type index comes from HydroDataTypeName. An empty header
			// means no usable type, and the code records that through the grid Name.
			string TableHeaderProlongedData = HydroDataTypeName.GetDataGridTableHeader (ActualSelectedProlongedDataTypeIndex);

			if (TableHeaderProlongedData != string.Empty) {
				dgProlongedData.Name = "ProlongedData";
			} else {
				dgProlongedData.Name = string.Empty;
			}

			if (dgProlongedData.Name != string.Empty) {
				// The header text becomes the caption of the ProlongedValue column; the Year and
				// error columns keep fixed captions.
				foreach (DataGridColumn TmpColumn in ProlongedDataTableColumns (TableHeaderProlongedData)) {
					dgProlongedData.Columns.Add (TmpColumn);
				}

				dgProlongedData.AutoGenerateColumns = false;
				dgProlongedData.GridLinesVisibility = DataGridGridLinesVisibility.All;
				dgProlongedData.CanUserAddRows = false;
				dgProlongedData.CanUserDeleteRows = false;
				dgProlongedData.CanUserResizeRows = false;
				dgProlongedData.CanUserReorderColumns = false;
				dgProlongedData.CanUserResizeColumns = true;
				dgProlongedData.CanUserSortColumns = true;

				Binding BINDING_PROLONGEDDATA_TABLE = new Binding ("ProlongedDataTable");
				// BindingMode.Default leaves ItemsSource with its normal one-way behaviour, so
				// this grid only reads ProlongedDataTable and never writes the property back.
				BINDING_PROLONGEDDATA_TABLE.Mode = BindingMode.Default;
				dgProlongedData.SetBinding (DataGrid.ItemsSourceProperty, BINDING_PROLONGEDDATA_TABLE);

				gridProlongedData.Children.Add (dgProlongedData);
				Grid.SetRow (dgProlongedData, 0);
				Grid.SetColumn (dgProlongedData, (int)enumHydroDatabaseTabItemDataColumns.DataGrid);
				IsProlongedDataGridFilled = true;

				if (!gridProlongedData.Children.Contains (vpProlongedDataButtons)) {
					gridProlongedData.Children.Add (vpProlongedDataButtons);
					Grid.SetRow (gridProlongedData, 0);
					Grid.SetColumn (gridProlongedData, (int)enumHydroDatabaseTabItemDataColumns.Buttons);
				}

				ResizePostSelector ();
				ResizeDataGrid ();

				lstProlongedDataColumnMaxWidth = new List <double> ();
				foreach (DataGridColumn TempColumn in dgProlongedData.Columns) {
					lstProlongedDataColumnMaxWidth.Add (TempColumn.ActualWidth);
				}
				// When a grid is built, the caption next to the select button shows the same
				// header text as the value column.
				tbSelectedProlongedDataTypeName.Text = TableHeaderProlongedData;
			} else {
				// When there is no usable type, the icon panel is removed and the caption shows
				// the data-not-defined message instead of a type name.
				if (gridProlongedData.Children.Contains (vpProlongedDataButtons)) {
					gridProlongedData.Children.Remove (vpProlongedDataButtons);
				}
				tbSelectedProlongedDataTypeName.Text = Resource.Text (Resource.Key.Message_DataNotDefined);
			}
			CheckUpActiveTab ();
		}

		/// <summary>
		/// Runs before an observed cell enters edit mode. For columns filled through dialogs, it
		/// opens the dialog, writes the result to the row view model and sets args.Cancel, so the
		/// cell's own editor never opens; for Year it only records the old value, which
		/// CellEditEnding may restore.
		/// </summary>
		private void OnObservedDataBeginningEdit (object sender, DataGridBeginningEditEventArgs args)
		{
			// Modal dialogs keep processing window messages while they are open, so another
			// BeginningEdit could arrive during ShowDialog. This flag, shared with the river and
			// post handlers, makes any nested call return without doing anything.
			if (!DataGridBeginningEditProcessing) {
				DataGridBeginningEditProcessing = true;

				if (args.Row.DataContext is ObservedDataViewModel) {
					ObservedDataViewModel ObsDataViewModel = args.Row.DataContext as ObservedDataViewModel;
					if (ObsDataViewModel != null) {
						// InEditByUser is set to true when editing starts;
						// OnObservedDataCellEditEnding sets it back to false when the cell leaves
						// edit mode.
						ObsDataViewModel.InEditByUser = true;
						// Фиксация колонок, требующих пользовательского ввода (через диалоги)
						string   ColumnBindedPath = args.Column.SortMemberPath;
						if (ColumnBindedPath == "Year") {
							// The saved year is what RestorePreviousYear brings back when
							// CellEditEnding rejects the typed year as not a number or as a
							// duplicate.
							ObsDataViewModel.SavePreviousYear ();
						} else if (ColumnBindedPath == "QSpringFloodMomentMax_Date" ||
							ColumnBindedPath == "QSpringFloodMaxAveragePerDay_Date" ||
							ColumnBindedPath == "QRainFloodMomentMax_Date" ||
							ColumnBindedPath == "QRainFlood_Before_Date" ||
							ColumnBindedPath == "QMomentSummerMin_Date" ||
							ColumnBindedPath == "QMonthSummerMinAverage_Date" ||
							ColumnBindedPath == "QMomentWinterMin_Date" ||
							ColumnBindedPath == "QMonthWinterMinAverage_Date" ||
							ColumnBindedPath == "QMomentYearMin_Date" ||
							ColumnBindedPath ==  "QMonthYearMinAverage_Date" ||
							ColumnBindedPath ==  "LevelYearMax_Date" ||
							ColumnBindedPath == "LevelSpringIceDriftMax_Date") {

							// Each date column listed above has a paired value property. Editing a
							// date whose value is empty is refused: a warning is shown and the
							// edit is cancelled. For example, QMomentYearMin_Date with
							// QMomentYearMin empty shows the warning. SpringFloodStart_Date,
							// SpringFloodEnd_Date and QRainFlood_End_Date are not in this list, so
							// they open for editing without this check.
							bool IsNeedToShowWarning = false;
							if (ColumnBindedPath == "QSpringFloodMomentMax_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QSpringFloodMomentMax)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QSpringFloodMaxAveragePerDay_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QSpringFloodMaxAveragePerDay)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QRainFloodMomentMax_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QRainFloodMomentMax)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QRainFlood_Before_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QRainFlood_Before)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QMomentSummerMin_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QMomentSummerMin)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QMonthSummerMinAverage_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QMonthSummerMinAverage)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QMomentWinterMin_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QMomentWinterMin)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QMonthWinterMinAverage_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QMonthWinterMinAverage)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "QMomentYearMin_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QMomentYearMin)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath ==  "QMonthYearMinAverage_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.QMonthYearMinAverage)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath ==  "LevelYearMax_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.LevelYearMax)) {
								IsNeedToShowWarning = true;
							} else if (ColumnBindedPath == "LevelSpringIceDriftMax_Date" &&
								string.IsNullOrEmpty (ObsDataViewModel.LevelSpringIceDriftMax)) {
								IsNeedToShowWarning = true;
							}

							// The warning is modal, and setting Cancel keeps the cell from
							// entering edit mode at all.
							if (IsNeedToShowWarning) {
								MessageDLG dlg = new MessageDLG (Resource.Text (Resource.Key.Message_TargetValueIsEmpty_Date),
									Common.Resource.Text (Common.Resource.Key.Title_Warning),
									Common.Resource.Text (Common.Resource.Key.Button_OK));
								dlg.ShowDialog ();

								args.Cancel = true;
							}
						} else if (ColumnBindedPath == "QYearAverage_Note" ||
							ColumnBindedPath == "QMomentYearMax_Note" ||
							ColumnBindedPath == "LevelYearMax_Note" ||
							ColumnBindedPath == "QMomentYearMin_Note" ||
							ColumnBindedPath == "QMonthYearMinAverage_Note" ||
							ColumnBindedPath == "Q30DaysYearMin_Note") {

							// Note columns: an empty paired value forces the note to NoData.
							// Otherwise the stored note text is parsed through
							// Evaluations.GetLogicInteger, whose Flag reports whether the parse
							// succeeded.
							LogicInteger TmpNote = default (LogicInteger);
							if (ColumnBindedPath == "QYearAverage_Note") {
								if (string.IsNullOrEmpty (ObsDataViewModel.QYearAverage))
									TmpNote = new LogicInteger (true, (int)HydroDataNote.NoData);
								else TmpNote = Evaluations.GetLogicInteger (ObsDataViewModel.QYearAverage_Note);
							} else if (ColumnBindedPath == "QMomentYearMax_Note") {
								if (string.IsNullOrEmpty (ObsDataViewModel.QMomentYearMax))
									TmpNote = new LogicInteger (true, (int)HydroDataNote.NoData);
								else TmpNote = Evaluations.GetLogicInteger (ObsDataViewModel.QMomentYearMax_Note);
							} else if (ColumnBindedPath ==  "LevelYearMax_Note") {
								if (string.IsNullOrEmpty (ObsDataViewModel.LevelYearMax))
									TmpNote = new LogicInteger (true, (int)HydroDataNote.NoData);
								else TmpNote = Evaluations.GetLogicInteger (ObsDataViewModel.LevelYearMax_Note);
							} else if (ColumnBindedPath ==  "QMomentYearMin_Note") {
								if (string.IsNullOrEmpty (ObsDataViewModel.QMomentYearMin))
									TmpNote = new LogicInteger (true, (int)HydroDataNote.NoData);
								else TmpNote = Evaluations.GetLogicInteger (ObsDataViewModel.QMomentYearMin_Note);
							} else if (ColumnBindedPath ==  "QMonthYearMinAverage_Note") {
								if (string.IsNullOrEmpty (ObsDataViewModel.QMonthYearMinAverage))
									TmpNote = new LogicInteger (true, (int)HydroDataNote.NoData);
								else TmpNote = Evaluations.GetLogicInteger (ObsDataViewModel.QMonthYearMinAverage_Note);
							} else if (ColumnBindedPath == "Q30DaysYearMin_Note") {
								if (string.IsNullOrEmpty (ObsDataViewModel.Q30DaysYearMin))
									TmpNote = new LogicInteger (true, (int)HydroDataNote.NoData);
								else TmpNote = Evaluations.GetLogicInteger (ObsDataViewModel.Q30DaysYearMin_Note);
							}
							// A note that did not parse becomes (false, -1), so the dialog
							// receives -1 as its starting value.
							if (!TmpNote.Flag) {
								TmpNote = new LogicInteger (false, -1);
							}

							// A NoData note, whether forced by an empty value or already stored,
							// cannot be edited: the warning is shown and the edit is cancelled.
							if (TmpNote.Value == (int)HydroDataNote.NoData) {
								MessageDLG dlg = new MessageDLG (Resource.Text (Resource.Key.Message_TargetValueIsEmpty_Note),
									Common.Resource.Text (Common.Resource.Key.Title_Warning),
									Common.Resource.Text (Common.Resource.Key.Button_OK));
								dlg.ShowDialog ();

								args.Cancel = true;
							} else {
								int TmpNoteCode = -1;
								// Dialog_SelectNote starts from the current note code, or -1 when
								// there is none.
								Dialog_SelectNote DialogSelectNote = new Dialog_SelectNote (TmpNote.Value);
								DialogSelectNote.ShowDialog ();
								if (DialogSelectNote.CloseResult == DialogCloseResult.OK) {
									// The dialog returns a position, not a code. The loop walks
									// HydroDictionaries.HydroDataNote in its enumeration order and
									// keeps the key found at that position; for example, position
									// 2 gives the third key. A position beyond the last entry
									// leaves the code at -1.
									int TempNoteIndex = DialogSelectNote.GetSelectedNoteIndex;
									int TmpCounter = 0;
									foreach (KeyValuePair <int, Resource.Key> UITypes in HydroDictionaries.HydroDataNote) {
										if (TmpCounter == TempNoteIndex) {
											TmpNoteCode = UITypes.Key;
										}
										TmpCounter++;
									}
									// The chosen code is stored as text through
									// GetStringFromInteger in the note property that matches the
									// edited column.
									if (ColumnBindedPath ==  "QYearAverage_Note") {
										ObsDataViewModel.QYearAverage_Note = Common.StringHandle.Strings.GetStringFromInteger (TmpNoteCode, true);
									} else if (ColumnBindedPath ==  "QMomentYearMax_Note") {
										ObsDataViewModel.QMomentYearMax_Note = Common.StringHandle.Strings.GetStringFromInteger (TmpNoteCode, true);
									} else if (ColumnBindedPath ==  "LevelYearMax_Note") {
										ObsDataViewModel.LevelYearMax_Note = Common.StringHandle.Strings.GetStringFromInteger (TmpNoteCode, true);
									} else if (ColumnBindedPath ==  "QMomentYearMin_Note") {
										ObsDataViewModel.QMomentYearMin_Note = Common.StringHandle.Strings.GetStringFromInteger (TmpNoteCode, true);
									} else if (ColumnBindedPath ==  "QMonthYearMinAverage_Note") {
										ObsDataViewModel.QMonthYearMinAverage_Note = Common.StringHandle.Strings.GetStringFromInteger (TmpNoteCode, true);
									} else if (ColumnBindedPath ==  "Q30DaysYearMin_Note") {
										ObsDataViewModel.Q30DaysYearMin_Note = Common.StringHandle.Strings.GetStringFromInteger (TmpNoteCode, true);
									}
									// The value was written straight into the view model, so the
									// table is flagged as changed and the cell edit is cancelled,
									// leaving the grid's editor closed.
									IsObservedDataTableChanged = true;
									args.Cancel = true;
								} else {
									args.Cancel = true;
								}
							}
						} else if (ColumnBindedPath ==  "QDaysCount") {
							// The QDaysCount column opens the daily-flow dialog for the row's Year
							// and its current QDay. On OK, QDay is replaced and CalcQDaysCount
							// recomputes the count that this column shows.
							Dialog_QDayDataGrid DialogQDay = new Dialog_QDayDataGrid (
								ObsDataViewModel.Year, ObsDataViewModel.QDay);
							DialogQDay.ShowDialog ();
							if (DialogQDay.CloseResult == DialogCloseResult.OK) {
								ObsDataViewModel.QDay = DialogQDay.GetQDay;
								ObsDataViewModel.CalcQDaysCount ();
								IsObservedDataTableChanged = true;
								args.Cancel = true;
							} else {
								args.Cancel = true;
							}
						}
					}
				}

				// Only the outer call clears the flag, because nested calls never enter this
				// block.
				DataGridBeginningEditProcessing = false;
			}
		}

		private void OnObservedDataSelectionChanged (object sender, SelectionChangedEventArgs arg)
		{
			// Both the source index and the selected rows are pushed on every selection change.
			// The index is taken from the bound collection, so sorting the grid does not change
			// which record the view model sees as selected.
			ActualSelectedObservedDataIndex = GetSelectedSourceIndex (dgObservedData);
			ActualSelectedObservedDataItems = dgObservedData.SelectedItems;
		}

		private void OnPostSelectionChanged (object sender, SelectionChangedEventArgs arg)
		{
			ActualSelectedPostIndex = GetSelectedSourceIndex (dgPosts);
			ActualSelectedPostItems = dgPosts.SelectedItems;
		}

		private void OnRiversSelectionChanged (object sender, SelectionChangedEventArgs arg)
		{
			ActualSelectedRiverIndex = GetSelectedSourceIndex (dgRivers);
			ActualSelectedRiverItems = dgRivers.SelectedItems;
		}

		/// <summary>
		/// The index of the selected row in the bound collection, which the view model's tables
		/// use. SelectedIndex counts rows of the sorted view instead.
		/// </summary>
		private static int GetSelectedSourceIndex (DataGrid Grid)
		{
			// For example, if sorting shows source item 5 as the first row and that row is
			// selected, SelectedIndex is 0 but this returns 5. It returns -1 when ItemsSource is
			// not an IList or nothing is selected.
			IList Source = Grid.ItemsSource as IList;
			if (Source == null || Grid.SelectedItem == null)
				return -1;
			return Source.IndexOf (Grid.SelectedItem);
		}

		/// <summary>
		/// Selects the row that stands at Index in the bound collection; an index outside it
		/// clears the selection.
		/// </summary>
		private static void SelectSourceIndex (DataGrid Grid, int Index)
		{
			// The direct cast throws when ItemsSource is not an IList; both callers run this
			// inside try blocks whose catch swallows the exception.
			IList Source = (IList)Grid.ItemsSource;
			// For example, Index 3 with only two items, or Index -1, sets SelectedItem to null,
			// which clears the selection.
			Grid.SelectedItem = (Index >= 0 && Index < Source.Count) ? Source [Index] : null;
		}

		/// <summary>
		/// Runs before a river cell enters edit mode. The Type and OwnerCode columns are filled
		/// through dialogs with the grid's editor cancelled, and Code records its old value for
		/// CellEditEnding.
		/// </summary>
		private void OnRiversBeginningEdit (object sender, DataGridBeginningEditEventArgs args)
		{
			if (!DataGridBeginningEditProcessing) {
				// The same shared guard as in the observed handler: any BeginningEdit raised while
				// a dialog below is open is ignored.
				DataGridBeginningEditProcessing = true;

				if (args.Row.DataContext is RiversViewModel) {
					RiversViewModel RiverViewModel = args.Row.DataContext as RiversViewModel;
					if (RiverViewModel != null) {
						RiverViewModel.InEditByUser = true;
						// Фиксация колонок, требующих пользовательского ввода (через диалоги)
						string ColumnBindedPath = args.Column.SortMemberPath;
						if (ColumnBindedPath == "Type") {
							// A Type that does not parse is replaced by (false, -1), so the dialog
							// opens with -1 and no preselected type.
							LogicInteger TmpRiverType = Evaluations.GetLogicInteger (RiverViewModel.Type);
							if (!TmpRiverType.Flag) {
								TmpRiverType = new LogicInteger (false, -1);
							}
							Dialog_SelectRiverType DialogSelectRiverType = new Dialog_SelectRiverType (TmpRiverType.Value);
							DialogSelectRiverType.ShowDialog ();
							if (DialogSelectRiverType.CloseResult == DialogCloseResult.OK) {
								int TempRiverTypeIndex = DialogSelectRiverType.GetSelectedRiverTypeIndex;
								// Like the note mapping: the dialog's position is turned into a
								// key by walking HydroDictionaries.RiverType in enumeration order,
								// and -1 is kept when the position is out of range.
								int TmpCounter = 0;
								int TmpRiverType_Code = -1;
								foreach (KeyValuePair <int, Resource.Key> UITypes in HydroDictionaries.RiverType) {
									if (TmpCounter == TempRiverTypeIndex) {
										TmpRiverType_Code = UITypes.Key;
									}
									TmpCounter++;
								}
								// The new type is written as text, the table is flagged as
								// changed, and the cell edit is cancelled because the value is
								// already in the view model.
								RiverViewModel.Type = Common.StringHandle.Strings.GetStringFromInteger (TmpRiverType_Code, true);
								IsRiverDataTableChanged = true;
								args.Cancel = true;
							} else {
								args.Cancel = true;
							}
						} else if (ColumnBindedPath == "OwnerCode") {
							// The DataContext is checked for the expected view model type before
							// its river list is read; if the check fails, nothing happens and the
							// cell's own editor opens.
							object tmpObj = DataContext;
							if (tmpObj is HydroDataBaseViewModel) {
								List <River> RiverList = ((HydroDataBaseViewModel)DataContext).GetRiverList;
								// The width is recomputed immediately before use, so the dialog
								// receives the current combined width of the Code and RiverName
								// columns.
								CheckUpRiverNameColumnMaxWidth ();
								double RiverNameColumnWidth = RiverNameColumnMaxWidth;
								Dialog_SelectOwnerRiver DialogSelectOwnerRiver =
									new Dialog_SelectOwnerRiver (RiverList,
										RiverViewModel.OwnerCode, RiverViewModel.Code, RiverNameColumnWidth);
								DialogSelectOwnerRiver.ShowDialog ();
								if (DialogSelectOwnerRiver.CloseResult == DialogCloseResult.OK) {
									string TmpOwnerRiverCode = DialogSelectOwnerRiver.GetSelectedRiverCode;
									RiverViewModel.OwnerCode = TmpOwnerRiverCode;
									IsRiverDataTableChanged = true;
									args.Cancel = true;

									// After a new owner is chosen, the view model recalculates the
									// dependent river fields through
									// RecalcDenendencyRiversDataTableFields, but only when
									// RiversDataTable exists.
									tmpObj = DataContext;
									if (tmpObj != null && tmpObj is HydroDataBaseViewModel) {
										HydroDataBaseViewModel tmpHDBViewModel = (HydroDataBaseViewModel)tmpObj;
										if (tmpHDBViewModel != null && tmpHDBViewModel.RiversDataTable != null) {
											tmpHDBViewModel.RecalcDenendencyRiversDataTableFields ();
										}
									}
								} else {
									args.Cancel = true;
								}
							}
						} else if (ColumnBindedPath == "Code") {
							// The saved code lets OnRiversCellEditEnding call RestorePreviousCode
							// when the typed code is rejected.
							RiverViewModel.SavePreviousCode ();
						}
					}
				}

				DataGridBeginningEditProcessing = false;
			}
		}

		/// <summary>
		/// Runs when a post cell leaves edit mode. Cancelled edits only clear InEditByUser;
		/// committed edits mark the table as changed and then check codes or dates by column.
		/// </summary>
		private void OnPostCellEditEnding (object sender, DataGridCellEditEndingEventArgs args)
		{
			// A separate re-entrancy flag for edit ending, shared by the three CellEditEnding
			// handlers; the dialogs below could otherwise let a second call run inside the first.
			if (!DataGridCellEditEndingProcessing) {
				DataGridCellEditEndingProcessing = true;

				if (args.Row.DataContext is HydroPostViewModel) {
					HydroPostViewModel PostViewModel = args.Row.DataContext as HydroPostViewModel;
					if (PostViewModel != null) {
						PostViewModel.InEditByUser = false;
						if (args.EditAction == DataGridEditAction.Commit) {
							// Флаг изменения в таблице
							IsPostDataTableChanged = true;
							// The column is identified by SortMemberPath, which here is the
							// property path each column was created with.
							string ColumnBindedPath = args.Column.SortMemberPath;
							if (ColumnBindedPath == "Code") {
								// The typed text is read from the cell's editing TextBox, because
								// this event fires before the cell's value is committed to the
								// row; if the content is not a TextBox, the text stays empty.
								string newText = string.Empty;
								FrameworkElement el = args.Column.GetCellContent (args.Row);
								if (el != null && el is TextBox) {
									TextBox tb = (TextBox)el;
									if (tb.Text != null) {
										newText = tb.Text;
									}
								}

								string newErrorMessageCode = string.Empty;
								// A post code must be exactly five characters long and parse as an
								// integer. For example, 12345 passes, while 1234 and 12a45 both
								// produce the incorrect-code message. A valid code equal to the
								// previous one is left alone.
								if (newText.Length == 5) {
									if (!Evaluations.GetLogicInteger (newText).Flag) {
										newErrorMessageCode = Resource.Text (Resource.Key.Message_IncorrectPostCode);
									} else if (newText != PostViewModel.GetPreviousCode ()) {
										string tmp = string.Empty;
										// Every row is scanned for an equal code; the first match
										// shows the duplicate message, restores the old code,
										// cancels the edit and stops the scan.
										foreach (var rivermodel in dgPosts.ItemsSource) {
											if (rivermodel is HydroPostViewModel) {
												HydroPostViewModel tmpPostVM = rivermodel as HydroPostViewModel;
												if (tmpPostVM != null) {
													tmp = tmpPostVM.Code;
												}
											}
											if (newText == tmp) {
												MessageDLG dlg = new MessageDLG (Resource.Text (Resource.Key.Message_PostCodeAlreadyExists),
													Common.Resource.Text (Common.Resource.Key.Title_Error),
													Common.Resource.Text (Common.Resource.Key.Button_OK));
												dlg.ShowDialog ();

												PostViewModel.RestorePreviousCode ();
												args.Cancel = true;
												break;
											}
										}
										// For a unique code, the value is assigned directly and
										// the grid's own commit is cancelled, since the view model
										// already holds the new code.
										if (!args.Cancel) {
											PostViewModel.Code = newText;
											args.Cancel = true;
										}
									}
								} else {
									newErrorMessageCode = Resource.Text (Resource.Key.Message_IncorrectPostCode);
								}
								// The length and parse failures share this path: an error dialog,
								// restoring the previous code, and cancelling the edit.
								if (newErrorMessageCode != string.Empty) {
									MessageDLG dlg = new MessageDLG (newErrorMessageCode,
										Common.Resource.Text (Common.Resource.Key.Title_Error),
										Common.Resource.Text (Common.Resource.Key.Button_OK));
									dlg.ShowDialog ();

									PostViewModel.RestorePreviousCode ();
									args.Cancel = true;
								}
							} else if (ColumnBindedPath == "PostName") {
								// An edited post name may change the column's width, so the
								// combined name-column width is recomputed.
								CheckUpPostNameColumnMaxWidth ();
							} else if (ColumnBindedPath == "OpenDate" || ColumnBindedPath == "CloseDate" || ColumnBindedPath == "ReopeningDate") {
								string CellText = string.Empty;
								FrameworkElement el = args.Column.GetCellContent (args.Row);
								if (el != null && el is TextBox) {
									TextBox tb = (TextBox)el;
									if (tb.Text != null) {
										CellText = tb.Text;
									}
								}
								// An empty date cell stores DateManipulator.FakeDate, which acts
								// as the value for no date.
								if (CellText == string.Empty) {
									if (ColumnBindedPath == "OpenDate") {
										PostViewModel.SetOpenDate (DateManipulator.FakeDate);
									} else if (ColumnBindedPath == "CloseDate") {
										PostViewModel.SetCloseDate (DateManipulator.FakeDate);
									} else if (ColumnBindedPath == "ReopeningDate") {
										PostViewModel.SetReopeningDate (DateManipulator.FakeDate);
									}
								} else {
									// A parsed date whose year equals FakeDate's year is treated
									// as unparseable, and the previous date is restored instead of
									// being overwritten.
									DateTime ChangeDate = DateManipulator.GetDateFromYearAndMonthAndDay (CellText);
									if (ChangeDate.Year != DateManipulator.FakeDate.Year) {
										if (ColumnBindedPath == "OpenDate") {
											PostViewModel.SetOpenDate (ChangeDate);
										} else if (ColumnBindedPath == "CloseDate") {
											PostViewModel.SetCloseDate (ChangeDate);
										} else if (ColumnBindedPath == "ReopeningDate") {
											PostViewModel.SetReopeningDate (ChangeDate);
										}
									} else {
										if (ColumnBindedPath == "OpenDate") {
											PostViewModel.RestoreOpenDate ();
										} else if (ColumnBindedPath == "CloseDate") {
											PostViewModel.RestoreCloseDate ();
										} else if (ColumnBindedPath == "ReopeningDate") {
											PostViewModel.RestoreReopeningDate ();
										}
									}
								}
							}
						}
					}
				}

				DataGridCellEditEndingProcessing = false;
			}
		}

		/// <summary>
		/// Runs before a post cell enters edit mode. OwnerCode is chosen through the owner-river
		/// dialog, Code records its old value, and the Selected checkbox marks the table as changed
		/// as soon as editing starts.
		/// </summary>
		private void OnPostBeginningEdit (object sender, DataGridBeginningEditEventArgs args)
		{
			if (!DataGridBeginningEditProcessing) {
				DataGridBeginningEditProcessing = true;

				if (args.Row.DataContext is HydroPostViewModel) {
					HydroPostViewModel PostViewModel = args.Row.DataContext as HydroPostViewModel;
					if (PostViewModel != null) {
						PostViewModel.InEditByUser = true;
						// Фиксация колонок, требующих пользовательского ввода (через диалоги)
						string ColumnBindedPath = args.Column.SortMemberPath;
						if (ColumnBindedPath == "OwnerCode") {
							object tmpObj = DataContext;
							if (tmpObj is HydroDataBaseViewModel) {
								List <River> RiverList = ((HydroDataBaseViewModel)DataContext).GetRiverList;
								// The owner dialog for a post is sized from the river grid's Code
								// and RiverName columns, the same width used when editing a
								// river's owner.
								CheckUpRiverNameColumnMaxWidth ();
								double RiverNameColumnWidth = RiverNameColumnMaxWidth;
								Dialog_SelectOwnerRiver DialogSelectOwnerRiver =
									new Dialog_SelectOwnerRiver (RiverList,
										PostViewModel.OwnerCode, PostViewModel.Code, RiverNameColumnWidth);
								DialogSelectOwnerRiver.ShowDialog ();
								if (DialogSelectOwnerRiver.CloseResult == DialogCloseResult.OK) {
									string TmpOwnerRiverCode = DialogSelectOwnerRiver.GetSelectedRiverCode;
									PostViewModel.OwnerCode = TmpOwnerRiverCode;
									IsPostDataTableChanged = true;
									args.Cancel = true;

									// After a post's owner changes, the river-dependent fields are
									// recalculated, so values derived from post ownership follow
									// the new owner.
									tmpObj = DataContext;
									if (tmpObj != null && tmpObj is HydroDataBaseViewModel) {
										HydroDataBaseViewModel tmpHDBViewModel = (HydroDataBaseViewModel)tmpObj;
										if (tmpHDBViewModel != null && tmpHDBViewModel.RiversDataTable != null) {
											tmpHDBViewModel.RecalcDenendencyRiversDataTableFields ();
										}
									}
								} else {
									args.Cancel = true;
								}
							}
						} else if (ColumnBindedPath == "Code") {
							// The saved code is what RestorePreviousCode returns to when
							// OnPostCellEditEnding rejects the new code.
							PostViewModel.SavePreviousCode ();
						} else if (ColumnBindedPath == "Selected") {
							IsPostDataTableChanged = true;
						}
					}
				}

				DataGridBeginningEditProcessing = false;
			}
		}

		/// <summary>
		/// Runs when an observed-data cell leaves edit mode. Committed edits flag the table as
		/// changed and then check the Year or a date column; cancelled edits only clear
		/// InEditByUser.
		/// </summary>
		private void OnObservedDataCellEditEnding (object sender, DataGridCellEditEndingEventArgs args)
		{
			if (!DataGridCellEditEndingProcessing) {
				DataGridCellEditEndingProcessing = true;

				if (args.Row.DataContext is ObservedDataViewModel) {
					ObservedDataViewModel ObsDataViewModel = args.Row.DataContext as ObservedDataViewModel;
					if (ObsDataViewModel != null) {
						ObsDataViewModel.InEditByUser = false;
						if (args.EditAction == DataGridEditAction.Commit) {
							IsObservedDataTableChanged = true;
							string ColumnBindedPath = args.Column.SortMemberPath;
							// The Year must parse as an integer; otherwise an error box is shown
							// and the old year is restored. A parsed year equal to the previous
							// one is kept without a duplicate check.
							if (ColumnBindedPath == "Year") {
								string newText = string.Empty;
								FrameworkElement el = args.Column.GetCellContent (args.Row);
								if (el != null && el is TextBox) {
									TextBox tb = (TextBox)el;
									if (tb.Text != null) {
										newText = tb.Text;
									}
								}
								LogicInteger TmpYearValue = Evaluations.GetLogicInteger (newText);
								if (!TmpYearValue.Flag) {
									MessageBox.Show (Resource.Text (Resource.Key.Message_UnableConvertValue),
									                 Common.Resource.Text (Common.Resource.Key.Title_Error),
									                 MessageBoxButton.OK, MessageBoxImage.Error);
									ObsDataViewModel.RestorePreviousYear ();
									args.Cancel = true;
								} else if (TmpYearValue.Value != ObsDataViewModel.GetPreviousYear ()) {
									int tmp = 0;
									// Every row's Year is compared with the new one; for example,
									// typing 1975 when another row already holds 1975 shows the
									// duplicate error, restores the old year and cancels the edit.
									foreach (var rivermodel in dgObservedData.ItemsSource) {
										if (rivermodel is ObservedDataViewModel) {
											ObservedDataViewModel tmpObsDataVM = rivermodel as ObservedDataViewModel;
											if (tmpObsDataVM != null) {
												tmp = tmpObsDataVM.Year;
											}
										}
										if (tmp == TmpYearValue.Value) {
											MessageBox.Show (Resource.Text (Resource.Key.Message_YearAlreadyExists),
											                 Common.Resource.Text (Common.Resource.Key.Title_Error),
											                 MessageBoxButton.OK, MessageBoxImage.Error);
											ObsDataViewModel.RestorePreviousYear ();
											args.Cancel = true;
											break;
										}
									}
								}
							} else if (ColumnBindedPath ==  "QSpringFloodMomentMax_Date" ||
									ColumnBindedPath ==  "QSpringFloodMaxAveragePerDay_Date" ||
									ColumnBindedPath ==  "SpringFloodStart_Date" ||
									ColumnBindedPath ==  "SpringFloodEnd_Date" ||
									ColumnBindedPath ==  "QRainFloodMomentMax_Date" ||
									ColumnBindedPath ==  "QRainFlood_Before_Date" ||
									ColumnBindedPath ==  "QRainFlood_End_Date" ||
									ColumnBindedPath ==  "QMomentSummerMin_Date" ||
									ColumnBindedPath ==  "QMomentWinterMin_Date" ||
									ColumnBindedPath ==  "QMomentYearMin_Date" ||
									ColumnBindedPath ==  "QMonthSummerMinAverage_Date" ||
									ColumnBindedPath ==  "QMonthWinterMinAverage_Date" ||
									ColumnBindedPath ==  "QMonthYearMinAverage_Date" ||
									ColumnBindedPath ==  "LevelYearMax_Date" ||
									ColumnBindedPath ==  "LevelSpringIceDriftMax_Date") {

								// This list has fifteen date paths and includes the spring flood
								// start and end and the rain flood end dates, which the
								// BeginningEdit check does not cover.
								string CellText = string.Empty;
								FrameworkElement el = args.Column.GetCellContent (args.Row);
								if (el != null && el is TextBox) {
									TextBox tb = (TextBox)el;
									if (tb.Text != null) {
										CellText = tb.Text;
									}
								}
								// An empty cell stores FakeDate in the matching date property, the
								// same no-date value used for post dates.
								if (CellText == string.Empty) {
									if (ColumnBindedPath ==  "QSpringFloodMomentMax_Date") {
										ObsDataViewModel.SetQSpringFloodMomentMax_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QSpringFloodMaxAveragePerDay_Date") {
										ObsDataViewModel.SetQSpringFloodMaxAveragePerDay_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "SpringFloodStart_Date") {
										ObsDataViewModel.SetSpringFloodStart_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "SpringFloodEnd_Date") {
										ObsDataViewModel.SetSpringFloodEnd_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QRainFloodMomentMax_Date") {
										ObsDataViewModel.SetQRainFloodMomentMax_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QRainFlood_Before_Date") {
										ObsDataViewModel.SetQRainFlood_Before_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QRainFlood_End_Date") {
										ObsDataViewModel.SetQRainFlood_End_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QMomentSummerMin_Date") {
										ObsDataViewModel.SetQMomentSummerMin_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QMomentWinterMin_Date") {
										ObsDataViewModel.SetQMomentWinterMin_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QMomentYearMin_Date") {
										ObsDataViewModel.SetQMomentYearMin_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QMonthSummerMinAverage_Date") {
										ObsDataViewModel.SetQMonthSummerMinAverage_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QMonthWinterMinAverage_Date") {
										ObsDataViewModel.SetQMonthWinterMinAverage_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "QMonthYearMinAverage_Date") {
										ObsDataViewModel.SetQMonthYearMinAverage_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "LevelYearMax_Date") {
										ObsDataViewModel.SetLevelYearMax_Date (DateManipulator.FakeDate);
									} else if (ColumnBindedPath ==  "LevelSpringIceDriftMax_Date") {
										ObsDataViewModel.SetLevelSpringIceDriftMax_Date (DateManipulator.FakeDate);
									}
								} else {
									DateTime ChangeDate = DateManipulator.FakeDate;
									// The three monthly-average dates carry only a month; the text
									// is read as a month combined with the row's Year and day 1.
									// All other date columns are parsed as a full date.
									if (ColumnBindedPath ==  "QMonthYearMinAverage_Date" || ColumnBindedPath ==  "QMonthSummerMinAverage_Date" ||
										ColumnBindedPath ==  "QMonthWinterMinAverage_Date") {
										ChangeDate = DateManipulator.GetDateFromMonth (CellText, ObsDataViewModel.Year, 1);
									} else {
										ChangeDate = DateManipulator.GetDateFromYearAndMonthAndDay (CellText);
									}
									// A date whose year equals FakeDate's year counts as
									// unparseable, and the matching Restore method brings back the
									// stored date.
									if (ChangeDate.Year != DateManipulator.FakeDate.Year) {
										if (ColumnBindedPath ==  "QSpringFloodMomentMax_Date") {
											ObsDataViewModel.SetQSpringFloodMomentMax_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QSpringFloodMaxAveragePerDay_Date") {
											ObsDataViewModel.SetQSpringFloodMaxAveragePerDay_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "SpringFloodStart_Date") {
											ObsDataViewModel.SetSpringFloodStart_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "SpringFloodEnd_Date") {
											ObsDataViewModel.SetSpringFloodEnd_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QRainFloodMomentMax_Date") {
											ObsDataViewModel.SetQRainFloodMomentMax_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QRainFlood_Before_Date") {
											ObsDataViewModel.SetQRainFlood_Before_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QRainFlood_End_Date") {
											ObsDataViewModel.SetQRainFlood_End_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QMomentSummerMin_Date") {
											ObsDataViewModel.SetQMomentSummerMin_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QMomentWinterMin_Date") {
											ObsDataViewModel.SetQMomentWinterMin_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QMomentYearMin_Date") {
											ObsDataViewModel.SetQMomentYearMin_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QMonthSummerMinAverage_Date") {
											ObsDataViewModel.SetQMonthSummerMinAverage_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QMonthWinterMinAverage_Date") {
											ObsDataViewModel.SetQMonthWinterMinAverage_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "QMonthYearMinAverage_Date") {
											ObsDataViewModel.SetQMonthYearMinAverage_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "LevelYearMax_Date") {
											ObsDataViewModel.SetLevelYearMax_Date (ChangeDate);
										} else if (ColumnBindedPath ==  "LevelSpringIceDriftMax_Date") {
											ObsDataViewModel.SetLevelSpringIceDriftMax_Date (ChangeDate);
										}
									} else {
										if (ColumnBindedPath ==  "QSpringFloodMomentMax_Date") {
											ObsDataViewModel.RestoreQSpringFloodMomentMax_Date ();
										} else if (ColumnBindedPath ==  "QSpringFloodMaxAveragePerDay_Date") {
											ObsDataViewModel.RestoreQSpringFloodMaxAveragePerDay_Date ();
										} else if (ColumnBindedPath ==  "SpringFloodStart_Date") {
											ObsDataViewModel.RestoreSpringFloodStart_Date ();
										} else if (ColumnBindedPath ==  "SpringFloodEnd_Date") {
											ObsDataViewModel.RestoreSpringFloodEnd_Date ();
										} else if (ColumnBindedPath ==  "QRainFloodMomentMax_Date") {
											ObsDataViewModel.RestoreQRainFloodMomentMax_Date ();
										} else if (ColumnBindedPath ==  "QRainFlood_Before_Date") {
											ObsDataViewModel.RestoreQRainFlood_Before_Date ();
										} else if (ColumnBindedPath ==  "QRainFlood_End_Date") {
											ObsDataViewModel.RestoreQRainFlood_End_Date ();
										} else if (ColumnBindedPath ==  "QMomentSummerMin_Date") {
											ObsDataViewModel.RestoreQMomentSummerMin_Date ();
										} else if (ColumnBindedPath ==  "QMomentWinterMin_Date") {
											ObsDataViewModel.RestoreQMomentWinterMin_Date ();
										} else if (ColumnBindedPath ==  "QMomentYearMin_Date") {
											ObsDataViewModel.RestoreQMomentYearMin_Date ();
										} else if (ColumnBindedPath ==  "QMonthSummerMinAverage_Date") {
											ObsDataViewModel.RestoreQMonthSummerMinAverage_Date ();
										} else if (ColumnBindedPath ==  "QMonthWinterMinAverage_Date") {
											ObsDataViewModel.RestoreQMonthWinterMinAverage_Date ();
										} else if (ColumnBindedPath ==  "QMonthYearMinAverage_Date") {
											ObsDataViewModel.RestoreQMonthYearMinAverage_Date ();
										} else if (ColumnBindedPath ==  "LevelYearMax_Date") {
											ObsDataViewModel.RestoreLevelYearMax_Date ();
										} else if (ColumnBindedPath ==  "LevelSpringIceDriftMax_Date") {
											ObsDataViewModel.RestoreLevelSpringIceDriftMax_Date ();
										}
									}
								}
							}
						}
					}
				}

				DataGridCellEditEndingProcessing = false;
			}
		}

		/// <summary>
		/// Runs when a river cell leaves edit mode; committed edits flag the river table as changed
		/// and check the Code and RiverName columns.
		/// </summary>
		private void OnRiversCellEditEnding (object sender, DataGridCellEditEndingEventArgs args)
		{
			if (!DataGridCellEditEndingProcessing) {
				DataGridCellEditEndingProcessing = true;

				if (args.Row.DataContext is RiversViewModel) {
					RiversViewModel RiverViewModel = args.Row.DataContext as RiversViewModel;
					if (RiverViewModel != null) {
						RiverViewModel.InEditByUser = false;
						if (args.EditAction == DataGridEditAction.Commit) {
							// Флаг изменения в таблице
							IsRiverDataTableChanged = true;
							string ColumnBindedPath = args.Column.SortMemberPath;
							if (ColumnBindedPath == "Code") {
								string newText = string.Empty;
								FrameworkElement el = args.Column.GetCellContent (args.Row);
								if (el != null && el is TextBox) {
									TextBox tb = (TextBox)el;
									if (tb.Text != null) {
										newText = tb.Text;
									}
								}

								string newErrorMessageCode = string.Empty;
								// A river code must be exactly nine characters and parse as an
								// integer; for example, 123456789 passes and 12345 fails. A valid,
								// unique new code is not cancelled, so the grid commits it through
								// the normal binding.
								if (newText.Length == 9) {
									if (!Evaluations.GetLogicInteger (newText).Flag) {
										newErrorMessageCode = Resource.Text (Resource.Key.Message_IncorrectRiverCode);
									} else if (newText != RiverViewModel.GetPreviousCode ()) {
										string tmp = string.Empty;
										// The first row with an equal code shows the duplicate
										// dialog, restores the old code, cancels the edit and
										// stops the scan.
										foreach (var rivermodel in dgRivers.ItemsSource) {
											if (rivermodel is RiversViewModel) {
												RiversViewModel tmpRiverVM = rivermodel as RiversViewModel;
												if (tmpRiverVM != null) {
													tmp = tmpRiverVM.Code;
												}
											}
											if (newText == tmp) {
												MessageDLG dlg = new MessageDLG (Resource.Text (Resource.Key.Message_CodeAlreadyExists),
													Common.Resource.Text (Common.Resource.Key.Title_Error),
													Common.Resource.Text (Common.Resource.Key.Button_OK));
												dlg.ShowDialog ();

												RiverViewModel.RestorePreviousCode ();
												args.Cancel = true;
												break;
											}
										}
									}
								} else {
									newErrorMessageCode = Resource.Text (Resource.Key.Message_IncorrectRiverCode);
								}
								// The length and parse failures are reported with a MessageBox,
								// while duplicate codes are reported through MessageDLG.
								if (newErrorMessageCode != string.Empty) {
									MessageBox.Show (newErrorMessageCode,
									                 Common.Resource.Text (Common.Resource.Key.Title_Error),
									                 MessageBoxButton.OK, MessageBoxImage.Error);
									RiverViewModel.RestorePreviousCode ();
									args.Cancel = true;
								}
							} else if (ColumnBindedPath == "RiverName") {
								// After a river name edit, the combined width of the Code and
								// RiverName columns is recomputed for later owner dialogs.
								CheckUpRiverNameColumnMaxWidth ();
							}
						}
					}
				}

				DataGridCellEditEndingProcessing = false;
			}
		}

		/// <summary>
		/// Keeps the two post comboboxes on the same post and rebuilds both post-dependent grids
		/// whenever either selection changes.
		/// </summary>
		public void OnPostSelectionIndexChanged (object sender, SelectionChangedEventArgs args)
		{
			// Setting the other combobox's SelectedIndex raises this handler again; the flag makes
			// that mirrored call return at once.
			if (!bPostSelectionChanging) {
				bPostSelectionChanging = true;
				ComboBox cbSender = sender as ComboBox;

				if (cbSender != null) {
					// The sender's Name tells which combobox fired, and the same index is copied
					// to the other one, which works because both read the same PostList.
					if (cbSender.Name == "ObservedDataPostSelector") {
						cbProlongedDataPostSelector.SelectedIndex = cbSender.SelectedIndex;
					}
					else {
						cbObservedDataPostSelector.SelectedIndex = cbSender.SelectedIndex;
					}

					// The order matters: the radio choice and the prolonged type index are first
					// checked against what the new post allows, and only then are both grids
					// rebuilt from the corrected selections.
					frbObservedDataType.CheckSelectAccordance ();
					CheckSelectedProlongedDataTypeIndexAccordance ();
					ConstructObservedDataGrid ();
					ConstructProlongedDataGrid ();
				}
				bPostSelectionChanging = false;
			}
		}

		/// <summary>
		/// Корректировка горизонтальных размеров колонок во вкладках вторичной и суточной информации
		/// </summary>
		public void ResizeDataGrid ()
		{
			// Only the grid of the selected tab is measured. For any other tab nothing is changed,
			// since a hidden tab has no meaningful layout widths.
			if (tbHydroDatabase != null) {
				if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.ObservedData) {
					// Вкладка вторичной информации
					gridObservedData.UpdateLayout ();
					// The space needed is the sum of the column widths plus the icon column and
					// the selector stack. For example, columns totalling 700 px, a 40 px icon
					// column and a 200 px selector give 940 px.
					double TmpGridWidth = 0.0;	// Уже занятая шириной DataGrid'а ширина
					foreach (DataGridColumn TempCol in dgObservedData.Columns) {
						TmpGridWidth += TempCol.ActualWidth;
					}
					TmpGridWidth += gridObservedData.ColumnDefinitions[(int)enumHydroDatabaseTabItemDataColumns.Buttons].ActualWidth;
					TmpGridWidth += gridObservedDataSelector.ActualWidth;

					double TmpContainerWidth = tbHydroDatabase.ActualWidth;
					// If that total exceeds the tab control's width (940 > 900 in the example),
					// the data-grid column is switched from Auto to 99 stars, so the grid is
					// limited to the space left; this happens only when the column is currently
					// Auto.
					if (TmpGridWidth > TmpContainerWidth) {
						// Принудительное увеличение сетки на ширину DataGrid'а
						GridLength? TmpColWidth = gridObservedData.GetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid);
						if (TmpColWidth != null) {
							GridLength? TmpValue = TmpColWidth;
							GridLength TmpAuto = GridLength.Auto;
							if (TmpValue != null && (TmpValue == null || TmpValue.GetValueOrDefault () == TmpAuto)) {
								gridObservedData.SetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid,
									new GridLength ((99.0), GridUnitType.Star));
							}
						}
					} else {
						// When everything fits, the column goes back to Auto so the grid is only
						// as wide as its content; the width is set only when it is not already
						// Auto.
						GridLength? TmpColWidth = gridObservedData.GetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid);
						if (TmpColWidth != null) {
							GridLength? TmpValue = TmpColWidth;
							GridLength TmpAuto = GridLength.Auto;
							if (TmpValue != null && (TmpValue != null && TmpValue.GetValueOrDefault () != TmpAuto)) {
								gridObservedData.SetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid, GridLength.Auto);
							}
						}
					}
				}
				// The prolonged tab repeats the same measurement using its own grid, icon column
				// and selector stack.
				if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.ProlongedData) {
					// Вкладка суточной информации
					gridProlongedData.UpdateLayout ();
					double TmpGridWidth = 0.0;  // Уже занятая шириной DataGrid'а ширина
					foreach (DataGridColumn TempCol in dgProlongedData.Columns) {
						TmpGridWidth += TempCol.ActualWidth;
					}

					TmpGridWidth += gridProlongedData.ColumnDefinitions[(int)enumHydroDatabaseTabItemDataColumns.Buttons].ActualWidth;
					TmpGridWidth += gridProlongedDataSelector.ActualWidth;

					double TmpContainerWidth = tbHydroDatabase.ActualWidth;
					if (TmpGridWidth > TmpContainerWidth) {
						// Принудительное увеличение сетки на ширину DataGrid'а
						GridLength? TmpColWidth = gridProlongedData.GetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid);
						if (TmpColWidth != null) {
							GridLength? TmpValue = TmpColWidth;
							GridLength TmpAuto = GridLength.Auto;
							if (TmpValue != null && (TmpValue == null || TmpValue.GetValueOrDefault () == TmpAuto)) {
								gridProlongedData.SetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid,
									new GridLength ((99.0), GridUnitType.Star));
							}
						}
					} else {
						GridLength? TmpColWidth = gridProlongedData.GetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid);
						if (TmpColWidth != null) {
							GridLength? TmpValue = TmpColWidth;
							GridLength TmpAuto = GridLength.Auto;
							if (TmpValue != null && (TmpValue != null && TmpValue.GetValueOrDefault () != TmpAuto)) {
								gridProlongedData.SetColumnWidth ((int)enumHydroDatabaseTabItemDataColumns.DataGrid, GridLength.Auto);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Растягивание комбобокса Post Selector в закладках
		/// вторичной и суточной информациии на полную ширину
		/// </summary>
		public void ResizePostSelector ()
		{
			// The selector is resized only while no post is chosen on the selected tab, and only
			// for the observed and prolonged tabs.
			if (tbHydroDatabase != null) {
				double TmpContainerWidth = tbHydroDatabase.ActualWidth;
				if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.ObservedData) {
					if (cbObservedDataPostSelector.SelectedIndex < 0) {
						gridObservedData.UpdateLayout ();
						double TmpPostSelectorWidth = cbObservedDataPostSelector.ActualWidth;
						// Both conditions set the minimum width to a quarter of the container. For
						// example, with a container 800 px wide, a 150 px combobox (150 × 4 < 800)
						// or a 300 px one (300 × 3 > 800) gets MinWidth 200, while a 220 px
						// combobox is left as it is.
						if (TmpPostSelectorWidth * 4.0 < TmpContainerWidth) {
							cbObservedDataPostSelector.MinWidth = TmpContainerWidth / 4.0;
						} else if (TmpPostSelectorWidth * 3.0 > TmpContainerWidth) {
							cbObservedDataPostSelector.MinWidth = TmpContainerWidth / 4.0;
						}
					}
				} else if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.ProlongedData) {
					if (cbProlongedDataPostSelector.SelectedIndex < 0) {
						gridProlongedData.UpdateLayout ();
						double TmpPostSelectorWidth = cbProlongedDataPostSelector.ActualWidth;
						if (TmpPostSelectorWidth * 4.0 < TmpContainerWidth) {
							cbProlongedDataPostSelector.MinWidth = TmpContainerWidth / 4.0;
						} else if (TmpPostSelectorWidth * 3.0 > TmpContainerWidth) {
							cbProlongedDataPostSelector.MinWidth = TmpContainerWidth / 4.0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Проверка наличия видимой сетки данных и назначения SelectedHydroDataBaseTabItem
		/// </summary>
		private void CheckUpActiveTab ()
		{
			// Определение выбранной закладки
			enumHydroDatabaseTabItems selectedIndex = enumHydroDatabaseTabItems.None;
			// All flags are cleared first, so at most one grid, the one on the selected tab, can
			// end up marked visible.
			IsRiverDataGridVisible = false;
			IsPostDataGridVisible = false;
			IsObservedDataGridVisible = false;
			IsProlongedDataGridVisible = false;
			IsAnyDataGridVisible = false;
			if (tbHydroDatabase != null) {
				// A tab counts as having a visible grid only if it is selected and its Construct
				// method actually added a grid, which the Filled flags record.
				if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.Rivers) {
					selectedIndex = enumHydroDatabaseTabItems.Rivers;
					IsRiverDataGridVisible = IsRiverDataGridFilled;
				} else if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.Posts) {
					selectedIndex = enumHydroDatabaseTabItems.Posts;
					IsPostDataGridVisible = IsPostDataGridFilled;
				} else if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.ObservedData) {
					selectedIndex = enumHydroDatabaseTabItems.ObservedData;
					IsObservedDataGridVisible = IsObservedDataGridFilled;
				} else if (tbHydroDatabase.SelectedIndex == (int)enumHydroDatabaseTabItems.ProlongedData) {
					selectedIndex = enumHydroDatabaseTabItems.ProlongedData;
					IsProlongedDataGridVisible = IsProlongedDataGridFilled;
				}
				// The combined flag is pushed to the view model through its one-way-to-source
				// binding.
				IsAnyDataGridVisible = IsRiverDataGridVisible || IsPostDataGridVisible || IsObservedDataGridVisible || IsProlongedDataGridVisible;
			}
			// With no tab selected, SelectedIndex is -1, so the published tab becomes None.
			SelectedHydroDataBaseTabItem = selectedIndex;
		}
		#region "Event Processors"
		private void OnHydroDatabaseTabControlSelectionChanged (object sender, SelectionChangedEventArgs args)
		{
			// SelectionChanged is a routed event that also bubbles up from the DataGrids and
			// comboboxes inside the tabs; only changes raised by the TabControl itself are handled
			// here.
			if (args.OriginalSource != tbHydroDatabase) {
				return;
			}
			// Определение выбранной закладки
			CheckUpActiveTab ();
			
			// Проверка необходимости изменения ширины первой колонки DataGrid'а
			if (SelectedHydroDataBaseTabItem == enumHydroDatabaseTabItems.Rivers) {
				// Column widths are measured again when the rivers tab opens, because they cannot
				// be measured while the tab is hidden.
				CheckUpRiverNameColumnMaxWidth ();
			} else if (SelectedHydroDataBaseTabItem == enumHydroDatabaseTabItems.Posts) {
				CheckUpPostNameColumnMaxWidth ();
				// On the posts tab, the combined post code and name width becomes the minimum
				// width of both post comboboxes, so a post entry fits without clipping.
				cbObservedDataPostSelector.MinWidth = PostNameColumnMaxWidth;
				cbProlongedDataPostSelector.MinWidth = PostNameColumnMaxWidth;
			}

			ResizePostSelector ();

			// A river or post edit flagged earlier makes the view model refresh its lists when the
			// user switches tabs, so the lists feeding the owner dialogs and post selectors pick
			// up the edits.
			if (IsRiverDataTableChanged || IsPostDataTableChanged) {
				object tmpObj = DataContext;
				if (tmpObj != null && tmpObj is HydroDataBaseViewModel) {
					HydroDataBaseViewModel tmpHDBViewModel = (HydroDataBaseViewModel)tmpObj;
					if (tmpHDBViewModel != null) {
						if (IsRiverDataTableChanged) {
							tmpHDBViewModel.RefreshRiverList ();
						}
						if (IsPostDataTableChanged) {
							tmpHDBViewModel.RefreshHydroPostList ();
						}
					}
				}
			}
		}

		/// <summary>
		/// Guards OnHydroDatabaseTabControlSizeChanged: the resize methods call UpdateLayout, which
		/// can raise SizeChanged again while the first call is still running.
		/// </summary>
		private bool bHydroDatabaseTabControlSizeChanging = false;
		public void OnHydroDatabaseTabControlSizeChanged (object sender, SizeChangedEventArgs args)
		{
			if (!bHydroDatabaseTabControlSizeChanging) {
				bHydroDatabaseTabControlSizeChanging = true;
				ResizePostSelector ();
				ResizeDataGrid ();
				bHydroDatabaseTabControlSizeChanging = false;
			}
		}

		private void OnClickSelectProlongedDataType (object sender, RoutedEventArgs args)
		{
			// The dialog receives ContextHelper, so it can check which types are allowed, and the
			// current index as its starting selection.
			Dialog_SelectHydroDataType DialogSelectHydroDataType = new Dialog_SelectHydroDataType (ContextHelper, ActualSelectedProlongedDataTypeIndex);
			DialogSelectHydroDataType.ShowDialog ();
			if (DialogSelectHydroDataType.CloseResult == DialogCloseResult.OK) {
				ActualSelectedProlongedDataTypeIndex = DialogSelectHydroDataType.GetSelectedHydroDataTypeIndex;
				// The choice is also kept as LastUserSelectedProlongedDataTypeIndex, which
				// CheckSelectedProlongedDataTypeIndexAccordance restores when a later post change
				// allows it again.
				LastUserSelectedProlongedDataTypeIndex = ActualSelectedProlongedDataTypeIndex;
				ConstructProlongedDataGrid ();
			}
		}
		#endregion

		#region "Collapse & Expand"
		public void SetDataTolerance (int NewDataTolerance)
		{
			// The value is stored in Resource.DesiredCapacity, which is also the default given in
			// the DataToleranceValueProperty metadata.
			Resource.DesiredCapacity = NewDataTolerance;
			// During construction the flag is still false, so no grid is rebuilt before all of
			// them exist; afterwards, every tolerance change rebuilds all four grids.
			if (_isConstructed) {
				ConstructRiverDataGrid ();
				ConstructPostDataGrid ();
				ConstructObservedDataGrid ();
				ConstructProlongedDataGrid ();
			}
		}

		public void Collapse ()
		{
			// CheckUpActiveTab leaves at most one visibility flag true, so only the grid of the
			// selected tab is collapsed.
			if (IsRiverDataGridVisible) {
				CollapseRivers ();
			} else if (IsPostDataGridVisible) {
				CollapsePosts ();
			} else if (IsObservedDataGridVisible) {
				CollapseObserved ();
			} else if (IsProlongedDataGridVisible) {
				CollapseProlonged ();
			}
		}

		public void Expand ()
		{
			if (IsRiverDataGridVisible) {
				ExpandRivers ();
			} else if (IsPostDataGridVisible) {
				ExpandPosts ();
			} else if (IsObservedDataGridVisible) {
				ExpandObserved ();
			} else if (IsProlongedDataGridVisible) {
				ExpandProlonged ();
			}
		}

		public void CollapseProlonged ()
		{
			int ColumnIndex = 0;
			foreach (DataGridColumn TempColumn in dgProlongedData.Columns) {
				// Each column's largest known width is kept before shrinking. For example, a
				// stored width of 90 and a current width of 120 store 120; a stored width of 120
				// and a current width of 100 keep 120.
				if (TempColumn.ActualWidth >= lstProlongedDataColumnMaxWidth[ColumnIndex]) {
					lstProlongedDataColumnMaxWidth[ColumnIndex] = TempColumn.ActualWidth;
				}
				// SizeToCells shrinks the column to its widest cell, ignoring the header.
				TempColumn.Width = DataGridLength.SizeToCells;
				ColumnIndex++;
			}
			// The prolonged and observed tabs call ResizeDataGrid after changing widths, because
			// only those two tabs switch their grid column between Auto and star sizing.
			ResizeDataGrid ();
		}

		public void ExpandProlonged ()
		{
			// Widths are restored only if the list has one entry per column, which the Construct
			// method sets up for each new grid.
			if (lstProlongedDataColumnMaxWidth.Count == dgProlongedData.Columns.Count) {
				for (int i = 0; i < lstProlongedDataColumnMaxWidth.Count; i++) {
					// A column grows back only if its stored maximum is larger than its current
					// width; for example, a stored width of 120 against a collapsed width of 60
					// sets 120 px.
					if (lstProlongedDataColumnMaxWidth[i] > dgProlongedData.Columns[i].Width.DisplayValue) {
						dgProlongedData.Columns[i].Width = new DataGridLength (lstProlongedDataColumnMaxWidth[i]);
					}
				}
			}
			ResizeDataGrid ();
		}

		public void CollapseObserved ()
		{
			int ColumnIndex = 0;
			foreach (DataGridColumn TempColumn in dgObservedData.Columns) {
				if (TempColumn.ActualWidth >= lstObservedDataColumnMaxWidth[ColumnIndex]) {
					lstObservedDataColumnMaxWidth[ColumnIndex] = TempColumn.ActualWidth;
				}
				TempColumn.Width = DataGridLength.SizeToCells;
				ColumnIndex++;
			}
			ResizeDataGrid ();
		}

		public void ExpandObserved ()
		{
			if (lstObservedDataColumnMaxWidth.Count == dgObservedData.Columns.Count) {
				for (int i = 0; i < lstObservedDataColumnMaxWidth.Count; i++) {
					if (lstObservedDataColumnMaxWidth[i] > dgObservedData.Columns[i].Width.DisplayValue) {
						dgObservedData.Columns[i].Width = new DataGridLength (lstObservedDataColumnMaxWidth[i]);
					}
				}
			}
			ResizeDataGrid ();
		}

		/// <summary>
		/// The river and post versions skip ResizeDataGrid, because that method adjusts only the
		/// observed and prolonged tabs.
		/// </summary>
		public void CollapseRivers ()
		{
			int ColumnIndex = 0;
			foreach (DataGridColumn TempColumn in dgRivers.Columns) {
				// The list is indexed by column position, so it must hold at least one entry per
				// column; ConstructRiverDataGrid builds it from the same grid's columns.
				if (TempColumn.ActualWidth >= lstRiversColumnMaxWidth[ColumnIndex]) {
					lstRiversColumnMaxWidth[ColumnIndex] = TempColumn.ActualWidth;
				}
				TempColumn.Width = DataGridLength.SizeToCells;
				ColumnIndex++;
			}
		}

		public void CollapsePosts ()
		{
			int ColumnIndex = 0;
			foreach (DataGridColumn TempColumn in dgPosts.Columns) {
				if (TempColumn.ActualWidth >= lstPostsColumnMaxWidth[ColumnIndex]) {
					lstPostsColumnMaxWidth[ColumnIndex] = TempColumn.ActualWidth;
				}
				TempColumn.Width = DataGridLength.SizeToCells;
				ColumnIndex++;
			}
		}

		public void ExpandRivers ()
		{
			// The rivers grid is restored only when the count check passes; otherwise its widths
			// are left as they are.
			if (lstRiversColumnMaxWidth.Count == dgRivers.Columns.Count) {
				for (int i = 0; i < lstRiversColumnMaxWidth.Count; i++) {
					if (lstRiversColumnMaxWidth[i] > dgRivers.Columns[i].Width.DisplayValue) {
						dgRivers.Columns[i].Width = new DataGridLength (lstRiversColumnMaxWidth[i]);
					}
				}
			}
		}

		public void ExpandPosts ()
		{
			if (lstPostsColumnMaxWidth.Count == dgPosts.Columns.Count) {
				for (int i = 0; i < lstPostsColumnMaxWidth.Count; i++) {
					if (lstPostsColumnMaxWidth[i] > dgPosts.Columns[i].Width.DisplayValue) {
						dgPosts.Columns[i].Width = new DataGridLength (lstPostsColumnMaxWidth[i]);
					}
				}
			}
		}
		#endregion



		#region "Properties Callbacks & Supporting Methods"

		/// <summary>
		/// The default value is Resource.DesiredCapacity as read when the type is first
		/// initialized; the callback turns each later change into a call to SetDataTolerance.
		/// </summary>
		public static readonly DependencyProperty DataToleranceValueProperty =
			DependencyProperty.Register ("DataToleranceValue", typeof (int), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata (Resource.DesiredCapacity, OnDataToleranceValuePropertyChanged));

		/// <summary>
		/// The new value is passed to SetDataTolerance on the instance whose property changed.
		/// </summary>
		public static void OnDataToleranceValuePropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null) {
				int TmpValue = (int)e.NewValue;
				HydroDataBaseView HDBase = (HydroDataBaseView)obj;
				if (HDBase != null) {
					HDBase.SetDataTolerance (TmpValue);
				}
			}
		}

		public int DataToleranceValue
		{
			get { return (int)GetValue (DataToleranceValueProperty); }
			set { SetValue (DataToleranceValueProperty, value); }
		}

		public static readonly DependencyProperty IsCollapsedProperty =
			DependencyProperty.Register ("IsCollapsed", typeof (bool), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata (false, OnIsCollapsedPropertyChanged));

		/// <summary>
		/// Only a change to true triggers Collapse; setting the flag back to false does nothing
		/// except make the next true count as a change.
		/// </summary>
		public static void OnIsCollapsedPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null) {
				bool TmpValue = (bool)e.NewValue;
				HydroDataBaseView River = (HydroDataBaseView)obj;
				if (River != null) {
					if (TmpValue == true) {
						River.Collapse ();
					}
				}
			}
		}

		public bool IsCollapsed
		{
			get { return (bool)GetValue (IsCollapsedProperty); }
			set { SetValue (IsCollapsedProperty, value); }
		}

		public static readonly DependencyProperty IsExpandedProperty =
			DependencyProperty.Register ("IsExpanded", typeof (bool), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata (false, OnIsExpandedPropertyChanged));

		/// <summary>
		/// Mirrors the collapse callback: only a change to true triggers Expand on the view.
		/// </summary>
		public static void OnIsExpandedPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null) {
				bool TmpValue = (bool)e.NewValue;
				HydroDataBaseView River = (HydroDataBaseView)obj;
				if (River != null) {
					if (TmpValue == true) {
						River.Expand ();
					}
				}
			}
		}

		public bool IsExpanded
		{
			get { return (bool)GetValue (IsExpandedProperty); }
			set { SetValue (IsExpandedProperty, value); }
		}

		/// <summary>
		/// Registered without metadata, so there is no callback; the property only carries the
		/// grid's SelectedItems out to the view model.
		/// </summary>
		public static readonly DependencyProperty ActualSelectedObservedDataItemsProperty =
			DependencyProperty.Register ("ActualSelectedObservedDataItems", typeof (IList), typeof (HydroDataBaseView));

		public IList ActualSelectedObservedDataItems
		{
			get { return (IList)GetValue (ActualSelectedObservedDataItemsProperty); }
			set { SetValue (ActualSelectedObservedDataItemsProperty, value); }
		}

		/// <summary>
		/// Written by OnObservedDataSelectionChanged with a position in the bound collection;
		/// unlike the river and post indexes, it has no callback, so a value from the view model
		/// does not move the grid selection.
		/// </summary>
		public static readonly DependencyProperty ActualSelectedObservedDataIndexProperty =
			DependencyProperty.Register ("ActualSelectedObservedDataIndex", typeof (int), typeof (HydroDataBaseView));

		public int ActualSelectedObservedDataIndex
		{
			get { return (int)GetValue (ActualSelectedObservedDataIndexProperty); }
			set { SetValue (ActualSelectedObservedDataIndexProperty, value); }
		}

		public static readonly DependencyProperty IsObservedDataGridVisibleProperty =
			DependencyProperty.Register ("IsObservedDataGridVisible", typeof (bool), typeof (HydroDataBaseView));

		public bool IsObservedDataGridVisible
		{
			get { return (bool)GetValue (IsObservedDataGridVisibleProperty); }
			set { SetValue (IsObservedDataGridVisibleProperty, value); }
		}

		public static readonly DependencyProperty IsProlongedDataGridVisibleProperty =
			DependencyProperty.Register ("IsProlongedDataGridVisible", typeof (bool), typeof (HydroDataBaseView));

		public bool IsProlongedDataGridVisible
		{
			get { return (bool)GetValue (IsProlongedDataGridVisibleProperty); }
			set { SetValue (IsProlongedDataGridVisibleProperty, value); }
		}

		public static readonly DependencyProperty IsRiverDataGridVisibleProperty =
			DependencyProperty.Register ("IsRiverDataGridVisible", typeof (bool), typeof (HydroDataBaseView));

		public bool IsRiverDataGridVisible
		{
			get { return (bool)GetValue (IsRiverDataGridVisibleProperty); }
			set { SetValue (IsRiverDataGridVisibleProperty, value); }
		}

		/// <summary>
		/// True only when the selected tab has a built grid; written exclusively by
		/// CheckUpActiveTab.
		/// </summary>
		public static readonly DependencyProperty IsAnyDataGridVisibleProperty =
			DependencyProperty.Register ("IsAnyDataGridVisible", typeof (bool), typeof (HydroDataBaseView));

		public bool IsAnyDataGridVisible
		{
			get { return (bool)GetValue (IsAnyDataGridVisibleProperty); }
			set { SetValue (IsAnyDataGridVisibleProperty, value); }
		}

		public static readonly DependencyProperty IsPostDataGridVisibleProperty =
			DependencyProperty.Register ("IsPostDataGridVisible", typeof (bool), typeof (HydroDataBaseView));

		public bool IsPostDataGridVisible
		{
			get { return (bool)GetValue (IsPostDataGridVisibleProperty); }
			set { SetValue (IsPostDataGridVisibleProperty, value); }
		}

		public static readonly DependencyProperty IsRiverDataTableChangedProperty =
			DependencyProperty.Register ("IsRiverDataTableChanged", typeof (bool), typeof (HydroDataBaseView));

		public bool IsRiverDataTableChanged
		{
			get { return (bool)GetValue (IsRiverDataTableChangedProperty); }
			set { SetValue (IsRiverDataTableChangedProperty, value); }
		}

		public static readonly DependencyProperty IsRiverDataGridFocusedProperty =
			DependencyProperty.Register ("IsRiverDataGridFocused", typeof (bool), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata (false, OnIsRiverDataGridFocusedPropertyChanged));

		/// <summary>
		/// Focus is moved only when the flag becomes true, the grid exists and the rivers grid is
		/// visible; any exception inside is swallowed by the empty catch.
		/// </summary>
		public static void OnIsRiverDataGridFocusedPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try {
				if (e.NewValue != null) {
					bool TmpValue = (bool)e.NewValue;
					HydroDataBaseView HDBase = (HydroDataBaseView)obj;
					if (TmpValue == true && HDBase != null && HDBase.dgRivers != null) {
						if (HDBase.IsRiverDataGridVisible) {
							HDBase.dgRivers.Focus ();
						}
					}
				}
			} catch {
			}
		}

		public static readonly DependencyProperty IsPostDataGridFocusedProperty =
			DependencyProperty.Register ("IsPostDataGridFocused", typeof (bool), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata (false, OnIsPostDataGridFocusedPropertyChanged));

		/// <summary>
		/// Same pattern for posts: the focus request is acted on only while the posts grid is the
		/// visible one.
		/// </summary>
		public static void OnIsPostDataGridFocusedPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try {
				if (e.NewValue != null) {
					bool TmpValue = (bool)e.NewValue;
					HydroDataBaseView HDBase = (HydroDataBaseView)obj;
					if (TmpValue == true && HDBase != null && HDBase.dgPosts != null) {
						if (HDBase.IsPostDataGridVisible) {
							HDBase.dgPosts.Focus ();
						}
					}
				}
			} catch {
			}
		}

		public static readonly DependencyProperty IsObservedDataGridFocusedProperty =
			DependencyProperty.Register ("IsObservedDataGridFocused", typeof (bool), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata (false, OnIsObservedDataGridFocusedPropertyChanged));

		/// <summary>
		/// Same pattern for observed data, and any exception is swallowed in the same way.
		/// </summary>
		public static void OnIsObservedDataGridFocusedPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try {
				if (e.NewValue != null) {
					bool TmpValue = (bool)e.NewValue;
					HydroDataBaseView HDBase = (HydroDataBaseView)obj;
					if (TmpValue == true && HDBase != null && HDBase.dgObservedData != null) {
						if (HDBase.IsObservedDataGridVisible) {
							HDBase.dgObservedData.Focus ();
						}
					}
				}
			} catch {
			}
		}

		public static readonly DependencyProperty IsPostDataTableEditCancelledProperty =
			DependencyProperty.Register ("IsPostDataTableEditCancelled", typeof (bool), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata (false, OnIsPostDataTableEditCancelledPropertyChanged));

		/// <summary>
		/// A change to true commits the current edit in dgPosts; a change back to false does
		/// nothing.
		/// </summary>
		public static void OnIsPostDataTableEditCancelledPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null) {
				bool TmpValue = (bool)e.NewValue;
				HydroDataBaseView HDBase = (HydroDataBaseView)obj;
				if (HDBase != null) {
					if (TmpValue == true) {
						HDBase.dgPosts.CommitEdit ();
					}
				}
			}
		}

		public bool IsPostDataTableEditCancelled
		{
			get { return (bool)GetValue (IsPostDataTableEditCancelledProperty); }
			set { SetValue (IsPostDataTableEditCancelledProperty, value); }
		}

		public static readonly DependencyProperty IsPostDataTableChangedProperty =
			DependencyProperty.Register ("IsPostDataTableChanged", typeof (bool), typeof (HydroDataBaseView));

		public bool IsPostDataTableChanged
		{
			get { return (bool)GetValue (IsPostDataTableChangedProperty); }
			set { SetValue (IsPostDataTableChangedProperty, value); }
		}

		public static readonly DependencyProperty IsObservedDataTableChangedProperty =
			DependencyProperty.Register ("IsObservedDataTableChanged", typeof (bool), typeof (HydroDataBaseView));

		public bool IsObservedDataTableChanged
		{
			get { return (bool)GetValue (IsObservedDataTableChangedProperty); }
			set { SetValue (IsObservedDataTableChangedProperty, value); }
		}

		/// <summary>
		/// Registered without metadata, so the value defaults to the enum value 0, Rivers, until
		/// CheckUpActiveTab first assigns it.
		/// </summary>
		public static readonly DependencyProperty SelectedHydroDataBaseTabItemProperty =
			DependencyProperty.Register ("SelectedHydroDataBaseTabItem", typeof (enumHydroDatabaseTabItems), typeof (HydroDataBaseView));

		public enumHydroDatabaseTabItems SelectedHydroDataBaseTabItem
		{
			get { return (enumHydroDatabaseTabItems)GetValue (SelectedHydroDataBaseTabItemProperty); }
			set { SetValue (SelectedHydroDataBaseTabItemProperty, value); }
		}

		public static readonly DependencyProperty ActualSelectedRiverItemsProperty =
			DependencyProperty.Register ("ActualSelectedRiverItems", typeof (IList), typeof (HydroDataBaseView));

		public IList ActualSelectedRiverItems
		{
			get { return (IList)GetValue (ActualSelectedRiverItemsProperty); }
			set { SetValue (ActualSelectedRiverItemsProperty, value); }
		}

		/// <summary>
		/// The default of -1 means no selection. The callback changes the grid selection only when
		/// the grid's current source index differs, which stops the loop in which the selection
		/// handler writes this property and this callback writes the selection.
		/// </summary>
		public static readonly DependencyProperty ActualSelectedRiverIndexProperty =
			DependencyProperty.Register ("ActualSelectedRiverIndex", typeof (int), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata ((-1), OnActualSelectedRiverIndexPropertyChanged));

		public static void OnActualSelectedRiverIndexPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try {
				if (e.NewValue != null) {
					int TmpValue = (int)e.NewValue;
					HydroDataBaseView HDBase = (HydroDataBaseView)obj;
					if (HDBase != null && HDBase.dgRivers != null) {
						if (HDBase.IsRiverDataGridVisible) {
							// The comparison is made in source-collection positions on both sides,
							// so a sorted grid is compared correctly.
							if (GetSelectedSourceIndex (HDBase.dgRivers) != TmpValue) {
								SelectSourceIndex (HDBase.dgRivers, TmpValue);
							}
						}
					}
				}
			} catch {
			}
		}

		public int ActualSelectedRiverIndex
		{
			get { return (int)GetValue (ActualSelectedRiverIndexProperty); }
			set { SetValue (ActualSelectedRiverIndexProperty, value); }
		}

		/// <summary>
		/// Registered without metadata, so the count starts at 0, which lets ConstructRiverDataGrid
		/// build a grid even before the binding supplies a real count.
		/// </summary>
		public static readonly DependencyProperty ActualRiverCountProperty =
			DependencyProperty.Register ("ActualRiverCount", typeof (int), typeof (HydroDataBaseView));

		public int ActualRiverCount
		{
			get { return (int)GetValue (ActualRiverCountProperty); }
			set { SetValue (ActualRiverCountProperty, value); }
		}

		public static readonly DependencyProperty ActualSelectedPostItemsProperty =
			DependencyProperty.Register ("ActualSelectedPostItems", typeof (IList), typeof (HydroDataBaseView));

		public IList ActualSelectedPostItems
		{
			get { return (IList)GetValue (ActualSelectedPostItemsProperty); }
			set { SetValue (ActualSelectedPostItemsProperty, value); }
		}

		public static readonly DependencyProperty ActualSelectedPostIndexProperty =
			DependencyProperty.Register ("ActualSelectedPostIndex", typeof (int), typeof (HydroDataBaseView),
			                            new System.Windows.UIPropertyMetadata ((-1), OnActualSelectedPostIndexPropertyChanged));

		/// <summary>
		/// Keeps the posts grid selection in step with the view model, using the same difference
		/// check and the same swallowed exceptions as the river version.
		/// </summary>
		public static void OnActualSelectedPostIndexPropertyChanged (DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try {
				if (e.NewValue != null) {
					int TmpValue = (int)e.NewValue;
					HydroDataBaseView HDBase = (HydroDataBaseView)obj;
					if (HDBase != null && HDBase.dgPosts != null) {
						if (HDBase.IsPostDataGridVisible) {
							if (GetSelectedSourceIndex (HDBase.dgPosts) != TmpValue) {
								SelectSourceIndex (HDBase.dgPosts, TmpValue);
							}
						}
					}
				}
			} catch {
			}
		}

		public int ActualSelectedPostIndex
		{
			get { return (int)GetValue (ActualSelectedPostIndexProperty); }
			set { SetValue (ActualSelectedPostIndexProperty, value); }
		}

		/// <summary>
		/// Starts at 0, so the first call to ConstructPostDataGrid builds a grid even before the
		/// view model's count arrives.
		/// </summary>
		public static readonly DependencyProperty ActualPostCountProperty =
			DependencyProperty.Register ("ActualPostCount", typeof (int), typeof (HydroDataBaseView));

		public int ActualPostCount
		{
			get { return (int)GetValue (ActualPostCountProperty); }
			set { SetValue (ActualPostCountProperty, value); }
		}

		/// <summary>
		/// Registered without metadata, so the type index starts at 0, not -1; the two-way binding
		/// set up in the constructor then replaces it with the view model's value.
		/// </summary>
		public static readonly DependencyProperty ActualSelectedProlongedDataTypeIndexProperty =
			DependencyProperty.Register ("ActualSelectedProlongedDataTypeIndex", typeof (int), typeof (HydroDataBaseView));

		public int ActualSelectedProlongedDataTypeIndex
		{
			get { return (int)GetValue (ActualSelectedProlongedDataTypeIndexProperty); }
			set { SetValue (ActualSelectedProlongedDataTypeIndexProperty, value); }
		}

		public static readonly DependencyProperty RiverNameColumnMaxWidthProperty = DependencyProperty.Register ("RiverNameColumnMaxWidth", typeof (double), typeof (HydroDataBaseView));

		public double RiverNameColumnMaxWidth
		{
			get { return (double)GetValue (RiverNameColumnMaxWidthProperty); }
			set { SetValue (RiverNameColumnMaxWidthProperty, value); }
		}

		/// <summary>
		/// The width is 10 plus the ActualWidth of every column whose TextBlock header matches the
		/// RiverName or Code title; for example, 80 px for Code and 150 px for RiverName give 240.
		/// Columns measured as NaN add nothing.
		/// </summary>
		public void CheckUpRiverNameColumnMaxWidth ()
		{
			const double MIN_WIDTH = 10.0;
			double LocalNameColumnMaxWidth = MIN_WIDTH;
			// A layout pass is forced first, so the ActualWidth values read below reflect the
			// current content.
			dgRivers.UpdateLayout ();
			foreach (DataGridColumn TempCol in dgRivers.Columns) {
				if (TempCol.Header is TextBlock) {
					TextBlock TempHeader = (TextBlock)TempCol.Header;
					if (TempHeader.Text == Resource.Text (Resource.Key.DataGrid_Title_RiverName) ||
					    TempHeader.Text == Resource.Text (Resource.Key.DataGrid_Title_Code)) {
						if (!double.IsNaN (TempCol.ActualWidth)) {
							LocalNameColumnMaxWidth += TempCol.ActualWidth;
						}
					}
				}
			}
			RiverNameColumnMaxWidth = LocalNameColumnMaxWidth;
		}

		public static readonly DependencyProperty PostNameColumnMaxWidthProperty = DependencyProperty.Register ("PostNameColumnMaxWidth", typeof (double), typeof (HydroDataBaseView));

		public double PostNameColumnMaxWidth
		{
			get { return (double)GetValue (PostNameColumnMaxWidthProperty); }
			set { SetValue (PostNameColumnMaxWidthProperty, value); }
		}

		/// <summary>
		/// Same sum for posts, using the PostName and PostCode header titles, starting from a base
		/// of 10.
		/// </summary>
		public void CheckUpPostNameColumnMaxWidth ()
		{
			const double MIN_WIDTH = 10.0;
			double LocalNameColumnMaxWidth = MIN_WIDTH;
			dgPosts.UpdateLayout ();
			foreach (DataGridColumn TempCol in dgPosts.Columns) {
				if (TempCol.Header is TextBlock) {
					TextBlock TempHeader = (TextBlock)TempCol.Header;
					if (TempHeader.Text == Resource.Text (Resource.Key.DataGrid_Title_PostName) ||
					    TempHeader.Text == Resource.Text (Resource.Key.DataGrid_Title_PostCode)) {
						LocalNameColumnMaxWidth += TempCol.ActualWidth;
					}
				}
			}
			PostNameColumnMaxWidth = LocalNameColumnMaxWidth;
		}

		/// <summary>
		/// Проверка виды данных, предложенного в SelectedProlongedDataTypeIndex
		/// </summary>
		private void CheckSelectedProlongedDataTypeIndexAccordance ()
		{
			// With no type selected, the user's last choice from the dialog comes back if
			// ContextHelper still allows it; otherwise the selection stays empty.
			if (ActualSelectedProlongedDataTypeIndex < 0) {
				if (LastUserSelectedProlongedDataTypeIndex >= 0 &&
					ContextHelper.GetFlag (LastUserSelectedProlongedDataTypeIndex)) {
					ActualSelectedProlongedDataTypeIndex = LastUserSelectedProlongedDataTypeIndex;
				}
			} else {
				// The current type is no longer allowed for this post: fall back to the last user
				// choice if that is allowed, or else clear the selection to -1. For example,
				// current 3 not allowed and last 1 allowed gives 1.
				if (ContextHelper.GetFlag (ActualSelectedProlongedDataTypeIndex) == false) {
					if (LastUserSelectedProlongedDataTypeIndex >= 0) {
						if (ContextHelper.GetFlag (LastUserSelectedProlongedDataTypeIndex)) {
							ActualSelectedProlongedDataTypeIndex = LastUserSelectedProlongedDataTypeIndex;
						} else {
							ActualSelectedProlongedDataTypeIndex = -1;
						}
					} else {
						ActualSelectedProlongedDataTypeIndex = -1;
					}
				} else {
					// The current type is allowed: it is set to -1 and back, because a dependency
					// property does not report a change when set to the value it already holds,
					// and this forces a change to be sent to the view model through the two-way
					// binding.
					int TmpIndex = ActualSelectedProlongedDataTypeIndex;
					ActualSelectedProlongedDataTypeIndex = -1;
					ActualSelectedProlongedDataTypeIndex = TmpIndex;
				}
			}
		}
		#endregion


		#region "Fields Definitions"
		#region "UI Elements"
		/// <summary>
		/// Column positions inside the observed and prolonged layout grids; the Construct and
		/// Resize methods cast these values to place and measure elements.
		/// </summary>
		private enum enumHydroDatabaseTabItemDataColumns { 
			Buttons = 0,
			DataGrid = 1,
			Empty = 2,
			Post = 3
		}

		/// <summary>
		/// The values 0 to 3 must follow the order in which the tabs are added to tbHydroDatabase;
		/// None (-1) matches SelectedIndex when no tab is selected.
		/// </summary>
		public enum enumHydroDatabaseTabItems { 
			Rivers = 0,
			Posts = 1,
			ObservedData = 2,
			ProlongedData = 3,
			None = -1
		}

		#region "Columns Definitions"
		// Минимальная ширина колонки
		private const double MIN_COLUMN_WIDTH = 50.0;
		// Минимальная ширина колонки месяца
		private const double MIN_MONTH_COLUMN_WIDTH = 60.0;
		// Минимальная ширина колонки даты
		private const double MIN_DATE_COLUMN_WIDTH = 65.0;

		/// <summary>
		/// The getter returns a new column list on each call. Column order fixes the indexes used
		/// by the river Collapse and Expand lists, and CheckUpRiverNameColumnMaxWidth finds its
		/// columns by header text, not by position.
		/// </summary>
		private List <DataGridColumn> RiverDataTableColumns
		{
			get {
				return new List <DataGridColumn> () {
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.CheckBox, Resource.Text (Resource.Key.DataGrid_Title_Selected),
					                                     "Selected", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_ChildrenPostCount),
					                                     "ChildrenPostCount", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_ChildrenRiverCount),
					                                     "ChildrenRiverCount", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Code),
					                                     "Code", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_RiverName),
					                                     "RiverName", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Type),
					                                     "Type", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_AreaTotal),
					                                     "AreaTotal", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LengthTotal),
					                                     "LengthTotal", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_OwnerCode),
					                                     "OwnerCode", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_MouthDistance),
					                                     "MouthDistance", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_ParentRiverCount),
					                                     "ParentRiverCount", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_ParentRiverLength),
					                                     "ParentRiverLength", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LakeCount),
					                                     "LakeCount", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LakeArea),
					                                     "LakeArea", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Every post column starts at Auto width, unlike the rivers columns, which mix
		/// SizeToHeader and SizeToCells.
		/// </summary>
		private List <DataGridColumn> PostDataTableColumns
		{
			get {
				return new List <DataGridColumn> () {
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.CheckBox, Resource.Text (Resource.Key.DataGrid_Title_Selected),
					                                     "Selected", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_PostCode),
					                                     "Code", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_PostName),
					                                     "PostName", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_RiverOwnerCode),
					                                     "OwnerCode", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_OpenDate),
					                                     "OpenDate", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_CloseDate),
					                                     "CloseDate", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_ObservedDataRecordCount),
					                                     "ObservedDataRecordCount", DataGridLength.Auto, MIN_COLUMN_WIDTH, true),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_NullHeight),
					                                     "NullHeight", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_MouthDistanceToPost),
					                                     "MouthDistance", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_SourceDistanceToPost),
					                                     "SourceDistance", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_DrainageArea),
					                                     "DrainageArea", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_AverageWatershedHeight),
					                                     "AverageWatershedHeight", DataGridLength.Auto, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_AverageWatershedSlope),
					                                     "AverageWatershedSlope", DataGridLength.Auto, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Four columns: Year, the selected value under the caption given in ValueHeader, then the
		/// absolute and percent error columns.
		/// </summary>
		private List <DataGridColumn> ProlongedDataTableColumns (string ValueHeader)
		{
			return new List <DataGridColumn> {
				//----------------------------------------
				DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
				                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH, true),
				DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, ValueHeader,
				                                     "ProlongedValue", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true),
				DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Error),
				                                     "ErrorAbs", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true),
				DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_ErrorPercent),
				                                     "ErrorPercent", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH, true)
				//----------------------------------------
			};
		}

		/// <summary>
		/// Column set for radio index 0. Every column path ending in _Note here is one that
		/// OnObservedDataBeginningEdit handles through the note dialog.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_QYear
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QYearAverage),
					                                     "QYearAverage", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Note),
					                                     "QYearAverage_Note", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMomentYearMax),
					                                     "QMomentYearMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Note),
					                                     "QMomentYearMax_Note", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMomentYearMin),
					                                     "QMomentYearMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Date),
					                                     "QMomentYearMin_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Note),
					                                     "QMomentYearMin_Note", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 1: the Year followed by twelve monthly columns, all using the wider
		/// month minimum width.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_QMonth
		{
			get {
				return new List <DataGridColumn>() {
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_01),
					                                     "QMonth_01", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_02),
					                                     "QMonth_02", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_03),
					                                     "QMonth_03", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_04),
					                                     "QMonth_04", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_05),
					                                     "QMonth_05", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_06),
					                                     "QMonth_06", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_07),
					                                     "QMonth_07", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_08),
					                                     "QMonth_08", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_09),
					                                     "QMonth_09", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_10),
					                                     "QMonth_10", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_11),
					                                     "QMonth_11", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonth_12),
					                                     "QMonth_12", DataGridLength.SizeToCells, MIN_MONTH_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 3. The duration column is a template column that also receives
		/// foreground and tooltip property paths.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_QSpringFloodMax
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QSpringFloodMomentMax),
					                                     "QSpringFloodMomentMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Date),
					                                     "QSpringFloodMomentMax_Date", DataGridLength.SizeToCells, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QSpringFloodMaxAveragePerDay),
					                                     "QSpringFloodMaxAveragePerDay", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Date),
					                                     "QSpringFloodMaxAveragePerDay_Date", DataGridLength.SizeToCells, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_SpringFloodRunoffDepth),
					                                     "SpringFloodRunoffDepth", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_SpringFloodStart_Date),
					                                     "SpringFloodStart_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_SpringFloodEnd_Date),
					                                     "SpringFloodEnd_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text (Resource.Key.DataGrid_Title_SpringFloodDuration),
					                                     "SpringFloodDuration", "CellColorSpringFloodDurationForeground", string.Empty,
					                                     "CellColorSpringFloodDurationTooltip", string.Empty,
					                                     DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 4. QRainFlood_Before_Date can only be edited when QRainFlood_Before
		/// has a value, which OnObservedDataBeginningEdit enforces.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_QRainFloodMax
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QRainFloodMomentMax),
					                                     "QRainFloodMomentMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Date),
					                                     "QRainFloodMomentMax_Date", DataGridLength.SizeToCells, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QRainFloodMaxAveragePerDay),
					                                     "QRainFloodMaxAveragePerDay", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_RainFloodRunoffDepth),
					                                     "RainFloodRunoffDepth", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_RainFloodRunoffDepthBefore),
					                                     "RainFloodRunoffDepth_Before", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QRainFloodBefore),
					                                     "QRainFlood_Before", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QRainFloodBefore_Date),
					                                     "QRainFlood_Before_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QRainFlood_End_Date),
					                                     "QRainFlood_End_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text (Resource.Key.DataGrid_Title_RainFloodRaiseDuration),
					                                     "RainFloodRaiseDuration", "CellColorRainFloodDurationForeground", string.Empty,
					                                     "CellColorRainFloodDurationTooltip", string.Empty,
					                                     DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text (Resource.Key.DataGrid_Title_RainFloodFadingDuration),
					                                     "RainFloodFadingDuration", "CellColorRainFloodDurationForeground", string.Empty,
					                                     "CellColorRainFloodDurationTooltip", string.Empty,
					                                     DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 2. Its three DateMonthOnly columns are parsed as a month plus the
		/// row's Year in OnObservedDataCellEditEnding.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_QMinFullForm
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMomentSummerMin),
					                                     "QMomentSummerMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Date),
					                                     "QMomentSummerMin_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonthSummerMinAverage),
					                                     "QMonthSummerMinAverage", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_DateMonthOnly),
					                                     "QMonthSummerMinAverage_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Q30DaysSummerMin),
					                                     "Q30DaysSummerMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMomentWinterMin),
					                                     "QMomentWinterMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Date),
					                                     "QMomentWinterMin_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonthWinterMinAverage),
					                                     "QMonthWinterMinAverage", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_DateMonthOnly),
					                                     "QMonthWinterMinAverage_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Q30DaysWinterMin),
					                                     "Q30DaysWinterMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMomentYearMin),
					                                     "QMomentYearMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Date),
					                                     "QMomentYearMin_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Note),
					                                     "QMomentYearMin_Note", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QMonthYearMinAverage),
					                                     "QMonthYearMinAverage", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_DateMonthOnly),
					                                     "QMonthYearMinAverage_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Note),
					                                     "QMonthYearMinAverage_Note", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Q30DaysYearMin),
					                                     "Q30DaysYearMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Note),
					                                     "Q30DaysYearMin_Note", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 5. QDaysCount is never typed into; editing it opens the daily-flow
		/// dialog.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_QDays
		{
			get {
				return new List <DataGridColumn> () {
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QDaysCount),
					                                     "QDaysCount", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 6: spring flood and rain flood dates together with their template
		/// duration columns.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_FloodAndRain
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_SpringFloodStart_Date),
					                                     "SpringFloodStart_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_SpringFloodEnd_Date),
					                                     "SpringFloodEnd_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text (Resource.Key.DataGrid_Title_SpringFloodDuration),
					                                     "SpringFloodDuration", "CellColorSpringFloodDurationForeground", string.Empty,
					                                     "CellColorSpringFloodDurationTooltip", string.Empty,
					                                     DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QRainFloodBefore_Date),
					                                     "QRainFlood_Before_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_QRainFlood_End_Date),
					                                     "QRainFlood_End_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text (Resource.Key.DataGrid_Title_RainFloodRaiseDuration),
					                                     "RainFloodRaiseDuration", "CellColorRainFloodDurationForeground", string.Empty,
					                                     "CellColorRainFloodDurationTooltip", string.Empty,
					                                     DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Template, Resource.Text (Resource.Key.DataGrid_Title_RainFloodFadingDuration),
					                                     "RainFloodFadingDuration", "CellColorRainFloodDurationForeground", string.Empty,
					                                     "CellColorRainFloodDurationTooltip", string.Empty,
					                                     DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 7. LevelYearMax_Date and LevelYearMax_Note both require
		/// LevelYearMax to hold a value before they can be edited.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_LevelsYear
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelYearAverage),
					                                     "LevelYearAverage", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelYearMin),
					                                     "LevelYearMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelYearMax),
					                                     "LevelYearMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelYearMax_Date),
					                                     "LevelYearMax_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Note),
					                                     "LevelYearMax_Note", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 8. Only LevelSpringIceDriftMax_Date among these columns is checked
		/// in BeginningEdit for an empty paired value.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_LevelsIce
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelSpringIceDriftMax),
					                                     "LevelSpringIceDriftMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelSpringIceDriftMax_Date),
					                                     "LevelSpringIceDriftMax_Date", DataGridLength.SizeToHeader, MIN_DATE_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelSpringIceDriftMin),
					                                     "LevelSpringIceDriftMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelOpenWaterMax),
					                                     "LevelOpenWaterMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelOpenWaterMin),
					                                     "LevelOpenWaterMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelIceHigh),
					                                     "LevelIceHigh", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelIceLow),
					                                     "LevelIceLow", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelGlaciationMax),
					                                     "LevelGlaciationMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelGlaciationMin),
					                                     "LevelGlaciationMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelAutumnIceDriftMax),
					                                     "LevelAutumnIceDriftMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_LevelAutumnIceDriftMin),
					                                     "LevelAutumnIceDriftMin", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_IceThicknessMax),
					                                     "IceThicknessMax", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}

		/// <summary>
		/// Column set for index 9: Year, five UserValue columns and three UserString columns.
		/// </summary>
		private List <DataGridColumn> ObservedDataTableColumns_Custom
		{
			get {
				return new List <DataGridColumn> () { 
					//----------------------------------------
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_Year),
					                                     "Year", DataGridLength.SizeToCells, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserValue_1),
					                                     "UserValue1", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserValue_2),
					                                     "UserValue2", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserValue_3),
					                                     "UserValue3", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserValue_4),
					                                     "UserValue4", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserValue_5),
					                                     "UserValue5", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserString_1),
					                                     "UserString1", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserString_2),
					                                     "UserString2", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH),
					DataGridColumnConstructor.GetColumn (DataGridColumnConstructor.DataGridColumnType.Text, Resource.Text (Resource.Key.DataGrid_Title_UserString_3),
					                                     "UserString3", DataGridLength.SizeToHeader, MIN_COLUMN_WIDTH)
					//----------------------------------------
				};
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Assigned in the constructor before any dialog or accordance check can use it.
		/// </summary>
		private HydroDataBaseDataContext ContextHelper;

		/// <summary>
		/// Each flag is set true only when the matching Construct method has placed a grid in its
		/// tab; CheckUpActiveTab reads these flags to decide visibility.
		/// </summary>
		private bool IsRiverDataGridFilled = false;
		private bool IsPostDataGridFilled = false;
		private bool IsObservedDataGridFilled = false;
		private bool IsProlongedDataGridFilled = false;

		/// <summary>
		/// Re-entrancy guards: the first for the mirrored combobox selection, the other two shared
		/// by all BeginningEdit and all CellEditEnding handlers respectively.
		/// </summary>
		private bool bPostSelectionChanging = false;
		private bool DataGridBeginningEditProcessing = false;
		private bool DataGridCellEditEndingProcessing = false;

		/// <summary>
		/// The last type picked in the prolonged dialog, -1 until the user picks one; it is
		/// restored after post changes whenever it is allowed.
		/// </summary>
		private int LastUserSelectedProlongedDataTypeIndex = -1;

		// Максимальные ширины столбцов DataGrid'ов при сровачивании
		private List <double> lstRiversColumnMaxWidth = new List <double> ();
		/// <summary>
		/// Each list holds one width per column of its current grid, is rebuilt by that grid's
		/// Construct method, and is grown by Collapse.
		/// </summary>
		private List <double> lstPostsColumnMaxWidth = new List <double> ();
		private List <double> lstProlongedDataColumnMaxWidth = new List <double> ();
		private List <double> lstObservedDataColumnMaxWidth = new List <double> ();

		private GroupBox gbObservedDataPostSelector = new GroupBox ();
		private ComboBox cbObservedDataPostSelector = new ComboBox ();
		private ConfiguredGrid gridObservedDataSelector = new ConfiguredGrid (1, 2);
		private GroupBox gbProlongedDataType = new GroupBox ();
		private TextBlock tbSelectedProlongedDataTypeName = new TextBlock ();
		/// <summary>
		/// The button that opens the prolonged data type dialog; its IsEnabled follows
		/// ProlongedDataTypeFlag_All.
		/// </summary>
		private SomeButton btnSelectProlongedDataType = new SomeButton (Common.Resource.Text (Common.Resource.Key.Button_Select), Resource.Text (Resource.Key.Button_Select_ToolTipActive));
		/// <summary>
		/// Read only once, in the constructor, to set the initial caption of the prolonged data
		/// type.
		/// </summary>
		private int intProlongedDataTypeSelectedIndex = -1;

		private GroupBox gbProlongedDataPostSelector = new GroupBox ();
		private ComboBox cbProlongedDataPostSelector = new ComboBox ();
		private ConfiguredGrid gridProlongedDataSelector = new ConfiguredGrid (1, 3);

		/// <summary>
		/// A placeholder with no captions; the constructor replaces it with the real ten-option
		/// radio group before it is used.
		/// </summary>
		private FramedRadioButton frbObservedDataType = new FramedRadioButton (string.Empty, new string[] { }, -1, string.Empty, false);

		/// <summary>
		/// Each panel is created with exactly the number of slots that the constructor fills for
		/// its tab: nine, seven, five and six.
		/// </summary>
		private VerticalPanel vpRiverButtons = new VerticalPanel (9);
		private VerticalPanel vpPostButtons = new VerticalPanel (7);
		private VerticalPanel vpProlongedDataButtons = new VerticalPanel (5);
		private VerticalPanel vpObservedDataButtons = new VerticalPanel (6);

		/// <summary>
		/// Layout grids for the four tabs; the rivers and posts grids are configured with three
		/// columns, the observed and prolonged grids with four.
		/// </summary>
		private ConfiguredGrid gridRivers = new ConfiguredGrid (3, 1);
		private ConfiguredGrid gridPosts = new ConfiguredGrid (3, 1);
		private ConfiguredGrid gridProlongedData = new ConfiguredGrid (4, 1);
		private ConfiguredGrid gridObservedData = new ConfiguredGrid (4, 1);

		// Таблицы
		private DataGrid dgRivers = new DataGrid ();
		/// <summary>
		/// Initialized with empty grids, so the first Construct call finds nothing to remove and
		/// the focus and selection callbacks never see null.
		/// </summary>
		private DataGrid dgPosts = new DataGrid ();
		private DataGrid dgObservedData = new DataGrid ();
		private DataGrid dgProlongedData = new DataGrid ();

		// TabControl со многими закладками
		private TabControl tbHydroDatabase = new TabControl ();
		/// <summary>
		/// Each tab has its own icon instances, because one WPF element can sit in only one panel,
		/// even where the command behind the icon is shared across tabs.
		/// </summary>
		private IconButton iconToleranceRivers = new IconButton (Resource.Picture (Resource.Key.Icon_Tolerance), Resource.Text (Resource.Key.Icon_Tolerance_ToolTip));
		private IconButton iconCollapseRivers = new IconButton (Resource.Picture (Resource.Key.Icon_Collapse), Resource.Text (Resource.Key.Icon_Collapse_ToolTip));
		private IconButton iconExpandRivers = new IconButton (Resource.Picture (Resource.Key.Icon_Expand), Resource.Text (Resource.Key.Icon_Expand_ToolTip));
		private IconButton iconAddRecordRivers = new IconButton (Resource.Picture (Resource.Key.Icon_AddRecord), Resource.Text (Resource.Key.Icon_AddRecord_ToolTip));
		private IconButton iconEraseRivers = new IconButton (Resource.Picture (Resource.Key.Icon_Erase), Resource.Text (Resource.Key.Icon_Erase_ToolTip));
		private IconButton iconShowLinkRivers = new IconButton (Resource.Picture (Resource.Key.Icon_Link), Resource.Text (Resource.Key.Icon_Link_ToolTip));
		private IconButton iconPropertiesRivers = new IconButton (Resource.Picture (Resource.Key.Icon_Properties), Resource.Text (Resource.Key.Icon_Properties_ToolTip));
		private IconButton iconTolerancePosts = new IconButton (Resource.Picture (Resource.Key.Icon_Tolerance), Resource.Text (Resource.Key.Icon_Tolerance_ToolTip));
		private IconButton iconCollapsePosts = new IconButton (Resource.Picture (Resource.Key.Icon_Collapse), Resource.Text (Resource.Key.Icon_Collapse_ToolTip));
		private IconButton iconExpandPosts = new IconButton (Resource.Picture (Resource.Key.Icon_Expand), Resource.Text (Resource.Key.Icon_Expand_ToolTip));
		private IconButton iconAddPost = new IconButton (Resource.Picture (Resource.Key.Icon_AddRecord), Resource.Text (Resource.Key.Icon_AddRecord_ToolTip));
		private IconButton iconErasePosts = new IconButton (Resource.Picture (Resource.Key.Icon_Erase), Resource.Text (Resource.Key.Icon_Erase_ToolTip));
		private IconButton iconPostProperties = new IconButton (Resource.Picture (Resource.Key.Icon_Properties), Resource.Text (Resource.Key.Icon_Properties_ToolTip));
		private IconButton iconToleranceObserved = new IconButton (Resource.Picture (Resource.Key.Icon_Tolerance), Resource.Text (Resource.Key.Icon_Tolerance_ToolTip));
		private IconButton iconCollapseObserved = new IconButton (Resource.Picture (Resource.Key.Icon_Collapse), Resource.Text (Resource.Key.Icon_Collapse_ToolTip));
		private IconButton iconExpandObserved = new IconButton (Resource.Picture (Resource.Key.Icon_Expand), Resource.Text (Resource.Key.Icon_Expand_ToolTip));
		private IconButton iconAddObserved = new IconButton (Resource.Picture (Resource.Key.Icon_AddRecord), Resource.Text (Resource.Key.Icon_AddRecord_ToolTip));
		private IconButton iconEraseObserved = new IconButton (Resource.Picture (Resource.Key.Icon_Erase), Resource.Text (Resource.Key.Icon_Erase_ToolTip));
		private IconButton iconToleranceProlonged = new IconButton (Resource.Picture (Resource.Key.Icon_Tolerance), Resource.Text (Resource.Key.Icon_Tolerance_ToolTip));
		private IconButton iconCollapseProlonged = new IconButton (Resource.Picture (Resource.Key.Icon_Collapse), Resource.Text (Resource.Key.Icon_Collapse_ToolTip));
		private IconButton iconExpandProlonged = new IconButton (Resource.Picture (Resource.Key.Icon_Expand), Resource.Text (Resource.Key.Icon_Expand_ToolTip));
		private IconButton iconDeleteProlonged = new IconButton (Resource.Picture (Resource.Key.Icon_Delete), Resource.Text (Resource.Key.Icon_Delete_ToolTip));

		/// <summary>
		/// A static flag, so once any instance finishes its constructor, SetDataTolerance rebuilds
		/// grids in every instance created later.
		/// </summary>
		private static bool _isConstructed = false;
		#endregion
	}
}
