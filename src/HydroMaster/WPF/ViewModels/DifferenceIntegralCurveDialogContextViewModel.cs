/*
 * Serves as the data context of a dialog with two tables: one row per year for a difference
 * integral curve, and one row per statistic. Both collections start empty, so bindings always find
 * an instance. Replacing a whole collection through its setter raises a notification, while added
 * rows are reported by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public class DifferenceIntegralCurveDialogContextViewModel : ViewModelBase
    {
        #region Fields
        private ObservableCollection<DifferenceIntegralCurveViewModel> _differenceIntegralCurveDataTable = new ObservableCollection<DifferenceIntegralCurveViewModel>();
        private ObservableCollection<StatisticViewModel> _statisticDataTable = new ObservableCollection<StatisticViewModel>();
        #endregion

        #region Properties
        public ObservableCollection<DifferenceIntegralCurveViewModel> DifferenceIntegralCurveDataTable
        {
            get { return _differenceIntegralCurveDataTable; }
            set { _differenceIntegralCurveDataTable = value; OnPropertyChanged("DifferenceIntegralCurveDataTable"); }
        }

        public ObservableCollection<StatisticViewModel> StatisticDataTable
        {
            get { return _statisticDataTable; }
            set { _statisticDataTable = value; OnPropertyChanged("StatisticDataTable"); }
        }
        #endregion
    }
}
