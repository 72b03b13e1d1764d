/*
 * Holds one row of a statistics table as a name and a value, both kept as text; each setter raises
 * a change notification so bound cells refresh.
 */
namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public class StatisticViewModel : ViewModelBase
    { 
        #region Fields
        private string _propertyName = string.Empty;
        private string _simpleValue = string.Empty;
        #endregion

        #region Properties
        public string PropertyName
		{
			get { return _propertyName; }
			set { _propertyName = value; OnPropertyChanged("PropertyName"); }
		}

		public string SimpleValue
		{
			get { return _simpleValue; }
			set { _simpleValue = value; OnPropertyChanged("SimpleValue"); }
		}
        #endregion
    }
}
