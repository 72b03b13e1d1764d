using System;
using System.Linq;
using System.Xml.Serialization;

namespace Zenravo.HydroMaster
{
    /// <summary>
    /// Ghts[jndthr dt cghfdbcntylfnm gjznbtyvth vs dsls
    /// </summary>
    public class HydroDataLineComparator
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public HydroDataLineComparator()
        {
            _targetDataLine = new HydroDataLine();
            _analogDataLine = new HydroDataLine();
            // The counts stay zero and every statistic stays NaN, so an instance built this way
            // always reports IsValid as false.
            CommonPeriodCount = 0; 
            ExtraPeriodCount = 0; 
            MinR = 0.7; 
            MinCommonPeriod = 6; 
            R = double.NaN; 
            Sigma_R = double.NaN; 
            a = double.NaN; 
            Sigma_a = double.NaN; 
            b = double.NaN;
            Sigma_e = double.NaN; 
        }

        /// <summary>
        /// Возвращает достоверность ряда
        /// true - данные достоверны
        /// false - данные не достоверны
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool GoodFit = false;
                // Requires at least three shared years, because Sigma_a divides by
                // CommonPeriodCount - 2. MinR and MinCommonPeriod are not checked here.
                if(CommonPeriodCount > 2)
                {
                    if(
                        !double.IsNaN(R)
                        &&
                        !double.IsNaN(Sigma_R)
                        &&
                        !double.IsNaN(a)
                        &&
                        !double.IsNaN(Sigma_a)
                        &&
                        !double.IsNaN(b)
                        )
                    {
                        GoodFit = true;
                    }
                }
                
