using Zenravo.Common.UIControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenravo.HydroMaster.WPF.Views {
	/// <summary>Диалоговый элемент выбора обобщённой реки из списка. Дополнительная возможность - указать на собственную обобщённую реку</summary>
	internal class Dialog_SelectOwnerRiver : WindowDLG {
		#region <Поля>

		/// <summary>Коды рек, где в качестве первого кода всегда вносится пустой код для случая, когда нет собственной реки</summary>
		private List<string> Codes = new List<string>();

		/// <summary>Выпадающий список, сформированный по списку рек</summary>
		private ComboBox cbOwnerRivers;

		/// <summary>Реки на отображение в списке</summary>
		private List<string> OwnerRiverList = new List<string>();

		/// <summary>Кнопка подтверждения</summary>
		private SomeButton btnOK = new SomeButton(DialogCloseResult.OK);

		/// <summary>Индекс текущей реки в списке OwnerRiverList. Если текущая река выбрана, то кнопка подтверждения неактивна</summary>
		private int CurrentRiverIndex = -1;

		#endregion

		/// <summary>Конструктор формы</summary>
		/// <param name="CommonRiverList">Список обобщённых рек</param>
		/// <param name="SelectedRiverCode">Код обобщённой реки, которая выбрана в данный момент (задаётся заранее)</param>
		/// <param name="CurrentRiverCode">Код собственной обобщённой реки</param>
		/// <param name="MinWidth">Желаемая минимальная ширина выпадающего списка</param>
		public Dialog_SelectOwnerRiver(List<River> CommonRiverList, string SelectedRiverCode, string CurrentRiverCode, double MinWidth) {
			// Codes and OwnerRiverList are filled in step, so a combo box position is also an
			// index into Codes. Position 0 is always the "no owner" entry with an empty code.
			Title = Resource.Text(Resource.Key.Dialog_SelectOwnerRiver_Title);
			Codes.Add(string.Empty);
			OwnerRiverList.Add(Resource.Text(Resource.Key.Dialog_SelectOwnerRiver_NoOwner));
			int i = 1;
			int index = -1;
			// This sorts the caller's list in place, so the caller sees the new order afterwards.
			CommonRiverList.Sort();
			foreach (River item in CommonRiverList) {
				// Only 9-character codes are listed, and a repeated code is skipped. This keeps
				// each code at a single position.
				if ((item.Code.Length == 9) && (Codes.Contains(item.Code) == false)) {
					Codes.Add(item.Code);
					// If no listed river has SelectedRiverCode, index stays -1. An empty
					// SelectedRiverCode also leaves it at -1, because only 9-character codes are
					// compared. Nothing is then selected and OK starts disabled.
					if (item.Code == SelectedRiverCode) index = i;
					// CurrentRiverIndex stays -1 when the current river is not in the list, so it
					// can never block a real selection.
					if (item.Code == CurrentRiverCode) CurrentRiverIndex = i;
					OwnerRiverList.Add(item.Code + " | " + item.Name);
					i++;
				}
			}
			cbOwnerRivers = new ComboBox();
			cbOwnerRivers.MinWidth = MinWidth;
			foreach (string item in OwnerRiverList) {
				cbOwnerRivers.Items.Add(item);
			}
			cbOwnerRivers.SelectedIndex = index;
			// OK stays disabled while nothing is selected or while the current river is picked. A
			// river cannot be chosen as its own owner.
			if (index < 0) {
				btnOK.IsEnabled = false;
			} else if (index == CurrentRiverIndex) {
				btnOK.IsEnabled = false;
			} else btnOK.IsEnabled = true;
			// The handler is subscribed after SelectedIndex is set, so the initial selection does
			// not raise it. The button state is set by hand just above.
			cbOwnerRivers.SelectionChanged += OnOwnerRiversSelectionChanged;
			GroupBox gb = new GroupBox();
			gb.Header = Resource.Text(Resource.Key.Dialog_SelectOwnerRiver_Header);
			gb.Content = cbOwnerRivers;
			SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel);
			btnOK.Click += new RoutedEventHandler(btnOKOnClick);
			btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);
			HorizontalPanel hp = new HorizontalPanel(2);
			hp.Fill(btnOK, 0);
			hp.Fill(btnCancel, 1);
			VerticalPanel vp = new VerticalPanel(2);
			vp.Fill(gb, 0);
			vp.Fill(hp, 1);
			Content = vp;
		}
		#region <Обработчики событий>

		/// <summary>Обработчик нажатия на кнопку ОК</summary>
		/// <param name="sender">Источник сообщения</param>
		/// <param name="args">Параметры сообщения</param>
		private void btnOKOnClick(object sender, RoutedEventArgs args) {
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

		/// <summary>Обработчик выбора реки в списке</summary>
		/// <param name="sender">Источник сообщения</param>
		/// <param name="args">Параметры сообщения</param>
		private void OnOwnerRiversSelectionChanged(object sender, RoutedEventArgs args) {
			// These are the same rules used in the constructor for the initial selection.
			if (cbOwnerRivers.SelectedIndex < 0) { btnOK.IsEnabled = false; return; }
			if (cbOwnerRivers.SelectedIndex == CurrentRiverIndex) { btnOK.IsEnabled = false; return; }
			btnOK.IsEnabled = true;
		}

		#endregion

		/// <summary>Возвращает код выбранной реки</summary>
		public string GetSelectedRiverCode {
			get {
				string selectedCode = string.Empty;
				// The range check returns an empty code when nothing is selected. Choosing "no
				// owner" at position 0 also gives an empty code.
				if ((cbOwnerRivers.SelectedIndex >= 0) && (cbOwnerRivers.SelectedIndex < Codes.Count)) {
					selectedCode = Codes[cbOwnerRivers.SelectedIndex];
				}
				return selectedCode;
			}
		}
	}
}
