/*
 * Keeps one year of factors from a HydroDataSerie as bindable string properties and rebuilds a
 * HydroDataSerie from them. Each double factor keeps a number (NaN when empty) and a text copy.
 * While InEditByUser is true, getters return the text as typed; otherwise they format the number
 * and overwrite the text. Setters keep the text, change the number only when parsing succeeds, and
 * re-apply paired notes and dates so that their text follows whether the value is empty. Flood
 * durations are checked against start and end dates to recolour cells, and GetHydroDataSerie reads
 * back the stored numbers, dates and user strings, never the text copies.
 */
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;
using System.Windows.Media;


namespace Zenravo.HydroMaster.WPF.ViewModels
{
    /// <summary>
    /// Строка данных с гидрологическими факторами за конкретный год и методы работы с ней
    /// </summary>
    public class ObservedDataViewModel: ViewModelBase
    {
        /// <summary>
        /// Индикатор ввода данных пользователем
        /// </summary>
        public bool InEditByUser;

        #region Year

            /// <summary>
            /// Backing value for Year. SavePreviousYear copies it into _previousYearValue, and
            /// GetHydroDataSerie writes it into the new serie as Year.
            /// </summary>
            private int _year;
            /// <summary>
            /// Год
            /// </summary>
            public int Year 
            { 
                // Returns the stored year as it is, with no formatting and no edit-mode branch,
                // unlike the string-backed factors below.
                get 
                { 
                    return _year;
                } 
                set 
                { 
                    // There is no range check and no comparison with the old value, so any int is
                    // accepted, including 0 or a negative year.
                    _year = value;
                    // The notification is raised on every assignment, even when the year is
                    // unchanged, so bindings re-read Year after each set.
                    OnPropertyChanged("Year");
                }
            }

        #endregion

        #region PreviousYearValue

            /// <summary>
            /// The last committed year. It stays 0 until SavePreviousYear runs, which the
            /// constructor does as its final step, so after construction it equals the serie's
            /// Year.
            /// </summary>
            private int _previousYearValue;
            /// <summary>
            /// Returns the committed year. If it differs from Year, a year change has been made
            /// since the last SavePreviousYear.
            /// </summary>
            public int GetPreviousYear()
            {
                return _previousYearValue;
            }

            /// <summary>
            /// Отмена изменения года в таблице (метод вызывается контроллером)
            /// </summary>
            public void RestorePreviousYear()
            {
                // The value goes through the Year setter rather than into _year, so
                // PropertyChanged("Year") fires and the grid shows the restored year instead of
                // the rejected one.
                Year = _previousYearValue;
            }

            /// <summary>
            /// Сохранение изменения года в таблице (метод вызывается контроллером)
            /// </summary>
            public void SavePreviousYear()
            {
                // Only the snapshot field is written. Year itself does not change, so no
                // notification is needed or raised.
                _previousYearValue = _year;
            }

        #endregion

        #region QYearAverage

            /// <summary>
            /// NaN is the empty marker for this factor. It starts NaN, becomes NaN again when the
            /// cell is cleared, and GetHydroDataSerie passes it on unchanged.
            /// </summary>
            private double _qYearAverage = double.NaN;
            /// <summary>
            /// Text shown in the cell: either the raw text the user last typed or the formatted
            /// form of _qYearAverage that the getter last produced.
            /// </summary>
            private string _qYearAverageTemp = string.Empty;
            public string QYearAverage 
            { 
                get 
                { 
                    // During user editing, the typed text is returned unchanged, so text that
                    // failed to parse stays visible instead of being replaced by the stored
                    // number.
                    if (InEditByUser) 
                    {
                        return _qYearAverageTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted with a tolerance from
                        // GetDesiredTolerance(value, Resource.DesiredCapacity), and the result
                        // overwrites the text copy. This getter therefore has a side effect, and
                        // when editing starts the text copy already holds what was last displayed.
                        _qYearAverageTemp = Strings.GetStringFromDouble(_qYearAverage, Zenravo.Common.Evaluations.GetDesiredTolerance(_qYearAverage, Resource.DesiredCapacity));
                        return _qYearAverageTemp;
                    }
                } 
                set 
                {
                    // The raw text is stored before any parsing, so even text that does not parse
                    // is what an in-edit getter returns next.
                    _qYearAverageTemp = value;

                    // This is an exact comparison with the empty string, so null is not caught
                    // here and goes on to GetLogicDouble.
                    if (value == string.Empty)
                    {
                        // Clearing the cell sets the number to NaN, which also makes
                        // QYearAverage_Note return empty text from now on.
                        _qYearAverage = double.NaN;
                        OnPropertyChanged("QYearAverage");
                    }
                    else
                    {
                        // GetLogicDouble reports success through Flag. Only a successful parse
                        // replaces the stored number.
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // When Flag is false, _qYearAverage keeps its old value and no
                        // notification is raised. For example, if it holds 12.5 and unparsable
                        // text is typed, the cell shows that text while editing, and after
                        // InEditByUser is set back to false the getter shows 12.5 again.
                        if (logicDouble.Flag)
                        {
                            _qYearAverage = logicDouble.Value;
                            OnPropertyChanged("QYearAverage");
                        }
                    }

                    // Saves the current note number before it is reset below, so the reset does
                    // not lose it.
                    int note = _qYearAverage_Note;
                    // Setting empty stores -1 and notifies. Setting it back from the saved number
                    // then notifies again. The bound note cell is therefore re-read after each
                    // value change, and its getter decides again from the new number whether to
                    // show the note.
                    QYearAverage_Note = string.Empty;
                    // The saved number is turned into text and parsed back by the note setter. If
                    // that text is empty, the empty branch there stores -1.
                    QYearAverage_Note = Strings.GetStringFromInteger(note, true);
                } 
            }

        #endregion

        #region QYearAverage_Note

            /// <summary>
            /// The note's integer. It starts at 0, while clearing the note stores -1.
            /// </summary>
            private int _qYearAverage_Note;
            public string QYearAverage_Note
            {
                get 
                { 
                    // While the paired value is NaN, the note is hidden as empty text, but the
                    // stored number is kept and comes back once a value is entered again.
                    if (double.IsNaN(_qYearAverage))
                    {
                        return string.Empty;
                    }
                    // The note's integer is formatted with the same GetStringFromInteger(...,
                    // true) call that the value setter uses to re-apply the note.
                    return Strings.GetStringFromInteger(_qYearAverage_Note, true);
                }
                set 
                { 
                    // Parsing happens first. The empty-text check below then replaces its result,
                    // whatever GetLogicInteger returned for empty input.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        // Empty text always counts as a successful entry of -1, so clearing a note
                        // cannot be rejected.
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // Text that does not parse leaves the note number as it was and raises no
                    // notification.
                    if (logicInteger.Flag)
                    {
                        _qYearAverage_Note = logicInteger.Value;
                        OnPropertyChanged("QYearAverage_Note");
                    }
                }
            }

        #endregion

        #region QMonth_01

