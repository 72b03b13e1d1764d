using Zenravo.Common.UIControls;
using System.Windows;

namespace Zenravo.HydroMaster.WPF.Views {
	/// <summary>Диалоговый элемент выбора типа обобщённой реки</summary>
	internal class Dialog_SelectRiverType : WindowDLG {
		#region <Поля>

		/// <summary>Кнопки выбора типа</summary>
		private FramedRadioButton frbRiverTypes;
		#endregion

		/// <summary>Конструктор формы</summary>
		/// <param name="CurrentType">Выбранный номер типа обобщённой реки</param>
		public Dialog_SelectRiverType(int CurrentType) {
			Title = Resource.Text(Resource.Key.Dialog_SelectRiverType_Title);
			// The array follows the enumeration order of the dictionary. Each entry shows the key
			// followed by its localized name.
			string[] riverTypes = new string[HydroDictionaries.RiverType.Count];
			int count = 0;
			foreach(var item in HydroDictionaries.RiverType) {
				riverTypes[count] = item.Key.ToString() + "  " + Resource.Text(item.Value);
				count++;
			}
			// CurrentType comes in numbered from 1 and is turned into a position starting at 0. A
			// value of 0 or less, or one past the list, falls back to the first entry.
			CurrentType--;
			if ((CurrentType < 0) || (CurrentType >= riverTypes.Length)) CurrentType = 0;
			frbRiverTypes = new FramedRadioButton(Resource.Text(Resource.Key.Dialog_SelectRiverType_Header), riverTypes, CurrentType, "RiverTypes", true);
			SomeButton btnOK = new SomeButton(DialogCloseResult.OK);
			SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel);
			btnOK.Click += new RoutedEventHandler(btnOKOnClick);
			btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);
			HorizontalPanel hp = new HorizontalPanel(2);
			hp.Fill(btnOK, 0);
			hp.Fill(btnCancel, 1);
			VerticalPanel vp = new VerticalPanel(2);
			vp.Fill(frbRiverTypes, 0);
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
		#endregion

		/// <summary>Возвращает номер выбранного типа обобщенной реки</summary>
		public int GetSelectedRiverTypeIndex {
			// This returns the position starting at 0, not the number starting at 1 that the
			// constructor received.
			get { return frbRiverTypes.GetSelectedIndex; }
		}
	}
}
