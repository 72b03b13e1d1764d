/*
 * Holds one day's row of twelve monthly water discharge values so a WPF view can show and edit
 * them. Each month is kept twice: as a double, where NaN means no value, and as the text last
 * shown or typed. While InEditByUser is true, each QMonth_NN getter returns the raw text.
 * Otherwise it rebuilds the text from the number, using a tolerance from
 * Evaluations.GetDesiredTolerance and Resource.DesiredCapacity. Each setter stores the text first,
 * then clears the number on empty input or replaces it only when Evaluations.GetLogicDouble
 * accepts the text, and passes the property name to OnPropertyChanged. All twelve months follow
 * the same steps, so a change to one month should be repeated in the other eleven.
 */
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    /// <summary>
    /// One day's row of discharges. OnPropertyChanged is inherited through ViewModelBase from INPC,
    /// since ViewModelBase itself declares no members.
    /// </summary>
    public class QDayViewModel : ViewModelBase
    {
        #region Внутренние поля
        /// <summary>
        /// Day of the month for this row. It stays 0 until Day is set, and the setter makes no
        /// range check, so any Int32 is kept.
        /// </summary>
        private int _day;
        #region Расходы воды
        /// <summary>
        /// Stored discharge for January. NaN stands for no value, both at the start and after the
        /// user clears the cell. The getter formats this number, not the text, whenever the row is
        /// not in edit mode.
        /// </summary>
        private double _qMonth_01 = Double.NaN;
        private double _qMonth_02 = Double.NaN;
        private double _qMonth_03 = Double.NaN;
        private double _qMonth_04 = Double.NaN;
        private double _qMonth_05 = Double.NaN;
        private double _qMonth_06 = Double.NaN;
        private double _qMonth_07 = Double.NaN;
        private double _qMonth_08 = Double.NaN;
        private double _qMonth_09 = Double.NaN;
        private double _qMonth_10 = Double.NaN;
        private double _qMonth_11 = Double.NaN;
        private double _qMonth_12 = Double.NaN;

        /// <summary>
        /// Text twin of _qMonth_01. It holds whatever the user last typed, even text that failed to
        /// parse, and the getter returns it untouched while InEditByUser is true. Outside edit
        /// mode, each read overwrites it with the formatted number.
        /// </summary>
        private string _qMonth_01Temp = String.Empty;
        private string _qMonth_02Temp = String.Empty;
        private string _qMonth_03Temp = String.Empty;
        private string _qMonth_04Temp = String.Empty;
        private string _qMonth_05Temp = String.Empty;
        private string _qMonth_06Temp = String.Empty;
        private string _qMonth_07Temp = String.Empty;
        private string _qMonth_08Temp = String.Empty;
        private string _qMonth_09Temp = String.Empty;
        private string _qMonth_10Temp = String.Empty;
        private string _qMonth_11Temp = String.Empty;
        private string _qMonth_12Temp = String.Empty;
        #endregion
        #endregion
        #region Внешние поля
        /// <summary>
        /// Статус ввода данных пользователем
        /// </summary>
        public Boolean InEditByUser;

        /// <summary>
        /// День месяца, за который совершается запись
        /// </summary>
        public Int32 Day
        {
            get
            {
                return _day;
            }

            set
            {
                _day = value;
                // The notification is raised under "Day" even when the value did not change,
                // because no equality check is made.
                OnPropertyChanged("Day");
            }
        }
        #region Расходы воды
        /// <summary>
        /// Расход воды в реке за Январь
        /// </summary>
        public String QMonth_01
        {
            // Returning the cached text while editing means a reread from the binding gives back
            // the user's own characters rather than a reformatted copy of the stored number.
            get
            {
                if(InEditByUser == true)
                {
                    return _qMonth_01Temp;
                }

                // Outside edit mode the cache is rebuilt from _qMonth_01 on every read. The
                // tolerance is chosen by Evaluations.GetDesiredTolerance from the value itself and
                // Resource.DesiredCapacity. This refresh is what makes a later edit start from the
                // formatted text.
                _qMonth_01Temp = Strings.GetStringFromDouble(_qMonth_01, Evaluations.GetDesiredTolerance(_qMonth_01, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_01Temp;
            }

            set
            {
                // The text is cached before any check, so rejected input stays visible in edit
                // mode while the number keeps its earlier value. Example: 3.5 is stored and the
                // user types "x". If GetLogicDouble rejects it, _qMonth_01 stays 3.5 and the
                // edit-mode getter shows "x". Once edit mode ends, the next read shows the
                // formatted 3.5 again.
                _qMonth_01Temp = value;

                // Only the exact empty string clears the month. Text made of spaces goes on to
                // GetLogicDouble like any other input.
                if (value == String.Empty)
                {
                    // NaN marks the month as having no discharge, which matches the field's
                    // initial state.
                    _qMonth_01 = Double.NaN;
                    OnPropertyChanged("QMonth_01");
                    // Returns early so the empty string is never handed to the parser.
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                // A rejected parse changes nothing but the cached text, and no notification is
                // raised for it.
                if(LogDbl.Flag == true)
                {
                    _qMonth_01 = LogDbl.Value;
                    OnPropertyChanged("QMonth_01");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Февраль
        /// </summary>
        public String QMonth_02
        {
            // The same edit-mode switch as January. All months share the single InEditByUser flag,
            // so turning it on freezes the text of all twelve cells at once.
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_02Temp;
                }

                _qMonth_02Temp = Strings.GetStringFromDouble(_qMonth_02, Evaluations.GetDesiredTolerance(_qMonth_02, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_02Temp;
            }

            set
            {
                _qMonth_02Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_02 = Double.NaN;
                    OnPropertyChanged("QMonth_02");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    // Only an accepted parse replaces the February number and raises "QMonth_02";
                    // rejected text leaves both untouched.
                    _qMonth_02 = LogDbl.Value;
                    OnPropertyChanged("QMonth_02");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Март
        /// </summary>
        public String QMonth_03
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_03Temp;
                }

                // A read outside edit mode also throws away any text left from an earlier rejected
                // entry, because the cache is overwritten here.
                _qMonth_03Temp = Strings.GetStringFromDouble(_qMonth_03, Evaluations.GetDesiredTolerance(_qMonth_03, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_03Temp;
            }

            set
            {
                _qMonth_03Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_03 = Double.NaN;
                    OnPropertyChanged("QMonth_03");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _qMonth_03 = LogDbl.Value;
                    OnPropertyChanged("QMonth_03");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Апрель
        /// </summary>
        public String QMonth_04
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_04Temp;
                }

                _qMonth_04Temp = Strings.GetStringFromDouble(_qMonth_04, Evaluations.GetDesiredTolerance(_qMonth_04, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_04Temp;
            }

            set
            {
                _qMonth_04Temp = value;

                // Clearing raises the notification even if the month was already NaN, because the
                // old value is not compared.
                if (value == String.Empty)
                {
                    _qMonth_04 = Double.NaN;
                    OnPropertyChanged("QMonth_04");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    // The parsed value replaces the old one with no range check in this setter.
                    _qMonth_04 = LogDbl.Value;
                    OnPropertyChanged("QMonth_04");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Май
        /// </summary>
        public String QMonth_05
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_05Temp;
                }

                // InEditByUser is a public field, not a property, so switching it raises no
                // notification. Bound cells keep their current text until something reads the
                // property again.
                _qMonth_05Temp = Strings.GetStringFromDouble(_qMonth_05, Evaluations.GetDesiredTolerance(_qMonth_05, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_05Temp;
            }

            set
            {
                _qMonth_05Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_05 = Double.NaN;
                    OnPropertyChanged("QMonth_05");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _qMonth_05 = LogDbl.Value;
                    OnPropertyChanged("QMonth_05");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Июнь
        /// </summary>
        public String QMonth_06
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_06Temp;
                }

                _qMonth_06Temp = Strings.GetStringFromDouble(_qMonth_06, Evaluations.GetDesiredTolerance(_qMonth_06, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_06Temp;
            }

            set
            {
                // Text assigned from code takes the same route as typed text. A caller that fills
                // the row must therefore pass strings that GetLogicDouble accepts, or an empty
                // string for no value.
                _qMonth_06Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_06 = Double.NaN;
                    OnPropertyChanged("QMonth_06");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _qMonth_06 = LogDbl.Value;
                    OnPropertyChanged("QMonth_06");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Июль
        /// </summary>
        public String QMonth_07
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_07Temp;
                }

                // The tolerance is requested for this month's own number, not once for the whole
                // row.
                _qMonth_07Temp = Strings.GetStringFromDouble(_qMonth_07, Evaluations.GetDesiredTolerance(_qMonth_07, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_07Temp;
            }

            set
            {
                _qMonth_07Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_07 = Double.NaN;
                    OnPropertyChanged("QMonth_07");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _qMonth_07 = LogDbl.Value;
                    OnPropertyChanged("QMonth_07");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Август
        /// </summary>
        public String QMonth_08
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_08Temp;
                }

                _qMonth_08Temp = Strings.GetStringFromDouble(_qMonth_08, Evaluations.GetDesiredTolerance(_qMonth_08, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_08Temp;
            }

            set
            {
                _qMonth_08Temp = value;

                if (value == String.Empty)
                {
                    // Setting NaN here is the only way the August value returns to no value.
                    // Rejected text never clears it.
                    _qMonth_08 = Double.NaN;
                    OnPropertyChanged("QMonth_08");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _qMonth_08 = LogDbl.Value;
                    OnPropertyChanged("QMonth_08");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Сентябрь
        /// </summary>
        public String QMonth_09
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_09Temp;
                }

                // Reading in this mode also writes _qMonth_09Temp, so the getter has a side effect
                // on the cache that edit mode later returns.
                _qMonth_09Temp = Strings.GetStringFromDouble(_qMonth_09, Evaluations.GetDesiredTolerance(_qMonth_09, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_09Temp;
            }

            set
            {
                _qMonth_09Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_09 = Double.NaN;
                    OnPropertyChanged("QMonth_09");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _qMonth_09 = LogDbl.Value;
                    OnPropertyChanged("QMonth_09");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Октябрь
        /// </summary>
        public String QMonth_10
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_10Temp;
                }

                _qMonth_10Temp = Strings.GetStringFromDouble(_qMonth_10, Evaluations.GetDesiredTolerance(_qMonth_10, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_10Temp;
            }

            set
            {
                _qMonth_10Temp = value;

                if (value == String.Empty)
                {
                    // An empty entry sets NaN and notifies in one step, without calling
                    // GetLogicDouble.
                    _qMonth_10 = Double.NaN;
                    OnPropertyChanged("QMonth_10");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _qMonth_10 = LogDbl.Value;
                    OnPropertyChanged("QMonth_10");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Ноябрь
        /// </summary>
        public String QMonth_11
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_11Temp;
                }

                _qMonth_11Temp = Strings.GetStringFromDouble(_qMonth_11, Evaluations.GetDesiredTolerance(_qMonth_11, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_11Temp;
            }

            set
            {
                _qMonth_11Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_11 = Double.NaN;
                    OnPropertyChanged("QMonth_11");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    // The November number changes only here or in the NaN branch above. No other
                    // member of the class writes it.
                    _qMonth_11 = LogDbl.Value;
                    OnPropertyChanged("QMonth_11");
                }
            }
        }

        /// <summary>
        /// Расход воды в реке за Декабрь
        /// </summary>
        public String QMonth_12
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _qMonth_12Temp;
                }

                _qMonth_12Temp = Strings.GetStringFromDouble(_qMonth_12, Evaluations.GetDesiredTolerance(_qMonth_12, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _qMonth_12Temp;
            }

            set
            {
                _qMonth_12Temp = value;

                if (value == String.Empty)
                {
                    _qMonth_12 = Double.NaN;
                    OnPropertyChanged("QMonth_12");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    // The notification names "QMonth_12" by a literal string, so renaming the
                    // property without changing this text would stop bound cells from refreshing.
                    _qMonth_12 = LogDbl.Value;
                    OnPropertyChanged("QMonth_12");
                }
            }
        }
        #endregion
        #endregion
    }
}