                return GoodFit;
            }
        }

        /// <summary>
        /// Минимальное значение критерия достоверности
        /// </summary>
        public readonly double MinR = 0.7;

        /// <summary>
        /// Минимальная продолжительность ряда
        /// </summary>
        public readonly int MinCommonPeriod = 6;

        /// <summary>
        /// Целевой ряд
        /// </summary>
        HydroDataLine _targetDataLine = new HydroDataLine();

        /// <summary>
        /// Аналоговый ряд по отношению которого строим уравнение регрессии и восстанавливаем целевой
        /// </summary>
        HydroDataLine _analogDataLine = new HydroDataLine();

        /// <summary>
        /// Возвращает значение аналогового ряда на заданный год
        /// </summary>
        /// <param name="Year"> Расчетный год </param>
        /// <returns>    Возвращает значение аналогового ряда на заданный год </returns>
        public double GetAnalogValue(int Year)
        {
            // Returns NaN when the analog series has no entry for Year. The first matching entry
            // is used.
            double AnalogValue = double.NaN;
            foreach(var Data in _analogDataLine.DataLine)
            {
                if(Data.Year == Year)
                {
                    AnalogValue = Data.Value;
                    break;
                }
            }
            return AnalogValue;
        }

        /// <summary>
        /// Общее количество лет взаимной обеспеченности целевого и аналогового рядов
        /// </summary>
        public readonly int CommonPeriodCount;

        /// <summary>
        /// Количество лет взаимной обеспеченности целевого и аналогового рядов
        /// </summary>
        public readonly int ExtraPeriodCount;

        /// <summary>
        /// Коэффициент корреляции между рядами
        /// </summary>
        public readonly double R = double.NaN;

        /// <summary>
        /// Ошибка определения коэффициента корреляции между рядами
        /// </summary>
        public readonly double Sigma_R = double.NaN;

        /// <summary>
        /// Параметры уравнения регрессии y = ax + b
        /// </summary>
        public readonly double a = double.NaN;

        /// <summary>
        /// Ошибка Параметров уравнения регрессии y = ax + b
        /// </summary>
        public readonly double Sigma_a = double.NaN;

        /// <summary>
        /// Параметры уравнения регрессии y = ax + b
        /// </summary>
        public readonly double b = double.NaN;

        /// <summary>
        /// Ошибка Параметров уравнения регрессии y = ax + b
        /// </summary>
        public readonly double Sigma_e = double.NaN;

        /// <summary>
        /// Возвращает соотношение коэффициента корреляции и ошибки определения коэффициента корреляции (R/Sigma_R)
        /// </summary>
        public double Relation_R
        {
            get
            {
                double rel = double.NaN;
                if(IsValid)
                {
                    // Guards against Sigma_R being 0, which happens when |R| is exactly 1. In that
                    // case the result is NaN instead of Infinity.
                    if (!double.IsNaN(R) && !double.IsNaN(Sigma_R) && Sigma_R != 0)
                    {
                        rel = R / Sigma_R;
                    }
                }
                return rel;
            }
        }

        /// <summary>
        /// Возвращает соотношение параметра уравнения регрессии и его ошибки (a/Sigma_a)
        /// </summary>
        public double Relation_a
        {
            get
            {
                double rel = double.NaN;
                if (IsValid)
                {
                    // Sigma_a is 0 when |R| is 1, and the result is then NaN.
                    if (!double.IsNaN(a) && !double.IsNaN(Sigma_a) && Sigma_a != 0)
                    {
                        rel = a / Sigma_a;
                    }
                }
                return rel;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="TargetDataLine">Целевой ряд</param>
        /// <param name="AnalogDataLine">Аналоговый ряд</param>
        /// <param name="ActualizeComparsionYearList">Флаг актуализации обобщенного списка лет сравнения в объектах целевого и аналогового рядов</param>
        /// <param name="MinR">Минимальное значение критерия достоверности</param>
        /// <param name="MinCommonPeriod">Минимальная продолжительность ряда</param>
        public HydroDataLineComparator(HydroDataLine TargetDataLine, HydroDataLine AnalogDataLine, bool ActualizeComparsionYearList, double MinR, int MinCommonPeriod)
        {
            this.MinR = MinR;
            this.MinCommonPeriod = MinCommonPeriod;
            _targetDataLine = TargetDataLine;
            _analogDataLine = AnalogDataLine;

            // Each series narrows its comparison years against the other one. Both calls run
            // before Calc, so the averages and Sigmas are taken over the shared years.
            if(ActualizeComparsionYearList)
            {
                _targetDataLine.ActualizeComparsionYears(_analogDataLine);
                _analogDataLine.ActualizeComparsionYears(_targetDataLine);
            }

            _targetDataLine.Calc();
            _analogDataLine.Calc();
            // The statistics are only computed when both series are valid and have the same count
            // above one. Otherwise every statistic keeps its NaN initializer and both counts stay
            // zero, so IsValid is false.
            if (_targetDataLine.IsValid && _analogDataLine.IsValid
                && _targetDataLine.Count == _analogDataLine.Count
                && _targetDataLine.Count > 1
                )
            {
                try
                {
                    CommonPeriodCount = _targetDataLine.Count;

                    ExtraPeriodCount = _analogDataLine.ExtraYears.Count;

                    double avg_y = _targetDataLine.Average;
                    double avg_x = _analogDataLine.Average;
                    double pr = 0;
                    foreach(var tgd in _targetDataLine.DataLine)
                    {
                        var y = tgd.Value;

                        double x = double.NaN;
                        
                        // An empty ComparsionYears list means no filter, so every target year is
                        // paired. A non-empty list pairs only the years it contains.
                        if(_targetDataLine.ComparsionYears.Count > 0)
                        {
                            if(_targetDataLine.ComparsionYears.Contains(tgd.Year))
                            {
                                x = _analogDataLine.GetValue(tgd.Year);
                            }
                        }
                        else
                        {
                            x = _analogDataLine.GetValue(tgd.Year);
                        }
                        

                        if (!double.IsNaN(y) && !double.IsNaN(x))
                        {
                            var prr = (x - avg_x) * (y - avg_y);
                            pr += prr;
                        }
                    }

                    // Sample Pearson correlation with an n-1 divisor, using each series' own
                    // Sigma. Pairs where either value is NaN add nothing to pr, but the divisor
                    // still uses the full CommonPeriodCount.
                    R = pr / ((CommonPeriodCount - 1) * _targetDataLine.Sigma * _analogDataLine.Sigma);
                    // Standard error of R, (1 - R^2) / sqrt(n - 1). For example, R = 0.8 and n =
                    // 10 give 0.36 / 3 = 0.12, so Relation_R is about 6.7.
                    Sigma_R = (1 - Math.Pow(R, 2)) / Math.Sqrt(CommonPeriodCount - 1);

                    a = R * (_targetDataLine.Sigma/ _analogDataLine.Sigma);
                    // Divides by n - 2, which is zero when CommonPeriodCount is 2. Dividing a
                    // double by zero gives Infinity or NaN rather than throwing, so the catch
                    // below is not reached for this case.
                    Sigma_a = (_targetDataLine.Sigma/_analogDataLine.Sigma)*Math.Sqrt((1-Math.Pow(R,2))/(CommonPeriodCount-2));

                    b = avg_y - a * avg_x;
                    // Residual standard error of the target around the fitted line. It shrinks to
                    // zero as |R| approaches 1.
                    Sigma_e = _targetDataLine.Sigma*Math.Sqrt(1-Math.Pow(R,2));
                }
                catch
                {
                    R = double.NaN;
                    Sigma_R = double.NaN;
                    a = double.NaN;
                    Sigma_a = double.NaN;
                    b = double.NaN;
                    Sigma_e = double.NaN;
                    ExtraPeriodCount = 0; CommonPeriodCount = 0;
                }
            }
        }

        /// <summary>
        /// Возвращает значение, восстановленное в целевом ряду по уравнению регрессии
        /// </summary>
        /// <param name="x">Значение аналогового ряда</param>
        /// <param name="ApplyCorrection">Применять коррекцию</param>
        /// <returns>Возвращает значение, восстановленное в целевом ряду по уравнению регрессии</returns>
        public double RegressionEquation(double x, bool ApplyCorrection)
        {
            // NaN input and an invalid fit both give NaN, so callers can chain this method without
            // a separate check.
            if(IsValid && !double.IsNaN(x))
            {
                double y = a * x + b;
                if (ApplyCorrection)
                    y = (y-_targetDataLine.Average)/R+_targetDataLine.Average;
                return y;
            }
            return double.NaN;
        }

        /// <summary>
        /// Возвращает значение, восстановленное в целевом ряду по уравнению регрессии
        /// </summary>
        /// <param name="Year">Год, в котором надо восстановить значение целевого ряда</param>
        /// <param name="ApplyCorrection">Применять коррекцию</param>
        /// <returns>Возвращает значение, восстановленное в целевом ряду по уравнению регрессии</returns>
        public double RegressionEquation(int Year, bool ApplyCorrection)
        {
            if (IsValid)
            {
                double AnalogValue = double.NaN;

                foreach(var Data in _analogDataLine.DataLine)
                {
                    if(Data.Year == Year)
                    {
                        AnalogValue = Data.Value;
                        break;
                    }
                }

                // A year missing from the analog series passes NaN on, which makes the result NaN.
                return RegressionEquation(AnalogValue,ApplyCorrection);
            }
            return double.NaN;
        }
    }
}
