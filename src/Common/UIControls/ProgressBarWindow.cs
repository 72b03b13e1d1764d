using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
namespace Zenravo.Common.UIControls
{
    public class ProgressBarWindow : WindowDLG
	{
		private ProgressBar progressBar;
		private SomeButton cancelButton;
		/// <summary>
		/// Percent of Maximum between visible redraws; the default of 1 allows about a hundred
		/// repaints over the whole range.
		/// </summary>
		private double dVisualProgressPercent = 1;
		private double dVisualProgressGrade;
		private double dVisualProgressStep;
		public bool ActionCancelled;
/// <summary>
/// Метод пересчитывает шаг прогресса
/// </summary>
		private void CalculateProgressStep()
		{
			// Example: Maximum 500 with ProgressPercent 1 gives a step of 5 units between redraws.
			dVisualProgressStep = progressBar.Maximum*dVisualProgressPercent/100;
		}
/// <summary>
/// Метод записывает или получает показатель дистанции между
/// визуализациями прогресса
/// </summary>
		public double ProgressPercent
		{
			get
			{
				return dVisualProgressPercent;
			}
			set
			{
				dVisualProgressPercent = value;
				// The step depends on both the percent and Maximum, so it is recomputed whenever
				// either one changes.
				CalculateProgressStep();
			}
		}
/// <summary>
/// Конструктор класса
/// </summary>
/// <param name="ProcessName">Название процесса</param>
/// <param name="WindowWidth">Ширина окна</param>
		public ProgressBarWindow(string ProcessName, double WindowWidth)
		{
			this.Title = ProcessName;
			this.progressBar = new ProgressBar();
			this.progressBar.Height = 30;
			this.progressBar.Width = WindowWidth;
			this.Loaded += new RoutedEventHandler(ProgressBarWindow_Loaded);
			this.Closed += new EventHandler(this.ProgressBarWindow_Closed);
			this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			this.WindowStyle = WindowStyle.ThreeDBorderWindow;
			this.cancelButton = new SomeButton();
			this.cancelButton.Content = Resource.Text(Resource.Key.Button_Break);
			this.cancelButton.Click += new RoutedEventHandler(this.btnCancelOnClick);
			VerticalPanel panel = new VerticalPanel(2);
			panel.Fill(this.progressBar, 0);
			panel.Fill(this.cancelButton, 1);
			this.Content = panel;
		}
/// <summary>
/// Метод обрабатывает событие, вызванное нажатием кнопки выхода
/// </summary>
        private void btnCancelOnClick(object sender, RoutedEventArgs args)
		{
			this.Close();
		}
/// <summary>
/// Метод реагирует на событие, вызванное загрузкой окна, активируя
/// показ окна поверх остальных окон
/// </summary>
		private void ProgressBarWindow_Loaded(object sender, RoutedEventArgs args)
		{
			// Topmost is set only after loading, so the window stays above the main window during
			// the long operation.
			this.Topmost = true;
			this.Focus();
		}
/// <summary>
/// Метод реагирует на событие, вызванное закрытием окна
/// </summary>
		private void ProgressBarWindow_Closed(Object sender, EventArgs args)
		{
			// Closing by the cancel button or by the window frame both end here, so callers poll
			// ActionCancelled to stop their work.
			this.ActionCancelled = true;
		}
/// <summary>
/// Метод обнуляет состояние шкалы, расчитывает шаг шкалы
/// </summary>
/// <param name="MaxValue">Стоимость последнего деления шкалы</param>
        public void ResetProgressBar(double MaxValue)
		{
			this.progressBar.Minimum = 0;
			this.progressBar.Maximum = MaxValue;
			this.progressBar.Value = 0;
			this.dVisualProgressGrade = 0;
			// Must run after Maximum is set, because the step is a share of Maximum.
			this.CalculateProgressStep();
		}
/// <summary>
/// Метод вычисляет состояние шкалы
/// </summary>
/// <param name="Value">Текущее значение шкалы</param>
		public void StepProgressBar(double Value)
		{
			// Redraws only when Value passes the threshold. The threshold then grows by one step,
			// not up to Value, so a large jump still advances it by only one step.
			if (Value > dVisualProgressGrade)
			{
                UpdateProgressBarDelegate updProgress = new UpdateProgressBarDelegate(progressBar.SetValue);
                // Invoke waits until the update has run, and Background priority lets pending
                // layout and rendering go first, so the bar repaints while the caller keeps
                // working on the UI thread.
                this.Dispatcher.Invoke(updProgress, DispatcherPriority.Background, new object[] { ProgressBar.ValueProperty, Value });
				dVisualProgressGrade += dVisualProgressStep;
			}
		}
        private delegate void UpdateProgressBarDelegate(DependencyProperty dp, Object value);
}
}
