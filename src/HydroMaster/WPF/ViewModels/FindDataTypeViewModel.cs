/*
 * Holds one row of a list of posts found for a data type, with its selection, identity and
 * observation span. Setting EndYear also derives the period text and the record count from the
 * current StartYear, so StartYear must be set first.
 */
using Zenravo.Common.StringHandle;
using System;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public class FindDataTypeViewModel : ViewModelBase
    {
        #region Fields
        Guid _id;
        bool _selected;
        private string _code = string.Empty;
        private string _postName = string.Empty;
        private int _startYear = 3000;
        private int _endYear = 3000;
        private string _observationPeriod = string.Empty;
        private int _observedDataRecordCount = 0;
        private int _dataLineCount = 0;
        #endregion

        #region Properties

        public Guid Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged("Id"); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; OnPropertyChanged("Selected"); }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; OnPropertyChanged("Code"); }
        }

        public string PostName
        {
            get { return _postName; }
            set { _postName = value; OnPropertyChanged("PostName"); }
        }

        public int StartYear
        {
            get { return _startYear; }
            set { _startYear = value; OnPropertyChanged("StartYear"); }
        }

        /// <summary>
        /// Recomputes from whatever StartYear holds now; setting StartYear later does not update
        /// the period or the count. For StartYear 1961 and EndYear 2020, the count is 2020 - 1961 +
        /// 1 = 60, counting both end years.
        /// </summary>
        public int EndYear
        {
            get { return _endYear; }
            set
            {
                _endYear = value;
                OnPropertyChanged("EndYear");
                ObservationPeriod = Strings.GetStringFromInteger(StartYear, true) + " - " + Strings.GetStringFromInteger(EndYear, true);
                ObservedDataRecordCount = EndYear - StartYear+1;
            }
        }

        public string ObservationPeriod
        {
            get { return _observationPeriod; }
            set { _observationPeriod = value; OnPropertyChanged("ObservationPeriod"); }
        }

        /// <summary>
        /// Derived from the year span at one record per year, not from DataLineCount, which is set
        /// separately.
        /// </summary>
        public int ObservedDataRecordCount
        {
            get { return _observedDataRecordCount; }
            set { _observedDataRecordCount = value; OnPropertyChanged("ObservedDataRecordCount"); }
        }

        public int DataLineCount
        {
            get { return _dataLineCount; }
            set { _dataLineCount = value; OnPropertyChanged("DataLineCount"); }
        }
        #endregion

    }
}
