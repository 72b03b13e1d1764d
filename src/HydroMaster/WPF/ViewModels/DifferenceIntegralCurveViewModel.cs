/*
 * Represents one year's row in a difference integral curve table. The constructor takes the year
 * and the value chosen by a data type index from an observed series. It marks the row selected
 * only when that value is present and clears the four computed columns to NaN. Computed values are
 * later written as text through the string properties, each of which parses its input and keeps a
 * double. GetActualValue gives the raw number for calculations that should not round-trip through
 * formatted text.
 */
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public class DifferenceIntegralCurveViewModel : ViewModelBase
    {         
        #region Fields
        bool _selected;
        int _year;
        double _actualValue;
        double _ki;
        double _kiMinus1;
        double _sumKiMinus1;
        double _sumKiMinus1Cv;
        #endregion

        #region Properties

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; OnPropertyChanged("Selected"); }
        }

        public int Year
        {
            get { return _year; }
            set { _year = value; OnPropertyChanged("Year"); }
        }

        /// <summary>
        /// An empty string sets NaN, and text rejected by Evaluations.GetLogicDouble is ignored
        /// without notification. The getter formats the double with a tolerance from
        /// Evaluations.GetDesiredTolerance.
        /// </summary>
        public string ActualValue
        {
            set
            {
                if(value == string.Empty)
                {
                    _actualValue = double.NaN;
                    OnPropertyChanged("ActualValue");
                    return;
                }
                LogicDouble l = Evaluations.GetLogicDouble(value);
                if (l.Flag)
                {
                    _actualValue = l.Value;
                    OnPropertyChanged("ActualValue");
                }
            }
            get { return Strings.GetStringFromDouble(_actualValue, Evaluations.GetDesiredTolerance(_actualValue, Resource.DesiredCapacity)); }
        }

        /// <summary>
        /// Unformatted value; NaN when the year has no observation.
        /// </summary>
        public double GetActualValue
        {
            get { return _actualValue; }
        }

        /// <summary>
        /// Ki, KiMinus1, SumKiMinus1 and SumKiMinus1Cv follow the same pattern as ActualValue. A
        /// value written here is kept as a double, so the text read back is reformatted and may
        /// differ from what was written.
        /// </summary>
        public string Ki
        {
            set
            {
                if (value == string.Empty)
                {
                    _ki = double.NaN;
                    OnPropertyChanged("Ki");
                    return;
                }
                LogicDouble l = Evaluations.GetLogicDouble(value);
                if (l.Flag)
                {
                    _ki = l.Value;
                    OnPropertyChanged("Ki");
                }
            }
            get { return Strings.GetStringFromDouble(_ki, Evaluations.GetDesiredTolerance(_ki, Resource.DesiredCapacity)); }
        }

        public string KiMinus1
        {
            set
            {
                if (value == string.Empty)
                {
                    _kiMinus1 = double.NaN;
                    OnPropertyChanged("KiMinus1");
                    return;
                }
                LogicDouble l = Evaluations.GetLogicDouble(value);
                if (l.Flag)
                {
                    _kiMinus1 = l.Value;
                    OnPropertyChanged("KiMinus1");
                }
            }
            get { return Strings.GetStringFromDouble(_kiMinus1, Evaluations.GetDesiredTolerance(_kiMinus1, Resource.DesiredCapacity)); }
        }

        public string SumKiMinus1
        {
            set
            {
                if (value == string.Empty)
                {
                    _sumKiMinus1 = double.NaN;
                    OnPropertyChanged("SumKiMinus1");
                    return;
                }
                LogicDouble l = Evaluations.GetLogicDouble(value);
                if (l.Flag)
                {
                    _sumKiMinus1 = l.Value;
                    OnPropertyChanged("SumKiMinus1");
                }
            }
            get { return Strings.GetStringFromDouble(_sumKiMinus1, Evaluations.GetDesiredTolerance(_sumKiMinus1, Resource.DesiredCapacity)); }
        }

        public string SumKiMinus1Cv
        {
            set
            {
                if (value == string.Empty)
                {
                    _sumKiMinus1Cv = double.NaN;
                    OnPropertyChanged("SumKiMinus1Cv");
                    return;
                }
                LogicDouble l = Evaluations.GetLogicDouble(value);
                if (l.Flag)
                {
                    _sumKiMinus1Cv = l.Value;
                    OnPropertyChanged("SumKiMinus1Cv");
                }
            }
            get { return Strings.GetStringFromDouble(_sumKiMinus1Cv, Evaluations.GetDesiredTolerance(_sumKiMinus1Cv, Resource.DesiredCapacity)); }
        }
        #endregion

        /// <summary>
        /// The value is written to the field directly, not through ActualValue, so it is stored
        /// without parsing or formatting.
        /// </summary>
        public DifferenceIntegralCurveViewModel(HydroDataSerie ObservedDataSerie, int DataTypeIndex)
        {           
            Year = ObservedDataSerie.Year;
            _actualValue = ObservedDataSerie.GetSpecifiedValue(DataTypeIndex);
            // A NaN value, meaning a year without an observation, starts unselected; any number,
            // zero included, starts selected.
            if (double.IsNaN(_actualValue))
            {
                Selected = false;
            }
            else
            {
                Selected = true;
            }
            // An empty string sets each computed column to NaN and raises its notification, so the
            // row holds no computed values until results are written.
            Ki = String.Empty;
            KiMinus1 = String.Empty;
            SumKiMinus1 = String.Empty;
            SumKiMinus1Cv = String.Empty;
        }
    }
}
