/*
 * Holds one row of a correlation matrix grid for a post identified by Id and Code. Its inputs are
 * two parallel lists, common observation periods and correlation coefficients, with one entry per
 * column. SetCellContent must be called after both lists are filled. It turns each pair into cell
 * text, a background brush, a foreground brush and tooltip text, and it replaces the four display
 * lists at once so bound cells refresh. DrainageArea is stored as a double but exchanged with the
 * view as text.
 */
using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Zenravo.HydroMaster.WPF.ViewModels
{
    public class CorrelationMatrixViewModel : ViewModelBase
    {
        #region Fields
        Guid _id;
        private string _code = string.Empty;
        private string _postName = string.Empty;
        /// <summary>
        /// NaN marks an unknown area; writing an empty string through DrainageArea puts NaN back.
        /// </summary>
        private double _drainageArea = double.NaN;
        bool _selected;
        /// <summary>
        /// Entry i pairs with entry i of _correlationCoefficient; a negative period marks a cell
        /// that gets no text, only a gray background.
        /// </summary>
        private List<int> _commonObservationPeriod = new List<int>();
        private List<double> _correlationCoefficient = new List<double>();
        private List<string> _cellContent = new List<string>();
        private List<SolidColorBrush> _backgroundColor = new List<SolidColorBrush>();
        private List<SolidColorBrush> _foregroundColor = new List<SolidColorBrush>();
        private List<string> _toolTip = new List<string>();
        #endregion

        #region Properties
        public Guid Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged("Id"); }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; OnPropertyChanged("Code"); }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; OnPropertyChanged("Selected"); }
        }

        public string PostName
        {
            get { return _postName; }
            set { _postName = value; OnPropertyChanged("PostName"); }
        }

        /// <summary>
        /// Setter: an empty string clears the value to NaN. Other text is parsed with
        /// Evaluations.GetLogicDouble and stored only when its Flag is set, so unparsable input
        /// keeps the old value and raises no notification. The getter formats with a precision from
        /// Evaluations.GetDesiredTolerance.
        /// </summary>
        public string DrainageArea
        {
            get { return Strings.GetStringFromDouble(_drainageArea, Evaluations.GetDesiredTolerance(_drainageArea, Resource.DesiredCapacity)); }
            set
            {
                if (value == string.Empty)
                {
                    _drainageArea = double.NaN;
                    OnPropertyChanged("DrainageArea");
                    return;
                }
                LogicDouble n = Evaluations.GetLogicDouble(value);
                if (n.Flag)
                {
                    _drainageArea = n.Value;
                    OnPropertyChanged("DrainageArea");
                }
            }
        }

        public List<int> CommonObservationPeriod
        {
            get { return _commonObservationPeriod; }
            set { _commonObservationPeriod = value; OnPropertyChanged("CommonObservationPeriod"); }
        }

        public List<double> CorrelationCoefficient
        {
            get { return _correlationCoefficient; }
            set { _correlationCoefficient = value; OnPropertyChanged("CorrelationCoefficient"); }
        }

        public List<string> CellContent
        {
            get { return _cellContent; }
            set { _cellContent = value; OnPropertyChanged("CellContent"); }
        }

        public List<SolidColorBrush> BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; OnPropertyChanged("BackgroundColor"); }
        }

        public List<SolidColorBrush> ForegroundColor
        {
            get { return _foregroundColor; }
            set { _foregroundColor = value; OnPropertyChanged("ForegroundColor"); }
        }

        public List<string> ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; OnPropertyChanged("ToolTip"); }
        }

        #endregion


        #region Method
        /// <summary>
        /// Builds one cell per column index. Cell text is the coefficient and the period joined by
        /// " / ". Background: with |r| &gt;= 0.7 and a period under 6 the cell is Yellow; with a
        /// period of 6 or more it is LightCyan, becoming LightSkyBlue from 0.8 and DodgerBlue from
        /// 0.9. Below 0.7 the brush stays null. For example, r = -0.85 over 10 years gives
        /// LightSkyBlue, and r = 0.95 over 4 years gives Yellow.
        /// </summary>
        public void SetCellContent()
        {
            List<string> t = new List<string>();
            List<SolidColorBrush> b = new List<SolidColorBrush>();
            List<SolidColorBrush> f = new List<SolidColorBrush>();
            List<string> r = new List<string>();
            // When the two input lists differ in length, no cells are built and all four display
            // lists become empty.
            if (_correlationCoefficient.Count == _commonObservationPeriod.Count)
            {
                for (int i = 0; i < _correlationCoefficient.Count; i++)
                {
                    string s = string.Empty;
                    SolidColorBrush sc = null;
                    string rr = string.Empty;
                    if (_commonObservationPeriod[i] >= 0)
                    {
                        // A NaN coefficient shows "--" in place of the number but still gets the
                        // period appended below.
                        if (double.IsNaN(_correlationCoefficient[i]))
                        {
                            s = "--";
                        }
                        else 
                        {
                            if (Math.Abs(_correlationCoefficient[i]) >= 0.7)
                            {
                                if (_commonObservationPeriod[i] < 6)
                                {
                                    sc = new SolidColorBrush(Colors.Yellow);
                                }
                                else
                                {
                                    sc = new SolidColorBrush(Colors.LightCyan);

                                    // The tests nest, so each stronger threshold overwrites the
                                    // brush chosen by the weaker one.
                                    if (Math.Abs(_correlationCoefficient[i]) >= 0.8)
                                    {
                                        sc = new SolidColorBrush(Colors.LightSkyBlue); 

                                        if (Math.Abs(_correlationCoefficient[i]) >= 0.9)
                                        {
                                            sc = new SolidColorBrush(Colors.DodgerBlue);
                                        }
                                    }
                                }
                            }
                            s = Strings.GetStringFromDouble(_correlationCoefficient[i], Resource.DesiredCapacity);
                            rr = Resource.Text(Resource.Key.DataGrid_ToolTip_CorrelationCoefficient) + s;
                        }
                        string a = Strings.GetStringFromInteger(_commonObservationPeriod[i], true);
                        s = s + " / " + a;

                        rr = rr + "\n" + Resource.Text(Resource.Key.DataGrid_ToolTip_CommonObservationPeriod) + a;

                        // The tooltip built above is dropped for a NaN coefficient, so such cells
                        // show no tooltip.
                        if (double.IsNaN(_correlationCoefficient[i]))
                        {
                            rr = string.Empty;
                        }
                    }
                    else
                    {
                        // A negative period leaves the cell text and tooltip empty.
                        sc = new SolidColorBrush(Colors.DimGray);
                    }
                    r.Add(s);
                    b.Add(sc);
                    f.Add(new SolidColorBrush(Colors.Black));
                    t.Add(rr);
                    
                }
            }
            // Assigning new lists through the setters raises change notifications, which editing
            // the old lists in place would not.
            CellContent = r;
            BackgroundColor = b;
            ForegroundColor = f;
            ToolTip = t;
        }
        #endregion
    }
}