            /// <summary>
            /// Number for QMonth_01, NaN while the cell is empty. Unlike QYearAverage, no note or
            /// date is attached, so the setter only parses and notifies.
            /// </summary>
            private double _qMonth_01 = double.NaN;
            private string _qMonth_01Temp = string.Empty;
            public string QMonth_01
            {
                get 
                { 
                    // In edit mode, the text exactly as typed is returned, even if it did not
                    // parse.
                    if (InEditByUser) 
                    {
                        return _qMonth_01Temp;
                    }
                    else
                    {
                        // Reformats the stored month value and caches the result as the text copy,
                        // so the next edit session starts from this displayed text.
                        _qMonth_01Temp = Strings.GetStringFromDouble(_qMonth_01, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_01, Resource.DesiredCapacity));
                        return _qMonth_01Temp;
                    }
                }
                set
                {
                    // Kept first, so a failed parse still leaves the typed text visible while
                    // InEditByUser is true.
                    _qMonth_01Temp = value;

                    // Only the exact empty string clears the value to NaN. Other text must get
                    // past GetLogicDouble.
                    if (value == string.Empty)
                    {
                        _qMonth_01 = double.NaN;
                        OnPropertyChanged("QMonth_01");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        if (logicDouble.Flag)
                        {
                            // Updated only on a successful parse. A rejected entry keeps the
                            // previous month value, and GetHydroDataSerie writes that previous
                            // value.
                            _qMonth_01 = logicDouble.Value;
                            OnPropertyChanged("QMonth_01");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_02

            /// <summary>
            /// Number for QMonth_02, NaN when empty. The constructor sets the property from the
            /// serie's QMonth_02, and GetHydroDataSerie reads this field back.
            /// </summary>
            private double _qMonth_02 = double.NaN;
            private string _qMonth_02Temp = string.Empty;
            public string QMonth_02
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_02Temp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted and the text copy is
                        // overwritten, so any typed text that did not parse is lost at this point.
                        _qMonth_02Temp = Strings.GetStringFromDouble(_qMonth_02, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_02, Resource.DesiredCapacity));
                        return _qMonth_02Temp;
                    }
                }
                set
                {
                    // The typed text is kept unconditionally. It is what the in-edit branch of the
                    // getter returns.
                    _qMonth_02Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_02 = double.NaN;
                        OnPropertyChanged("QMonth_02");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A failed parse leaves _qMonth_02 and the bindings untouched.
                        if (logicDouble.Flag)
                        {
                            _qMonth_02 = logicDouble.Value;
                            OnPropertyChanged("QMonth_02");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_03

            /// <summary>
            /// Number for QMonth_03. It follows the same text and number pattern as QMonth_01.
            /// </summary>
            private double _qMonth_03 = double.NaN;
            private string _qMonth_03Temp = string.Empty;
            public string QMonth_03
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_03Temp;
                    }
                    else
                    {
                        // Formats with the tolerance that GetDesiredTolerance gives for this value
                        // and Resource.DesiredCapacity, then caches the result as the text copy.
                        _qMonth_03Temp = Strings.GetStringFromDouble(_qMonth_03, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_03, Resource.DesiredCapacity));
                        return _qMonth_03Temp;
                    }
                }
                set
                {
                    _qMonth_03Temp = value;

                    // Clearing gives NaN and a notification. Null is not equal to string.Empty
                    // here and is passed to GetLogicDouble.
                    if (value == string.Empty)
                    {
                        _qMonth_03 = double.NaN;
                        OnPropertyChanged("QMonth_03");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Only a successful parse changes the month value and notifies.
                        if (logicDouble.Flag)
                        {
                            _qMonth_03 = logicDouble.Value;
                            OnPropertyChanged("QMonth_03");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_04

            /// <summary>
            /// Number for QMonth_04, NaN until a value is parsed in.
            /// </summary>
            private double _qMonth_04 = double.NaN;
            private string _qMonth_04Temp = string.Empty;
            public string QMonth_04
            {
                get 
                { 
                    // While the user edits, the getter returns the typed text and does not touch
                    // the number.
                    if (InEditByUser) 
                    {
                        return _qMonth_04Temp;
                    }
                    else
                    {
                        // The getter writes the text copy as a side effect, so reading the
                        // property outside editing refreshes what an edit session will start from.
                        _qMonth_04Temp = Strings.GetStringFromDouble(_qMonth_04, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_04, Resource.DesiredCapacity));
                        return _qMonth_04Temp;
                    }
                }
                set
                {
                    _qMonth_04Temp = value;

                    // The empty string maps to NaN, the same marker GetHydroDataSerie hands on for
                    // a missing month.
                    if (value == string.Empty)
                    {
                        _qMonth_04 = double.NaN;
                        OnPropertyChanged("QMonth_04");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // The number stays unchanged on a failed parse, so the stored value and
                        // the text copy can differ until the getter reformats.
                        if (logicDouble.Flag)
                        {
                            _qMonth_04 = logicDouble.Value;
                            OnPropertyChanged("QMonth_04");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_05

            /// <summary>
            /// Number for QMonth_05. NaN marks an empty cell.
            /// </summary>
            private double _qMonth_05 = double.NaN;
            private string _qMonth_05Temp = string.Empty;
            public string QMonth_05
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_05Temp;
                    }
                    else
                    {
                        // Formats the number outside editing and stores the result as the text
                        // copy.
                        _qMonth_05Temp = Strings.GetStringFromDouble(_qMonth_05, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_05, Resource.DesiredCapacity));
                        return _qMonth_05Temp;
                    }
                }
                set
                {
                    // The raw input is stored before the empty check and before parsing.
                    _qMonth_05Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_05 = double.NaN;
                        OnPropertyChanged("QMonth_05");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Flag false leaves the previous QMonth_05 number in place and raises no
                        // change.
                        if (logicDouble.Flag)
                        {
                            _qMonth_05 = logicDouble.Value;
                            OnPropertyChanged("QMonth_05");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_06

            /// <summary>
            /// Number for QMonth_06, NaN while empty.
            /// </summary>
            private double _qMonth_06 = double.NaN;
            private string _qMonth_06Temp = string.Empty;
            public string QMonth_06
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_06Temp;
                    }
                    else
                    {
                        // Outside editing, the text copy is rebuilt from the number each time the
                        // getter runs.
                        _qMonth_06Temp = Strings.GetStringFromDouble(_qMonth_06, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_06, Resource.DesiredCapacity));
                        return _qMonth_06Temp;
                    }
                }
                set
                {
                    // The text copy receives the typed value, valid or not.
                    _qMonth_06Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_06 = double.NaN;
                        OnPropertyChanged("QMonth_06");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Only a parse that succeeds reaches the backing number and the
                        // notification.
                        if (logicDouble.Flag)
                        {
                            _qMonth_06 = logicDouble.Value;
                            OnPropertyChanged("QMonth_06");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_07
        
            /// <summary>
            /// Number for QMonth_07, NaN when the cell is empty.
            /// </summary>
            private double _qMonth_07 = double.NaN;
            private string _qMonth_07Temp = string.Empty;
            public string QMonth_07
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_07Temp;
                    }
                    else
                    {
                        // Rebuilds and caches the display text from the stored number.
                        _qMonth_07Temp = Strings.GetStringFromDouble(_qMonth_07, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_07, Resource.DesiredCapacity));
                        return _qMonth_07Temp;
                    }
                }
                set
                {
                    // The typed text goes into the text copy first, whatever it contains.
                    _qMonth_07Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_07 = double.NaN;
                        OnPropertyChanged("QMonth_07");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // On a failed parse, the value that was already stored stays in place.
                        if (logicDouble.Flag)
                        {
                            _qMonth_07 = logicDouble.Value;
                            OnPropertyChanged("QMonth_07");
                        }
                    }
                }
            }

        #endregion
        
        #region QMonth_08

            /// <summary>
            /// Number for QMonth_08, NaN when empty.
            /// </summary>
            private double _qMonth_08 = double.NaN;
            private string _qMonth_08Temp = string.Empty;
            public string QMonth_08
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_08Temp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted into the text copy.
                        _qMonth_08Temp = Strings.GetStringFromDouble(_qMonth_08, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_08, Resource.DesiredCapacity));
                        return _qMonth_08Temp;
                    }
                }
                set
                {
                    // The typed input is kept so that an in-edit getter can return it.
                    _qMonth_08Temp = value; 

                    if (value == string.Empty)
                    {
                        _qMonth_08 = double.NaN;
                        OnPropertyChanged("QMonth_08");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Only text that parses changes _qMonth_08.
                        if (logicDouble.Flag)
                        {
                            _qMonth_08 = logicDouble.Value;
                            OnPropertyChanged("QMonth_08");
                        }
                    }
                }
            }

        #endregion
        
        #region QMonth_09

            /// <summary>
            /// Number for QMonth_09, NaN when empty.
            /// </summary>
            private double _qMonth_09 = double.NaN;
            private string _qMonth_09Temp = string.Empty;
            public string QMonth_09
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_09Temp;
                    }
                    else
                    {
                        // The cached text is rebuilt from the number outside edit mode.
                        _qMonth_09Temp = Strings.GetStringFromDouble(_qMonth_09, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_09, Resource.DesiredCapacity));
                        return _qMonth_09Temp;
                    }                    
                }
                set
                {
                    // Stores the raw text. Parsing and the empty check follow.
                    _qMonth_09Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_09 = double.NaN;
                        OnPropertyChanged("QMonth_09");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A rejected entry leaves the ninth month's number as it was.
                        if (logicDouble.Flag)
                        {
                            _qMonth_09 = logicDouble.Value;
                            OnPropertyChanged("QMonth_09");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_10

            /// <summary>
            /// Number for QMonth_10, NaN when empty.
            /// </summary>
            private double _qMonth_10 = double.NaN;
            private string _qMonth_10Temp = string.Empty;
            public string QMonth_10
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_10Temp;
                    }
                    else
                    {
                        // Formats the stored number for display and caches it as the text copy.
                        _qMonth_10Temp = Strings.GetStringFromDouble(_qMonth_10, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_10, Resource.DesiredCapacity));
                        return _qMonth_10Temp;
                    }
                }
                set
                {
                    // Keeps the raw text for the in-edit getter.
                    _qMonth_10Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_10 = double.NaN;
                        OnPropertyChanged("QMonth_10");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Changes the number only if GetLogicDouble reports success.
                        if (logicDouble.Flag)
                        {
                            _qMonth_10 = logicDouble.Value;
                            OnPropertyChanged("QMonth_10");
                        }
                    }
                }
            }

        #endregion
        
        #region QMonth_11

            /// <summary>
            /// Number for QMonth_11, NaN when empty.
            /// </summary>
            private double _qMonth_11 = double.NaN;
            private string _qMonth_11Temp = string.Empty;
            public string QMonth_11
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_11Temp;
                    }
                    else
                    {
                        // Outside editing, the text is recomputed from the number, discarding any
                        // stale typed text.
                        _qMonth_11Temp = Strings.GetStringFromDouble(_qMonth_11, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_11, Resource.DesiredCapacity));
                        return _qMonth_11Temp;
                    }
                }
                set
                {
                    // The typed text is stored whether or not it parses.
                    _qMonth_11Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_11 = double.NaN;
                        OnPropertyChanged("QMonth_11");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A failed parse keeps the old value and raises no notification.
                        if (logicDouble.Flag)
                        {
                            _qMonth_11 = logicDouble.Value;
                            OnPropertyChanged("QMonth_11");
                        }
                    }
                }
            }

        #endregion

        #region QMonth_12

            /// <summary>
            /// Number for QMonth_12, the last of the twelve monthly fields that GetHydroDataSerie
            /// copies one by one.
            /// </summary>
            private double _qMonth_12 = double.NaN;
            private string _qMonth_12Temp = string.Empty;
            public string QMonth_12
            {
                get 
                { 
                    if (InEditByUser) 
                    {
                        return _qMonth_12Temp;
                    }
                    else
                    {
                        // Display text outside editing, rebuilt from the number and cached.
                        _qMonth_12Temp = Strings.GetStringFromDouble(_qMonth_12, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonth_12, Resource.DesiredCapacity));
                        return _qMonth_12Temp;
                    }
                }
                set
                {
                    // The raw input is saved first.
                    _qMonth_12Temp = value;

                    if (value == string.Empty)
                    {
                        _qMonth_12 = double.NaN;
                        OnPropertyChanged("QMonth_12");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // The stored value changes only on a successful parse.
                        if (logicDouble.Flag)
                        {
                            _qMonth_12 = logicDouble.Value;
                            OnPropertyChanged("QMonth_12");
                        }
                    }
                }
            }

        #endregion

        #region QMomentYearMax

            /// <summary>
            /// Number for QMomentYearMax, NaN when empty. It has a paired note,
            /// QMomentYearMax_Note, which is hidden while this is NaN.
            /// </summary>
            private double _qMomentYearMax = double.NaN;
            private string _qMomentYearMaxTemp = string.Empty;
            public string QMomentYearMax 
            { 
                get 
                {
                    // While editing, the typed text is returned unchanged.
                    if (InEditByUser) 
                    {
                        return _qMomentYearMaxTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _qMomentYearMaxTemp = Strings.GetStringFromDouble(_qMomentYearMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMomentYearMax, Resource.DesiredCapacity));
                        return _qMomentYearMaxTemp;
                    }
                } 
                set 
                {
                    // Keeps the typed text before parsing.
                    _qMomentYearMaxTemp = value;

                    if (value == string.Empty)
                    {
                        _qMomentYearMax = double.NaN;
                        OnPropertyChanged("QMomentYearMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // On a failed parse the number is unchanged, but the note re-apply below
                        // still runs.
                        if (logicDouble.Flag)
                        {
                            _qMomentYearMax = logicDouble.Value;
                            OnPropertyChanged("QMomentYearMax");
                        }
                    }

                    // Saves the note number so that it survives the reset that follows.
                    int note = _qMomentYearMax_Note;
                    // Resetting to empty and then back produces two note notifications, so the
                    // note cell is re-read and shown or hidden according to the value just set.
                    QMomentYearMax_Note = string.Empty;
                    // The saved note goes back in as text. If GetStringFromInteger yields empty
                    // text, the note setter stores -1.
                    QMomentYearMax_Note = Strings.GetStringFromInteger(note, true);
                } 
            }

        #endregion

        #region QMomentYearMax_Note

            /// <summary>
            /// Note integer for QMomentYearMax. It starts at 0, and clearing stores -1.
            /// </summary>
            private int _qMomentYearMax_Note;
            public string QMomentYearMax_Note
            {
                get 
                { 
                    // A NaN value hides the note text but keeps the number.
                    if (double.IsNaN(_qMomentYearMax))
                    {
                        return string.Empty;
                    }
                    return Strings.GetStringFromInteger(_qMomentYearMax_Note, true);
                }
                set 
                { 
                    // Parses before the empty check, which then overrides the result for empty
                    // input.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        // Clearing the note always succeeds and stores -1.
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // A note that does not parse keeps its previous number and raises no
                    // notification.
                    if (logicInteger.Flag)
                    {
                        _qMomentYearMax_Note = logicInteger.Value;
                        OnPropertyChanged("QMomentYearMax_Note");
                    }
                }
            }

        #endregion

        #region QSpringFloodMomentMax

            /// <summary>
            /// Number for QSpringFloodMomentMax, NaN when empty. Its date text is blanked while
            /// this value's text is empty.
            /// </summary>
            private double _qSpringFloodMomentMax = double.NaN;
            private string _qSpringFloodMomentMaxTemp = string.Empty;
            public string QSpringFloodMomentMax 
            { 
                get 
                {
                    // In edit mode, returns the typed text. SetQSpringFloodMomentMax_Date reads
                    // this getter to decide whether the date text is shown.
                    if (InEditByUser) 
                    {
                        return _qSpringFloodMomentMaxTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted into the text copy. The date
                        // setter's emptiness check sees this formatted text.
                        _qSpringFloodMomentMaxTemp = Strings.GetStringFromDouble(_qSpringFloodMomentMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_qSpringFloodMomentMax, Resource.DesiredCapacity));
                        return _qSpringFloodMomentMaxTemp;
                    }                    
                } 

                set 
                {

                    // Stores the typed text first, so that the date re-apply below judges
                    // emptiness by the new text while editing.
                    _qSpringFloodMomentMaxTemp = value;

                    // Clearing the value sets it to NaN. The date re-apply below then blanks the
                    // date text.
                    if (value == string.Empty)
                    {
                        _qSpringFloodMomentMax = double.NaN;
                        OnPropertyChanged("QSpringFloodMomentMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A failed parse keeps the old number, but the date is still re-applied.
                        if (logicDouble.Flag)
                        {
                            _qSpringFloodMomentMax = logicDouble.Value;
                            OnPropertyChanged("QSpringFloodMomentMax");
                        }
                    }

                    // Saves the stored DateTime before it is overwritten by the FakeDate call.
                    DateTime date = _qSpringFloodMomentMax_Date;
                    // Setting FakeDate and then the saved date recomputes the date text against
                    // the new value text and raises two date notifications. The DateTime ends
                    // where it started.
                    SetQSpringFloodMomentMax_Date(Zenravo.Common.DateManipulator.FakeDate);
                    // The saved date comes back. Its text is empty if the value text is empty, and
                    // the formatted date otherwise.
                    SetQSpringFloodMomentMax_Date(date);
                } 
            }

        #endregion

        #region QSpringFloodMomentMax_Date

            /// <summary>
            /// The DateTime for the spring flood maximum. It starts as FakeDate, which the rest of
            /// the class treats as "no date", and GetHydroDataSerie passes it on as it is.
            /// </summary>
            private DateTime _qSpringFloodMomentMax_Date = Zenravo.Common.DateManipulator.FakeDate;
            /// <summary>
            /// Display text for the date. It is filled only by the Set and Restore methods and by
            /// the string setter below.
            /// </summary>
            private string _qSpringFloodMomentMax_DateTemp = string.Empty;
            public string QSpringFloodMomentMax_Date 
            { 
                get 
                {
                    // Returns the text copy. This property has no edit-mode branch.
                    return _qSpringFloodMomentMax_DateTemp;
                } 
                set 
                {
                    // Stores the typed text only, with no parsing and no notification. The
                    // DateTime changes only through SetQSpringFloodMomentMax_Date.
                    _qSpringFloodMomentMax_DateTemp = value;
                } 
            }

            /// <summary>
            /// Applies a DateTime and recomputes the date text from it. The outcome depends on the
            /// QSpringFloodMomentMax text, which outside editing is the formatted number.
            /// </summary>
            public void SetQSpringFloodMomentMax_Date(DateTime date)
            {
                // Reads the value's getter, which outside editing also refreshes that value's text
                // copy. Null or empty value text means the date text is blank.
                if (string.IsNullOrEmpty(QSpringFloodMomentMax))
                {
                    _qSpringFloodMomentMax_DateTemp = string.Empty;
                }
                else
                {
                    // A non-empty value shows the date formatted by GetYearAndMonthAndDayFromDate.
                    _qSpringFloodMomentMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // The DateTime is stored even when its text is blank, so a hidden date is kept and
                // shown again once the value returns.
                _qSpringFloodMomentMax_Date = date;
                // Bindings are told about the date text once per call. The value setter calls this
                // twice in a row.
                OnPropertyChanged("QSpringFloodMomentMax_Date");
            }

            /// <summary>
            /// Discards any typed date text by rebuilding it from the stored DateTime, then
            /// notifies.
            /// </summary>
            public void RestoreQSpringFloodMomentMax_Date()
            {
                // Formats the stored DateTime directly, without consulting
                // QSpringFloodMaxAveragePerDay or QSpringFloodMomentMax.
                _qSpringFloodMomentMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qSpringFloodMomentMax_Date);
                _qSpringFloodMomentMax_Date = _qSpringFloodMomentMax_Date;
                OnPropertyChanged("QSpringFloodMomentMax_Date");
            }

        #endregion

        #region QSpringFloodMaxAveragePerDay

            /// <summary>
            /// Number for QSpringFloodMaxAveragePerDay, NaN when empty. It has its own date with
            /// the same show or hide rule.
            /// </summary>
            private double _qSpringFloodMaxAveragePerDay = double.NaN;
            private string _qSpringFloodMaxAveragePerDayTemp = string.Empty;
            public string QSpringFloodMaxAveragePerDay 
            { 
                get 
                {
                    // While editing, returns the text as typed, and the date setter's emptiness
                    // check sees that text.
                    if (InEditByUser) 
                    {
                        return _qSpringFloodMaxAveragePerDayTemp;
                    }
                    else
                    {
                        // Outside editing, formats the number and caches it.
                        _qSpringFloodMaxAveragePerDayTemp = Strings.GetStringFromDouble(_qSpringFloodMaxAveragePerDay, Zenravo.Common.Evaluations.GetDesiredTolerance(_qSpringFloodMaxAveragePerDay, Resource.DesiredCapacity));
                        return _qSpringFloodMaxAveragePerDayTemp;
                    }
                } 
                set 
                { 
                    // Typed text is stored first, before the empty check and parsing.
                    _qSpringFloodMaxAveragePerDayTemp = value;

                    if (value == string.Empty)
                    {
                        _qSpringFloodMaxAveragePerDay = double.NaN;
                        OnPropertyChanged("QSpringFloodMaxAveragePerDay");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A successful parse alone changes the number and notifies.
                        if (logicDouble.Flag)
                        {
                            _qSpringFloodMaxAveragePerDay = logicDouble.Value;
                            OnPropertyChanged("QSpringFloodMaxAveragePerDay");
                        }
                    }

                    // Keeps the DateTime so that the two calls below can restore it after
                    // recomputing the text.
                    DateTime date = _qSpringFloodMaxAveragePerDay_Date;
                    // The intermediate FakeDate call recomputes the text and notifies. The second
                    // call puts the real date back.
                    SetQSpringFloodMaxAveragePerDay_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQSpringFloodMaxAveragePerDay_Date(date);
                } 
            }

        #endregion

        #region QSpringFloodMaxAveragePerDay_Date

            /// <summary>
            /// The DateTime for QSpringFloodMaxAveragePerDay, FakeDate until set. GetHydroDataSerie
            /// writes it into QSpringFloodMaxAveragePerDay_Date.
            /// </summary>
            private DateTime _qSpringFloodMaxAveragePerDay_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qSpringFloodMaxAveragePerDay_DateTemp = string.Empty;
            public string QSpringFloodMaxAveragePerDay_Date 
            { 
                get 
                {
                    // Returns the date text exactly as it was last set.
                    return _qSpringFloodMaxAveragePerDay_DateTemp;
                } 
                set 
                { 
                    // Accepts text only. Nothing is parsed into the DateTime here.
                    _qSpringFloodMaxAveragePerDay_DateTemp = value;
                } 
            }

            /// <summary>
            /// Sets the DateTime and derives the date text from it, blanking the text when the
            /// paired value text is null or empty.
            /// </summary>
            public void SetQSpringFloodMaxAveragePerDay_Date(DateTime date)
            {
                // The value's getter runs here. Outside editing it reformats the number, so the
                // check reflects the stored number rather than old typed text.
                if (string.IsNullOrEmpty(QSpringFloodMaxAveragePerDay))
                {
                    _qSpringFloodMaxAveragePerDay_DateTemp = string.Empty;
                }
                else
                {
                    // The full year, month and day form is used, the same as for the other moment
                    // dates.
                    _qSpringFloodMaxAveragePerDay_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // Stored unconditionally, so the date survives while its text is blank.
                _qSpringFloodMaxAveragePerDay_Date = date;
                OnPropertyChanged("QSpringFloodMaxAveragePerDay_Date");
            }

            /// <summary>
            /// Rebuilds the date text from the stored DateTime, dropping whatever was typed into
            /// the date cell, and notifies.
            /// </summary>
            public void RestoreQSpringFloodMaxAveragePerDay_Date()
            {
                _qSpringFloodMaxAveragePerDay_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qSpringFloodMaxAveragePerDay_Date);
                _qSpringFloodMaxAveragePerDay_Date = _qSpringFloodMaxAveragePerDay_Date;
                OnPropertyChanged("QSpringFloodMaxAveragePerDay_Date");
            }

        #endregion

        #region SpringFloodRunoffDepth

            /// <summary>
            /// Number for SpringFloodRunoffDepth, NaN when empty. It has no note or date, so the
            /// setter only parses and notifies.
            /// </summary>
            private double _springFloodRunoffDepth = double.NaN;
            private string _springFloodRunoffDepthTemp = string.Empty;
            public string SpringFloodRunoffDepth 
            { 
                get 
                {
                    // The typed text is returned while editing.
                    if (InEditByUser) 
                    {
                        return _springFloodRunoffDepthTemp;
                    }
                    else
                    {
                        // Outside editing, the text copy is recomputed from the number.
                        _springFloodRunoffDepthTemp = Strings.GetStringFromDouble(_springFloodRunoffDepth, Zenravo.Common.Evaluations.GetDesiredTolerance(_springFloodRunoffDepth, Resource.DesiredCapacity));
                        return _springFloodRunoffDepthTemp;
                    }
                } 
                set 
                { 
                    // Holds the raw input for the in-edit getter.
                    _springFloodRunoffDepthTemp = value;

                    if (value == string.Empty)
                    {
                        _springFloodRunoffDepth = double.NaN;
                        OnPropertyChanged("SpringFloodRunoffDepth");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // The number changes only when GetLogicDouble succeeds.
                        if (logicDouble.Flag)
                        {
                            _springFloodRunoffDepth = logicDouble.Value;
                            OnPropertyChanged("SpringFloodRunoffDepth");
                        }
                    }
                } 
            }

        #endregion

        #region SpringFloodDuration

            /// <summary>
            /// Whole-number duration, with -1 marking empty. RefreshCellColorSpringFloodDuration
            /// compares it with the day count between the spring flood start and end dates.
            /// </summary>
            private int _springFloodDuration = -1;
            public string SpringFloodDuration 
            { 
                get 
                {
                    // There is no NaN-style hiding here. The integer is formatted with the same
                    // flag as the notes, and -1 is what an emptied cell stores.
                    return Strings.GetStringFromInteger(_springFloodDuration, true);
                } 
                set 
                {
                    // Parses first. The empty check below then forces a successful -1 for empty
                    // input.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // Text that does not parse leaves the stored duration as it was.
                    if (logicInteger.Flag)
                    {
                        _springFloodDuration = logicInteger.Value;
                        OnPropertyChanged("SpringFloodDuration");
                    }

                    // The colour check runs after every set, even a rejected one, so the cell
                    // colour reflects the duration now stored.
                    RefreshCellColorSpringFloodDuration();
                } 
            }

        #endregion


        #region CellColorSpringFloodDuration

            /// <summary>
            /// Foreground for the spring flood duration cell. It is black when the duration matches
            /// the dates and red after a mismatch.
            /// </summary>
            private SolidColorBrush _cellColorSpringFloodDurationForeground = Brushes.Black;
            /// <summary>
            /// The setter stores the brush and raises a change notification, so a bound cell
            /// recolours as soon as RefreshCellColorSpringFloodDuration assigns it.
            /// </summary>
            public SolidColorBrush CellColorSpringFloodDurationForeground { get { return _cellColorSpringFloodDurationForeground; } set { _cellColorSpringFloodDurationForeground = value; OnPropertyChanged("CellColorSpringFloodDurationForeground"); } }
            /// <summary>
            /// Background for the same cell. It is white by default and set to light yellow on a
            /// mismatch.
            /// </summary>
            private SolidColorBrush _cellColorSpringFloodDurationBackground = Brushes.White;
            public SolidColorBrush CellColorSpringFloodDurationBackground { get { return _cellColorSpringFloodDurationBackground; } set { _cellColorSpringFloodDurationBackground = value; OnPropertyChanged("CellColorSpringFloodDurationBackground"); } }
            /// <summary>
            /// Tooltip for the duration cell. It is empty when the duration matches, otherwise the
            /// DataGrid_Tooltip_SpringFloodDurationWrong text from Resource.
            /// </summary>
            private string _cellColorSpringFloodDurationTooltip = string.Empty;
            public string CellColorSpringFloodDurationTooltip { get { return _cellColorSpringFloodDurationTooltip; } set { _cellColorSpringFloodDurationTooltip = value; OnPropertyChanged("CellColorSpringFloodDurationTooltip"); } }

            /// <summary>
            /// Compares _springFloodDuration with the inclusive day count from
            /// _springFloodStart_Date to _springFloodEnd_Date and sets the tooltip and both
            /// brushes. When either date counts as missing, it changes nothing.
            /// </summary>
            private void RefreshCellColorSpringFloodDuration()
            {
                // Placeholders. Both are overwritten in the try block or in the catch block.
                DateTime springFloodStart = new DateTime();
                DateTime springFloodEnd = new DateTime();

                try
                {
                    // Rebuilding from year, month and day drops any time of day, so the
                    // subtraction below gives whole days.
                    springFloodStart = new DateTime(_springFloodStart_Date.Year, _springFloodStart_Date.Month, _springFloodStart_Date.Day);
                    springFloodEnd = new DateTime(_springFloodEnd_Date.Year, _springFloodEnd_Date.Month, _springFloodEnd_Date.Day);
                }
                catch
                {
                    // On any exception both dates become FakeDate, and the year checks below then
                    // treat them as missing and skip the colour update.
                    springFloodStart = Zenravo.Common.DateManipulator.FakeDate;
                    springFloodEnd = Zenravo.Common.DateManipulator.FakeDate;
                }

                // A date counts as missing when its year equals FakeDate's year, so only the year
                // is compared. In that case the brushes and tooltip keep whatever they held.
                if (springFloodStart.Year != Zenravo.Common.DateManipulator.FakeDate.Year)
                {
                    if (springFloodEnd.Year != Zenravo.Common.DateManipulator.FakeDate.Year)
                    {
                        // Starts at -1. The catch block below restores that value if the
                        // subtraction throws.
                        double duration = -1;
                        try
                        {
                            // The +1 counts both the first and the last day. For example, a start
                            // of 1 May and an end of 10 May give 9 days, plus 1, so 10, which
                            // matches a stored duration of 10.
                            duration = springFloodEnd.Subtract(springFloodStart).TotalDays + 1;
                        }
                        catch
                        {
                            duration = -1;
                        }

                        // Math.Truncate keeps only the whole-day part before the comparison with
                        // the stored int duration. Any difference, including an empty duration of
                        // -1, selects the warning colours.
                        if (Math.Truncate(duration) == _springFloodDuration)
                        {
                            // A match clears the tooltip and returns the cell to black on white.
                            CellColorSpringFloodDurationTooltip = string.Empty;
                            CellColorSpringFloodDurationForeground = Brushes.Black;
                            CellColorSpringFloodDurationBackground = Brushes.White;
                        }
                        else
                        {
                            // On a mismatch the tooltip text is looked up through Resource.Text
                            // and the cell turns red on light yellow.
                            CellColorSpringFloodDurationTooltip = Resource.Text(Resource.Key.DataGrid_Tooltip_SpringFloodDurationWrong);
                            CellColorSpringFloodDurationForeground = Brushes.Red;
                            CellColorSpringFloodDurationBackground = Brushes.LightYellow;
                        }
                    }
                }
            }            
        

        #endregion


        #region SpringFloodStart_Date

            /// <summary>
            /// Start DateTime of the spring flood, FakeDate until set.
            /// RefreshCellColorSpringFloodDuration reads it.
            /// </summary>
            private DateTime _springFloodStart_Date = Zenravo.Common.DateManipulator.FakeDate;
            /// <summary>
            /// Display text for the start date, written by the Set and Restore methods.
            /// </summary>
            private string _springFloodStart_DateTemp = string.Empty;
            public string SpringFloodStart_Date 
            { 
                get 
                {
                    // Returns the start date text as stored.
                    return _springFloodStart_DateTemp;
                } 
                set 
                {
                    // Stores typed text only. The DateTime and the colour check are untouched
                    // until SetSpringFloodStart_Date or RestoreSpringFloodStart_Date runs.
                    _springFloodStart_DateTemp = value;
                } 
            }

            /// <summary>
            /// Applies a new start date. Unlike the moment dates, the text is always the formatted
            /// date, since no value cell is paired with it.
            /// </summary>
            public void SetSpringFloodStart_Date(DateTime date)
            {
                // Formatting goes through GetYearAndMonthAndDayFromDate even for FakeDate, so the
                // text shows whatever that call makes of it.
                _springFloodStart_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                _springFloodStart_Date = date;
                OnPropertyChanged("SpringFloodStart_Date");
                // The duration check reruns because the start of the inclusive day count has
                // moved.
                RefreshCellColorSpringFloodDuration();
            }

            /// <summary>
            /// Drops typed start-date text by re-formatting the stored DateTime, then rechecks the
            /// duration colours.
            /// </summary>
            public void RestoreSpringFloodStart_Date()
            {
                _springFloodStart_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_springFloodStart_Date);
                _springFloodStart_Date = _springFloodStart_Date;
                OnPropertyChanged("SpringFloodStart_Date");
                // The check is repeated even though the DateTime did not change, and with
                // unchanged inputs it produces the same colours.
                RefreshCellColorSpringFloodDuration();
            }

        #endregion

        #region SpringFloodEnd_Date

            /// <summary>
            /// End DateTime of the spring flood, FakeDate until set. While it keeps FakeDate's
            /// year, the duration check does nothing.
            /// </summary>
            private DateTime _springFloodEnd_Date = Zenravo.Common.DateManipulator.FakeDate;
            /// <summary>
            /// Display text for the end date, written by the Set and Restore methods and by the
            /// string setter.
            /// </summary>
            private string _springFloodEnd_DateTemp = string.Empty;
            public string SpringFloodEnd_Date 
            { 
                get 
                {
                    // Returns the end date text as stored.
                    return _springFloodEnd_DateTemp;
                } 
                set 
                {
                    // Typed text is kept but not parsed. Only SetSpringFloodEnd_Date changes the
                    // DateTime.
                    _springFloodEnd_DateTemp = value;
                } 
            }

            /// <summary>
            /// Sets the end date, formats its text, notifies and rechecks the duration.
            /// </summary>
            public void SetSpringFloodEnd_Date(DateTime date)
            {
                _springFloodEnd_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                _springFloodEnd_Date = date;
                OnPropertyChanged("SpringFloodEnd_Date");
                // Once both start and end carry real years, this call performs the first real
                // comparison. The constructor relies on this because it sets the end last.
                RefreshCellColorSpringFloodDuration();
            }

            /// <summary>
            /// Restores the end date text from the stored DateTime and rechecks the duration
            /// colours.
            /// </summary>
            public void RestoreSpringFloodEnd_Date()
            {
                _springFloodEnd_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_springFloodEnd_Date);
                _springFloodEnd_Date = _springFloodEnd_Date;
                OnPropertyChanged("SpringFloodEnd_Date");
                RefreshCellColorSpringFloodDuration();
            }

        #endregion


        #region QRainFloodMomentMax

            /// <summary>
            /// Number for QRainFloodMomentMax, NaN when empty. Its date text is blanked while this
            /// value's text is empty.
            /// </summary>
            private double _qRainFloodMomentMax = double.NaN;
            private string _qRainFloodMomentMaxTemp = string.Empty;
            public string QRainFloodMomentMax 
            { 
                get 
                {
                    // While editing, the typed text is returned. SetQRainFloodMomentMax_Date uses
                    // this getter to decide whether to show the date.
                    if (InEditByUser) 
                    {
                        return _qRainFloodMomentMaxTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted into the text copy.
                        _qRainFloodMomentMaxTemp = Strings.GetStringFromDouble(_qRainFloodMomentMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_qRainFloodMomentMax, Resource.DesiredCapacity));
                        return _qRainFloodMomentMaxTemp;
                    }
                } 
                set 
                {

                    // Stores the typed text before the date re-apply reads it through the getter.
                    _qRainFloodMomentMaxTemp = value;

                    if (value == string.Empty)
                    {
                        _qRainFloodMomentMax = double.NaN;
                        OnPropertyChanged("QRainFloodMomentMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse leaves the number unchanged, and the date text is still
                        // recomputed below.
                        if (logicDouble.Flag)
                        {
                            _qRainFloodMomentMax = logicDouble.Value;
                            OnPropertyChanged("QRainFloodMomentMax");
                        }
                    }

                    // Saves the DateTime that the FakeDate call below will temporarily replace.
                    DateTime date = _qRainFloodMomentMax_Date;
                    // Going through FakeDate and back makes the date text follow the new value
                    // text: blank when it is empty, otherwise formatted.
                    SetQRainFloodMomentMax_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQRainFloodMomentMax_Date(date);
                } 
            }

        #endregion

        #region QRainFloodMomentMax_Date

            /// <summary>
            /// DateTime of the rain flood maximum, FakeDate until set. It is written into
            /// QRainFloodMomentMax_Date by GetHydroDataSerie.
            /// </summary>
            private DateTime _qRainFloodMomentMax_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qRainFloodMomentMax_DateTemp = string.Empty;
            public string QRainFloodMomentMax_Date 
            { 
                get 
                {
                    // Returns the date text as last stored.
                    return _qRainFloodMomentMax_DateTemp;
                } 
                set 
                {
                    // Plain text storage. No parsing and no notification.
                    _qRainFloodMomentMax_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and derives the text: blank when the QRainFloodMomentMax text is
            /// null or empty, otherwise the full date.
            /// </summary>
            public void SetQRainFloodMomentMax_Date(DateTime date)
            {
                // This check goes through the value's getter, which outside editing reformats and
                // caches the number's text.
                if (string.IsNullOrEmpty(QRainFloodMomentMax))
                {
                    _qRainFloodMomentMax_DateTemp = string.Empty;
                }
                else
                {
                    _qRainFloodMomentMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // Kept even while the text is blank, so the date comes back with the value.
                _qRainFloodMomentMax_Date = date;
                OnPropertyChanged("QRainFloodMomentMax_Date");
            }

            /// <summary>
            /// Re-formats the stored DateTime into the date text, discarding typed text, and
            /// notifies.
            /// </summary>
            public void RestoreQRainFloodMomentMax_Date()
            {
                _qRainFloodMomentMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qRainFloodMomentMax_Date);
                _qRainFloodMomentMax_Date = _qRainFloodMomentMax_Date;
                OnPropertyChanged("QRainFloodMomentMax_Date");
            }

        #endregion

        #region QRainFloodMaxAveragePerDay

            /// <summary>
            /// Number for QRainFloodMaxAveragePerDay, NaN when empty. No date or note is attached
            /// in this class.
            /// </summary>
            private double _qRainFloodMaxAveragePerDay = double.NaN;
            private string _qRainFloodMaxAveragePerDayTemp = string.Empty;
            public string QRainFloodMaxAveragePerDay 
            { 
                get 
                {
                    // The in-edit branch returns the typed text.
                    if (InEditByUser) 
                    {
                        return _qRainFloodMaxAveragePerDayTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted and cached.
                        _qRainFloodMaxAveragePerDayTemp = Strings.GetStringFromDouble(_qRainFloodMaxAveragePerDay, Zenravo.Common.Evaluations.GetDesiredTolerance(_qRainFloodMaxAveragePerDay, Resource.DesiredCapacity));
                        return _qRainFloodMaxAveragePerDayTemp;
                    }
                } 
                set 
                { 
                    // Raw text is kept whether or not it parses.
                    _qRainFloodMaxAveragePerDayTemp = value;
                    if (value == string.Empty)
                    {
                        _qRainFloodMaxAveragePerDay = double.NaN;
                        OnPropertyChanged("QRainFloodMaxAveragePerDay");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Only a successful parse replaces the stored number.
                        if (logicDouble.Flag)
                        {
                            _qRainFloodMaxAveragePerDay = logicDouble.Value;
                            OnPropertyChanged("QRainFloodMaxAveragePerDay");
                        }
                    }
                } 
            }

        #endregion

        #region RainFloodRunoffDepth

            /// <summary>
            /// Number for RainFloodRunoffDepth, NaN when empty.
            /// </summary>
            private double _rainFloodRunoffDepth = double.NaN;
            private string _rainFloodRunoffDepthTemp = string.Empty;
            public string RainFloodRunoffDepth 
            { 
                get 
                {
                    // While editing, the getter returns the typed text.
                    if (InEditByUser) 
                    {
                        return _rainFloodRunoffDepthTemp;
                    }
                    else
                    {
                        // Recomputes the text copy from the stored number.
                        _rainFloodRunoffDepthTemp = Strings.GetStringFromDouble(_rainFloodRunoffDepth, Zenravo.Common.Evaluations.GetDesiredTolerance(_rainFloodRunoffDepth, Resource.DesiredCapacity));
                        return _rainFloodRunoffDepthTemp;
                    }
                } 
                set 
                { 
                    // Keeps the raw input for display during editing.
                    _rainFloodRunoffDepthTemp = value;

                    if (value == string.Empty)
                    {
                        _rainFloodRunoffDepth = double.NaN;
                        OnPropertyChanged("RainFloodRunoffDepth");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A rejected entry leaves the previous depth in place.
                        if (logicDouble.Flag)
                        {
                            _rainFloodRunoffDepth = logicDouble.Value;
                            OnPropertyChanged("RainFloodRunoffDepth");
                        }
                    }
                } 
            }

        #endregion

        #region RainFloodRunoffDepth_Before

            /// <summary>
            /// Number for RainFloodRunoffDepth_Before, NaN when empty.
            /// </summary>
            private double _rainFloodRunoffDepth_Before = double.NaN;
            private string _rainFloodRunoffDepth_BeforeTemp = string.Empty;
            public string RainFloodRunoffDepth_Before 
            { 
                get 
                {
                    // Typed text is returned during editing.
                    if (InEditByUser) 
                    {
                        return _rainFloodRunoffDepth_BeforeTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted and the result overwrites the
                        // text copy.
                        _rainFloodRunoffDepth_BeforeTemp = Strings.GetStringFromDouble(_rainFloodRunoffDepth_Before, Zenravo.Common.Evaluations.GetDesiredTolerance(_rainFloodRunoffDepth_Before, Resource.DesiredCapacity));
                        return _rainFloodRunoffDepth_BeforeTemp;
                    }
                } 
                set 
                {
                    // Input text is stored before the empty check.
                    _rainFloodRunoffDepth_BeforeTemp = value; 
                    if (value == string.Empty)
                    {
                        _rainFloodRunoffDepth_Before = double.NaN;
                        OnPropertyChanged("RainFloodRunoffDepth_Before");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // The stored value changes only when parsing succeeds.
                        if (logicDouble.Flag)
                        {
                            _rainFloodRunoffDepth_Before = logicDouble.Value;
                            OnPropertyChanged("RainFloodRunoffDepth_Before");
                        }
                    }
                } 
            }

        #endregion

        #region QRainFlood_Before

            /// <summary>
            /// Number for QRainFlood_Before, NaN when empty. Its date also serves as the rain flood
            /// start in RefreshCellColorRainFloodDuration.
            /// </summary>
            private double _qRainFlood_Before = double.NaN;
            private string _qRainFlood_BeforeTemp = string.Empty;
            public string QRainFlood_Before 
            { 
                get 
                {
                    // While editing, the typed text is returned, and SetQRainFlood_Before_Date
                    // sees that text.
                    if (InEditByUser) 
                    {
                        return _qRainFlood_BeforeTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted into the text copy.
                        _qRainFlood_BeforeTemp = Strings.GetStringFromDouble(_qRainFlood_Before, Zenravo.Common.Evaluations.GetDesiredTolerance(_qRainFlood_Before, Resource.DesiredCapacity));
                        return _qRainFlood_BeforeTemp;
                    }
                } 
                set 
                {
                    // Stores the typed text first.
                    _qRainFlood_BeforeTemp = value;
                    if (value == string.Empty)
                    {
                        _qRainFlood_Before = double.NaN;
                        OnPropertyChanged("QRainFlood_Before");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse keeps the number, but the date is still re-applied and
                        // the rain duration rechecked.
                        if (logicDouble.Flag)
                        {
                            _qRainFlood_Before = logicDouble.Value;
                            OnPropertyChanged("QRainFlood_Before");
                        }
                    }

                    // Keeps the DateTime, which doubles as the rain flood start, across the two
                    // Set calls below.
                    DateTime date = _qRainFlood_Before_Date;
                    // Each of the two Set calls also runs RefreshCellColorRainFloodDuration. The
                    // first sees FakeDate as the start and changes nothing, and the second
                    // rechecks with the real start.
                    SetQRainFlood_Before_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQRainFlood_Before_Date(date);
                } 
            }

        #endregion

        #region QRainFlood_Before_Date

            /// <summary>
            /// DateTime before the rain flood, FakeDate until set. It is the start of the rain
            /// flood duration check.
            /// </summary>
            private DateTime _qRainFlood_Before_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qRainFlood_Before_DateTemp = string.Empty;
            public string QRainFlood_Before_Date 
            { 
                get 
                {
                    // Returns the date text as stored.
                    return _qRainFlood_Before_DateTemp;
                } 
                set 
                {
                    // Typed text is stored without parsing. The DateTime and the colour check are
                    // untouched.
                    _qRainFlood_Before_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the start DateTime, derives its text from whether QRainFlood_Before has text,
            /// notifies and rechecks the rain flood duration.
            /// </summary>
            public void SetQRainFlood_Before_Date(DateTime date)
            {
                // The text is blank while the paired value text is null or empty. The DateTime is
                // still stored and still used by the duration check.
                if (string.IsNullOrEmpty(QRainFlood_Before))
                {
                    _qRainFlood_Before_DateTemp = string.Empty;
                }
                else
                {
                    _qRainFlood_Before_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // The duration check reads this field, not the text, so a hidden date still
                // counts.
                _qRainFlood_Before_Date = date;
                OnPropertyChanged("QRainFlood_Before_Date");
                // Reruns the comparison of the date span with the sum of the raise and fading
                // durations.
                RefreshCellColorRainFloodDuration();
            }

            /// <summary>
            /// Rebuilds the start date text from the stored DateTime and rechecks the duration
            /// colours.
            /// </summary>
            public void RestoreQRainFlood_Before_Date()
            {
                _qRainFlood_Before_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qRainFlood_Before_Date);
                _qRainFlood_Before_Date = _qRainFlood_Before_Date;
                OnPropertyChanged("QRainFlood_Before_Date");
                RefreshCellColorRainFloodDuration();
            }

        #endregion

        #region QRainFlood_End_Date

            /// <summary>
            /// End DateTime of the rain flood, FakeDate until set. It is the second endpoint of the
            /// duration check.
            /// </summary>
            private DateTime _qRainFlood_End_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qRainFlood_End_DateTemp = string.Empty;
            public string QRainFlood_End_Date 
            { 
                get 
                {
                    // Returns the end date text as stored.
                    return _qRainFlood_End_DateTemp;
                } 
                set 
                {
                    // Stores typed text only. Nothing is parsed.
                    _qRainFlood_End_DateTemp = value;
                } 
            }

            /// <summary>
            /// Applies a new end date. The text is always the formatted date, with no value-based
            /// blanking.
            /// </summary>
            public void SetQRainFlood_End_Date(DateTime date)
            {
                _qRainFlood_End_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                _qRainFlood_End_Date = date;
                OnPropertyChanged("QRainFlood_End_Date");
                // With both endpoints set to real years, this call performs a full duration
                // comparison.
                RefreshCellColorRainFloodDuration();
            }

            /// <summary>
            /// Restores the end date text from the stored DateTime and rechecks the colours.
            /// </summary>
            public void RestoreQRainFlood_End_Date()
            {
                _qRainFlood_End_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qRainFlood_End_Date);
                _qRainFlood_End_Date = _qRainFlood_End_Date;
                OnPropertyChanged("QRainFlood_End_Date");
                RefreshCellColorRainFloodDuration();
            }

        #endregion


        #region RainFloodRaiseDuration

            /// <summary>
            /// Whole-number raise duration, -1 when empty. It is added to _rainFloodFadingDuration
            /// for the rain flood check.
            /// </summary>
            private int _rainFloodRaiseDuration = -1;
            public string RainFloodRaiseDuration 
            { 
                get 
                {
                    // The stored integer is formatted for display. There is no edit-mode text
                    // copy.
                    return Strings.GetStringFromInteger(_rainFloodRaiseDuration, true);
                } 
                set 
                {
                    // Parses first, then the empty check overrides the result with a successful
                    // -1.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // Text that does not parse keeps the previous raise duration.
                    if (logicInteger.Flag)
                    {
                        _rainFloodRaiseDuration = logicInteger.Value;
                        OnPropertyChanged("RainFloodRaiseDuration");
                    }

                    // The rain flood check reruns after every set, whether or not the value
                    // changed.
                    RefreshCellColorRainFloodDuration();
                } 
            }

        #endregion

        #region RainFloodFadingDuration

            /// <summary>
            /// Whole-number fading duration, -1 when empty. It is the second addend of the rain
            /// flood check.
            /// </summary>
            private int _rainFloodFadingDuration = -1;
            public string RainFloodFadingDuration 
            { 
                get 
                {
                    // Formats the stored integer for display.
                    return Strings.GetStringFromInteger(_rainFloodFadingDuration, true);
                } 
                set 
                {
                    // Parsing is followed by the empty override, so clearing always succeeds with
                    // -1.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // A failed parse keeps the previous fading duration.
                    if (logicInteger.Flag)
                    {
                        _rainFloodFadingDuration = logicInteger.Value;
                        OnPropertyChanged("RainFloodFadingDuration");
                    }

                    // Rechecks whether the date span equals raise plus fading.
                    RefreshCellColorRainFloodDuration();
                } 
            }

        #endregion


        #region CellColorRainFloodDuration

            /// <summary>
            /// Foreground of the rain flood duration cells. Black on a match and red on a mismatch.
            /// No background brush exists for this check.
            /// </summary>
            private SolidColorBrush _cellColorRainFloodDurationForeground = Brushes.Black;
            /// <summary>
            /// The setter notifies, so bound cells recolour as soon as the refresh assigns a new
            /// brush.
            /// </summary>
            public SolidColorBrush CellColorRainFloodDurationForeground { get { return _cellColorRainFloodDurationForeground; } set { _cellColorRainFloodDurationForeground = value; OnPropertyChanged("CellColorRainFloodDurationForeground"); } }
            /// <summary>
            /// Tooltip for the rain flood duration. It is empty on a match, otherwise the
            /// DataGrid_Tooltip_RainFloodDurationWrong text.
            /// </summary>
            private string _cellColorRainFloodDurationTooltip = string.Empty;
            public string CellColorRainFloodDurationTooltip { get { return _cellColorRainFloodDurationTooltip; } set { _cellColorRainFloodDurationTooltip = value; OnPropertyChanged("CellColorRainFloodDurationTooltip"); } }

            /// <summary>
            /// Compares the whole-day span from _qRainFlood_Before_Date to _qRainFlood_End_Date
            /// with _rainFloodRaiseDuration plus _rainFloodFadingDuration. When either date has
            /// FakeDate's year, it changes nothing.
            /// </summary>
            private void RefreshCellColorRainFloodDuration()
            {
                // Placeholders, replaced in the try block or the catch block.
                DateTime rainFloodStart = new DateTime();
                DateTime rainFloodEnd = new DateTime();

                try
                {
                    // Rebuilding from year, month and day strips the time of day, so the span
                    // below is a whole number of days.
                    rainFloodStart = new DateTime(_qRainFlood_Before_Date.Year, _qRainFlood_Before_Date.Month, _qRainFlood_Before_Date.Day);
                    rainFloodEnd = new DateTime(_qRainFlood_End_Date.Year, _qRainFlood_End_Date.Month, _qRainFlood_End_Date.Day);
                }
                catch
                {
                    // Any exception makes both endpoints FakeDate, and the year checks below then
                    // skip the update.
                    rainFloodStart = Zenravo.Common.DateManipulator.FakeDate;
                    rainFloodEnd = Zenravo.Common.DateManipulator.FakeDate;
                }

                // Only the year is compared with FakeDate. A missing endpoint leaves the tooltip
                // and foreground unchanged.
                if (rainFloodStart.Year != Zenravo.Common.DateManipulator.FakeDate.Year)
                {
                    if (rainFloodEnd.Year != Zenravo.Common.DateManipulator.FakeDate.Year)
                    {
                        double duration = -1;
                        try
                        {
                            // Unlike the spring flood check, no day is added. For example, a start
                            // of 3 June and an end of 13 June give 10, which matches a raise of 4
                            // plus a fading of 6.
                            duration = rainFloodEnd.Subtract(rainFloodStart).TotalDays;
                        }
                        catch
                        {
                            duration = -1;
                        }

                        // Truncates to whole days before comparing with the int sum of the two
                        // durations. An empty duration contributes -1 to that sum.
                        if (Math.Truncate(duration) == (_rainFloodRaiseDuration + _rainFloodFadingDuration))
                        {
                            // A match clears the tooltip and sets the text back to black.
                            CellColorRainFloodDurationTooltip = string.Empty;
                            CellColorRainFloodDurationForeground = Brushes.Black;
                        }
                        else
                        {
                            // A mismatch shows the resource tooltip and red text.
                            CellColorRainFloodDurationTooltip = Resource.Text(Resource.Key.DataGrid_Tooltip_RainFloodDurationWrong);
                            CellColorRainFloodDurationForeground = Brushes.Red;
                        }
                    }
                }
            }            

        #endregion


        #region QDaysCount

            /// <summary>
            /// Number of days in QDay that hold a value. It is written only by CalcQDaysCount in
            /// this class.
            /// </summary>
            private int _qDaysCount;
            public int QDaysCount 
            { 
                get 
                {
                    return _qDaysCount;
                } 
                set 
                {
                    // The setter notifies, so a bound count refreshes when CalcQDaysCount stores a
                    // new total.
                    _qDaysCount = value;
                    OnPropertyChanged("QDaysCount");
                } 
            }

            /// <summary>
            /// Recounts QDay. Because QDay is a plain field, changing its contents does not update
            /// the count, so this must be called again after each change.
            /// </summary>
            public void CalcQDaysCount()
            {
                // With no daily array, the count is 0 rather than an exception.
                if (QDay == null)
                {
                    QDaysCount = 0;
                    return;
                }

                int daysCount = 0;
                foreach (double q in QDay)
                {
                    // NaN entries are skipped. For example, {1.2, NaN, 3.4} gives 2.
                    if (!double.IsNaN(q))
                    {
                        daysCount++;
                    }
                }

                // A single assignment, so one notification per recount.
                QDaysCount = daysCount;
            }


            /// <summary>
            /// Daily values array. The constructor takes the serie's array reference and
            /// GetHydroDataSerie hands the same reference on, so both series share one array and
            /// nothing here copies it.
            /// </summary>
            public double[] QDay;

        #endregion


        #region LevelYearMax

            /// <summary>
            /// Number for LevelYearMax, NaN when empty. It is the only value here with both a note
            /// and a date attached.
            /// </summary>
            private double _levelYearMax = double.NaN;
            private string _levelYearMaxTemp = string.Empty;
            public string LevelYearMax 
            { 
                get 
                {
                    // While editing, returns the typed text, which SetLevelYearMax_Date then
                    // checks for emptiness.
                    if (InEditByUser) 
                    {
                        return _levelYearMaxTemp;
                    }
                    else
                    {
                        // Outside editing, formats the number and caches it as the text copy.
                        _levelYearMaxTemp = Strings.GetStringFromDouble(_levelYearMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelYearMax, Resource.DesiredCapacity));
                        return _levelYearMaxTemp;
                    }
                } 
                set 
                {
                    // Stores the raw input first.
                    _levelYearMaxTemp = value;

                    if (value == string.Empty)
                    {
                        _levelYearMax = double.NaN;
                        OnPropertyChanged("LevelYearMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse keeps the number. The note and the date are re-applied
                        // anyway.
                        if (logicDouble.Flag)
                        {
                            _levelYearMax = logicDouble.Value;
                            OnPropertyChanged("LevelYearMax");
                        }
                    }

                    // The note is re-applied first: saved, reset to empty and then restored,
                    // giving two note notifications.
                    int note = _levelYearMax_Note;
                    LevelYearMax_Note = string.Empty;
                    LevelYearMax_Note = Strings.GetStringFromInteger(note, true);

                    // Then the date is re-applied. Its text becomes blank if the value text is
                    // empty, otherwise the full date.
                    DateTime date = _levelYearMax_Date;
                    SetLevelYearMax_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetLevelYearMax_Date(date);
                } 
            }

        #endregion

        #region LevelYearMax_Note

            /// <summary>
            /// Note integer for LevelYearMax. It starts at 0, and clearing stores -1.
            /// </summary>
            private int _levelYearMax_Note;
            public string LevelYearMax_Note
            {
                get 
                { 
                    // While the level value is NaN, the note is hidden and its number is kept.
                    if (double.IsNaN(_levelYearMax))
                    {
                        return string.Empty;
                    }
                    return Strings.GetStringFromInteger(_levelYearMax_Note, true);
                }
                set 
                { 
                    // Parses first. Empty input is then forced to a successful -1.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // Text that does not parse leaves the note unchanged.
                    if (logicInteger.Flag)
                    {
                        _levelYearMax_Note = logicInteger.Value;
                        OnPropertyChanged("LevelYearMax_Note");
                    }
                }
            }

        #endregion


        #region QMomentSummerMin

            /// <summary>
            /// Number for QMomentSummerMin, NaN when empty. Its date text is blanked while this
            /// value's text is empty.
            /// </summary>
            private double _qMomentSummerMin = double.NaN;
            private string _qMomentSummerMinTemp = string.Empty;
            public string QMomentSummerMin 
            { 
                get 
                {
                    // In edit mode, returns the typed text, which SetQMomentSummerMin_Date checks.
                    if (InEditByUser) 
                    {
                        return _qMomentSummerMinTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _qMomentSummerMinTemp = Strings.GetStringFromDouble(_qMomentSummerMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMomentSummerMin, Resource.DesiredCapacity));
                        return _qMomentSummerMinTemp;
                    }
                } 
                set 
                {
                    // Raw text goes in first.
                    _qMomentSummerMinTemp = value;

                    if (value == string.Empty)
                    {
                        _qMomentSummerMin = double.NaN;
                        OnPropertyChanged("QMomentSummerMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse keeps the old number, and the date text is still
                        // recomputed.
                        if (logicDouble.Flag)
                        {
                            _qMomentSummerMin = logicDouble.Value;
                            OnPropertyChanged("QMomentSummerMin");
                        }
                    }

                    // Saves the DateTime so that the FakeDate and restore pair below leaves it as
                    // it was.
                    DateTime date = _qMomentSummerMin_Date;
                    SetQMomentSummerMin_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQMomentSummerMin_Date(date);
                } 
            }

        #endregion

        #region QMomentSummerMin_Date

            /// <summary>
            /// DateTime of the summer minimum, FakeDate until set.
            /// </summary>
            private DateTime _qMomentSummerMin_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qMomentSummerMin_DateTemp = string.Empty;
            public string QMomentSummerMin_Date 
            { 
                get 
                {
                    // Returns the stored date text.
                    return _qMomentSummerMin_DateTemp;
                } 
                set 
                {
                    // Text only. No parsing and no notification.
                    _qMomentSummerMin_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and sets its text: blank when the QMomentSummerMin text is null
            /// or empty, otherwise the full date.
            /// </summary>
            public void SetQMomentSummerMin_Date(DateTime date)
            {
                if (string.IsNullOrEmpty(QMomentSummerMin))
                {
                    _qMomentSummerMin_DateTemp = string.Empty;
                }
                else
                {
                    _qMomentSummerMin_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // Stored whether or not the text is blank.
                _qMomentSummerMin_Date = date;
                OnPropertyChanged("QMomentSummerMin_Date");
            }

            /// <summary>
            /// Re-formats the stored DateTime into the date text, discarding typed text, and
            /// notifies.
            /// </summary>
            public void RestoreQMomentSummerMin_Date()
            {
                _qMomentSummerMin_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qMomentSummerMin_Date);
                _qMomentSummerMin_Date = _qMomentSummerMin_Date;
                OnPropertyChanged("QMomentSummerMin_Date");
            }

        #endregion

        #region QMonthSummerMinAverage

            /// <summary>
            /// Number for QMonthSummerMinAverage, NaN when empty. Its date is displayed as a month,
            /// not a full date.
            /// </summary>
            private double _qMonthSummerMinAverage = double.NaN;
            private string _qMonthSummerMinAverageTemp = string.Empty;
            public string QMonthSummerMinAverage 
            { 
                get 
                {
                    // Typed text is returned during editing.
                    if (InEditByUser) 
                    {
                        return _qMonthSummerMinAverageTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted and cached.
                        _qMonthSummerMinAverageTemp = Strings.GetStringFromDouble(_qMonthSummerMinAverage, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonthSummerMinAverage, Resource.DesiredCapacity));
                        return _qMonthSummerMinAverageTemp;
                    }
                } 
                set 
                { 
                    // Keeps the raw input for display and for the date emptiness check.
                    _qMonthSummerMinAverageTemp = value;

                    if (value == string.Empty)
                    {
                        _qMonthSummerMinAverage = double.NaN;
                        OnPropertyChanged("QMonthSummerMinAverage");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Only a successful parse changes the stored average.
                        if (logicDouble.Flag)
                        {
                            _qMonthSummerMinAverage = logicDouble.Value;
                            OnPropertyChanged("QMonthSummerMinAverage");
                        }
                    }

                    // Keeps the month DateTime so that the two Set calls below restore it after
                    // recomputing its text.
                    DateTime date = _qMonthSummerMinAverage_Date;
                    SetQMonthSummerMinAverage_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQMonthSummerMinAverage_Date(date);
                } 
            }

        #endregion

        #region QMonthSummerMinAverage_Date

            /// <summary>
            /// DateTime for the summer minimum month, FakeDate until set. Only its month part is
            /// shown.
            /// </summary>
            private DateTime _qMonthSummerMinAverage_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qMonthSummerMinAverage_DateTemp = string.Empty;
            public string QMonthSummerMinAverage_Date 
            { 
                get 
                {
                    // Returns the month text as stored.
                    return _qMonthSummerMinAverage_DateTemp;
                } 
                set 
                {
                    // Stores typed text without parsing.
                    _qMonthSummerMinAverage_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and shows it through GetMonthFromDate when the value text is not
            /// empty.
            /// </summary>
            public void SetQMonthSummerMinAverage_Date(DateTime date)
            {
                if (string.IsNullOrEmpty(QMonthSummerMinAverage))
                {
                    _qMonthSummerMinAverage_DateTemp = string.Empty;
                }
                else
                {
                    // The month-only format distinguishes these average dates from the full dates
                    // shown for the moment values.
                    _qMonthSummerMinAverage_DateTemp = Zenravo.Common.DateManipulator.GetMonthFromDate(date);
                }

                // The full DateTime is kept even though only its month is displayed.
                // GetHydroDataSerie writes the full value.
                _qMonthSummerMinAverage_Date = date;
                OnPropertyChanged("QMonthSummerMinAverage_Date");
            }

            /// <summary>
            /// Rebuilds the month text from the stored DateTime, dropping typed text, and notifies.
            /// </summary>
            public void RestoreQMonthSummerMinAverage_Date()
            {
                _qMonthSummerMinAverage_DateTemp = Zenravo.Common.DateManipulator.GetMonthFromDate(_qMonthSummerMinAverage_Date);
                _qMonthSummerMinAverage_DateTemp = _qMonthSummerMinAverage_DateTemp;
                OnPropertyChanged("QMonthSummerMinAverage_Date");
            }

        #endregion

        #region Q30DaysSummerMin

            /// <summary>
            /// Number for Q30DaysSummerMin, NaN when empty. No note or date is attached.
            /// </summary>
            private double _q30DaysSummerMin = double.NaN;
            private string _q30DaysSummerMinTemp = string.Empty;
            public string Q30DaysSummerMin
            {
                get 
                {
                    // While editing, the typed text is returned.
                    if (InEditByUser) 
                    {
                        return _q30DaysSummerMinTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _q30DaysSummerMinTemp = Strings.GetStringFromDouble(_q30DaysSummerMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_q30DaysSummerMin, Resource.DesiredCapacity));
                        return _q30DaysSummerMinTemp;
                    }
                }
                set
                {
                    // The raw input is stored before parsing.
                    _q30DaysSummerMinTemp = value;

                    if (value == string.Empty)
                    {
                        _q30DaysSummerMin = double.NaN;
                        OnPropertyChanged("Q30DaysSummerMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Changes only when GetLogicDouble succeeds.
                        if (logicDouble.Flag)
                        {
                            _q30DaysSummerMin = logicDouble.Value;
                            OnPropertyChanged("Q30DaysSummerMin");
                        }
                    }
                }
            }

        #endregion


        #region QMomentWinterMin

            /// <summary>
            /// Number for QMomentWinterMin, NaN when empty. Its date text is blanked while this
            /// value's text is empty.
            /// </summary>
            private double _qMomentWinterMin = double.NaN;
            private string _qMomentWinterMinTemp = string.Empty;
            public string QMomentWinterMin 
            { 
                get 
                {
                    // In edit mode, returns the typed text, which the date setter checks.
                    if (InEditByUser) 
                    {
                        return _qMomentWinterMinTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted into the text copy.
                        _qMomentWinterMinTemp = Strings.GetStringFromDouble(_qMomentWinterMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMomentWinterMin, Resource.DesiredCapacity));
                        return _qMomentWinterMinTemp;
                    }
                } 
                set 
                {
                    // Stores the typed text first.
                    _qMomentWinterMinTemp = value;

                    if (value == string.Empty)
                    {
                        _qMomentWinterMin = double.NaN;
                        OnPropertyChanged("QMomentWinterMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse leaves the number, but the date is still re-applied.
                        if (logicDouble.Flag)
                        {
                            _qMomentWinterMin = logicDouble.Value;
                            OnPropertyChanged("QMomentWinterMin");
                        }
                    }

                    // Saves the winter minimum DateTime across the FakeDate reset below.
                    DateTime date = _qMomentWinterMin_Date;
                    SetQMomentWinterMin_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQMomentWinterMin_Date(date);
                } 
            }

        #endregion

        #region QMomentWinterMin_Date

            /// <summary>
            /// DateTime of the winter minimum, FakeDate until set.
            /// </summary>
            private DateTime _qMomentWinterMin_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qMomentWinterMin_DateTemp = string.Empty;
            public string QMomentWinterMin_Date 
            { 
                get 
                {
                    // Returns the stored date text.
                    return _qMomentWinterMin_DateTemp;
                } 
                set 
                {
                    // Typed text is kept without parsing.
                    _qMomentWinterMin_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and shows the full date only while QMomentWinterMin has text.
            /// </summary>
            public void SetQMomentWinterMin_Date(DateTime date)
            {
                if (string.IsNullOrEmpty(QMomentWinterMin))
                {
                    _qMomentWinterMin_DateTemp = string.Empty;
                }
                else
                {
                    _qMomentWinterMin_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // Kept regardless of whether the date text is blank.
                _qMomentWinterMin_Date = date;
                OnPropertyChanged("QMomentWinterMin_Date");
            }

            /// <summary>
            /// Rebuilds the date text from the stored DateTime and notifies.
            /// </summary>
            public void RestoreQMomentWinterMin_Date()
            {
                _qMomentWinterMin_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qMomentWinterMin_Date);
                _qMomentWinterMin_Date = _qMomentWinterMin_Date;
                OnPropertyChanged("QMomentWinterMin_Date");
            }

        #endregion

        #region QMonthWinterMinAverage

            /// <summary>
            /// Number for QMonthWinterMinAverage, NaN when empty. Its date is shown as a month.
            /// </summary>
            private double _qMonthWinterMinAverage = double.NaN;
            private string _qMonthWinterMinAverageTemp = string.Empty;
            public string QMonthWinterMinAverage 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _qMonthWinterMinAverageTemp;
                    }
                    else
                    {
                        // Formats and caches the number outside editing.
                        _qMonthWinterMinAverageTemp = Strings.GetStringFromDouble(_qMonthWinterMinAverage, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonthWinterMinAverage, Resource.DesiredCapacity));
                        return _qMonthWinterMinAverageTemp;
                    }                    
                } 
                set 
                {
                    // The raw input is stored first.
                    _qMonthWinterMinAverageTemp = value;

                    if (value == string.Empty)
                    {
                        _qMonthWinterMinAverage = double.NaN;
                        OnPropertyChanged("QMonthWinterMinAverage");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A rejected entry keeps the previous average.
                        if (logicDouble.Flag)
                        {
                            _qMonthWinterMinAverage = logicDouble.Value;
                            OnPropertyChanged("QMonthWinterMinAverage");
                        }
                    }


                    // Saves the month DateTime. The two calls below recompute its text against the
                    // new value text.
                    DateTime date = _qMonthWinterMinAverage_Date;
                    SetQMonthWinterMinAverage_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQMonthWinterMinAverage_Date(date);
                } 
            }

        #endregion

        #region QMonthWinterMinAverage_Date

            /// <summary>
            /// DateTime for the winter minimum month, FakeDate until set.
            /// </summary>
            private DateTime _qMonthWinterMinAverage_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qMonthWinterMinAverage_DateTemp = string.Empty;
            public string QMonthWinterMinAverage_Date 
            { 
                get 
                {
                    // Returns the month text.
                    return _qMonthWinterMinAverage_DateTemp;
                } 
                set 
                {
                    // Stores typed text only.
                    _qMonthWinterMinAverage_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and shows its month while QMonthWinterMinAverage has text, blank
            /// otherwise.
            /// </summary>
            public void SetQMonthWinterMinAverage_Date(DateTime date)
            {
                if (string.IsNullOrEmpty(QMonthWinterMinAverage))
                {
                    _qMonthWinterMinAverage_DateTemp = string.Empty;
                }
                else
                {
                    _qMonthWinterMinAverage_DateTemp = Zenravo.Common.DateManipulator.GetMonthFromDate(date);
                }

                // The full DateTime is stored even though only the month is displayed.
                _qMonthWinterMinAverage_Date = date;
                OnPropertyChanged("QMonthWinterMinAverage_Date");
            }

            /// <summary>
            /// Rebuilds the month text from the stored DateTime and notifies.
            /// </summary>
            public void RestoreQMonthWinterMinAverage_Date()
            {
                _qMonthWinterMinAverage_DateTemp = Zenravo.Common.DateManipulator.GetMonthFromDate(_qMonthWinterMinAverage_Date);
                _qMonthWinterMinAverage_DateTemp = _qMonthWinterMinAverage_DateTemp;
                OnPropertyChanged("QMonthWinterMinAverage_Date");
            }

        #endregion

        #region Q30DaysWinterMin

            /// <summary>
            /// Number for Q30DaysWinterMin, NaN when empty.
            /// </summary>
            private double _q30DaysWinterMin = double.NaN;
            private string _q30DaysWinterMinTemp = string.Empty;
            public string Q30DaysWinterMin 
            { 
                get 
                {
                    // The typed text is returned while editing.
                    if (InEditByUser) 
                    {
                        return _q30DaysWinterMinTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted into the text copy.
                        _q30DaysWinterMinTemp = Strings.GetStringFromDouble(_q30DaysWinterMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_q30DaysWinterMin, Resource.DesiredCapacity));
                        return _q30DaysWinterMinTemp;
                    }
                } 
                set 
                {
                    // Keeps the raw input.
                    _q30DaysWinterMinTemp = value;

                    if (value == string.Empty)
                    {
                        _q30DaysWinterMin = double.NaN;
                        OnPropertyChanged("Q30DaysWinterMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Only a successful parse updates the value.
                        if (logicDouble.Flag)
                        {
                            _q30DaysWinterMin = logicDouble.Value;
                            OnPropertyChanged("Q30DaysWinterMin");
                        }
                    }                    
                } 
            }

        #endregion


        #region QMomentYearMin

            /// <summary>
            /// Number for QMomentYearMin, NaN when empty. It carries both a note and a date,
            /// re-applied in that order by the setter.
            /// </summary>
            private double _qMomentYearMin = double.NaN;
            private string _qMomentYearMinTemp = string.Empty;
            public string QMomentYearMin 
            { 
                get 
                {
                    // In edit mode, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _qMomentYearMinTemp;
                    }
                    else
                    {
                        // Formats the number and caches it outside editing.
                        _qMomentYearMinTemp = Strings.GetStringFromDouble(_qMomentYearMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMomentYearMin, Resource.DesiredCapacity));
                        return _qMomentYearMinTemp;
                    }
                } 
                set 
                { 
                    // Stores the typed text first.
                    _qMomentYearMinTemp = value;
                    if (value == string.Empty)
                    {
                        _qMomentYearMin = double.NaN;
                        OnPropertyChanged("QMomentYearMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A failed parse keeps the number, and the note and date are re-applied
                        // anyway.
                        if (logicDouble.Flag)
                        {
                            _qMomentYearMin = logicDouble.Value;
                            OnPropertyChanged("QMomentYearMin");
                        }
                    }

                    // Resets and restores the note so that the note cell is notified twice and
                    // re-reads its visibility.
                    int note = _qMomentYearMin_Note;
                    QMomentYearMin_Note = string.Empty;
                    QMomentYearMin_Note = Strings.GetStringFromInteger(note, true);

                    // Saves the DateTime so that it can be re-applied after the FakeDate step.
                    DateTime date = _qMomentYearMin_Date;
                    SetQMomentYearMin_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQMomentYearMin_Date(date);
                } 
            }

        #endregion

        #region QMomentYearMin_Date

            /// <summary>
            /// DateTime of the yearly minimum, FakeDate until set.
            /// </summary>
            private DateTime _qMomentYearMin_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qMomentYearMin_DateTemp = string.Empty;
            public string QMomentYearMin_Date 
            { 
                get 
                {
                    // Returns the stored date text.
                    return _qMomentYearMin_DateTemp;
                } 
                set 
                {
                    // Stores typed text without parsing or notifying.
                    _qMomentYearMin_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and shows the full date only while QMomentYearMin has text.
            /// </summary>
            public void SetQMomentYearMin_Date(DateTime date)
            {
                if (string.IsNullOrEmpty(QMomentYearMin))
                {
                    _qMomentYearMin_DateTemp = string.Empty;
                }
                else
                {
                    _qMomentYearMin_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // Kept even while the text is blank.
                _qMomentYearMin_Date = date;
                OnPropertyChanged("QMomentYearMin_Date");
            }

            /// <summary>
            /// Rebuilds the date text from the stored DateTime and notifies.
            /// </summary>
            public void RestoreQMomentYearMin_Date()
            {
                _qMomentYearMin_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_qMomentYearMin_Date);
                _qMomentYearMin_Date = _qMomentYearMin_Date;
                OnPropertyChanged("QMomentYearMin_Date");
            }

        #endregion

        #region QMomentYearMin_Note

            /// <summary>
            /// Note integer for QMomentYearMin. It starts at 0, and clearing stores -1.
            /// </summary>
            private int _qMomentYearMin_Note;
            public string QMomentYearMin_Note
            {
                get 
                { 
                    // A NaN value hides the note while keeping its number.
                    if (double.IsNaN(_qMomentYearMin))
                    {
                        return string.Empty;
                    }
                    return Strings.GetStringFromInteger(_qMomentYearMin_Note, true);
                }
                set 
                { 
                    // Parses, then forces -1 for empty input.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // A note that does not parse is ignored.
                    if (logicInteger.Flag)
                    {
                        _qMomentYearMin_Note = logicInteger.Value;
                        OnPropertyChanged("QMomentYearMin_Note");
                    }
                }
            }

        #endregion


        #region QMonthYearMinAverage

            /// <summary>
            /// Number for QMonthYearMinAverage, NaN when empty. It has a note and a month-formatted
            /// date.
            /// </summary>
            private double _qMonthYearMinAverage = double.NaN;
            private string _qMonthYearMinAverageTemp = string.Empty;
            public string QMonthYearMinAverage 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _qMonthYearMinAverageTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _qMonthYearMinAverageTemp = Strings.GetStringFromDouble(_qMonthYearMinAverage, Zenravo.Common.Evaluations.GetDesiredTolerance(_qMonthYearMinAverage, Resource.DesiredCapacity));
                        return _qMonthYearMinAverageTemp;
                    }                    
                } 
                set 
                { 
                    // Keeps the raw input first.
                    _qMonthYearMinAverageTemp = value;

                    if (value == string.Empty)
                    {
                        _qMonthYearMinAverage = double.NaN;
                        OnPropertyChanged("QMonthYearMinAverage");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // The number changes only on a successful parse.
                        if (logicDouble.Flag)
                        {
                            _qMonthYearMinAverage = logicDouble.Value;
                            OnPropertyChanged("QMonthYearMinAverage");
                        }
                    }                    

                    // The note is re-applied through empty and back, so its cell is notified
                    // twice.
                    int note = _qMonthYearMinAverage_Note;
                    QMonthYearMinAverage_Note = string.Empty;
                    QMonthYearMinAverage_Note = Strings.GetStringFromInteger(note, true);

                    // Then the month date is re-applied so that its text follows the new value
                    // text.
                    DateTime date = _qMonthYearMinAverage_Date;
                    SetQMonthYearMinAverage_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetQMonthYearMinAverage_Date(date);
                } 
            }

        #endregion

        #region QMonthYearMinAverage_Date

            /// <summary>
            /// DateTime for the yearly minimum month, FakeDate until set. Only its month is
            /// displayed.
            /// </summary>
            private DateTime _qMonthYearMinAverage_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _qMonthYearMinAverage_DateTemp = string.Empty;
            public string QMonthYearMinAverage_Date 
            { 
                get 
                {
                    // Returns the month text.
                    return _qMonthYearMinAverage_DateTemp;
                } 
                set 
                {
                    // Stores typed text only.
                    _qMonthYearMinAverage_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and shows its month while QMonthYearMinAverage has text.
            /// </summary>
            public void SetQMonthYearMinAverage_Date(DateTime date)
            {
                if (string.IsNullOrEmpty(QMonthYearMinAverage))
                {
                    _qMonthYearMinAverage_DateTemp = string.Empty;
                }
                else
                {
                    _qMonthYearMinAverage_DateTemp = Zenravo.Common.DateManipulator.GetMonthFromDate(date);
                }

                // The full DateTime is kept for GetHydroDataSerie.
                _qMonthYearMinAverage_Date = date;
                OnPropertyChanged("QMonthYearMinAverage_Date");
            }

            /// <summary>
            /// Rebuilds the month text from the stored DateTime and notifies.
            /// </summary>
            public void RestoreQMonthYearMinAverage_Date()
            {
                _qMonthYearMinAverage_DateTemp = Zenravo.Common.DateManipulator.GetMonthFromDate(_qMonthYearMinAverage_Date);
                _qMonthYearMinAverage_DateTemp = _qMonthYearMinAverage_DateTemp;
                OnPropertyChanged("QMonthYearMinAverage_Date");
            }

        #endregion

        #region QMonthYearMinAverage_Note

            /// <summary>
            /// Note integer for QMonthYearMinAverage. It starts at 0, and clearing stores -1.
            /// </summary>
            private int _qMonthYearMinAverage_Note;
            public string QMonthYearMinAverage_Note
            {
                get 
                { 
                    // While the value is NaN, the note is hidden.
                    if (double.IsNaN(_qMonthYearMinAverage))
                    {
                        return string.Empty;
                    }
                    return Strings.GetStringFromInteger(_qMonthYearMinAverage_Note, true);
                }
                set 
                { 
                    // Parses, with the empty override to -1 applied afterwards.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // A failed parse keeps the note number.
                    if (logicInteger.Flag)
                    {
                        _qMonthYearMinAverage_Note = logicInteger.Value;
                        OnPropertyChanged("QMonthYearMinAverage_Note");
                    }
                }
            }

        #endregion


        #region Q30DaysYearMin

            /// <summary>
            /// Number for Q30DaysYearMin, NaN when empty. It has a note but no date.
            /// </summary>
            private double _q30DaysYearMin = double.NaN;
            private string _q30DaysYearMinTemp = string.Empty;
            public string Q30DaysYearMin
            {
                get 
                {
                    // Typed text is returned during editing.
                    if (InEditByUser) 
                    {
                        return _q30DaysYearMinTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted and cached.
                        _q30DaysYearMinTemp = Strings.GetStringFromDouble(_q30DaysYearMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_q30DaysYearMin, Resource.DesiredCapacity));
                        return _q30DaysYearMinTemp;
                    }
                }
                set
                {
                    // The raw input is stored first.
                    _q30DaysYearMinTemp = value;

                    if (value == string.Empty)
                    {
                        _q30DaysYearMin = double.NaN;
                        OnPropertyChanged("Q30DaysYearMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A failed parse keeps the number, and the note is still re-applied.
                        if (logicDouble.Flag)
                        {
                            _q30DaysYearMin = logicDouble.Value;
                            OnPropertyChanged("Q30DaysYearMin");
                        }
                    }

                    // Saves, resets and restores the note so that its cell re-reads after each
                    // value change.
                    int note = _q30DaysYearMin_Note;
                    Q30DaysYearMin_Note = string.Empty;
                    Q30DaysYearMin_Note = Strings.GetStringFromInteger(note, true);
                }
            }

        #endregion

        #region Q30DaysYearMin_Note

            /// <summary>
            /// Note integer for Q30DaysYearMin. It starts at 0, and clearing stores -1.
            /// </summary>
            private int _q30DaysYearMin_Note;
            public string Q30DaysYearMin_Note
            {
                get 
                { 
                    // The note is hidden while Q30DaysYearMin is NaN.
                    if (double.IsNaN(_q30DaysYearMin))
                    {
                        return string.Empty;
                    }
                    return Strings.GetStringFromInteger(_q30DaysYearMin_Note, true);
                }
                set 
                { 
                    // Parses, then maps empty input to a successful -1.
                    LogicInteger logicInteger = Zenravo.Common.Evaluations.GetLogicInteger(value);
                    if (value == string.Empty)
                    {
                        logicInteger = new LogicInteger(true, -1);
                    }

                    // Text that does not parse leaves the note unchanged.
                    if (logicInteger.Flag)
                    {
                        _q30DaysYearMin_Note = logicInteger.Value;
                        OnPropertyChanged("Q30DaysYearMin_Note");
                    }
                }
            }

        #endregion


        #region LevelYearAverage

            /// <summary>
            /// Number for LevelYearAverage, NaN when empty.
            /// </summary>
            private double _levelYearAverage = double.NaN;
            private string _levelYearAverageTemp = string.Empty;
            public string LevelYearAverage 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _levelYearAverageTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _levelYearAverageTemp = Strings.GetStringFromDouble(_levelYearAverage, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelYearAverage, Resource.DesiredCapacity));
                        return _levelYearAverageTemp;
                    }
                } 
                set 
                {
                    // Keeps the raw input.
                    _levelYearAverageTemp = value;

                    if (value == string.Empty)
                    {
                        _levelYearAverage = double.NaN;
                        OnPropertyChanged("LevelYearAverage");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Only a successful parse changes the value.
                        if (logicDouble.Flag)
                        {
                            _levelYearAverage = logicDouble.Value;
                            OnPropertyChanged("LevelYearAverage");
                        }
                    }
                } 
            }

        #endregion

        #region LevelYearMin

            /// <summary>
            /// Number for LevelYearMin, NaN when empty.
            /// </summary>
            private double _levelYearMin = double.NaN;
            private string _levelYearMinTemp = string.Empty;
            public string LevelYearMin 
            { 
                get 
                {
                    // The typed text is returned in edit mode.
                    if (InEditByUser) 
                    {
                        return _levelYearMinTemp;
                    }
                    else
                    {
                        // Recomputes the text copy from the number.
                        _levelYearMinTemp = Strings.GetStringFromDouble(_levelYearMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelYearMin, Resource.DesiredCapacity));
                        return _levelYearMinTemp;
                    }
                } 
                set 
                {
                    // Stores the input text first.
                    _levelYearMinTemp = value;

                    if (value == string.Empty)
                    {
                        _levelYearMin = double.NaN;
                        OnPropertyChanged("LevelYearMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A rejected entry keeps the previous level.
                        if (logicDouble.Flag)
                        {
                            _levelYearMin = logicDouble.Value;
                            OnPropertyChanged("LevelYearMin");
                        }
                    }
                } 
            }

        #endregion


        #region LevelSpringIceDriftMax

            /// <summary>
            /// Number for LevelSpringIceDriftMax, NaN when empty. Its date lives in the
            /// LevelSpringIceDriftMax_Date region further down.
            /// </summary>
            private double _levelSpringIceDriftMax = double.NaN;
            private string _levelSpringIceDriftMaxTemp = string.Empty;
            public string LevelSpringIceDriftMax 
            { 
                get 
                {
                    // While editing, returns the typed text, which SetLevelSpringIceDriftMax_Date
                    // checks.
                    if (InEditByUser) 
                    {
                        return _levelSpringIceDriftMaxTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _levelSpringIceDriftMaxTemp = Strings.GetStringFromDouble(_levelSpringIceDriftMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelSpringIceDriftMax, Resource.DesiredCapacity));
                        return _levelSpringIceDriftMaxTemp;
                    }
                } 
                set 
                {
                    // Stores the typed text before the date re-apply reads it.
                    _levelSpringIceDriftMaxTemp = value;
                    if (value == string.Empty)
                    {
                        _levelSpringIceDriftMax = double.NaN;
                        OnPropertyChanged("LevelSpringIceDriftMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse keeps the number, and the date is still re-applied.
                        if (logicDouble.Flag)
                        {
                            _levelSpringIceDriftMax = logicDouble.Value;
                            OnPropertyChanged("LevelSpringIceDriftMax");
                        }
                    }

                    // Saves the DateTime across the FakeDate step so that only its text is
                    // recomputed.
                    DateTime date = _levelSpringIceDriftMax_Date;
                    SetLevelSpringIceDriftMax_Date(Zenravo.Common.DateManipulator.FakeDate);
                    SetLevelSpringIceDriftMax_Date(date);
                } 
            }

        #endregion

        #region LevelSpringIceDriftMin

            /// <summary>
            /// Number for LevelSpringIceDriftMin, NaN when empty. Unlike the maximum, it has no
            /// date.
            /// </summary>
            private double _levelSpringIceDriftMin = double.NaN;
            private string _levelSpringIceDriftMinTemp = string.Empty;
            public string LevelSpringIceDriftMin 
            { 
                get 
                {
                    // The typed text is returned while editing.
                    if (InEditByUser) 
                    {
                        return _levelSpringIceDriftMinTemp;
                    }
                    else
                    {
                        // Outside editing, formats and caches the number.
                        _levelSpringIceDriftMinTemp = Strings.GetStringFromDouble(_levelSpringIceDriftMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelSpringIceDriftMin, Resource.DesiredCapacity));
                        return _levelSpringIceDriftMinTemp;
                    }
                } 
                set 
                {
                    // Keeps the raw input.
                    _levelSpringIceDriftMinTemp = value;
                    if (value == string.Empty)
                    {
                        _levelSpringIceDriftMin = double.NaN;
                        OnPropertyChanged("LevelSpringIceDriftMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Changes only on a successful parse.
                        if (logicDouble.Flag)
                        {
                            _levelSpringIceDriftMin = logicDouble.Value;
                            OnPropertyChanged("LevelSpringIceDriftMin");
                        }
                    }
                } 
            }

        #endregion


        #region LevelIceHigh

            /// <summary>
            /// Number for LevelIceHigh, NaN when empty.
            /// </summary>
            private double _levelIceHigh = double.NaN;
            private string _levelIceHighTemp = string.Empty;
            public string LevelIceHigh
            {
                get 
                {
                    // Returns the typed text in edit mode.
                    if (InEditByUser) 
                    {
                        return _levelIceHighTemp;
                    }
                    else
                    {
                        // Rebuilds the text copy from the number.
                        _levelIceHighTemp = Strings.GetStringFromDouble(_levelIceHigh, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelIceHigh, Resource.DesiredCapacity));
                        return _levelIceHighTemp;
                    }
                }
                set
                {
                    // Stores the raw input first.
                    _levelIceHighTemp = value;

                    if (value == string.Empty)
                    {
                        _levelIceHigh = double.NaN;
                        OnPropertyChanged("LevelIceHigh");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // A failed parse keeps the previous value.
                        if (logicDouble.Flag)
                        {
                            _levelIceHigh = logicDouble.Value;
                            OnPropertyChanged("LevelIceHigh");
                        }
                    }
                }
            }

        #endregion

        #region LevelIceLow

            /// <summary>
            /// Number for LevelIceLow, NaN when empty.
            /// </summary>
            private double _levelIceLow = double.NaN;
            private string _levelIceLowTemp = string.Empty;
            public string LevelIceLow
            {
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _levelIceLowTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy.
                        _levelIceLowTemp = Strings.GetStringFromDouble(_levelIceLow, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelIceLow, Resource.DesiredCapacity));
                        return _levelIceLowTemp;
                    }
                }
                set
                {
                    // Keeps the raw input.
                    _levelIceLowTemp = value;

                    if (value == string.Empty)
                    {
                        _levelIceLow = double.NaN;
                        OnPropertyChanged("LevelIceLow");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Only a successful parse updates the value.
                        if (logicDouble.Flag)
                        {
                            _levelIceLow = logicDouble.Value;
                            OnPropertyChanged("LevelIceLow");
                        }
                    }
                }
            }

        #endregion

        #region LevelOpenWaterMax

            /// <summary>
            /// Number for LevelOpenWaterMax, NaN when empty.
            /// </summary>
            private double _levelOpenWaterMax = double.NaN;
            private string _levelOpenWaterMaxTemp = string.Empty;
            public string LevelOpenWaterMax 
            { 
                get 
                {
                    // The typed text is returned during editing.
                    if (InEditByUser) 
                    {
                        return _levelOpenWaterMaxTemp;
                    }
                    else
                    {
                        // Outside editing, the number is formatted and cached.
                        _levelOpenWaterMaxTemp = Strings.GetStringFromDouble(_levelOpenWaterMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelOpenWaterMax, Resource.DesiredCapacity));
                        return _levelOpenWaterMaxTemp;
                    }
                } 
                set 
                {
                    // Stores the typed text first.
                    _levelOpenWaterMaxTemp = value;

                    if (value == string.Empty)
                    {
                        _levelOpenWaterMax = double.NaN;
                        OnPropertyChanged("LevelOpenWaterMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A rejected entry keeps the old value.
                        if (logicDouble.Flag)
                        {
                            _levelOpenWaterMax = logicDouble.Value;
                            OnPropertyChanged("LevelOpenWaterMax");
                        }
                    }
                } 
            }

        #endregion

        #region LevelOpenWaterMin

            /// <summary>
            /// Number for LevelOpenWaterMin, NaN when empty.
            /// </summary>
            private double _levelOpenWaterMin = double.NaN;
            private string _levelOpenWaterMinTemp = string.Empty;
            public string LevelOpenWaterMin 
            { 
                get 
                {
                    // Returns the typed text in edit mode.
                    if (InEditByUser) 
                    {
                        return _levelOpenWaterMinTemp;
                    }
                    else
                    {
                        // Recomputes the text copy from the number.
                        _levelOpenWaterMinTemp = Strings.GetStringFromDouble(_levelOpenWaterMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelOpenWaterMin, Resource.DesiredCapacity));
                        return _levelOpenWaterMinTemp;
                    }
                } 
                set 
                {
                    // Keeps the raw input.
                    _levelOpenWaterMinTemp = value;

                    if (value == string.Empty)
                    {
                        _levelOpenWaterMin = double.NaN;
                        OnPropertyChanged("LevelOpenWaterMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Changes only when parsing succeeds.
                        if (logicDouble.Flag)
                        {
                            _levelOpenWaterMin = logicDouble.Value;
                            OnPropertyChanged("LevelOpenWaterMin");
                        }
                    }
                } 
            }

        #endregion


        #region LevelAutumnIceDriftMax

            /// <summary>
            /// Number for LevelAutumnIceDriftMax, NaN when empty. No date is attached.
            /// </summary>
            private double _levelAutumnIceDriftMax = double.NaN;
            private string _levelAutumnIceDriftMaxTemp = string.Empty;
            public string LevelAutumnIceDriftMax 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _levelAutumnIceDriftMaxTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _levelAutumnIceDriftMaxTemp = Strings.GetStringFromDouble(_levelAutumnIceDriftMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelAutumnIceDriftMax, Resource.DesiredCapacity));
                        return _levelAutumnIceDriftMaxTemp;
                    }
                } 
                set 
                {
                    // Stores the raw input first.
                    _levelAutumnIceDriftMaxTemp = value;

                    if (value == string.Empty)
                    {
                        _levelAutumnIceDriftMax = double.NaN;
                        OnPropertyChanged("LevelAutumnIceDriftMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse keeps the previous value.
                        if (logicDouble.Flag)
                        {
                            _levelAutumnIceDriftMax = logicDouble.Value;
                            OnPropertyChanged("LevelAutumnIceDriftMax");
                        }
                    }
                } 
            }

        #endregion

        #region LevelAutumnIceDriftMin

            /// <summary>
            /// Number for LevelAutumnIceDriftMin, NaN when empty.
            /// </summary>
            private double _levelAutumnIceDriftMin = double.NaN;
            private string _levelAutumnIceDriftMinTemp = string.Empty;
            public string LevelAutumnIceDriftMin 
            { 
                get 
                {
                    // The typed text is returned in edit mode.
                    if (InEditByUser) 
                    {
                        return _levelAutumnIceDriftMinTemp;
                    }
                    else
                    {
                        // Rebuilds the text copy from the number.
                        _levelAutumnIceDriftMinTemp = Strings.GetStringFromDouble(_levelAutumnIceDriftMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelAutumnIceDriftMin, Resource.DesiredCapacity));
                        return _levelAutumnIceDriftMinTemp;
                    }
                } 
                set 
                { 
                    // Keeps the raw input.
                    _levelAutumnIceDriftMinTemp = value;

                    if (value == string.Empty)
                    {
                        _levelAutumnIceDriftMin = double.NaN;
                        OnPropertyChanged("LevelAutumnIceDriftMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Only a successful parse updates the value.
                        if (logicDouble.Flag)
                        {
                            _levelAutumnIceDriftMin = logicDouble.Value;
                            OnPropertyChanged("LevelAutumnIceDriftMin");
                        }
                    }

                } 
            }

        #endregion


        #region LevelGlaciationMax

            /// <summary>
            /// Number for LevelGlaciationMax, NaN when empty.
            /// </summary>
            private double _levelGlaciationMax = double.NaN;
            private string _levelGlaciationMaxTemp = string.Empty;
            public string LevelGlaciationMax 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _levelGlaciationMaxTemp;
                    }
                    else
                    {
                        // Formats and caches the number outside editing.
                        _levelGlaciationMaxTemp = Strings.GetStringFromDouble(_levelGlaciationMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelGlaciationMax, Resource.DesiredCapacity));
                        return _levelGlaciationMaxTemp;
                    }
                } 
                set 
                {
                    // Stores the typed text first.
                    _levelGlaciationMaxTemp = value;

                    if (value == string.Empty)
                    {
                        _levelGlaciationMax = double.NaN;
                        OnPropertyChanged("LevelGlaciationMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A rejected entry keeps the old value.
                        if (logicDouble.Flag)
                        {
                            _levelGlaciationMax = logicDouble.Value;
                            OnPropertyChanged("LevelGlaciationMax");
                        }
                    }

                } 
            }

        #endregion

        #region LevelGlaciationMin

            /// <summary>
            /// Number for LevelGlaciationMin, NaN when empty.
            /// </summary>
            private double _levelGlaciationMin = double.NaN;
            private string _levelGlaciationMinTemp = string.Empty;
            public string LevelGlaciationMin 
            { 
                get 
                {
                    // Returns the typed text in edit mode.
                    if (InEditByUser) 
                    {
                        return _levelGlaciationMinTemp;
                    }
                    else
                    {
                        // Recomputes the text copy from the number.
                        _levelGlaciationMinTemp = Strings.GetStringFromDouble(_levelGlaciationMin, Zenravo.Common.Evaluations.GetDesiredTolerance(_levelGlaciationMin, Resource.DesiredCapacity));
                        return _levelGlaciationMinTemp;
                    }
                } 
                set 
                {
                    // Keeps the raw input.
                    _levelGlaciationMinTemp = value;

                    if (value == string.Empty)
                    {
                        _levelGlaciationMin = double.NaN;
                        OnPropertyChanged("LevelGlaciationMin");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Changes only when GetLogicDouble succeeds.
                        if (logicDouble.Flag)
                        {
                            _levelGlaciationMin = logicDouble.Value;
                            OnPropertyChanged("LevelGlaciationMin");
                        }
                    }
                } 
            }

        #endregion


        #region IceThicknessMax

            /// <summary>
            /// Number for IceThicknessMax, NaN when empty. It is the last level or ice factor that
            /// the constructor sets.
            /// </summary>
            private double _iceThicknessMax = double.NaN;
            private string _iceThicknessMaxTemp = string.Empty;
            public string IceThicknessMax 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _iceThicknessMaxTemp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _iceThicknessMaxTemp = Strings.GetStringFromDouble(_iceThicknessMax, Zenravo.Common.Evaluations.GetDesiredTolerance(_iceThicknessMax, Resource.DesiredCapacity));
                        return _iceThicknessMaxTemp;
                    }
                } 
                set 
                { 
                    // Stores the raw input first.
                    _iceThicknessMaxTemp = value;
                    if (value == string.Empty)
                    {
                        _iceThicknessMax = double.NaN;
                        OnPropertyChanged("IceThicknessMax");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse leaves the previous thickness.
                        if (logicDouble.Flag)
                        {
                            _iceThicknessMax = logicDouble.Value;
                            OnPropertyChanged("IceThicknessMax");
                        }
                    }
                } 
            }

        #endregion


        #region LevelYearMax_Date

            /// <summary>
            /// DateTime of the yearly level maximum, FakeDate until set. Its text is blanked while
            /// the LevelYearMax text is empty.
            /// </summary>
            private DateTime _levelYearMax_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _levelYearMax_DateTemp = string.Empty;
            public string LevelYearMax_Date 
            { 
                get 
                {
                    // Returns the stored date text.
                    return _levelYearMax_DateTemp;
                } 
                set 
                {
                    // Stores typed text only. The DateTime changes through SetLevelYearMax_Date.
                    _levelYearMax_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and shows the full date only while LevelYearMax has text. The
            /// LevelYearMax setter calls it twice to recompute that text.
            /// </summary>
            public void SetLevelYearMax_Date(DateTime date)
            {
                // The value's getter runs here. Outside editing it reformats and caches
                // LevelYearMax's text as a side effect.
                if (string.IsNullOrEmpty(LevelYearMax))
                {
                    _levelYearMax_DateTemp = string.Empty;
                }
                else
                {
                    _levelYearMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // Kept even while its text is blank.
                _levelYearMax_Date = date;
                OnPropertyChanged("LevelYearMax_Date");
            }

            /// <summary>
            /// Rebuilds the date text from the stored DateTime, dropping typed text, and notifies.
            /// </summary>
            public void RestoreLevelYearMax_Date()
            {
                _levelYearMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_levelYearMax_Date);
                _levelYearMax_Date = _levelYearMax_Date;
                OnPropertyChanged("LevelYearMax_Date");
            }

        #endregion

        #region LevelSpringIceDriftMax_Date

            /// <summary>
            /// DateTime of the spring ice drift level maximum, FakeDate until set. Its text follows
            /// whether LevelSpringIceDriftMax has text.
            /// </summary>
            private DateTime _levelSpringIceDriftMax_Date = Zenravo.Common.DateManipulator.FakeDate;
            private string _levelSpringIceDriftMax_DateTemp = string.Empty;
            public string LevelSpringIceDriftMax_Date 
            { 
                get 
                {
                    // Returns the stored date text.
                    return _levelSpringIceDriftMax_DateTemp;
                } 
                set 
                {
                    // Text only. No parsing and no notification.
                    _levelSpringIceDriftMax_DateTemp = value;
                } 
            }

            /// <summary>
            /// Stores the DateTime and shows the full date while LevelSpringIceDriftMax has text,
            /// blank otherwise.
            /// </summary>
            public void SetLevelSpringIceDriftMax_Date(DateTime date)
            {
                if (string.IsNullOrEmpty(LevelSpringIceDriftMax))
                {
                    _levelSpringIceDriftMax_DateTemp = string.Empty;
                }
                else
                {
                    _levelSpringIceDriftMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(date);
                }

                // Stored regardless of whether the text is blank.
                _levelSpringIceDriftMax_Date = date;
                OnPropertyChanged("LevelSpringIceDriftMax_Date");
            }

            /// <summary>
            /// Rebuilds the date text from the stored DateTime and notifies.
            /// </summary>
            public void RestoreLevelSpringIceDriftMax_Date()
            {
                _levelSpringIceDriftMax_DateTemp = Zenravo.Common.DateManipulator.GetYearAndMonthAndDayFromDate(_levelSpringIceDriftMax_Date);
                _levelSpringIceDriftMax_Date = _levelSpringIceDriftMax_Date;
                OnPropertyChanged("LevelSpringIceDriftMax_Date");
            }

        #endregion


        #region UserValue1

            /// <summary>
            /// First of five free numeric user values, NaN when empty, handled like the other
            /// double factors.
            /// </summary>
            private double _userValue1 = double.NaN;
            private string _userValue1Temp = string.Empty;
            public string UserValue1 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _userValue1Temp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _userValue1Temp = Strings.GetStringFromDouble(_userValue1, Zenravo.Common.Evaluations.GetDesiredTolerance(_userValue1, Resource.DesiredCapacity));
                        return _userValue1Temp;
                    }
                } 
                set 
                { 
                    // Stores the raw input first.
                    _userValue1Temp = value;
                    if (value == string.Empty)
                    {
                        _userValue1 = double.NaN;
                        OnPropertyChanged("UserValue1");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);
                        // Only a successful parse changes the value.
                        if (logicDouble.Flag)
                        {
                            _userValue1 = logicDouble.Value;
                            OnPropertyChanged("UserValue1");
                        }
                    }
                } 
            }

        #endregion

        #region UserValue2

            /// <summary>
            /// Second user value, NaN when empty.
            /// </summary>
            private double _userValue2 = double.NaN;
            private string _userValue2Temp = string.Empty;
            public string UserValue2 
            { 
                get 
                {
                    // The typed text is returned in edit mode.
                    if (InEditByUser) 
                    {
                        return _userValue2Temp;
                    }
                    else
                    {
                        // Rebuilds the text copy from the number.
                        _userValue2Temp = Strings.GetStringFromDouble(_userValue2, Zenravo.Common.Evaluations.GetDesiredTolerance(_userValue2, Resource.DesiredCapacity));
                        return _userValue2Temp;
                    }
                } 
                set 
                { 
                    // Keeps the raw input.
                    _userValue2Temp = value;

                    if (value == string.Empty)
                    {
                        _userValue2 = double.NaN;
                        OnPropertyChanged("UserValue2");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A rejected entry keeps the previous value.
                        if (logicDouble.Flag)
                        {
                            _userValue2 = logicDouble.Value;
                            OnPropertyChanged("UserValue2");
                        }
                    }
                } 
            }

        #endregion

        #region UserValue3

            /// <summary>
            /// Third user value, NaN when empty.
            /// </summary>
            private double _userValue3 = double.NaN;
            private string _userValue3Temp = string.Empty;
            public string UserValue3 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _userValue3Temp;
                    }
                    else
                    {
                        // Formats and caches the number outside editing.
                        _userValue3Temp = Strings.GetStringFromDouble(_userValue3, Zenravo.Common.Evaluations.GetDesiredTolerance(_userValue3, Resource.DesiredCapacity));
                        return _userValue3Temp;
                    }
                } 
                set 
                { 
                    // Stores the typed text first.
                    _userValue3Temp = value;

                    if (value == string.Empty)
                    {
                        _userValue3 = double.NaN;
                        OnPropertyChanged("UserValue3");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Changes only when parsing succeeds.
                        if (logicDouble.Flag)
                        {
                            _userValue3 = logicDouble.Value;
                            OnPropertyChanged("UserValue3");
                        }
                    }
                } 
            }

        #endregion

        #region UserValue4

            /// <summary>
            /// Fourth user value, NaN when empty.
            /// </summary>
            private double _userValue4 = double.NaN;
            private string _userValue4Temp = string.Empty;
            public string UserValue4 
            { 
                get 
                {
                    // Returns the typed text in edit mode.
                    if (InEditByUser) 
                    {
                        return _userValue4Temp;
                    }
                    else
                    {
                        // Recomputes the text copy from the number.
                        _userValue4Temp = Strings.GetStringFromDouble(_userValue4, Zenravo.Common.Evaluations.GetDesiredTolerance(_userValue4, Resource.DesiredCapacity));
                        return _userValue4Temp;
                    }
                } 
                set 
                { 
                    // Keeps the raw input.
                    _userValue4Temp = value;
                    if (value == string.Empty)
                    {
                        _userValue4 = double.NaN;
                        OnPropertyChanged("UserValue4");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // A failed parse leaves the previous value.
                        if (logicDouble.Flag)
                        {
                            _userValue4 = logicDouble.Value;
                            OnPropertyChanged("UserValue4");
                        }
                    }
                } 
            }
        
        #endregion

        #region UserValue5

            /// <summary>
            /// Fifth user value, NaN when empty.
            /// </summary>
            private double _userValue5 = double.NaN;
            private string _userValue5Temp = string.Empty;
            public string UserValue5 
            { 
                get 
                {
                    // While editing, returns the typed text.
                    if (InEditByUser) 
                    {
                        return _userValue5Temp;
                    }
                    else
                    {
                        // Formats the number into the text copy outside editing.
                        _userValue5Temp = Strings.GetStringFromDouble(_userValue5, Zenravo.Common.Evaluations.GetDesiredTolerance(_userValue5, Resource.DesiredCapacity));
                        return _userValue5Temp;
                    }
                } 
                set 
                {
                    // Stores the raw input first.
                    _userValue5Temp = value;

                    if (value == string.Empty)
                    {
                        _userValue5 = double.NaN;
                        OnPropertyChanged("UserValue5");
                    }
                    else
                    {
                        LogicDouble logicDouble = Zenravo.Common.Evaluations.GetLogicDouble(value);                        
                        // Only a successful parse updates the value.
                        if (logicDouble.Flag)
                        {
                            _userValue5 = logicDouble.Value;
                            OnPropertyChanged("UserValue5");
                        }
                    }
                } 
            }

        #endregion


        #region UserString1

            /// <summary>
            /// Free text, stored as given with no parsing or edit-mode copy. Whatever the serie
            /// supplies, including null, is kept and written back by GetHydroDataSerie.
            /// </summary>
            private string _userString1 =string.Empty;
            /// <summary>
            /// The setter stores and notifies with no further processing.
            /// </summary>
            public string UserString1 { get { return _userString1; } set { _userString1 = value; OnPropertyChanged("UserString1"); } }

        #endregion

        #region UserString2

            /// <summary>
            /// Second free text field, handled the same way as UserString1.
            /// </summary>
            private string _userString2 = string.Empty;
            public string UserString2 { get { return _userString2; } set { _userString2 = value; OnPropertyChanged("UserString2"); } }

        #endregion

        #region UserString3

            /// <summary>
            /// Third free text field, stored as given.
            /// </summary>
            private string _userString3 = string.Empty;
            public string UserString3 { get { return _userString3; } set  { _userString3 = value; OnPropertyChanged("UserString3"); } }

        #endregion

            /// <summary>
            /// Создает экземпляр для отображения.
            /// </summary>
        public ObservedDataViewModel(HydroDataSerie GivenSerie)
        {
            // Edit mode is off first, so that each getter called during the setters below formats
            // numbers rather than returning raw text.
            InEditByUser = false;
            // Goes through the Year setter. SavePreviousYear at the end then makes this the
            // committed year.
            Year = GivenSerie.Year;

            // Each serie number reaches its backing field by being turned into text and parsed
            // back by the property setter, so the stored value is whatever that round trip yields.
            QYearAverage = Strings.GetStringFromDouble(GivenSerie.QYearAverage);
            // Set after the value, because the QYearAverage setter re-applied the default note
            // (0). This line installs the serie's own note.
            QYearAverage_Note = Strings.GetStringFromInteger(GivenSerie.QYearAverage_Note, true);
            QMonth_01 = Strings.GetStringFromDouble(GivenSerie.QMonth_01);
            QMonth_02 = Strings.GetStringFromDouble(GivenSerie.QMonth_02);
            QMonth_03 = Strings.GetStringFromDouble(GivenSerie.QMonth_03);
            QMonth_04 = Strings.GetStringFromDouble(GivenSerie.QMonth_04);
            QMonth_05 = Strings.GetStringFromDouble(GivenSerie.QMonth_05);
            QMonth_06 = Strings.GetStringFromDouble(GivenSerie.QMonth_06);
            QMonth_07 = Strings.GetStringFromDouble(GivenSerie.QMonth_07);
            QMonth_08 = Strings.GetStringFromDouble(GivenSerie.QMonth_08);
            QMonth_09 = Strings.GetStringFromDouble(GivenSerie.QMonth_09);
            QMonth_10 = Strings.GetStringFromDouble(GivenSerie.QMonth_10);
            QMonth_11 = Strings.GetStringFromDouble(GivenSerie.QMonth_11);
            QMonth_12 = Strings.GetStringFromDouble(GivenSerie.QMonth_12);
            QMomentYearMax = Strings.GetStringFromDouble(GivenSerie.QMomentYearMax);
            QMomentYearMax_Note = Strings.GetStringFromInteger(GivenSerie.QMomentYearMax_Note, true);
            // The value setter re-applies the still-FakeDate date. The next line then installs the
            // serie's date, with text blanked if the value text is empty.
            QSpringFloodMomentMax = Strings.GetStringFromDouble(GivenSerie.QSpringFloodMomentMax);
            SetQSpringFloodMomentMax_Date(GivenSerie.QSpringFloodMomentMax_Date);
            QSpringFloodMaxAveragePerDay = Strings.GetStringFromDouble(GivenSerie.QSpringFloodMaxAveragePerDay);
            SetQSpringFloodMaxAveragePerDay_Date(GivenSerie.QSpringFloodMaxAveragePerDay_Date);
            SpringFloodRunoffDepth = Strings.GetStringFromDouble(GivenSerie.SpringFloodRunoffDepth);
            // Set before the flood dates. Its colour check sees FakeDate and changes nothing until
            // both dates below are in place.
            SpringFloodDuration = Strings.GetStringFromInteger(GivenSerie.SpringFloodDuration, true);
            // The start alone does not trigger the comparison, because the end still has
            // FakeDate's year.
            SetSpringFloodStart_Date(GivenSerie.SpringFloodStart_Date);
            // With both dates set, this call runs the first full spring flood duration check
            // against the duration loaded above.
            SetSpringFloodEnd_Date(GivenSerie.SpringFloodEnd_Date);
            QRainFloodMomentMax = Strings.GetStringFromDouble(GivenSerie.QRainFloodMomentMax);
            SetQRainFloodMomentMax_Date(GivenSerie.QRainFloodMomentMax_Date);
            QRainFloodMaxAveragePerDay = Strings.GetStringFromDouble(GivenSerie.QRainFloodMaxAveragePerDay);
            RainFloodRunoffDepth = Strings.GetStringFromDouble(GivenSerie.RainFloodRunoffDepth);
            RainFloodRunoffDepth_Before = Strings.GetStringFromDouble(GivenSerie.RainFloodRunoffDepth_Before);
            // The value setter re-applies the FakeDate start. The explicit Set call that follows
            // installs the real start date and rechecks the rain flood duration.
            QRainFlood_Before = Strings.GetStringFromDouble(GivenSerie.QRainFlood_Before);
            SetQRainFlood_Before_Date(GivenSerie.QRainFlood_Before_Date);
            // The end date completes the rain flood span. The two durations set next each rerun
            // the check with their new values.
            SetQRainFlood_End_Date(GivenSerie.QRainFlood_End_Date);
            RainFloodRaiseDuration = Strings.GetStringFromInteger(GivenSerie.RainFloodRaiseDuration, true);
            // After this line the rain flood check has seen the final start, end, raise and fading
            // values.
            RainFloodFadingDuration = Strings.GetStringFromInteger(GivenSerie.RainFloodFadingDuration, true);
            // The LevelYearMax setter re-applies the default note and the FakeDate date. The
            // serie's note follows here and its date near the end of the constructor.
            LevelYearMax = Strings.GetStringFromDouble(GivenSerie.LevelYearMax);            
            LevelYearMax_Note = Strings.GetStringFromInteger(GivenSerie.LevelYearMax_Note, true);
            QMomentSummerMin = Strings.GetStringFromDouble(GivenSerie.QMomentSummerMin);
            SetQMomentSummerMin_Date(GivenSerie.QMomentSummerMin_Date);
            QMonthSummerMinAverage = Strings.GetStringFromDouble(GivenSerie.QMonthSummerMinAverage);
            SetQMonthSummerMinAverage_Date(GivenSerie.QMonthSummerMinAverage_Date);
            Q30DaysSummerMin = Strings.GetStringFromDouble(GivenSerie.Q30DaysSummerMin);            
            QMomentWinterMin = Strings.GetStringFromDouble(GivenSerie.QMomentWinterMin);
            SetQMomentWinterMin_Date(GivenSerie.QMomentWinterMin_Date);
            QMonthWinterMinAverage = Strings.GetStringFromDouble(GivenSerie.QMonthWinterMinAverage);
            SetQMonthWinterMinAverage_Date(GivenSerie.QMonthWinterMinAverage_Date);
            Q30DaysWinterMin = Strings.GetStringFromDouble(GivenSerie.Q30DaysWinterMin);
            QMomentYearMin = Strings.GetStringFromDouble(GivenSerie.QMomentYearMin);
            SetQMomentYearMin_Date(GivenSerie.QMomentYearMin_Date);
            // The note is set after the value and its date, since the value setter reset it to the
            // default 0.
            QMomentYearMin_Note = Strings.GetStringFromInteger(GivenSerie.QMomentYearMin_Note, true);
            QMonthYearMinAverage = Strings.GetStringFromDouble(GivenSerie.QMonthYearMinAverage);
            SetQMonthYearMinAverage_Date(GivenSerie.QMonthYearMinAverage_Date);
            QMonthYearMinAverage_Note = Strings.GetStringFromInteger(GivenSerie.QMonthYearMinAverage_Note, true);
            Q30DaysYearMin = Strings.GetStringFromDouble(GivenSerie.Q30DaysYearMin);
            Q30DaysYearMin_Note = Strings.GetStringFromInteger(GivenSerie.Q30DaysYearMin_Note, true);


            // Takes the serie's array reference rather than a copy, then counts its non-NaN days.
            QDay = GivenSerie.QDay;
            CalcQDaysCount();

            LevelYearAverage = Strings.GetStringFromDouble(GivenSerie.LevelYearAverage);
            LevelYearMin = Strings.GetStringFromDouble(GivenSerie.LevelYearMin);
            LevelSpringIceDriftMax = Strings.GetStringFromDouble(GivenSerie.LevelSpringIceDriftMax);
            LevelSpringIceDriftMin = Strings.GetStringFromDouble(GivenSerie.LevelSpringIceDriftMin);
            LevelIceHigh = Strings.GetStringFromDouble(GivenSerie.LevelIceHigh);
            LevelIceLow = Strings.GetStringFromDouble(GivenSerie.LevelIceLow);
            LevelOpenWaterMax = Strings.GetStringFromDouble(GivenSerie.LevelOpenWaterMax);
            LevelOpenWaterMin = Strings.GetStringFromDouble(GivenSerie.LevelOpenWaterMin);
            LevelAutumnIceDriftMax = Strings.GetStringFromDouble(GivenSerie.LevelAutumnIceDriftMax);
            LevelAutumnIceDriftMin = Strings.GetStringFromDouble(GivenSerie.LevelAutumnIceDriftMin);
            LevelGlaciationMax = Strings.GetStringFromDouble(GivenSerie.LevelGlaciationMax);
            LevelGlaciationMin = Strings.GetStringFromDouble(GivenSerie.LevelGlaciationMin);
            // Levels are loaded before their dates, so the date calls below see the final value
            // text when deciding whether to show the date.
            IceThicknessMax = Strings.GetStringFromDouble(GivenSerie.IceThicknessMax);


            // Installs the yearly level maximum date after LevelYearMax is loaded, with the text
            // blanked if the level text is empty.
            SetLevelYearMax_Date(GivenSerie.LevelYearMax_Date);
            SetLevelSpringIceDriftMax_Date(GivenSerie.LevelSpringIceDriftMax_Date);      
            
            // User values follow the same text round trip as the other factors.
            UserValue1 = Strings.GetStringFromDouble(GivenSerie.UserValue1);
            UserValue2 = Strings.GetStringFromDouble(GivenSerie.UserValue2);
            UserValue3 = Strings.GetStringFromDouble(GivenSerie.UserValue3);
            UserValue4 = Strings.GetStringFromDouble(GivenSerie.UserValue4);
            UserValue5 = Strings.GetStringFromDouble(GivenSerie.UserValue5);
            // User strings are assigned directly, without conversion.
            UserString1 = GivenSerie.UserString1;
            UserString2 = GivenSerie.UserString2;
            UserString3 = GivenSerie.UserString3;
            // Last step: commits the loaded year so that RestorePreviousYear returns to it.
            SavePreviousYear();
        }

        /// <summary>
        /// HydroDataSerie для записи в DataBase.
        /// </summary>
        public HydroDataSerie GetHydroDataSerie
        {
            // Builds a new HydroDataSerie on every read from the numeric, DateTime and user string
            // fields. Text that never parsed and date text typed without a Set call are left out.
            // QDay is handed over as the same array reference.
            get
            {
                HydroDataSerie GivenSerie = new HydroDataSerie()
                {
                   IceThicknessMax              = _iceThicknessMax,
                   LevelAutumnIceDriftMax      = _levelAutumnIceDriftMax,
                   LevelAutumnIceDriftMin      = _levelAutumnIceDriftMin,
                   LevelGlaciationMax          = _levelGlaciationMax,
                   LevelGlaciationMin          = _levelGlaciationMin,
                   LevelIceHigh                 = _levelIceHigh,
                   LevelIceLow                  = _levelIceLow,
                   LevelOpenWaterMax           = _levelOpenWaterMax,
                   LevelOpenWaterMin           = _levelOpenWaterMin,
                   LevelSpringIceDriftMax      = _levelSpringIceDriftMax,
                   LevelSpringIceDriftMax_Date = _levelSpringIceDriftMax_Date,
                   LevelSpringIceDriftMin      = _levelSpringIceDriftMin,
                   LevelYearAverage             = _levelYearAverage,
                   LevelYearMax                 = _levelYearMax,
                   LevelYearMax_Date            = _levelYearMax_Date,
                   LevelYearMax_Note            = _levelYearMax_Note,
                   LevelYearMin                 = _levelYearMin,
                   Q30DaysSummerMin             = _q30DaysSummerMin,
                   Q30DaysWinterMin             = _q30DaysWinterMin,
                   Q30DaysYearMin               = _q30DaysYearMin,
                   Q30DaysYearMin_Note          = _q30DaysYearMin_Note,
                   QDay                         = QDay,
                   QMomentSummerMin             = _qMomentSummerMin,
                   QMomentSummerMin_Date        = _qMomentSummerMin_Date,
                   QMomentWinterMin             = _qMomentWinterMin,
                   QMomentWinterMin_Date        = _qMomentWinterMin_Date,
                   QMomentYearMax               = _qMomentYearMax,
                   QMomentYearMax_Note          = _qMomentYearMax_Note,
                   QMomentYearMin               = _qMomentYearMin,
                   QMomentYearMin_Date          = _qMomentYearMin_Date,
                   QMomentYearMin_Note          = _qMomentYearMin_Note,
                   QMonthSummerMinAverage       = _qMonthSummerMinAverage,
                   QMonthSummerMinAverage_Date  = _qMonthSummerMinAverage_Date,
                   QMonthWinterMinAverage       = _qMonthWinterMinAverage,
                   QMonthWinterMinAverage_Date  = _qMonthWinterMinAverage_Date,
                   QMonthYearMinAverage         = _qMonthYearMinAverage,
                   QMonthYearMinAverage_Date    = _qMonthYearMinAverage_Date,
                   QMonthYearMinAverage_Note    = _qMonthYearMinAverage_Note,
                   QMonth_01                    = _qMonth_01,
                   QMonth_02                    = _qMonth_02,
                   QMonth_03                    = _qMonth_03,
                   QMonth_04                    = _qMonth_04,
                   QMonth_05                    = _qMonth_05,
                   QMonth_06                    = _qMonth_06,
                   QMonth_07                    = _qMonth_07,
                   QMonth_08                    = _qMonth_08,
                   QMonth_09                    = _qMonth_09,
                   QMonth_10                    = _qMonth_10,
                   QMonth_11                    = _qMonth_11,
                   QMonth_12                    = _qMonth_12,
                   QRainFloodMomentMax          = _qRainFloodMomentMax,
                   QRainFloodMaxAveragePerDay   = _qRainFloodMaxAveragePerDay,
                   QRainFloodMomentMax_Date     = _qRainFloodMomentMax_Date,
                   QRainFlood_Before            = _qRainFlood_Before,
                   QRainFlood_Before_Date       = _qRainFlood_Before_Date,
                   QRainFlood_End_Date          = _qRainFlood_End_Date,
                   QSpringFloodMomentMax        = _qSpringFloodMomentMax,
                   QSpringFloodMaxAveragePerDay = _qSpringFloodMaxAveragePerDay,
                   QSpringFloodMaxAveragePerDay_Date = _qSpringFloodMaxAveragePerDay_Date,
                   QSpringFloodMomentMax_Date   = _qSpringFloodMomentMax_Date,
                   QYearAverage                 = _qYearAverage,
                   QYearAverage_Note            = _qYearAverage_Note,
                   RainFloodFadingDuration     = _rainFloodFadingDuration,
                   RainFloodRaiseDuration      = _rainFloodRaiseDuration,
                   RainFloodRunoffDepth        = _rainFloodRunoffDepth,
                   RainFloodRunoffDepth_Before = _rainFloodRunoffDepth_Before,
                   SpringFloodDuration         = _springFloodDuration,
                   SpringFloodEnd_Date         = _springFloodEnd_Date,
                   SpringFloodRunoffDepth      = _springFloodRunoffDepth,
                   SpringFloodStart_Date       = _springFloodStart_Date,
                   UserString1                  = _userString1,
                   UserString2                  = _userString2,
                   UserString3                  = _userString3,
                   UserValue1                   = _userValue1,
                   UserValue2                   = _userValue2,
                   UserValue3                   = _userValue3,
                   UserValue4                   = _userValue4,
                   UserValue5                   = _userValue5,
                   Year                         = _year
                };

                // The returned serie shares QDay with this view model, so changes to the array
                // through either one show in both.
                return GivenSerie;
            }
        }
    }

}
