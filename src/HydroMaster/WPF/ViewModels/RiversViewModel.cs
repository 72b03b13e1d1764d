/*
 * Wraps a River for editing in the river properties panel, keeping every field in a form a WPF
 * binding can show and type into. Decimal measures are held as a double plus cached text,
 * following the same edit-mode rules as the discharge months in QDayViewModel. Whole-number fields
 * are held only as integers, with -1 for an empty entry. The constructor copies a River in through
 * the string-typed setters, so each value is formatted and then parsed back once. GetRiver builds
 * a new River from the stored fields, never from the cached text. SavePreviousCode and
 * RestorePreviousCode let a caller put back an earlier code.
 */
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    /// <summary>
    /// One instance per river shown in the panel. ChildrenPostCount and ChildrenRiverCount are set
    /// from outside and are neither read from nor written to the River.
    /// </summary>
    public class RiversViewModel : ViewModelBase
    {
        #region Внутренние поля
        private string _code = String.Empty;
        /// <summary>
        /// Starts empty, so calling RestorePreviousCode before any SavePreviousCode sets Code to
        /// the empty string.
        /// </summary>
        private string _previousCode = String.Empty;
        private bool _selected;
        /// <summary>
        /// -1 is both the starting value and what an empty Type entry stores, so it marks a missing
        /// type. _parentRiverCount and _lakeCount follow the same rule, and GetRiver passes all
        /// three on unchanged.
        /// </summary>
        private int _type = -1;
        private string _riverName = String.Empty;
        private string _ownerCode = String.Empty;
        /// <summary>
        /// NaN here and in the other double fields means no value. Each double has a Temp string
        /// that caches the text last shown or typed.
        /// </summary>
        private double _areaTotal = Double.NaN;
        private string _areaTotalTemp = String.Empty;
        private double _areaUSSR = Double.NaN;
        private string _areaUSSRTemp = String.Empty;
        private double _lengthTotal = Double.NaN;
        private string _lengthTotalTemp = String.Empty;
        private double _lengthUSSR = Double.NaN;
        private string _lengthUSSRTemp = String.Empty;
        private double _mouthDistance = Double.NaN;
        private string _mouthDistanceTemp = String.Empty;
        private int _parentRiverCount = -1;
        private double _parentRiverLength = Double.NaN;
        private string _parentRiverLengthTemp = String.Empty;
        private int _lakeCount = -1;
        private double _lakeArea = Double.NaN;
        private string _lakeAreaTemp = String.Empty;
        private string _extendedProperty = String.Empty;
        private string _naturalResourceMinistryName = String.Empty;
        /// <summary>
        /// The child counts are plain ints with no -1 convention and are not part of the River
        /// copy.
        /// </summary>
        private int _childrenPostCount;
        private int _childrenRiverCount;
        #endregion
        #region Внешние поля
        /// <summary>
        /// Статус ввода данных пользователем
        /// </summary>
        public bool InEditByUser;

        #region Типовые поля
        /// <summary>
        /// Маркер выделения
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
        /// Метод экстренного получения прошлого кода реки
        /// </summary>
        public string GetPreviousCode()
        {
            // Returns the saved code without assigning it, unlike RestorePreviousCode, which also
            // raises a Code change.
            return _previousCode;
        }

        /// <summary>
        /// Восстановление предыдущего кода для панели свойств реки
        /// </summary>
        public void RestorePreviousCode()
        {
            // Goes through the Code setter rather than the field, so OnPropertyChanged("Code")
            // runs and the panel's binding can pick up the old value.
            Code = _previousCode;
        }

        /// <summary>
        /// Сохранение текущего кода для панели свойств реки
        /// </summary>
        public void SavePreviousCode()
        {
            // Copies the field directly and raises no notification. It must be called before the
            // user edits Code, because a later restore brings back whatever was saved last.
            _previousCode = _code;
        }

        /// <summary>
        /// Код реки
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                // Any string is accepted, and no validation is done here.
                _code = value;
                OnPropertyChanged("Code");
            }
        }

        /// <summary>
        /// Код вида реки
        /// </summary>
        public string Type
        {
            get
            {
                // Formats the stored integer on every read. Unlike the decimal fields there is no
                // cached text, so InEditByUser has no effect here and text that fails to parse is
                // not kept.
                return Strings.GetStringFromInteger(_type, true);
            }

            set
            {
                // The text is parsed before the empty check, and for empty input the result is
                // then replaced. What GetLogicInteger returns for the empty string therefore does
                // not matter.
                LogicInteger LogInt = Evaluations.GetLogicInteger(value);

                if(value == String.Empty)
                {
                    // Empty input becomes -1 with a true flag. For example, "" stores _type = -1
                    // and raises "Type". A numeric text that GetLogicInteger accepts stores its
                    // value instead.
                    LogInt = new LogicInteger(true, -1);
                }

                // Rejected text leaves _type at its previous value and raises no notification.
                if (LogInt.Flag == true)
                {
                    _type = LogInt.Value;
                    OnPropertyChanged("Type");
                }
            }
        }

        /// <summary>
        /// Название реки
        /// </summary>
        public string RiverName
        {
            get
            {
                return _riverName;
            }

            set
            {
                _riverName = value;
                OnPropertyChanged("RiverName");
            }
        }
        #endregion
        #region Общие поля
        /// <summary>
        /// Код владельца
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
        /// Площадь водосборного бассеина
        /// </summary>
        public string AreaTotal
        {
            get
            {
                // While the user edits, the typed text is returned exactly as entered. Outside
                // edit mode the number below is formatted instead.
                if(InEditByUser == true)
                {
                    return _areaTotalTemp;
                }

                // The text is rebuilt from _areaTotal on each read outside edit mode, with the
                // tolerance chosen from the value and Resource.DesiredCapacity.
                _areaTotalTemp = Strings.GetStringFromDouble(_areaTotal, Evaluations.GetDesiredTolerance(_areaTotal, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _areaTotalTemp;
            }

            set
            {
                // The text is cached before validation. Example: _areaTotal is 120 and the user
                // types "12o". If GetLogicDouble rejects it, the cache holds "12o" and _areaTotal
                // stays 120, so GetRiver still returns 120.
                _areaTotalTemp = value;

                // Only the exact empty string clears the area to NaN. Any other text goes to the
                // parser.
                if (value == String.Empty)
                {
                    _areaTotal = Double.NaN;
                    OnPropertyChanged("AreaTotal");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _areaTotal = LogDbl.Value;
                    OnPropertyChanged("AreaTotal");
                }
            }
        }

        /// <summary>
        /// Площадь водосборного бассеина в пределах СССР
        /// </summary>
        public string AreaUSSR
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _areaUSSRTemp;
                }

                // No relation between AreaUSSR and AreaTotal is checked, so either value can be
                // larger than the other.
                _areaUSSRTemp = Strings.GetStringFromDouble(_areaUSSR, Evaluations.GetDesiredTolerance(_areaUSSR, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _areaUSSRTemp;
            }

            set
            {
                _areaUSSRTemp = value;

                if (value == String.Empty)
                {
                    _areaUSSR = Double.NaN;
                    OnPropertyChanged("AreaUSSR");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _areaUSSR = LogDbl.Value;
                    OnPropertyChanged("AreaUSSR");
                }
            }
        }

        /// <summary>
        /// Общая длина главной реки
        /// </summary>
        public string LengthTotal
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _lengthTotalTemp;
                }

                // No relation to LengthUSSR is checked. Each length is parsed and stored on its
                // own.
                _lengthTotalTemp = Strings.GetStringFromDouble(_lengthTotal, Evaluations.GetDesiredTolerance(_lengthTotal, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _lengthTotalTemp;
            }

            set
            {
                _lengthTotalTemp = value;

                if (value == String.Empty)
                {
                    _lengthTotal = Double.NaN;
                    OnPropertyChanged("LengthTotal");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _lengthTotal = LogDbl.Value;
                    OnPropertyChanged("LengthTotal");
                }
            }
        }

        /// <summary>
        /// Длина главной реки в пределах СССР
        /// </summary>
        public string LengthUSSR
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _lengthUSSRTemp;
                }

                _lengthUSSRTemp = Strings.GetStringFromDouble(_lengthUSSR, Evaluations.GetDesiredTolerance(_lengthUSSR, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _lengthUSSRTemp;
            }

            set
            {
                // The text is cached first, so a rejected length stays visible while editing even
                // though _lengthUSSR keeps its old number.
                _lengthUSSRTemp = value;

                if (value == String.Empty)
                {
                    _lengthUSSR = Double.NaN;
                    OnPropertyChanged("LengthUSSR");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _lengthUSSR = LogDbl.Value;
                    OnPropertyChanged("LengthUSSR");
                }
            }
        }

        /// <summary>
        /// Расстояние от устья до истока
        /// </summary>
        public string MouthDistance
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _mouthDistanceTemp;
                }

                // No range check is made here, so any number that GetLogicDouble accepts becomes
                // the stored distance.
                _mouthDistanceTemp = Strings.GetStringFromDouble(_mouthDistance, Evaluations.GetDesiredTolerance(_mouthDistance, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _mouthDistanceTemp;
            }

            set
            {
                _mouthDistanceTemp = value;

                if (value == String.Empty)
                {
                    _mouthDistance = Double.NaN;
                    OnPropertyChanged("MouthDistance");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _mouthDistance = LogDbl.Value;
                    OnPropertyChanged("MouthDistance");
                }
            }
        }

        /// <summary>
        /// Количество впадающих рек
        /// </summary>
        public string ParentRiverCount
        {
            get
            {
                // Stored only as an integer, so edits go straight into _parentRiverCount. An empty
                // entry becomes -1, as with Type.
                return Strings.GetStringFromInteger(_parentRiverCount, true);
            }

            set
            {
                LogicInteger LogInt = Evaluations.GetLogicInteger(value);

                if (value == String.Empty)
                {
                    LogInt = new LogicInteger(true, -1);
                }

                if (LogInt.Flag == true)
                {
                    _parentRiverCount = LogInt.Value;
                    OnPropertyChanged("ParentRiverCount");
                }
            }
        }

        /// <summary>
        /// Длина всех впадающих рек
        /// </summary>
        public string ParentRiverLength
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _parentRiverLengthTemp;
                }

                // Follows the same two-form rules as AreaTotal. GetRiver reads _parentRiverLength,
                // not this text.
                _parentRiverLengthTemp = Strings.GetStringFromDouble(_parentRiverLength, Evaluations.GetDesiredTolerance(_parentRiverLength, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _parentRiverLengthTemp;
            }

            set
            {
                _parentRiverLengthTemp = value;

                if (value == String.Empty)
                {
                    _parentRiverLength = Double.NaN;
                    OnPropertyChanged("ParentRiverLength");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _parentRiverLength = LogDbl.Value;
                    OnPropertyChanged("ParentRiverLength");
                }
            }
        }

        /// <summary>
        /// Код типовой размерности озер
        /// </summary>
        public string LakeCount
        {
            get
            {
                // Stored as an integer with -1 for an empty entry, like Type. Text that fails to
                // parse is dropped.
                return Strings.GetStringFromInteger(_lakeCount, true);
            }

            set
            {
                LogicInteger LogInt = Evaluations.GetLogicInteger(value);

                if (value == String.Empty)
                {
                    LogInt = new LogicInteger(true, -1);
                }

                if (LogInt.Flag == true)
                {
                    _lakeCount = LogInt.Value;
                    OnPropertyChanged("LakeCount");
                }
            }
        }

        /// <summary>
        /// Площадь озер
        /// </summary>
        public string LakeArea
        {
            get
            {
                if (InEditByUser == true)
                {
                    return _lakeAreaTemp;
                }

                // The lake area text is refreshed from _lakeArea here. An earlier rejected entry
                // is lost once edit mode is off.
                _lakeAreaTemp = Strings.GetStringFromDouble(_lakeArea, Evaluations.GetDesiredTolerance(_lakeArea, Zenravo.HydroMaster.Resource.DesiredCapacity));
                return _lakeAreaTemp;
            }

            set
            {
                _lakeAreaTemp = value;

                if (value == String.Empty)
                {
                    _lakeArea = Double.NaN;
                    OnPropertyChanged("LakeArea");
                    return;
                }

                LogicDouble LogDbl = Evaluations.GetLogicDouble(value);

                if (LogDbl.Flag == true)
                {
                    _lakeArea = LogDbl.Value;
                    OnPropertyChanged("LakeArea");
                }
            }
        }

        /// <summary>
        /// Дополнительная информация о реке
        /// </summary>
        public string ExtendedProperty
        {
            get
            {
                return _extendedProperty;
            }

            set
            {
                _extendedProperty = value;
                OnPropertyChanged("ExtendedProperty");
            }
        }

        /// <summary>
        /// Принадлежность к министерству природных ресурсов
        /// </summary>
        public string NaturalResourceMinistryName
        {
            get
            {
                return _naturalResourceMinistryName;
            }

            set
            {
                _naturalResourceMinistryName = value;
                OnPropertyChanged("NaturalResourceMinistryName");
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Количество постов на реке
        /// </summary>
        public int ChildrenPostCount
        {
            get
            {
                return _childrenPostCount;
            }

            set
            {
                // Not filled by the constructor and not copied into River, so whatever sets it
                // must do so after construction.
                _childrenPostCount = value;
                OnPropertyChanged("ChildrenPostCount");
            }
        }

        /// <summary>
        /// Количество притоков реки
        /// </summary>
        public int ChildrenRiverCount
        {
            get
            {
                return _childrenRiverCount;
            }

            set
            {
                _childrenRiverCount = value;
                OnPropertyChanged("ChildrenRiverCount");
            }
        }

        /// <summary>
        /// Создание псевдонима реки для загрузки в панель свойств реки
        /// </summary>
        public RiversViewModel(River GivenRiver)
        {
            // Edit mode is off while the River's values are loaded, so each decimal getter later
            // rebuilds its text from the stored number.
            InEditByUser = false;

            this.Selected = GivenRiver.Selected;
            this.Code = GivenRiver.Code;
            // Integer values make a round trip: they are formatted by GetStringFromInteger and
            // then parsed by the setter. If the setter rejects the text, the field keeps its
            // initial -1.
            this.Type = Strings.GetStringFromInteger(GivenRiver.Type, true);
            this.RiverName = GivenRiver.Name;
            this.OwnerCode = GivenRiver.OwnerCode;
            // Doubles are formatted here without a tolerance argument and parsed back by each
            // setter. If a text is rejected the field stays NaN, and an empty text sets NaN
            // explicitly.
            this.MouthDistance = Strings.GetStringFromDouble(GivenRiver.MouthDistance);
            this.AreaTotal = Strings.GetStringFromDouble(GivenRiver.AreaTotal);
            this.AreaUSSR = Strings.GetStringFromDouble(GivenRiver.AreaUSSR);
            this.LengthTotal = Strings.GetStringFromDouble(GivenRiver.LenghtTotal);
            this.LengthUSSR = Strings.GetStringFromDouble(GivenRiver.LenghtUSSR);
            this.ParentRiverCount = Strings.GetStringFromInteger(GivenRiver.ParentRiverCount, true);
            this.ParentRiverLength = Strings.GetStringFromDouble(GivenRiver.ParenRiverLength);
            this.LakeCount = Strings.GetStringFromInteger(GivenRiver.LakeCount, true);
            this.LakeArea = Strings.GetStringFromDouble(GivenRiver.LakeArea);
            this.ExtendedProperty = GivenRiver.ExtendedProperty;
            this.NaturalResourceMinistryName = GivenRiver.NaturalResourceMinistryName;
        }

        /// <summary>
        /// Получить на выходе изменённую реку
        /// </summary>
        public River GetRiver
        {
            get
            {
                // Builds a fresh River on every read from the private fields, so cached text that
                // was never accepted has no effect. The child counts are left out.
                return new River
                {
                    AreaTotal = this._areaTotal,
                    AreaUSSR = this._areaUSSR,
                    Code = this._code,
                    ExtendedProperty = this._extendedProperty,
                    LakeArea = this._lakeArea,
                    LakeCount = this._lakeCount,
                    LenghtTotal = this._lengthTotal,
                    LenghtUSSR = this._lengthUSSR,
                    MouthDistance = this._mouthDistance,
                    Name = this._riverName,
                    NaturalResourceMinistryName = this._naturalResourceMinistryName,
                    OwnerCode = this._ownerCode,
                    ParenRiverLength = this._parentRiverLength,
                    ParentRiverCount = this._parentRiverCount,
                    Selected = this._selected,
                    Type = this._type
                };
            }
        }
    }
}
