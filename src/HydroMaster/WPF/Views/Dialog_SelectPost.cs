/*
 * Shows a modal dialog that asks whether to act on all posts or only the selected ones, with each
 * option labelled by its count. An option whose count is zero or less is disabled, and OK is
 * disabled when both are. The caller reads the chosen option's position after the dialog closes.
 */
using Zenravo.Common.UIControls;
using System.Windows;
using System.Windows.Controls;

namespace Zenravo.HydroMaster.WPF.Views {
	/// <summary>Диалоговый элемент выбора условия вида постов</summary>
	internal class Dialog_SelectPost : WindowDLG {

		/// <summary>Кнопка с данными по типу постов</summary>
		private FramedRadioButton frbPostType;

		/// <summary>Конструктор формы</summary>
		/// <param name="AllPostCount">Общее количество постов</param>
		/// <param name="SelectedPostCount">Количество выбранных постов</param>
		public Dialog_SelectPost(int AllPostCount, int SelectedPostCount) {
			Title = Resource.Text(Resource.Key.Dialog_SelectPost_Title);
			SomeButton btnOK = new SomeButton(DialogCloseResult.OK);
			SomeButton btnCancel = new SomeButton(DialogCloseResult.Cancel);
			btnOK.Click += new RoutedEventHandler(btnOKOnClick);
			btnCancel.Click += new RoutedEventHandler(btnCancelOnClick);
			// Each label is a localized prefix, followed by the count wrapped in localized start
			// and end text.
			string AllPostCountSTR = Resource.Text(Resource.Key.Dialog_SelectPost_AllPosts) + Resource.Text(Resource.Key.Dialog_SelectPost_TotalStart) + AllPostCount.ToString() + Resource.Text(Resource.Key.Dialog_SelectPost_TotalEnd);
			string SelectedPostCountSTR = Resource.Text(Resource.Key.Dialog_SelectPost_SelectedPosts) + Resource.Text(Resource.Key.Dialog_SelectPost_TotalStart) + SelectedPostCount.ToString() + Resource.Text(Resource.Key.Dialog_SelectPost_TotalEnd);
			// The later check wins, so the selected-posts option is preferred: All=120 with
			// Selected=5 gives 1, All=120 with Selected=0 gives 0, and both counts at zero leave
			// -1 with nothing checked.
			int SelectedVariant = -1;
			if (AllPostCount > 0) SelectedVariant = 0;
			if (SelectedPostCount > 0) SelectedVariant = 1;
			// OK is disabled only when both counts are non-positive; in every other case one
			// enabled option is already checked.
			if ((SelectedPostCount <= 0) && (AllPostCount <= 0)) btnOK.IsEnabled = false;
			frbPostType = new FramedRadioButton(Resource.Text(Resource.Key.Dialog_SelectPost_Header), new string[] { AllPostCountSTR, SelectedPostCountSTR }, SelectedVariant, "SelectPost", true);
			// Together with the choice of SelectedVariant, this never leaves a disabled option
			// prechecked.
			if (SelectedPostCount <= 0) frbPostType.Disable(1);
			if (AllPostCount <= 0) frbPostType.Disable(0);
			HorizontalPanel hp = new HorizontalPanel(2);
			hp.Fill(btnOK, 0);
			hp.Fill(btnCancel, 1);
			VerticalPanel vp = new VerticalPanel(2);
			vp.Fill(frbPostType, 0);
			vp.Fill(hp, 1);
			Content = vp;
		}
		#region <Обработчики событий>

		/// <summary>Обработчик нажатия на кнопку отмены</summary>
		/// <param name="sender">Источник сообщения</param>
		/// <param name="args">Параметры сообщения</param>
		private void btnCancelOnClick(object sender, RoutedEventArgs args) {
			CloseResult = DialogCloseResult.Cancel;
			DialogResult = false;
			Close();
		}

		/// <summary>Обработчик нажатия на кнопку ок</summary>
		/// <param name="sender">Источник сообщения</param>
		/// <param name="args">Параметры сообщения</param>
		private void btnOKOnClick(object sender, RoutedEventArgs args) {
			CloseResult = DialogCloseResult.OK;
			DialogResult = true;
			Close();
		}
		#endregion

		/// <summary>Возвращает порядковый номер кнопки, указывающий на тип фильтра</summary>
		public int GetSelectedIndex {
			// 0 means all posts and 1 means the selected posts, following the label order passed
			// to the group in the constructor.
			get { return frbPostType.GetSelectedIndex; }
		}
	}
}
