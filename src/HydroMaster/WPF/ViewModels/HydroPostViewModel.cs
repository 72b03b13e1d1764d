/*
 * Wraps a HydroPost data model in an editable, change-notifying form for a WPF interface. The
 * constructor copies each post value into a property, and GetHydroPost builds a new HydroPost back
 * from the stored fields. Numeric values are held twice, as a parsed number and as the text last
 * set, and the shared InEditByUser flag decides which one the decimal getters return. Text setters
 * parse through Evaluations and replace the number only when parsing succeeds, while empty text
 * resets it to NaN for decimals or -1 for integers. Dates must be set through SetOpenDate-style
 * methods, because their string setters only keep text. No notification is raised for text that
 * fails to parse or for text put straight into a date property.
 */
using System;
using System.Collections.Generic;

using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    /// <summary>
    /// Класс выполняет роль "абстрактного" гидрологического поста. В отличие от моделей данных, 
    /// представление состояний (презентационная модель), не обязано родиться из GetHydroPost (см. ниже), это - фундаментальное отличие.
    /// ViewModel - шаг к восприятию предметной области приложения, как величины многоуровневой. С одной стороны, здесь есть классы-сервисы,
    /// обработки и выполнения расчетов, адаптеры источников данных и просто модели данных, с другой, предметная область имеет модель представления,
    /// т.е. модель того, как представлена информация приложением, чтобы пользователи могли устанавливать связи между сложными данными и интерфейсом
    /// по аналогии со словнарем смысл => слово. В принципе, можно связывать модели данных с их же представлением на интерфейсе без прослойки,
    /// но это будет еще хуже, чем когда прослойка есть (см136).
    /// </summary>
    public class HydroPostViewModel : ViewModelBase
    {
        /// <summary>
        /// Plain field, so changing it raises no notification and does not refresh bindings by
        /// itself. While it is true, decimal getters return the raw text last set; while it is
        /// false, they rebuild that text from the stored number and drop any unparsed input. The
        /// constructor sets it to false. Integer, code and date getters ignore it.
        /// </summary>
        public bool InEditByUser; // Если свойство истинно, то ViewModel используется интерфейсом.
        Guid _id;
        /// <summary>
        /// Passed to the HydroPost constructor in GetHydroPost, so changing it here changes the
        /// identity of the rebuilt post.
        /// </summary>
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
        bool _selected;
        /// <summary>
        /// Carried both ways: read from the post in the constructor and written back to
        /// Post.Selected in GetHydroPost.
        /// </summary>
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
        /// <summary>
        /// Code is stored as given, with no parsing or collision check in this class; a caller that
        /// finds a clash can roll back with RestorePreviousCode.
        /// </summary>
        string _code = string.Empty;
        // Буфер для старого значения кода.
        string _previousCode = string.Empty; // Нужно, когда код пользователем выставлен неверно, например, коллизия с другим кодом.
        /// <summary>
        /// Returns the buffer without touching Code; before the first SavePreviousCode call it is
        /// the empty string.
        /// </summary>
        public string GetPreviousCode()
        {
            return _previousCode;
        }
        /// <summary>
        /// Goes through the Code setter, so bindings are notified. SavePreviousCode must run before
        /// the new code is set, otherwise this brings back the empty initial buffer or an older
        /// value. Example: Code is "A1", SavePreviousCode runs, the user types "B2" which clashes,
        /// and RestorePreviousCode sets Code back to "A1".
        /// </summary>
        public void RestorePreviousCode()
        {
            Code = _previousCode;
        }
        /// <summary>
        /// Copies the backing field directly and raises no notification. A second call overwrites
        /// the buffer, so only one step back is kept.
        /// </summary>
        public void SavePreviousCode()
        {
            _previousCode = _code;
        }
        // Конец свойства Код.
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
        string _postName = string.Empty;
        /// <summary>
        /// Plain text property with no parsing; whatever is assigned, null included, is stored and
        /// notified.
        /// </summary>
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
        string _ownerCode = string.Empty;
        /// <summary>
        /// Plain text property, copied from the post in the constructor and written back unchanged
        /// in GetHydroPost.
        /// </summary>
        public string OwnerCode
        {
            get
            {
                return _ownerCode;
            }
            set
            {
                _ownerCode = value;
                OnPropertyChanged("OwnerCode");
            }
        }
        /// <summary>
        /// Number and text pair, the same layout every decimal property below uses: the double is
        /// what GetHydroPost exports, NaN marks no value, and the Temp string keeps the last text
        /// set so that invalid input stays visible while editing.
        /// </summary>
        double _mouthDistance = double.NaN;
        string _mouthDistanceTemp = string.Empty;
        public string MouthDistance
        {
            get
            {
                // During editing the raw text is returned even if it failed to parse, so the
                // control keeps what the user typed.
                if (InEditByUser)
                    return _mouthDistanceTemp;
                // Outside editing the text is rebuilt from the number, with precision chosen by
                // Evaluations.GetDesiredTolerance from the value and Resource.DesiredCapacity.
                // This write also replaces any unparsed text left from editing, so the getter
                // changes state and reading it after InEditByUser turns false loses that text.
                _mouthDistanceTemp = Strings.GetStringFromDouble(

                    _mouthDistance, Evaluations.GetDesiredTolerance(_mouthDistance, Resource.DesiredCapacity)

                    );
                return _mouthDistanceTemp;
            } // Конец геттера свойства MouthDistance.
            set
            {
                // Text is kept before any check, so it is stored even when parsing fails below.
                _mouthDistanceTemp = value;
                // Empty text clears the number to NaN and notifies without consulting
                // GetLogicDouble.
                if (value == string.Empty)
                {
                    _mouthDistance = double.NaN;
                    OnPropertyChanged("MouthDistance");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // Flag reports whether the text parsed. Example: the number is 12.5 and the user
                // types "abc"; if Flag is false the number stays 12.5 and nothing is notified, so
                // GetHydroPost still exports 12.5 while the text holds "abc".
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _mouthDistance = Ld.Value;
                    OnPropertyChanged("MouthDistance");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства MouthDistance.
        /// <summary>
        /// Same number and text pair as MouthDistance; NaN until the constructor or a setter
        /// supplies a parsable value.
        /// </summary>
        double _sourceDistance = double.NaN;
        string _sourceDistanceTemp = string.Empty;
        public string SourceDistance
        {
            get
            {
                if (InEditByUser)
                    return _sourceDistanceTemp;
                // GetDesiredTolerance receives the current value itself, so the precision is
                // worked out per value each time the getter runs, not once for the property.
                _sourceDistanceTemp = Strings.GetStringFromDouble(

                    _sourceDistance, Evaluations.GetDesiredTolerance(_sourceDistance, Resource.DesiredCapacity)

                    );
                return _sourceDistanceTemp;
            } // Конец геттера.
            set
            {
                // Stored first so that, while editing, the getter echoes exactly this text
                // whatever the parse below decides.
                _sourceDistanceTemp = value;
                if (value == string.Empty)
                {
                    _sourceDistance = double.NaN;
                    OnPropertyChanged("SourceDistance");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // A failed parse changes nothing but the text and raises no notification.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _sourceDistance = Ld.Value;
                    OnPropertyChanged("SourceDistance");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства SourceDistance.
        /// <summary>
        /// Integer properties use -1 as the empty marker and keep no text copy, so the getter
        /// always formats the stored integer and invalid input is not retained.
        /// </summary>
        int _unknownCode = -1; // Поле имеется в ВНИИГМИ-МСД.
        public string UnknownCode
        {
            get
            {
                return Strings.GetStringFromInteger(_unknownCode, true);
            } // Конец геттера свойства UnknownCode.
            set
            {
                // GetLogicInteger is called before the empty check; for empty text its result is
                // then replaced by (true, -1).
                LogicInteger Li = Evaluations.GetLogicInteger(value);
                // Empty text maps to -1, the same value as a typed "-1", so once stored the two
                // cannot be told apart.
                if (value == string.Empty)
                    Li = new LogicInteger(true, -1);
                // On a failed parse the old integer stays and nothing is notified. Example: stored
                // 5, text "x" fails, the property still reads back as the text of 5.
                if (Li.Flag)
                {
                    _unknownCode = Li.Value;
                    OnPropertyChanged("UnknownCode");
                } // Конец если логическое значение вычислено.
            } // Конец сеттера.
        } // Конец свойства UnknownCode.
        /// <summary>
        /// Latitude pair; the constructor fills it by formatting the post value and parsing it back
        /// through the setter.
        /// </summary>
        double _latitude = double.NaN;
        string _latitudeTemp = string.Empty;
        public string Latitude
        {
            get
            {
                // Returns the editing text untouched, including text that never parsed.
                if (InEditByUser)
                    return _latitudeTemp;
                _latitudeTemp = Strings.GetStringFromDouble(

                    _latitude, Evaluations.GetDesiredTolerance(_latitude, Resource.DesiredCapacity)

                    );
                return _latitudeTemp;
            } // Конец геттера.
            set
            {
                // The text is replaced even when the following parse fails, so text and number can
                // differ until the getter runs outside editing.
                _latitudeTemp = value;
                if (value == string.Empty)
                {
                    _latitude = double.NaN;
                    OnPropertyChanged("Latitude");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // Only a successful parse moves the number and notifies bindings.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _latitude = Ld.Value;
                    OnPropertyChanged("Latitude");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства Latitude.
        /// <summary>
        /// Longitude pair with the same rules as Latitude: NaN means no value, and the text copy
        /// serves editing.
        /// </summary>
        double _longitude = double.NaN;
        string _longitudeTemp = string.Empty;
        public string Longitude
        {
            get
            {
                if (InEditByUser)
                    return _longitudeTemp;
                // Rebuilding here discards whatever was typed during editing and shows the stored
                // number instead.
                _longitudeTemp = Strings.GetStringFromDouble(

                    _longitude, Evaluations.GetDesiredTolerance(_longitude, Resource.DesiredCapacity)

                    );
                return _longitudeTemp;
            }
            set
            {
                // Kept before parsing so a half-typed value is not lost while InEditByUser is
                // true.
                _longitudeTemp = value;
                if (value == string.Empty)
                {
                    _longitude = double.NaN;
                    OnPropertyChanged("Longitude");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // If Flag is false, _longitude keeps its previous value and GetHydroPost exports
                // that value.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _longitude = Ld.Value;
                    OnPropertyChanged("Longitude");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства Longitude.
        /// <summary>
        /// Backing field read by GetHydroPost for Post.TerritoryCode.
        /// </summary>
        string _territiryCode = string.Empty;
        /// <summary>
        /// Plain text property with no parsing, copied in and out unchanged.
        /// </summary>
        public string TerritoryCode
        {
            get
            {
                return _territiryCode;
            }
            set
            {
                _territiryCode = value;
                OnPropertyChanged("TerritoryCode");
            }
        }
        string _landscapeZoneCode = string.Empty;
        /// <summary>
        /// Plain text property; any string, empty included, is stored and notified.
        /// </summary>
        public string LandscapeZoneCode
        {
            get
            {
                return _landscapeZoneCode;
            }
            set
            {
                _landscapeZoneCode = value;
                OnPropertyChanged("LandscapeZoneCode");
            }
        }
        /// <summary>
        /// DrainageArea pair: the double goes to the model, the text serves the editor.
        /// </summary>
        double _drainageArea = double.NaN;
        string _drainageAreaTemp = string.Empty;
        public string DrainageArea
        {
            get
            {
                // Editing text is returned as typed, even when it does not parse.
                if (InEditByUser)
                    return _drainageAreaTemp;
                _drainageAreaTemp = Strings.GetStringFromDouble(

                    _drainageArea, Evaluations.GetDesiredTolerance(_drainageArea, Resource.DesiredCapacity)

                    );
                return _drainageAreaTemp;
            }
            set
            {
                _drainageAreaTemp = value;
                // Empty text is the one way to clear the stored area back to NaN.
                if (value == string.Empty)
                {
                    _drainageArea = double.NaN;
                    OnPropertyChanged("DrainageArea");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // A text that fails to parse leaves the last accepted area in place.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _drainageArea = Ld.Value;
                    OnPropertyChanged("DrainageArea");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства DrainageArea.
        /// <summary>
        /// NullHeight pair, NaN until a parsable text is set.
        /// </summary>
        double _nullHeight = double.NaN;
        string _nullHeightTemp = string.Empty;
        public string NullHeight
        {
            get
            {
                if (InEditByUser)
                    return _nullHeightTemp;
                // Formatting precision comes from the value itself through GetDesiredTolerance.
                _nullHeightTemp = Strings.GetStringFromDouble(

                    _nullHeight, Evaluations.GetDesiredTolerance(_nullHeight, Resource.DesiredCapacity)

                    );
                return _nullHeightTemp;
            } // Конец геттера.
            set
            {
                // The text is saved before validation so the editor keeps showing it.
                _nullHeightTemp = value;
                if (value == string.Empty)
                {
                    _nullHeight = double.NaN;
                    OnPropertyChanged("NullHeight");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // Number and notification change only together, on a successful parse.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _nullHeight = Ld.Value;
                    OnPropertyChanged("NullHeight");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства NullHeight.
        /// <summary>
        /// Integer code with -1 as its empty marker; the constructor fills it through
        /// GetStringFromInteger and this setter.
        /// </summary>
        int _heightSystemCode = -1;
        public string HeightSystemCode
        {
            get
            {
                return Strings.GetStringFromInteger(_heightSystemCode, true);
            }
            set
            {
                // Same order as UnknownCode: parse first, then override to (true, -1) for empty
                // text.
                LogicInteger Li = Evaluations.GetLogicInteger(value);
                if (value == string.Empty)
                    Li = new LogicInteger(true, -1);
                if (Li.Flag)
                {
                    _heightSystemCode = Li.Value;
                    OnPropertyChanged("HeightSystemCode");
                } // Конец если логическое значение вычислено.
            } // Конец сеттера.
        } // Конец свойства HeightSystemCode.
        /// <summary>
        /// Integer code, -1 when empty, exported as is by GetHydroPost.
        /// </summary>
        int _admCode = -1;
        public string AdmCode
        {
            get
            {
                return Strings.GetStringFromInteger(_admCode, true);
            }
            set
            {
                // Empty text resets the code to -1 and notifies; a failed parse keeps the previous
                // code.
                LogicInteger Li = Evaluations.GetLogicInteger(value);
                if (value == string.Empty)
                    Li = new LogicInteger(true, -1);
                if (Li.Flag)
                {
                    _admCode = Li.Value;
                    OnPropertyChanged("AdmCode");
                } // Конец если логическое значение вычислено.
            } // Конец сеттера.
        } // Конец свойства AdmCode.
        /// <summary>
        /// Integer code, -1 when empty, same setter rules as AdmCode.
        /// </summary>
        int _UGMSCode = -1;
        public string UGMSCode
        {
            get
            {
                return Strings.GetStringFromInteger(_UGMSCode, true);
            }
            set
            {
                // Parse result decides whether _UGMSCode changes; nothing is notified when it does
                // not parse.
                LogicInteger Li = Evaluations.GetLogicInteger(value);
                if (value == string.Empty)
                    Li = new LogicInteger(true, -1);
                if (Li.Flag)
                {
                    _UGMSCode = Li.Value;
                    OnPropertyChanged("UGMSCode");
                } // Конец если логическое значение вычислено.
            } // Конец сеттера.
        } // Конец свойства UGMSCode.
        /// <summary>
        /// Date pair: the DateTime starts at DateManipulator.FakeDate and is what GetHydroPost
        /// exports, and the text starts empty and holds the display form.
        /// </summary>
        DateTime _openDate = DateManipulator.FakeDate;
        string _openDateTemp = string.Empty;
        /// <summary>
        /// The setter only stores text: it does not parse, does not change _openDate and raises no
        /// notification, so a typed date reaches the model only when a caller converts it and calls
        /// SetOpenDate.
        /// </summary>
        public string OpenDate
        {
            get
            {
                return _openDateTemp;
            }
            set
            {
                _openDateTemp = value;
            }
        }
        /// <summary>
        /// Sets text and date together so they agree, then notifies; the text form comes from
        /// DateManipulator.GetYearAndMonthAndDayFromDate.
        /// </summary>
        public void SetOpenDate(DateTime date)
        {
            _openDateTemp = DateManipulator.GetYearAndMonthAndDayFromDate(date);
            _openDate = date;
            OnPropertyChanged("OpenDate");
        }
        /// <summary>
        /// Replaces typed text by rebuilding it from the stored date. Assigning FakeDate and then
        /// Temp leaves _openDate with the value it had, so the net effect is the rebuilt text and
        /// the notification.
        /// </summary>
        public void RestoreOpenDate()
        {
            _openDateTemp = DateManipulator.GetYearAndMonthAndDayFromDate(_openDate);
            DateTime Temp = _openDate;
            _openDate = DateManipulator.FakeDate;
            _openDate = Temp;
            OnPropertyChanged("OpenDate");
        }
        /// <summary>
        /// Second date pair, kept the same way as OpenDate.
        /// </summary>
        DateTime _closeDate = DateManipulator.FakeDate;
        string _closeDateTemp = string.Empty;
        /// <summary>
        /// Text-only setter: _closeDate is untouched until SetCloseDate is called.
        /// </summary>
        public string CloseDate
        {
            get
            {
                return _closeDateTemp;
            }
            set
            {
                _closeDateTemp = value;
            }
        }
        /// <summary>
        /// Keeps text and date consistent and notifies; the constructor calls it with the post's
        /// close date.
        /// </summary>
        public void SetCloseDate(DateTime date)
        {
            _closeDateTemp = DateManipulator.GetYearAndMonthAndDayFromDate(date);
            _closeDate = date;
            OnPropertyChanged("CloseDate");
        }
        /// <summary>
        /// Throws away edited text and shows the stored close date again; _closeDate itself ends
        /// with the value it had.
        /// </summary>
        public void RestoreCloseDate()
        {
            _closeDateTemp = DateManipulator.GetYearAndMonthAndDayFromDate(_closeDate);
            DateTime Temp = _closeDate;
            _closeDate = DateManipulator.FakeDate;
            _closeDate = Temp;
            OnPropertyChanged("CloseDate");
        }
        /// <summary>
        /// Third date pair, exported to Post.ReopeningDate.
        /// </summary>
        DateTime _reopeningDate = DateManipulator.FakeDate;
        string _reopeningDateTemp = string.Empty;
        /// <summary>
        /// Typed text stays here only; GetHydroPost reads _reopeningDate, not this text.
        /// </summary>
        public string ReopeningDate
        {
            get
            {
                return _reopeningDateTemp;
            }
            set
            {
                _reopeningDateTemp = value;
            }
        }
        /// <summary>
        /// The one way, apart from the constructor, that _reopeningDate changes.
        /// </summary>
        public void SetReopeningDate(DateTime date)
        {
            _reopeningDateTemp = DateManipulator.GetYearAndMonthAndDayFromDate(date);
            _reopeningDate = date;
            OnPropertyChanged("ReopeningDate");
        }
        /// <summary>
        /// Undoes text edits by formatting the stored reopening date again; the FakeDate step
        /// through Temp leaves the date as it was.
        /// </summary>
        public void RestoreReopeningDate()
        {
            _reopeningDateTemp = DateManipulator.GetYearAndMonthAndDayFromDate(_reopeningDate);
            DateTime Temp = _reopeningDate;
            _reopeningDate = DateManipulator.FakeDate;
            _reopeningDate = Temp;
            OnPropertyChanged("ReopeningDate");
        }
        string _categoryCode = string.Empty;
        /// <summary>
        /// Plain text code with no parsing or checks.
        /// </summary>
        public string CategoryCode
        {
            get
            {
                return _categoryCode;
            }
            set
            {
                _categoryCode = value;
                OnPropertyChanged("CategoryCode");
            }
        }
        string _typeCode = string.Empty;
        /// <summary>
        /// Plain text code, copied in and out unchanged.
        /// </summary>
        public string TypeCode
        {
            get
            {
                return _typeCode;
            }
            set
            {
                _typeCode = value;
                OnPropertyChanged("TypeCode");
            }
        }
        string _departmentCode = string.Empty;
        /// <summary>
        /// Plain text code; stored and notified as given.
        /// </summary>
        public string DepartmentCode
        {
            get
            {
                return _departmentCode;
            }
            set
            {
                _departmentCode = value;
                OnPropertyChanged("DepartmentCode");
            }
        }
        string _departmentName = string.Empty;
        /// <summary>
        /// Plain text name, copied in and out unchanged.
        /// </summary>
        public string DepartmentName
        {
            get
            {
                return _departmentName;
            }
            set
            {
                _departmentName = value;
                OnPropertyChanged("DepartmentName");
            }
        }
        /// <summary>
        /// AverageWatershedHeight pair: double for export, text for editing, NaN for no value.
        /// </summary>
        double _averageWatershedHeight = double.NaN;
        string _averageWatershedHeightTemp = string.Empty;
        public string AverageWatershedHeight
        {
            get
            {
                if (InEditByUser)
                    return _averageWatershedHeightTemp;
                // Outside editing the text copy is overwritten by the formatted number.
                _averageWatershedHeightTemp = Strings.GetStringFromDouble(

                    _averageWatershedHeight, Evaluations.GetDesiredTolerance(_averageWatershedHeight, Resource.DesiredCapacity)

                    );
                return _averageWatershedHeightTemp;
            }
            set
            {
                _averageWatershedHeightTemp = value;
                if (value == string.Empty)
                {
                    _averageWatershedHeight = double.NaN;
                    OnPropertyChanged("AverageWatershedHeight");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // The number moves only when parsing succeeds; otherwise only the text has
                // changed.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _averageWatershedHeight = Ld.Value;
                    OnPropertyChanged("AverageWatershedHeight");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства AverageWatershedHeight.
        /// <summary>
        /// AverageWatershedSlope pair with the usual NaN marker.
        /// </summary>
        double _averageWatershedSlope = double.NaN;
        string _averageWatershedSlopeTemp = string.Empty;
        public string AverageWatershedSlope
        {
            get
            {
                if (InEditByUser)
                    return _averageWatershedSlopeTemp;
                _averageWatershedSlopeTemp = Strings.GetStringFromDouble(

                    _averageWatershedSlope, Evaluations.GetDesiredTolerance(_averageWatershedSlope, Resource.DesiredCapacity)

                    );
                return _averageWatershedSlopeTemp;
            }
            set
            {
                // The text is saved whatever happens next, so the editor can show input that did
                // not parse.
                _averageWatershedSlopeTemp = value;
                if (value == string.Empty)
                {
                    _averageWatershedSlope = double.NaN;
                    OnPropertyChanged("AverageWatershedSlope");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _averageWatershedSlope = Ld.Value;
                    OnPropertyChanged("AverageWatershedSlope");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства AverageWatershedSlope.
        /// <summary>
        /// RiverBedNetworkDensity pair; filled by the constructor through a format and parse round
        /// trip.
        /// </summary>
        double _riverBedNetworkDensity = double.NaN;
        string _riverBedNetworkDensityTemp = string.Empty;
        public string RiverBedNetworkDensity
        {
            get
            {
                if (InEditByUser)
                    return _riverBedNetworkDensityTemp;
                _riverBedNetworkDensityTemp = Strings.GetStringFromDouble(

                    _riverBedNetworkDensity, Evaluations.GetDesiredTolerance(_riverBedNetworkDensity, Resource.DesiredCapacity)

                    );
                return _riverBedNetworkDensityTemp;
            }
            set
            {
                _riverBedNetworkDensityTemp = value;
                if (value == string.Empty)
                {
                    _riverBedNetworkDensity = double.NaN;
                    OnPropertyChanged("RiverBedNetworkDensity");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // A failed parse leaves the previous density for GetHydroPost.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _riverBedNetworkDensity = Ld.Value;
                    OnPropertyChanged("RiverBedNetworkDensity");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства RiverBedNetworkDensity.
        /// <summary>
        /// LakeDensity pair, NaN until a parsable text is set.
        /// </summary>
        double _lakeDensity = double.NaN;
        string _lakeDensityTemp = string.Empty;
        public string LakeDensity
        {
            get
            {
                if (InEditByUser)
                    return _lakeDensityTemp;
                _lakeDensityTemp = Strings.GetStringFromDouble(

                    _lakeDensity, Evaluations.GetDesiredTolerance(_lakeDensity, Resource.DesiredCapacity)

                    );
                return _lakeDensityTemp;
            }
            set
            {
                _lakeDensityTemp = value;
                // Empty text clears the density to NaN and notifies.
                if (value == string.Empty)
                {
                    _lakeDensity = double.NaN;
                    OnPropertyChanged("LakeDensity");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _lakeDensity = Ld.Value;
                    OnPropertyChanged("LakeDensity");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства LakeDensity.
        /// <summary>
        /// WetlandDensity pair with the same editing and export rules.
        /// </summary>
        double _wetlandDensity = double.NaN;
        string _wetlandDensityTemp = string.Empty;
        public string WetlandDensity
        {
            get
            {
                if (InEditByUser)
                    return _wetlandDensityTemp;
                // Outside editing the text is rebuilt from the number with value-based precision.
                _wetlandDensityTemp = Strings.GetStringFromDouble(

                    _wetlandDensity, Evaluations.GetDesiredTolerance(_wetlandDensity, Resource.DesiredCapacity)

                    );
                return _wetlandDensityTemp;
            }
            set
            {
                _wetlandDensityTemp = value;
                if (value == string.Empty)
                {
                    _wetlandDensity = double.NaN;
                    OnPropertyChanged("WetlandDensity");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _wetlandDensity = Ld.Value;
                    OnPropertyChanged("WetlandDensity");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства WetlandDensity.
        /// <summary>
        /// ForestDensity pair; only the double travels to the model.
        /// </summary>
        double _forestDensity = double.NaN;
        string _forestDensityTemp = string.Empty;
        public string ForestDensity
        {
            get
            {
                if (InEditByUser)
                    return _forestDensityTemp;
                _forestDensityTemp = Strings.GetStringFromDouble(

                    _forestDensity, Evaluations.GetDesiredTolerance(_forestDensity, Resource.DesiredCapacity)

                    );
                return _forestDensityTemp;
            }
            set
            {
                _forestDensityTemp = value;
                if (value == string.Empty)
                {
                    _forestDensity = double.NaN;
                    OnPropertyChanged("ForestDensity");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // Number and notification change together, only on success.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _forestDensity = Ld.Value;
                    OnPropertyChanged("ForestDensity");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства ForestDensity.
        /// <summary>
        /// ArableDensity pair, NaN when empty.
        /// </summary>
        double _arableDensity = double.NaN;
        string _arableDensityTemp = string.Empty;
        public string ArableDensity
        {
            get
            {
                if (InEditByUser)
                    return _arableDensityTemp;
                _arableDensityTemp = Strings.GetStringFromDouble(

                    _arableDensity, Evaluations.GetDesiredTolerance(_arableDensity, Resource.DesiredCapacity)

                    );
                return _arableDensityTemp;
            }
            set
            {
                // Kept before validation so the editor can keep showing it.
                _arableDensityTemp = value;
                if (value == string.Empty)
                {
                    _arableDensity = double.NaN;
                    OnPropertyChanged("ArableDensity");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _arableDensity = Ld.Value;
                    OnPropertyChanged("ArableDensity");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства ArableDensity.
        /// <summary>
        /// GlaciationDensity pair with the usual NaN marker.
        /// </summary>
        double _glaciationDensity = double.NaN;
        string _glaciationDensityTemp = string.Empty;
        public string GlaciationDensity
        {
            get
            {
                if (InEditByUser)
                    return _glaciationDensityTemp;
                _glaciationDensityTemp = Strings.GetStringFromDouble(

                    _glaciationDensity, Evaluations.GetDesiredTolerance(_glaciationDensity, Resource.DesiredCapacity)

                    );
                return _glaciationDensityTemp;
            }
            set
            {
                _glaciationDensityTemp = value;
                if (value == string.Empty)
                {
                    _glaciationDensity = double.NaN;
                    OnPropertyChanged("GlaciationDensity");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // A failed parse leaves _glaciationDensity unchanged and silent.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _glaciationDensity = Ld.Value;
                    OnPropertyChanged("GlaciationDensity");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства GlaciationDensity.
        /// <summary>
        /// DrainLandArea pair; double exported, text for editing.
        /// </summary>
        double _drainLandArea = double.NaN;
        string _drainLandAreaTemp = string.Empty;
        public string DrainLandArea
        {
            get
            {
                if (InEditByUser)
                    return _drainLandAreaTemp;
                _drainLandAreaTemp = Strings.GetStringFromDouble(

                    _drainLandArea, Evaluations.GetDesiredTolerance(_drainLandArea, Resource.DesiredCapacity)

                    );
                return _drainLandAreaTemp;
            }
            set
            {
                _drainLandAreaTemp = value;
                // Empty text is the way to clear the area back to NaN.
                if (value == string.Empty)
                {
                    _drainLandArea = double.NaN;
                    OnPropertyChanged("DrainLandArea");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _drainLandArea = Ld.Value;
                    OnPropertyChanged("DrainLandArea");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства DrainLandArea.
        /// <summary>
        /// DrainForestArea pair with the same rules.
        /// </summary>
        double _drainForestArea = double.NaN;
        string _drainForestAreaTemp = string.Empty;
        public string DrainForestArea
        {
            get
            {
                if (InEditByUser)
                    return _drainForestAreaTemp;
                // Overwrites any unparsed editing text with the formatted number.
                _drainForestAreaTemp = Strings.GetStringFromDouble(

                    _drainForestArea, Evaluations.GetDesiredTolerance(_drainForestArea, Resource.DesiredCapacity)

                    );
                return _drainForestAreaTemp;
            }
            set
            {
                _drainForestAreaTemp = value;
                if (value == string.Empty)
                {
                    _drainForestArea = double.NaN;
                    OnPropertyChanged("DrainForestArea");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _drainForestArea = Ld.Value;
                    OnPropertyChanged("DrainForestArea");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства DrainForestArea.
        /// <summary>
        /// TundraDensity pair, NaN until a parsable text is set.
        /// </summary>
        double _tundraDensity = double.NaN;
        string _tundraDensityTemp = string.Empty;
        public string TundraDensity
        {
            get
            {
                if (InEditByUser)
                    return _tundraDensityTemp;
                _tundraDensityTemp = Strings.GetStringFromDouble(

                    _tundraDensity, Evaluations.GetDesiredTolerance(_tundraDensity, Resource.DesiredCapacity)

                    );
                return _tundraDensityTemp;
            }
            set
            {
                _tundraDensityTemp = value;
                if (value == string.Empty)
                {
                    _tundraDensity = double.NaN;
                    OnPropertyChanged("TundraDensity");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // Only a successful parse moves the stored number.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _tundraDensity = Ld.Value;
                    OnPropertyChanged("TundraDensity");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства TundraDensity.
        /// <summary>
        /// Year held as an integer with -1 meaning empty.
        /// </summary>
        int _arableDetectYear = -1;
        public string ArableDetectYear
        {
            get
            {
                return Strings.GetStringFromInteger(_arableDetectYear, true);
            }
            set
            {
                // Parse first, then empty text forces (true, -1); a failed parse keeps the old
                // year and notifies nothing.
                LogicInteger Li = Evaluations.GetLogicInteger(value);
                if (value == string.Empty)
                    Li = new LogicInteger(true, -1);
                if (Li.Flag)
                {
                    _arableDetectYear = Li.Value;
                    OnPropertyChanged("ArableDetectYear");
                } // Конец если логическое значение вычислено.
            } // Конец сеттера.
        } // Конец свойства ArableDetectYear.
        /// <summary>
        /// AverageRiverSlope pair with the usual rules.
        /// </summary>
        double _averageRiverSlope = double.NaN;
        string _averageRiverSlopeTemp = string.Empty;
        public string AverageRiverSlope
        {
            get
            {
                if (InEditByUser)
                    return _averageRiverSlopeTemp;
                _averageRiverSlopeTemp = Strings.GetStringFromDouble(

                    _averageRiverSlope, Evaluations.GetDesiredTolerance(_averageRiverSlope, Resource.DesiredCapacity)

                    );
                return _averageRiverSlopeTemp;
            }
            set
            {
                _averageRiverSlopeTemp = value;
                if (value == string.Empty)
                {
                    _averageRiverSlope = double.NaN;
                    OnPropertyChanged("AverageRiverSlope");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // If Flag is false the last accepted slope remains for export.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _averageRiverSlope = Ld.Value;
                    OnPropertyChanged("AverageRiverSlope");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства AverageRiverSlope.
        /// <summary>
        /// WeightedRiverSlope pair, NaN when empty.
        /// </summary>
        double _weightedRiverSlope = double.NaN;
        string _weightedRiverSlopeTemp = string.Empty;
        public string WeightedRiverSlope
        {
            get
            {
                if (InEditByUser)
                    return _weightedRiverSlopeTemp;
                _weightedRiverSlopeTemp = Strings.GetStringFromDouble(

                    _weightedRiverSlope, Evaluations.GetDesiredTolerance(_weightedRiverSlope, Resource.DesiredCapacity)

                    );
                return _weightedRiverSlopeTemp;
            }
            set
            {
                // Text stored ahead of validation so it survives a failed parse while editing.
                _weightedRiverSlopeTemp = value;
                if (value == string.Empty)
                {
                    _weightedRiverSlope = double.NaN;
                    OnPropertyChanged("WeightedRiverSlope");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _weightedRiverSlope = Ld.Value;
                    OnPropertyChanged("WeightedRiverSlope");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства WeightedRiverSlope.
        /// <summary>
        /// UnknownData1 pair, kept and exported like the other decimals.
        /// </summary>
        double _unknownData1 = double.NaN;
        string _unknownData1Temp = string.Empty;
        public string UnknownData1
        {
            get
            {
                if (InEditByUser)
                    return _unknownData1Temp;
                _unknownData1Temp = Strings.GetStringFromDouble(

                    _unknownData1, Evaluations.GetDesiredTolerance(_unknownData1, Resource.DesiredCapacity)

                    );
                return _unknownData1Temp;
            }
            set
            {
                // Text is kept; the number changes only on empty text or a successful parse.
                _unknownData1Temp = value;
                if (value == string.Empty)
                {
                    _unknownData1 = double.NaN;
                    OnPropertyChanged("UnknownData1");
                    return;
                } // Конец если значение свойства является пустой строкой.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _unknownData1 = Ld.Value;
                    OnPropertyChanged("UnknownData1");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства UnknownData1.
        /// <summary>
        /// UnknownData2 pair, same rules as UnknownData1.
        /// </summary>
        double _unknownData2 = double.NaN;
        string _unknownData2Temp = string.Empty;
        public string UnknownData2
        {
            get
            {
                if (InEditByUser)
                    return _unknownData2Temp;
                _unknownData2Temp = Strings.GetStringFromDouble(

                    _unknownData2, Evaluations.GetDesiredTolerance(_unknownData2, Resource.DesiredCapacity)

                    );
                return _unknownData2Temp;
            }
            set
            {
                _unknownData2Temp = value;
                if (value == string.Empty)
                {
                    _unknownData2 = double.NaN;
                    OnPropertyChanged("UnknownData2");
                    return;
                } // Конец если значение свойства является пустой строкой.
                // A failed parse leaves _unknownData2 unchanged.
                LogicDouble Ld = Evaluations.GetLogicDouble(value);
                if (Ld.Flag)
                {
                    _unknownData2 = Ld.Value;
                    OnPropertyChanged("UnknownData2");
                } // Конец если вычислено логическое значение.
            } // Конец сеттера.
        } // Конец свойства UnknownData2.
        /// <summary>
        /// Display-only count: filled by the constructor and never written back by GetHydroPost,
        /// which takes the series from its argument instead.
        /// </summary>
        int _observedDataRecordCount=0;
        public int ObservedDataRecordCount
        {
            get
            {
                return _observedDataRecordCount;
            }
            set
            {
                _observedDataRecordCount = value;
                OnPropertyChanged("ObservedDataRecordCount");
            }
        }
        /// <summary>
        /// Создание ViewModel гидрологического поста на основе модели данных.
        /// </summary>
        public HydroPostViewModel(HydroPost GivenPost)
        {
            // Editing starts off, so decimal getters read after construction show text rebuilt
            // from the parsed numbers.
            InEditByUser=false;
            // GivenPost must not be null, since this first member access would throw
            // NullReferenceException.
            Id = GivenPost.GetId;
            Selected = GivenPost.Selected;
            Code = GivenPost.Code;
            PostName = GivenPost.PostName;
            OwnerCode = GivenPost.OwnerCode;
            // Each double goes number to text and back: it is formatted by
            // Strings.GetStringFromDouble and parsed by the setter, so _mouthDistance holds what
            // that round trip yields, and if the text is empty or does not parse the field stays
            // NaN.
            MouthDistance = Strings.GetStringFromDouble(GivenPost.MouthDistance);
            SourceDistance = Strings.GetStringFromDouble(GivenPost.SourceDistance);
            Latitude = Strings.GetStringFromDouble(GivenPost.Latitude);
            Longitude = Strings.GetStringFromDouble(GivenPost.Longitude);
            TerritoryCode = GivenPost.TerritoryCode;
            LandscapeZoneCode = GivenPost.LandscapeZoneCode;
            DrainageArea = Strings.GetStringFromDouble(GivenPost.DrainageArea);
            NullHeight = Strings.GetStringFromDouble(GivenPost.NullHeight);
            // Integers take the same route through GetStringFromInteger and GetLogicInteger; a
            // text that fails to parse leaves the -1 default.
            HeightSystemCode = Strings.GetStringFromInteger(GivenPost.HeightSystemCode, true);
            // Dates go through the Set methods, because the string setters would leave the
            // DateTime fields at FakeDate.
            SetOpenDate(GivenPost.OpenDate);
            SetCloseDate(GivenPost.CloseDate);
            SetReopeningDate(GivenPost.ReopeningDate);
            AdmCode = Strings.GetStringFromInteger(GivenPost.AdmCode, true);
            UGMSCode = Strings.GetStringFromInteger(GivenPost.UGMSCode, true);
            CategoryCode = GivenPost.CategoryCode;
            TypeCode = GivenPost.TypeCode;
            DepartmentCode = GivenPost.DepartmentCode;
            DepartmentName = GivenPost.DepartmentName;
            AverageWatershedHeight = Strings.GetStringFromDouble(GivenPost.AverageWatershedHeight);
            AverageWatershedSlope = Strings.GetStringFromDouble(GivenPost.AverageWatershedSlope);
            RiverBedNetworkDensity = Strings.GetStringFromDouble(GivenPost.RiverBedNetworkDensity);
            LakeDensity = Strings.GetStringFromDouble(GivenPost.LakeDensity);
            WetlandDensity = Strings.GetStringFromDouble(GivenPost.WetlandDensity);
            ForestDensity = Strings.GetStringFromDouble(GivenPost.ForestDensity);
            ArableDensity = Strings.GetStringFromDouble(GivenPost.ArableDensity);
            GlaciationDensity = Strings.GetStringFromDouble(GivenPost.GlaciationDensity);
            DrainLandArea = Strings.GetStringFromDouble(GivenPost.DrainLandArea);
            DrainForestArea = Strings.GetStringFromDouble(GivenPost.DrainForestArea);
            TundraDensity = Strings.GetStringFromDouble(GivenPost.TundraDensity);
            ArableDetectYear = Strings.GetStringFromInteger(GivenPost.ArableDetectYear, true);
            AverageRiverSlope = Strings.GetStringFromDouble(GivenPost.AverageRiverSlope);
            WeightedRiverSlope = Strings.GetStringFromDouble(GivenPost.WeightedRiverSlope);
            // Same integer round trip as HeightSystemCode; -1 remains if the text does not parse.
            UnknownCode = Strings.GetStringFromInteger(GivenPost.UnknownCode, true);
            UnknownData1 = Strings.GetStringFromDouble(GivenPost.UnknownData1);
            UnknownData2 = Strings.GetStringFromDouble(GivenPost.UnknownData2);
            // A null series list counts as zero records instead of failing.
            if (GivenPost.ObservedData != null)
                ObservedDataRecordCount = GivenPost.ObservedData.Count;
            else
                ObservedDataRecordCount = 0;
        }
        /// <summary>
        /// В случае, если редактирование ViewModel необходимо выгрузить в переменную,
        /// то используется данный метод, а если ViewModel используется интерфейсом, то модель данных сводить ViewModel не обязательно.
        /// </summary>
        /// <param name="GivenPost"></param>
        /// <returns></returns>
        public HydroPost GetHydroPost(HydroPost GivenPost)
        {
            // The new post is built from the backing fields, not from the text properties, so text
            // that failed to parse and dates typed without a Set call do not reach it. Example:
            // _latitude is 55.2 and the text is "5a"; Post.Latitude gets 55.2.
            HydroPost Post = new HydroPost(_id);
            Post.AdmCode = _admCode;
            Post.ArableDensity = _arableDensity;
            Post.ArableDetectYear = _arableDetectYear;
            Post.AverageRiverSlope = _averageRiverSlope;
            Post.AverageWatershedHeight = _averageWatershedHeight;
            Post.AverageWatershedSlope = _averageWatershedSlope;
            Post.CategoryCode = _categoryCode;
            Post.CloseDate = _closeDate;
            Post.Code = _code;
            Post.DepartmentCode = _departmentCode;
            Post.DepartmentName = _departmentName;
            Post.DrainageArea = _drainageArea;
            Post.DrainForestArea = _drainForestArea;
            Post.DrainLandArea = _drainLandArea;
            Post.ForestDensity = _forestDensity;
            Post.GlaciationDensity = _glaciationDensity;
            Post.HeightSystemCode = _heightSystemCode;
            Post.LakeDensity = _lakeDensity;
            Post.LandscapeZoneCode = _landscapeZoneCode;
            Post.Latitude = _latitude;
            Post.Longitude = _longitude;
            Post.MouthDistance = _mouthDistance;
            Post.NullHeight = _nullHeight;
            Post.OpenDate = _openDate;
            Post.OwnerCode = _ownerCode;
            Post.PostName = _postName;
            Post.ReopeningDate = _reopeningDate;
            Post.RiverBedNetworkDensity = _riverBedNetworkDensity;
            Post.Selected = _selected;
            Post.SourceDistance = _sourceDistance;
            Post.TerritoryCode = _territiryCode;
            Post.TundraDensity = _tundraDensity;
            Post.TypeCode = _typeCode;
            Post.UGMSCode = _UGMSCode;
            Post.UnknownCode = _unknownCode;
            Post.UnknownData1 = _unknownData1;
            Post.UnknownData2 = _unknownData2;
            Post.WeightedRiverSlope = _weightedRiverSlope;
            Post.WetlandDensity = _wetlandDensity;
            // GivenPost only supplies the series lists, and every other value comes from this view
            // model; with null, both lists start empty.
            if (GivenPost == null)
            {
                Post.ObservedData = new List<HydroDataSerie>();
                Post.ProlongedData = new List<HydroDataSerieProlonged>();
            }
            else
            {
                // The series are taken from GivenPost's ObservedData and ProlongedData properties
                // as they are, so the result carries that post's series, not anything held here.
                Post.ObservedData = GivenPost.ObservedData;
                Post.ProlongedData = GivenPost.ProlongedData;
            } 
            return Post;
        }
    }
}
