/*
 * Builds a modal dialog where the user picks one hydro data type out of 50, numbered globally from
 * 0 and split across five tabs of 11, 12, 8, 14 and 5 radio buttons. Each tab owns its own
 * FramedRadioButton group, so the code keeps converting between a global type index and a local
 * index within a tab by subtracting the number of buttons on earlier tabs. An optional data
 * context enables or disables each type by its global index, and a preselected global index picks
 * the tab and the button. The OK button is enabled only while the visible tab has a checked
 * button, and the chosen global index is read back after the dialog closes.
 */
using Zenravo.Common.UIControls;
using Zenravo.HydroMaster.WPF.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Zenravo.HydroMaster.WPF.Views {
	/// <summary>Диалоговый элемент выбора типа приложенных данных</summary>
	internal class Dialog_SelectHydroDataType : WindowDLG {
		#region <Поля>

		/// <summary>Кнопка подтверждения</summary>
		private SomeButton btnOK = new SomeButton(DialogCloseResult.OK);

		/// <summary>Все кнопки выбора типа</summary>
		private FramedRadioButton[] frbDataType = new FramedRadioButton[5];

		/// <summary>Вкладки со всеми типами</summary>
		private TabControl tcProlongedDataType;

		/// <summary>Количество кнопок выбора типа на каждой вкладке, по порядку вкладок</summary>
		private readonly int[] ButtonCount = new int[] { 11, 12, 8, 14, 5 };

		#endregion

		/// <summary>Конструктор формы</summary>
		/// <param name="ContextHelper">Помощник существующих в таблице данных</param>
		/// <param name="SelectedButtonIndex">Выбранный индекс типа</param>
		public Dialog_SelectHydroDataType(HydroDataBaseDataContext ContextHelper, int SelectedButtonIndex) {
			Title = Resource.Text(Resource.Key.Dialog_SelectHydroDataType_Title);
			int firstHydroDataTypeIndex = 0;
			for (int prolongedIndex = 0; prolongedIndex < frbDataType.Length; prolongedIndex++) {
				// Each group receives the names for its own slice of the global numbering (tab 0
				// gets 0..10, tab 1 gets 11..22, and so on), and -1 leaves every button unchecked
				// at start.
				frbDataType[prolongedIndex] = new FramedRadioButton(string.Empty, HydroDataTypeName.GetGroupByIndex(firstHydroDataTypeIndex, ButtonCount[prolongedIndex]), -1, "TabItem" + prolongedIndex, false);
				// All five groups report clicks to the same handler, so the OK state follows a
				// radio choice on any tab.
				frbDataType[prolongedIndex].AnyRadioButtonClick += OnAnyRadioButtonClick;
				// Advances the running start to the next tab's first global index: 0, then 11, 23,
				// 31, 45.
				firstHydroDataTypeIndex += ButtonCount[prolongedIndex];
			}
			tcProlongedDataType = new TabControl();
			// 0. Qгод
			TabItem Tab0 = new TabItem();
			TextBlock Tab0Header = new TextBlock();
			Tab0Header.Text = Resource.Text(Resource.Key.Tab_Header_QYear);
			Tab0.Header = Tab0Header;
			HorizontalPanel hpQYears = new HorizontalPanel(2);
			// The panel sizes match the Fill calls that follow: 5 buttons plus a separator on the
			// left and 6 buttons plus a separator on the right, which covers all 11 buttons of tab
			// 0.
			VerticalPanel QYearsLeft = new VerticalPanel(6);
			QYearsLeft.VerticalAlignment = VerticalAlignment.Top;
			// Tab 0 has no earlier buttons, so its global and local indices coincide and no
			// subtraction is needed.
			QYearsLeft.Fill(frbDataType[0].GetRadioButton(0), 0);
			QYearsLeft.Fill(frbDataType[0].GetRadioButton(1), 1);
			QYearsLeft.Fill(new Separator(), 2);
			QYearsLeft.Fill(frbDataType[0].GetRadioButton(2), 3);
			QYearsLeft.Fill(frbDataType[0].GetRadioButton(3), 4);
			QYearsLeft.Fill(frbDataType[0].GetRadioButton(4), 5);
			VerticalPanel QYearsRight = new VerticalPanel(7);
			QYearsRight.VerticalAlignment = VerticalAlignment.Top;
			QYearsRight.Fill(frbDataType[0].GetRadioButton(5), 0);
			QYearsRight.Fill(frbDataType[0].GetRadioButton(6), 1);
			QYearsRight.Fill(frbDataType[0].GetRadioButton(7), 2);
			QYearsRight.Fill(new Separator(), 3);
			QYearsRight.Fill(frbDataType[0].GetRadioButton(8), 4);
			QYearsRight.Fill(frbDataType[0].GetRadioButton(9), 5);
			QYearsRight.Fill(frbDataType[0].GetRadioButton(10), 6);
			hpQYears.Fill(QYearsLeft, 0);
			hpQYears.Fill(QYearsRight, 1);
			Tab0.Content = hpQYears;
			// 1. Qмесяц
			TabItem Tab1 = new TabItem();
			TextBlock Tab1Header = new TextBlock();
			Tab1Header.Text = Resource.Text(Resource.Key.Tab_Header_QMonth);
			Tab1.Header = Tab1Header;
			HorizontalPanel hpQMonth = new HorizontalPanel(2);
			VerticalPanel QMonthLeft = new VerticalPanel(6);
			// Global indices are written out and reduced by the 11 buttons of tab 0, so global 11
			// maps to local 0 and global 22 to local 11, the last of this tab's 12 buttons.
			QMonthLeft.Fill(frbDataType[1].GetRadioButton(11 - GetPreviousButtonCount(1)), 0);
			QMonthLeft.Fill(frbDataType[1].GetRadioButton(12 - GetPreviousButtonCount(1)), 1);
			QMonthLeft.Fill(frbDataType[1].GetRadioButton(13 - GetPreviousButtonCount(1)), 2);
			QMonthLeft.Fill(frbDataType[1].GetRadioButton(14 - GetPreviousButtonCount(1)), 3);
			QMonthLeft.Fill(frbDataType[1].GetRadioButton(15 - GetPreviousButtonCount(1)), 4);
			QMonthLeft.Fill(frbDataType[1].GetRadioButton(16 - GetPreviousButtonCount(1)), 5);
			VerticalPanel QMonthRight = new VerticalPanel(6);
			QMonthRight.Fill(frbDataType[1].GetRadioButton(17 - GetPreviousButtonCount(1)), 0);
			QMonthRight.Fill(frbDataType[1].GetRadioButton(18 - GetPreviousButtonCount(1)), 1);
			QMonthRight.Fill(frbDataType[1].GetRadioButton(19 - GetPreviousButtonCount(1)), 2);
			QMonthRight.Fill(frbDataType[1].GetRadioButton(20 - GetPreviousButtonCount(1)), 3);
			QMonthRight.Fill(frbDataType[1].GetRadioButton(21 - GetPreviousButtonCount(1)), 4);
			QMonthRight.Fill(frbDataType[1].GetRadioButton(22 - GetPreviousButtonCount(1)), 5);
			hpQMonth.Fill(QMonthLeft, 0);
			hpQMonth.Fill(QMonthRight, 1);
			Tab1.Content = hpQMonth;
			// 2. Расход Паводок и половодий
			TabItem Tab2 = new TabItem();
			TextBlock Tab2Header = new TextBlock();
			Tab2Header.Text = Resource.Text(Resource.Key.Tab_Header_Flood);
			Tab2.Header = Tab2Header;
			VerticalPanel vpqFlood = new VerticalPanel(9);
			// The offset for tab 2 is 23 (11 + 12), so global 23..30 become local 0..7, with a
			// separator after the fifth button.
			vpqFlood.Fill(frbDataType[2].GetRadioButton(23 - GetPreviousButtonCount(2)), 0);
			vpqFlood.Fill(frbDataType[2].GetRadioButton(24 - GetPreviousButtonCount(2)), 1);
			vpqFlood.Fill(frbDataType[2].GetRadioButton(25 - GetPreviousButtonCount(2)), 2);
			vpqFlood.Fill(frbDataType[2].GetRadioButton(26 - GetPreviousButtonCount(2)), 3);
			vpqFlood.Fill(frbDataType[2].GetRadioButton(27 - GetPreviousButtonCount(2)), 4);
			vpqFlood.Fill(new Separator(), 5);
			vpqFlood.Fill(frbDataType[2].GetRadioButton(28 - GetPreviousButtonCount(2)), 6);
			vpqFlood.Fill(frbDataType[2].GetRadioButton(29 - GetPreviousButtonCount(2)), 7);
			vpqFlood.Fill(frbDataType[2].GetRadioButton(30 - GetPreviousButtonCount(2)), 8);
			Tab2.Content = vpqFlood;
			// 3. Уровень Параметры уровенного режима
			TabItem Tab3 = new TabItem();
			TextBlock Tab3Header = new TextBlock();
			Tab3Header.Text = Resource.Text(Resource.Key.Tab_Header_Levels);
			Tab3.Header = Tab3Header;
			HorizontalPanel hpZLevel = new HorizontalPanel(2);
			VerticalPanel ZLevelLeft = new VerticalPanel(8);
			ZLevelLeft.VerticalAlignment = VerticalAlignment.Top;
			// The offset is 31 here, so global 31..44 become local 0..13, split 7 and 7 across the
			// two columns.
			ZLevelLeft.Fill(frbDataType[3].GetRadioButton(31 - GetPreviousButtonCount(3)), 0);
			ZLevelLeft.Fill(frbDataType[3].GetRadioButton(32 - GetPreviousButtonCount(3)), 1);
			ZLevelLeft.Fill(frbDataType[3].GetRadioButton(33 - GetPreviousButtonCount(3)), 2);
			ZLevelLeft.Fill(new Separator(), 3);
			ZLevelLeft.Fill(frbDataType[3].GetRadioButton(34 - GetPreviousButtonCount(3)), 4);
			ZLevelLeft.Fill(frbDataType[3].GetRadioButton(35 - GetPreviousButtonCount(3)), 5);
			ZLevelLeft.Fill(frbDataType[3].GetRadioButton(36 - GetPreviousButtonCount(3)), 6);
			ZLevelLeft.Fill(frbDataType[3].GetRadioButton(37 - GetPreviousButtonCount(3)), 7);
			VerticalPanel ZLevelRight = new VerticalPanel(7);
			ZLevelRight.VerticalAlignment = VerticalAlignment.Top;
			ZLevelRight.Fill(frbDataType[3].GetRadioButton(38 - GetPreviousButtonCount(3)), 0);
			ZLevelRight.Fill(frbDataType[3].GetRadioButton(39 - GetPreviousButtonCount(3)), 1);
			ZLevelRight.Fill(frbDataType[3].GetRadioButton(40 - GetPreviousButtonCount(3)), 2);
			ZLevelRight.Fill(frbDataType[3].GetRadioButton(41 - GetPreviousButtonCount(3)), 3);
			ZLevelRight.Fill(frbDataType[3].GetRadioButton(42 - GetPreviousButtonCount(3)), 4);
			ZLevelRight.Fill(frbDataType[3].GetRadioButton(43 - GetPreviousButtonCount(3)), 5);
			ZLevelRight.Fill(frbDataType[3].GetRadioButton(44 - GetPreviousButtonCount(3)), 6);
			hpZLevel.Fill(ZLevelLeft, 0);
			hpZLevel.Fill(ZLevelRight, 1);
			Tab3.Content = hpZLevel;
			// 4. Пользовательские Id
			TabItem Tab4 = new TabItem();
			TextBlock Tab4Header = new TextBlock();
			Tab4Header.Text = Resource.Text(Resource.Key.Tab_Header_UserValue);
			Tab4.Header = Tab4Header;
			VerticalPanel IdPanel = new VerticalPanel(5);
			// The offset is 45, so global 45..49 become local 0..4, which ends the 50-type range.
			IdPanel.Fill(frbDataType[4].GetRadioButton(45 - GetPreviousButtonCount(4)), 0);
			IdPanel.Fill(frbDataType[4].GetRadioButton(46 - GetPreviousButtonCount(4)), 1);
			IdPanel.Fill(frbDataType[4].GetRadioButton(47 - GetPreviousButtonCount(4)), 2);
			IdPanel.Fill(frbDataType[4].GetRadioButton(48 - GetPreviousButtonCount(4)), 3);
			IdPanel.Fill(frbDataType[4].GetRadioButton(49 - GetPreviousButtonCount(4)), 4);
			Tab4.Content = IdPanel;
			// Конец типов. 
			#region <Расчёт существующих данных>
			if (ContextHelper != null) {
				int index = 0;
				// index walks the global numbering through all tabs in order, so GetFlag is asked
				// by global type index while Enable and Disable get the local one; for example,
				// global 25 on tab 2 becomes local 25 - 23 = 2.
				for (int i = 0; i < frbDataType.Length; i++) {
					for (int j = 0; j < frbDataType[i].RadioButtonCount; j++) {
						if (ContextHelper.GetFlag(index)) {
							frbDataType[i].Enable(index - GetPreviousButtonCount(i));
						} else {
							frbDataType[i].Disable(index - GetPreviousButtonCount(i));
						}
						index++;
					}
				}
			}
			#endregion
			// Tabs are added in the same order as frbDataType, so TabControl.SelectedIndex doubles
			// as the index into frbDataType.
			tcProlongedDataType.Items.Add(Tab0);
			tcProlongedDataType.Items.Add(Tab1);
			tcProlongedDataType.Items.Add(Tab2);
			tcProlongedDataType.Items.Add(Tab3);
			tcProlongedDataType.Items.Add(Tab4);
			tcProlongedDataType.Margin = new Thickness(3);
			tcProlongedDataType.SelectionChanged += OnSelectionChanged;
			// Cancel stays a local variable since its enabled state never changes.
			SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel);
			btnOK.Click += new RoutedEventHandler(btnOKOnClick);
			btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);
			HorizontalPanel hpButtons = new HorizontalPanel(2);
			hpButtons.Fill(btnOK, 0);
			hpButtons.Fill(btnCancel, 1);
			StackPanel sp = new StackPanel();
			sp.Children.Add(tcProlongedDataType);
			sp.Children.Add(hpButtons);
			// Clearing every group first leaves at most one tab holding a checked button once the
			// preselection is applied.
			for (int pi = 0; pi < frbDataType.Length; pi++) {
				frbDataType[pi].SetSelectedIndex(-1);
			}
			if (SelectedButtonIndex >= 0) {
				for (int pi = 0; pi < frbDataType.Length; pi++) {
					// Picks the first tab whose cumulative count exceeds the global index: for 25,
					// tab 0 ends at 11, tab 1 at 23 and tab 2 at 31, so tab 2 is chosen with local
					// index 2. An index of 50 or more matches no tab and nothing is preselected.
					if (SelectedButtonIndex < (frbDataType[pi].RadioButtonCount + GetPreviousButtonCount(pi))) {
						frbDataType[pi].SetSelectedIndex(SelectedButtonIndex - GetPreviousButtonCount(pi));
						tcProlongedDataType.SelectedIndex = pi;
						// Moving pi past the end stops the loop after the first matching tab.
						pi = frbDataType.Length;
					}
				}
			}
			// Sets the initial OK state, which stays disabled when nothing was preselected.
			CheckSelectedRadioButton();
			Content = sp;
		}

		/// <summary>Возвращает количество кнопок до указанной вкладки</summary>
		/// <param name="TabIndex">Порядковый номер вкладки. Начинается с 0</param>
		private int GetPreviousButtonCount(int TabIndex) {
			// Sums the counts of the tabs before TabIndex; for example, 3 gives 11 + 12 + 8 = 31.
			// An index outside 0..4 yields 0 rather than throwing.
			int count = 0;
			if ((TabIndex >= 0) && (TabIndex < ButtonCount.Length)) {
				for (int i = 0; i < TabIndex; i++) {
					count += ButtonCount[i];
				}
			}
			return count;
		}
		#region <Обработчики событий>

		/// <summary>Обработчик нажатия на кнопку ОК</summary>
		/// <param name="sender">Источник сообщения</param>
		/// <param name="args">Параметры сообщения</param>
		private void btnOKOnClick(object sender, RoutedEventArgs args) {
			// CloseResult carries the outcome through WindowDLG, while DialogResult is what
			// ShowDialog returns; WPF allows setting DialogResult only on a window opened with
			// ShowDialog.
			CloseResult = DialogCloseResult.OK;
			DialogResult = true;
			Close();
		}

		/// <summary>Обработчик нажатия на кнопку Cancel</summary>
		/// <param name="sender">Источник сообщения</param>
		/// <param name="args">Параметры сообщения</param>
		private void btnCancelOnClick(object sender, RoutedEventArgs args) {
			CloseResult = DialogCloseResult.Cancel;
			DialogResult = false;
			Close();
		}

		/// <summary>Проверяет выбор типа на текущей вкладке и устанавливает доступность кнопки подтверждения</summary>
		private void CheckSelectedRadioButton() {
			// Only the visible tab counts: a button checked on another tab does not enable OK,
			// which matches GetSelectedHydroDataTypeIndex, since it also reads only the current
			// tab.
			bool checkedFlag = false;
			int CurrentTabIndex = tcProlongedDataType.SelectedIndex;
			if ((CurrentTabIndex >= 0) && (CurrentTabIndex < frbDataType.Length)) {
				if (frbDataType[CurrentTabIndex].GetSelectedIndex >= 0) {
					checkedFlag = true;
				}
			}
			btnOK.IsEnabled = checkedFlag;
		}

		/// <summary>
		/// Switching from a tab with a choice to one without must disable OK again, so the state is
		/// recomputed on every tab change.
		/// </summary>
		private void OnSelectionChanged(object sender, SelectionChangedEventArgs args) {
			CheckSelectedRadioButton();
		}

		private void OnAnyRadioButtonClick(object sender, RoutedEventArgs args) {
			CheckSelectedRadioButton();
		}
		#endregion

		/// <summary>Возвращает индекс выбранного типа</summary>
		public int GetSelectedHydroDataTypeIndex {
			get {
				// Stays -1 when no tab is selected or the current tab has no checked button;
				// otherwise it is local plus offset, for example local 2 on tab 3 gives 2 + 31 =
				// 33.
				int index = -1;
				int CurrentTabIndex = tcProlongedDataType.SelectedIndex;
				if ((CurrentTabIndex >= 0) && (CurrentTabIndex < frbDataType.Length)) {
					int SelIndex = frbDataType[CurrentTabIndex].GetSelectedIndex;
					if (SelIndex >= 0) {
						index = SelIndex + GetPreviousButtonCount(CurrentTabIndex);
					}
				}
				return index;
			}
		}
	}
}
