/*
 * View models behind a dialog that fills in a target post's yearly values from analog posts. Most
 * numeric values are kept as doubles, with NaN meaning "no value", and shown as formatted strings;
 * their setters parse text with GetLogicDouble and raise change notifications.
 * ProlongDataActionViewModel is one yearly row: its constructor looks up the target post's
 * observed value for that year, and its ErrorPercent setter recolours the cell against a
 * relative-error limit. AnalogPostComparator ranks candidate analog posts by the correlation
 * coefficient R. ProlongDataActionDialogContextViewModel holds the bound tables and the comparator
 * list, and ProlongedDataViewModel derives a relative error from an absolute error and a prolonged
 * value.
 */
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    #region ViewModels

    /// <summary>
    /// One row of AnalogPostList. Numeric fields start as NaN and are exposed as strings for
    /// binding, with raw accessors where callers need the double itself.
    /// </summary>
    public class ProlongDataActionAnalogPostListViewModel : ViewModelBase
    {
        private Guid _id;
        public Guid Id 
        {
            get 
            {
                return _id;
            }
            set 
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        private bool _selected;
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                OnPropertyChanged("Selected");
            }
        }

        private string _code=String.Empty;
        public string Code 
        {
            get 
            {
                return _code;
            }
            set 
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }

        private string _postName=String.Empty;
        public string PostName
        {
            get 
            {
                return _postName;
            }
            set 
            {
                _postName = value;
                OnPropertyChanged("PostName");
            }
        }

        /// <summary>
        /// NaN marks an unset area, and an empty string written to the setter restores it.
        /// </summary>
        private double _drainageArea=Double.NaN;
        public string DrainageArea
        {
            get 
            {
                // The display precision comes from GetDesiredTolerance, computed from the value
                // itself and Resource.DesiredCapacity, so two values can show different numbers of
                // digits.
                return _drainageArea.GetStringFromDouble(_drainageArea.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set 
            {
                // Empty text clears the value and still raises a notification so the bound cell
                // refreshes. Text that GetLogicDouble rejects (Flag false) is ignored: the
                // previous value stays and no notification is raised, so typing "abc" over 12.5
                // leaves 12.5.
                if(value==String.Empty)
                {
                    _drainageArea = Double.NaN;
                    OnPropertyChanged("DrainageArea");
                    return;
                }
                LogicDouble result = value.GetLogicDouble();
                if(result.Flag)
                {
                    _drainageArea = result.Value;
                    OnPropertyChanged("DrainageArea");
                }
            }
        }

        private double _r=Double.NaN;
        public string R
        {
            get 
            {
                return _r.GetStringFromDouble(_r.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set 
            {
                if(value==String.Empty)
                {
                    _r = Double.NaN;
                    OnPropertyChanged("R");
                    return;
                }
                LogicDouble logic = value.GetLogicDouble();
                if(logic.Flag)
                {
                    _r = logic.Value;
                    OnPropertyChanged("R");
                }
            }
        }
        /// <summary>
        /// Raw correlation coefficient for calculations, so callers need not parse the display
        /// string. It is NaN while unset or after an empty string was written to R.
        /// </summary>
        public double GetR 
        {
            get 
            {
                return _r;
            }
        }

        private int _commonObservationPeriod;
        public int CommonObservationPeriod 
        {
            get 
            {
                return _commonObservationPeriod;
            }
            set 
            {
                _commonObservationPeriod = value;
                OnPropertyChanged("CommonObservationPeriod");
            }
        }

        private int _extraPeriod;
        public int ExtraPeriod 
        {
            get 
            {
                return _extraPeriod;
            }
            set 
            {
                _extraPeriod = value;
                OnPropertyChanged("ExtraPeriod");
            }
        }

        /// <summary>
        /// Placeholder text shown until SetRegressionEquation receives coefficients.
        /// </summary>
        private string _regressionEquation = "y = ax + b";
        public string RegressionEquation 
        {
            get 
            {
                return _regressionEquation;
            }
            set 
            {
                _regressionEquation = value;
                OnPropertyChanged("RegressionEquation");
            }
        }

        /// <summary>
        /// The placeholder comes back only when both a and b are NaN; if just one is NaN, it is
        /// still formatted into the text. The " + " is fixed, so with a = 0.8 and b = -3 the text
        /// is "y = " plus formatted a, then "x + ", then formatted -3.
        /// </summary>
        public void SetRegressionEquation(double a, double b)
        {
            if (Double.IsNaN(a) && Double.IsNaN(b))
            {
                RegressionEquation = "y = ax + b";
                return;
            }
            RegressionEquation = "y = " + a.GetStringFromDouble(a.GetDesiredTolerance(Resource.DesiredCapacity)) + "x + " +
                b.GetStringFromDouble(b.GetDesiredTolerance(Resource.DesiredCapacity));
        }

        private string _fontWeight = String.Empty;
        public string FontWeight
        {
            get
            {
                return _fontWeight;
            }
            set
            {
                _fontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }
    }

    /// <summary>
    /// One yearly row of ProlongActionDataTable: the target post's value, the analog post's value,
    /// the prolonged value and its errors.
    /// </summary>
    public class ProlongDataActionViewModel : ViewModelBase
    {
        /// <summary>
        /// Percent limit used by the ErrorPercent setter to choose the cell colour. The constructor
        /// replaces this default of 50.
        /// </summary>
        private double _maxRelativeError = 50.0d;

        /// <summary>
        /// Starts true. The constructor clears it when the target post already has an observed
        /// value for the year.
        /// </summary>
        private bool _prolongSelected = true;
        public bool ProlongSelected 
        {
            get 
            {
                return _prolongSelected;
            }
            set 
            {
                _prolongSelected = value;
                OnPropertyChanged("ProlongSelected");
            }
        }

        private int _year;
        public int Year 
        {
            get 
            {
                return _year;
            }
            set 
            {
                _year = value;
                OnPropertyChanged("Year");
            }
        }

        private bool _autoAnalogPostDetect=true;
        public bool AutoAnalogPostDetect 
        {
            get 
            {
                return _autoAnalogPostDetect;
            }
            set 
            {
                _autoAnalogPostDetect = value;
                OnPropertyChanged("AutoAnalogPostDetect");
                // Switching automatic detection off sets FontWeight to "Bold", and switching it on
                // clears it, so rows with a hand-picked analog post are shown in bold.
                if(_autoAnalogPostDetect)
                {
                    FontWeight = String.Empty;
                    return;
                }
                FontWeight = "Bold";
            }
        }

        private string _fontWeight = String.Empty;
        public string FontWeight
        {
            get
            {
                return _fontWeight;
            }
            set
            {
                _fontWeight = value;
                OnPropertyChanged("FontWeight");
            }
        }

        private Guid _analogPostId=Guid.Empty;
        public Guid AnalogPostId 
        {
            get 
            {
                return _analogPostId;
            }
            set 
            {
                _analogPostId = value;
                OnPropertyChanged("AnalogPostId");
            }
        }

        private string _analogPostCode=String.Empty;
        public string AnalogPostCode 
        {
            get 
            {
                return _analogPostCode;
            }
            set 
            {
                _analogPostCode = value;
                OnPropertyChanged("AnalogPostCode");
            }
        }

        private double _analogValue=Double.NaN;
        public string AnalogValue 
        {
            get 
            {
                return _analogValue.GetStringFromDouble(_analogValue.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set 
            {
                if(value==String.Empty)
                {
                    _analogValue = Double.NaN;
                    OnPropertyChanged("AnalogValue");
                    return;
                }
                LogicDouble result = value.GetLogicDouble();
                if(result.Flag)
                {
                    _analogValue = result.Value;
                    OnPropertyChanged("AnalogValue");
                }
            }
        }
        public double GetAnalogValue 
        {
            get 
            {
                return _analogValue;
            }
        }

        private double _targetValue=Double.NaN;
        public string TargetValue 
        {
            get 
            {
                return _targetValue.GetStringFromDouble(_targetValue.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set 
            {
                if(value==String.Empty)
                {
                    _targetValue = Double.NaN;
                    OnPropertyChanged("TargetValue");
                    return;
                }
                LogicDouble result = value.GetLogicDouble();
                if(result.Flag)
                {
                    _targetValue = result.Value;
                    OnPropertyChanged("TargetValue");
                }
            }
        }
        public double GetTargetValue 
        {
            get 
            {
                return _targetValue;
            }
        }

        private double _prolongedValue=Double.NaN;
        public string ProlongedValue
        {
            get 
            {
                return _prolongedValue.GetStringFromDouble(_prolongedValue.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set 
            {
                if(value==String.Empty)
                {
                    _prolongedValue = Double.NaN;
                    OnPropertyChanged("ProlongedValue");
                    return;
                }
                LogicDouble result = value.GetLogicDouble();
                if(result.Flag)
                {
                    _prolongedValue = result.Value;
                    OnPropertyChanged("ProlongedValue");
                }
            }
        }
        public double GetProlongedValue 
        {
            get 
            {
                return _prolongedValue;
            }
        }

        /// <summary>
        /// Public field: writing it directly bypasses the ErrorAbs notification and parsing, so
        /// bound views see the change only through the property setter.
        /// </summary>
        public double _errorAbs=Double.NaN;
        public string ErrorAbs
        {
            get 
            {
                return _errorAbs.GetStringFromDouble(_errorAbs.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set 
            {
                if(value==String.Empty)
                {
                    _errorAbs = Double.NaN;
                    OnPropertyChanged("ErrorAbs");
                    return;
                }
                LogicDouble result = value.GetLogicDouble();
                if(result.Flag)
                {
                    _errorAbs = result.Value;
                    OnPropertyChanged("ErrorAbs");
                }
            }
        }
        public double GetErrorAbs 
        {
            get 
            {
                return _errorAbs;
            }
        }

        /// <summary>
        /// Public field: a direct write raises no notification and does not recolour
        /// CellColorErrorPercentForeground, which only the ErrorPercent setter updates.
        /// </summary>
        public double _errorPercent=Double.NaN;
        public string ErrorPercent
        {
            get 
            {
                return _errorPercent.GetStringFromDouble(_errorPercent.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set 
            {
                // Clearing the value resets the colour to black, because an empty error can't
                // exceed the limit.
                if(value==String.Empty)
                {
                    _errorPercent = Double.NaN;
                    OnPropertyChanged("ErrorPercent");
                    CellColorErrorPercentForeground = Brushes.Black;
                    return;
                }
                LogicDouble result = value.GetLogicDouble();
                // Unparseable text changes neither the value nor the colour.
                if(result.Flag)
                {
                    _errorPercent = result.Value;
                    OnPropertyChanged("ErrorPercent");
                    // The limit is inclusive. With _maxRelativeError = 50, "50" stays black and
                    // "50.1" turns red.
                    if (_errorPercent <= _maxRelativeError)
                    {
                        CellColorErrorPercentForeground = Brushes.Black;
                        return;
                    }
                    CellColorErrorPercentForeground = Brushes.Red;
                }
            }
        }

        /// <summary>
        /// Foreground brush for the relative-error cell, kept in step with ErrorPercent by its
        /// setter.
        /// </summary>
        private SolidColorBrush _cellColorErrorPercentForeground = Brushes.Black;
        public SolidColorBrush CellColorErrorPercentForeground
        {
            get
            {
                return _cellColorErrorPercentForeground;
            }
            set
            {
                _cellColorErrorPercentForeground = value;
                OnPropertyChanged("CellColorErrorPercentForeground");
            }
        }

        /// <summary>
        /// TargetPost must not be null, because its ObservedData is enumerated. Only the first
        /// series whose Year equals the row year is read, and the loop stops there even if that
        /// value is NaN. If no series matches, the target stays NaN and ProlongSelected stays true,
        /// so the row is offered for prolongation.
        /// </summary>
        public ProlongDataActionViewModel(int Year, HydroPost TargetPost, int DataTypeIndex, double MaxRelativeError)
        {
            this.Year = Year;
            _maxRelativeError = MaxRelativeError;
            // Written to the field, so no TargetValue notification is raised during construction.
            _targetValue = Double.NaN;
            foreach (HydroDataSerie hds in TargetPost.ObservedData)
            {
                if (Year == hds.Year)
                {
                    _targetValue = hds.GetSpecifiedValue(DataTypeIndex);
                    if (!Double.IsNaN(_targetValue))
                        ProlongSelected = false;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Pairs an analog post's identity with its regression statistics so candidates can be sorted
    /// by correlation. Its properties raise no change notifications.
    /// </summary>
    public class AnalogPostComparator : IComparable<AnalogPostComparator> 
    {
        private Guid _id;
        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private string _code = String.Empty;
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        private string _postName = String.Empty;
        public string PostName
        {
            get
            {
                return _postName;
            }
            set
            {
                _postName = value;
            }
        }

        /// <summary>
        /// Статистический анализ, содержащий информацию о параметрах функции связи: коэффициенте корреляции и уравнении линейной регрессии
        /// </summary>
        private HydroDataLineComparator _comparator = new HydroDataLineComparator();
        /// <summary>
        /// The setter accepts null, but CompareTo reads Comparator.R on both sides, so a null here
        /// would throw during a sort.
        /// </summary>
        public HydroDataLineComparator Comparator 
        {
            get 
            {
                return _comparator;
            }
            set 
            {
                _comparator = value;
            }
        }

        /// <summary>
        /// Sorts ascending by R, with NaN treated as lower than any number. A null other counts as
        /// smaller, so this instance returns 1. The values are compared signed, so -0.95 ranks
        /// below 0.3. For example, List.Sort over R values 0.9, NaN and 0.7 yields NaN, 0.7, 0.9,
        /// so the strongest candidate ends up last.
        /// </summary>
        public int CompareTo(AnalogPostComparator other)
        {
            if (other == null)
                return 1;
            // Two NaN values compare equal. A NaN on the other side makes this instance the
            // larger.
            if (Double.IsNaN(other.Comparator.R))
                return Double.IsNaN(this.Comparator.R) ? 0 : 1;
            if (Double.IsNaN(this.Comparator.R))
                return -1;
            if (this.Comparator.R > other.Comparator.R)
                return 1;
            else if (this.Comparator.R == other.Comparator.R)
                return 0;
            else return -1;
        }
    }

    /// <summary>
    /// Data context of the dialog. Replacing any of the three observable collections through its
    /// setter raises a notification. Comparators is a plain List with a silent setter, so views
    /// can't bind to it.
    /// </summary>
    public class ProlongDataActionDialogContextViewModel : ViewModelBase
    {
        // Таблица ведения наблюдений
        private ObservableCollection<ProlongDataActionViewModel> _prolongActionDataTable =
            new ObservableCollection<ProlongDataActionViewModel>();

        public ObservableCollection<ProlongDataActionViewModel> ProlongActionDataTable 
        {
            get 
            {
                return _prolongActionDataTable;
            }
            set 
            {
                _prolongActionDataTable = value;
                OnPropertyChanged("ProlongActionDataTable");
            }
        }

        // Статистика
        private ObservableCollection<StatisticViewModel> _statisticDataTable =
            new ObservableCollection<StatisticViewModel>();

        public ObservableCollection<StatisticViewModel> StatisticDataTable
        {
            get
            {
                return _statisticDataTable;
            }
            set
            {
                _statisticDataTable = value;
                OnPropertyChanged("StatisticDataTable");
            }
        }

        // Список постов-аналогов
        private ObservableCollection<ProlongDataActionAnalogPostListViewModel> _analogPostList =
            new ObservableCollection<ProlongDataActionAnalogPostListViewModel>();

        public ObservableCollection<ProlongDataActionAnalogPostListViewModel> AnalogPostList
        {
            get
            {
                return _analogPostList;
            }
            set
            {
                _analogPostList = value;
                OnPropertyChanged("AnalogPostList");
            }
        }

        // Упорядоченный список рассчитанных линий связи
        private List<AnalogPostComparator> _comparators = new List<AnalogPostComparator>();
        /// <summary>
        /// Nothing here sorts the list. List.Sort would order it by ascending R through
        /// AnalogPostComparator.CompareTo.
        /// </summary>
        public List<AnalogPostComparator> Comparators 
        {
            get 
            {
                return _comparators;
            }
            set 
            {
                _comparators = value;
            }
        }
    }

    #endregion

    /// <summary>
    /// Result row for one year. ErrorAbs and ErrorPercent have no storage of their own and are
    /// derived from Error and the prolonged value on every read.
    /// </summary>
    public class ProlongedDataViewModel : ViewModelBase
    {
        private int _year;
        /// <summary>
        /// Год
        /// </summary>
        public int Year
        {
            get
            {
                return _year;
            }
            set
            {
                _year = value;
                OnPropertyChanged("Year");
            }
        }

        /// <summary>
        /// Defaults to 0, not NaN, so a new row reports ErrorPercent as "00.00" until a value is
        /// assigned.
        /// </summary>
        private double _prolongedValue;
        /// <summary>
        /// Удлиненное значение в виде строки
        /// </summary> 
        public String ProlongedValue
        {
            get
            {
                return _prolongedValue.GetStringFromDouble(_prolongedValue.GetDesiredTolerance(Resource.DesiredCapacity));
            }
            set
            {
                // Both the clearing and the parsing branch also notify ErrorPercent, because that
                // text is computed from this value.
                if (value == String.Empty)
                {
                    _prolongedValue = Double.NaN;
                    this.OnPropertyChanged("ProlongedValue");
                    OnPropertyChanged("ErrorPercent");
                    return;
                }
                LogicDouble result = value.GetLogicDouble();
                if (result.Flag)
                {
                    _prolongedValue = result.Value;
                    OnPropertyChanged("ProlongedValue");
                    OnPropertyChanged("ErrorPercent");
                }
            }
        }

        private Double _error;
        /// <summary>
        /// Эмпирическая ошибка
        /// </summary>
        public Double Error
        {
            get
            {
                return _error;
            }
            // Error has no parsing. Any double, including NaN, is stored, and both derived strings
            // are re-announced.
            set
            {
                _error = value;
                OnPropertyChanged("Error");
                OnPropertyChanged("ErrorAbs");
                OnPropertyChanged("ErrorPercent");
            }
        }

        /// <summary>
        /// Эмпирическая ошибка в абсолютных единицах
        /// </summary>
        public String ErrorAbs
        {
            get
            {
                // Formats Error with a precision computed from the same value.
                return Error.GetStringFromDouble(_error.GetDesiredTolerance(Resource.DesiredCapacity));
            }
        }

        /// <summary>
        /// Относительная ошибка в виде строки
        /// </summary>
        public String ErrorPercent
        {
            // An unset prolonged value gives empty text. Zero gives the fixed "00.00" so the
            // division never runs. Otherwise the code rounds Error × 100 / prolonged to two places
            // and then takes the absolute value: Error = -2 and prolonged = 40 give -5, reported
            // as 5 with the pattern "00.00".
            get
            {
                if (Double.IsNaN(_prolongedValue))
                    return String.Empty;
                if (_prolongedValue == 0.0d)
                    return "00.00";
                return (Math.Abs(Math.Round((Error * 100) / _prolongedValue, 2))).GetStringFromDouble("00.00");
            }
        }
    }
}
