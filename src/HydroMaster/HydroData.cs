/*
 * Holds a yearly series and computes its statistics: Average, Cv, Cs, Sigma and Dispersion, plus
 * Fisher and Student statistics comparing two halves of the series. A NaN Value marks a missing
 * year, and the year 3000 marks an unset year. The usual order is Add, optionally
 * ActualizeComparsionYears to limit the work to years shared with another series, then Calc,
 * DefaultDivide, and finally FisherCoefficient or StudentCoefficient. Changing the data or the
 * comparison years sets IsValid false, which clears the statistics until Calc runs again.
 */
using System;
using System.Collections.Generic;
using System.Resources;

namespace Zenravo.HydroMaster
{
    public class HydroData : IComparable<HydroData>
    {
        public int Year = 3000;
        public Double Value = Double.NaN;

        /// <summary>
        /// Ratio of Value to the series Average, filled in by HydroDataLine.Calc.
        /// </summary>
        public Double Ki = Double.NaN;

        public HydroData()
        {
            Year = 3000;
            Value = Double.NaN;
            Ki = Double.NaN;
        }
        public HydroData(int Year, Double Value)
        {
            this.Year = Year;
            this.Value = Value;
            Ki = Double.NaN;
        }

        /// <summary>
        /// When Value is NaN the call is ignored, so missing years keep Ki as NaN. Passing NaN
        /// clears Ki for a valued year.
        /// </summary>
        public void SetKi(double Ki)
        {
            if (!double.IsNaN(Value)) { this.Ki = Ki; }
        }

        /// <summary>
        /// Compares by Year only, so List.Sort puts entries in ascending year order. A null other
        /// sorts first.
        /// </summary>
        public int CompareTo(HydroData other)
        {
            if (other == null) { return 1; }
            if (Year > other.Year) { return 1; }
            if (Year == other.Year) { return 0; }
            return -1;
        }
    }
    public class HydroDataLine
    {
        public List<HydroData> DataLine = new List<HydroData>();
        /// <summary>
        /// Years present in both this series and the one passed to ActualizeComparsionYears. When
        /// this list is non-empty, Count, Average and Calc use only these years.
        /// </summary>
        public List<int> ComparsionYears = new List<int>();
        /// <summary>
        /// Years that have a value here but no entry in the other series.
        /// </summary>
        public List<int> ExtraYears = new List<int>();

        private bool _isValid = new Boolean();
        public Boolean IsValid
        {
            get
            {
                return _isValid;
            }
            // Setting false resets the four statistics to NaN. Setting true computes nothing,
            // which is why Calc fills the fields first and sets true last.
            set
            {
                _isValid = value;
                if (!_isValid)
                {
                    Cv = Double.NaN;
                    Cs = Double.NaN;
                    Sigma = Double.NaN;
                    Dispersion = Double.NaN;
                }
            }
        }
        /// <summary>
        /// These stay at the 3000 marker until DefaultDivide sets them, and the coefficient methods
        /// return NaN while any of them is 3000.
        /// </summary>
        private Int32 _half1StartYear = 3000;
        private Int32 _half1EndYear = 3000;
        private Int32 _half2StartYear = 3000;
        private Int32 _half2EndYear = 3000;
        public Double Cv = Double.NaN;
        public Double Cs = Double.NaN;
        public Double Sigma = Double.NaN;
        public Double Dispersion = Double.NaN;

        /// <summary>
        /// Counts valued entries and ignores comparison years.
        /// </summary>
        public int ActualDataCount
        {
            get
            {
                int Result = 0;
                foreach (HydroData HD in DataLine)
                {
                    if (!Double.IsNaN(HD.Value))
                    {
                        Result++;
                    }
                }
                return Result;
            }
        }
        /// <summary>
        /// When comparison years are set, this counts years present in both series, including NaN
        /// values. Otherwise it counts every entry.
        /// </summary>
        public int Count
        {
            get
            {
                if (ComparsionYears.Count > 0)
                {
                    int Result = 0;
                    foreach (HydroData HD in DataLine)
                    {
                        if (ComparsionYears.Contains(HD.Year))
                        {
                            Result++;
                        }
                    }
                    return Result;
                }
                else
                {
                    return DataLine.Count;
                }
            }
        }
        /// <summary>
        /// Each year here gets one ComparsionYears entry per matching entry in the other series, so
        /// duplicate years there give duplicates here. The other series is only read. For example,
        /// this series 2001–2003 against 2002–2004 gives comparison years 2002 and 2003, and gives
        /// extra year 2001 if it has a value. Calc must run again afterwards.
        /// </summary>
        public void ActualizeComparsionYears(HydroDataLine AnotherHydroDataLine)
        {
            this.ComparsionYears = new List<int>();
            this.ExtraYears = new List<int>();
            this.IsValid = false;

            foreach (HydroData HD in DataLine)
            {
                bool Added = false;
                foreach (HydroData AHD in AnotherHydroDataLine.DataLine)
                {
                    if (HD.Year == AHD.Year)
                    {
                        this.ComparsionYears.Add(HD.Year);
                        Added = true;
                    }
                }
                if (!(Added || (Double.IsNaN(HD.Value))))
                {
                    this.ExtraYears.Add(HD.Year);
                }
            }
        }
        /// <summary>
        /// Returns 3000 when Count is zero, which in comparison mode also happens when no entry
        /// lies in the comparison years. Otherwise the minimum is taken over all entries, including
        /// NaN ones and years outside the comparison set.
        /// </summary>
        public int StartYear
        {
            get
            {
                int Result = 3000;

                if (this.Count > 0)
                {
                    Result = Int32.MaxValue;

                    foreach (HydroData HD in DataLine)
                    {
                        if (HD.Year < Result)
                        {
                            Result = HD.Year;
                        }
                    }
                }
                return Result;
            }
        }
        /// <summary>
        /// Same rules as StartYear, taking the maximum instead.
        /// </summary>
        public int EndYear
        {
            get
            {
                int Result = 3000;

                if (this.Count > 0)
                {
                    Result = Int32.MinValue;

                    foreach (HydroData HD in DataLine)
                    {
                        if (HD.Year > Result)
                        {
                            Result = HD.Year;
                        }
                    }
                }
                return Result;
            }
        }

        public Int32 Half1StartYear
        {
            get
            {
                return _half1StartYear;
            }
        }
        public Int32 Half1EndYear
        {
            get
            {
                return _half1EndYear;
            }
        }
        public Int32 Half2StartYear
        {
            get
            {
                return _half2StartYear;
            }
        }
        public Int32 Half2EndYear
        {
            get
            {
                return _half2EndYear;
            }
        }

        /// <summary>
        /// The guard uses ActualDataCount, but if the comparison years exclude every valued entry
        /// then LocalCount stays 0 and 0.0 / 0 gives NaN. Values 2, 4 and NaN give 3.
        /// </summary>
        public double Average
        {
            get
            {
                double Result = double.NaN;
                int Count = this.ActualDataCount;
                int LocalCount = 0;

                if (Count > 0)
                {
                    double Calc = 0.0;
                    foreach (HydroData HD in DataLine)
                    {
                        if (this.ComparsionYears.Count > 0)
                        {
                            if (this.ComparsionYears.Contains(HD.Year) && !Double.IsNaN(HD.Value))
                            {
                                Calc += HD.Value;
                                LocalCount++;
                            }
                        }
                        else
                        {
                            if (!Double.IsNaN(HD.Value)) { Calc += HD.Value; LocalCount++; }
                        }
                    }
                    Result = Calc / LocalCount;
                }
                return Result;
            }
        }

        /// <summary>
        /// ExtraYears is left as it is.
        /// </summary>
        public void Clear()
        {
            this.DataLine = new List<HydroData>();
            this.ComparsionYears = new List<int>();
            this.IsValid = false;
        }
        public HydroDataLine()
        {
            Clear();
        }
        /// <summary>
        /// Duplicate years are accepted, and GetValue returns the first one.
        /// </summary>
        public void Add(Int32 Year, Double Value)
        {
            this.DataLine.Add(new HydroData(Year, Value));
            this.IsValid = false;
        }
        /// <summary>
        /// Returns NaN both for an absent year and for a stored missing value.
        /// </summary>
        public Double GetValue(Int32 Year)
        {
            Double Result = Double.NaN;
            foreach (HydroData HD in DataLine)
            {
                if (HD.Year == Year) { Result = HD.Value; break; }
            }
            return Result;
        }
        /// <summary>
        /// Needs at least three usable values because Cs divides by Count - 2; with fewer, IsValid
        /// stays false. For values 1, 2 and 3: Average is 2 and Ki is 0.5, 1 and 1.5. The squared
        /// deviations sum to 0.5, so Cv = sqrt(0.5 / 2) = 0.5. The cubed deviations sum to 0, so Cs
        /// is 0. Sigma = 0.5 × 2 = 1 and Dispersion is 1.
        /// </summary>
        public void Calc()
        {
            this.IsValid = false;

            Int32 Count = 0;
            foreach (HydroData HD in DataLine)
            {
                if (!Double.IsNaN(HD.Value) && (this.ComparsionYears.Count == 0 || this.ComparsionYears.Contains(HD.Year))) { Count++; }
            }
            if (Count > 2)
            {
                try
                {
                    // Reorders DataLine in place by year, and callers see the new order.
                    this.DataLine.Sort();
                    Double Average = this.Average;
                    if (!Double.IsNaN(Average))
                    {
                        for (var i = 0; i < this.DataLine.Count; i++)
                        {
                            // Years outside the comparison set get Ki NaN, so the sums below skip
                            // them.
                            if (this.ComparsionYears.Count > 0)
                            {
                                if (this.ComparsionYears.Contains(this.DataLine[i].Year))
                                {
                                    this.DataLine[i].SetKi(this.DataLine[i].Value / Average);
                                }
                                else
                                {
                                    this.DataLine[i].SetKi(Double.NaN);
                                }
                            }
                            else
                            {
                                this.DataLine[i].SetKi(this.DataLine[i].Value / Average);
                            }
                        }

                        double CoefCalc = 0.0;
                        foreach (HydroData HD in DataLine)
                        {
                            if (!Double.IsNaN(HD.Ki))
                            {
                                double Calc = Math.Pow(HD.Ki - 1, 2.0);
                                CoefCalc += Calc;
                            }
                        }
                        // Count includes only years with a value, matching the years the sum covers.
                        this.Cv = Math.Sqrt(CoefCalc / (Count - 1));

                        CoefCalc = 0.0;
                        foreach (HydroData HD in DataLine)
                        {
                            if (!Double.IsNaN(HD.Ki))
                            {
                                double Calc = Math.Pow(HD.Ki - 1, 3.0);
                                CoefCalc += Calc;
                            }
                        }
                        // When all values are equal, Cv is 0 and this is 0 / 0, which gives NaN
                        // without an exception; IsValid still becomes true.
                        this.Cs = Count * CoefCalc / (Math.Pow(this.Cv, 3) * (Count - 1) * (Count - 2));
                        this.Sigma = this.Cv * Average;
                        this.Dispersion = Math.Pow(this.Sigma, 2.0);
                        this.IsValid = true;
                    }
                }
                catch
                {
                    this.IsValid = false;
                }
            }
        }

        /// <summary>
        /// Divides the larger half Dispersion by the smaller, so dispersions 4 and 1 give 4. Each
        /// half is rebuilt from entries whose years fall inclusively in its range, with no
        /// comparison years. Each half must pass its own Calc, which needs three or more values.
        /// </summary>
        public double FisherCoefficient()
        {
            double Result = Double.NaN;

            if (this.IsValid &&
                this.Half1StartYear != 3000 &&
                this.Half1EndYear != 3000 &&
                this.Half2StartYear != 3000 &&
                this.Half2EndYear != 3000)
            {
                HydroDataLine Half1Line = new HydroDataLine();
                HydroDataLine Half2Line = new HydroDataLine();
                foreach (HydroData HD in this.DataLine)
                {
                    if (HD.Year >= this.Half1StartYear && HD.Year <= this.Half1EndYear)
                    {
                        Half1Line.Add(HD.Year, HD.Value);
                    }
                    if (HD.Year >= this.Half2StartYear && HD.Year <= this.Half2EndYear)
                    {
                        Half2Line.Add(HD.Year, HD.Value);
                    }
                }
                Half1Line.Calc();
                Half2Line.Calc();

                if (Half1Line.IsValid && Half2Line.IsValid)
                {
                    double Sigma2sub1 = Half1Line.Dispersion;
                    double Sigma2sub2 = Half2Line.Dispersion;


                    if (Sigma2sub1 > Sigma2sub2)
                    {
                        Result = Sigma2sub1 / Sigma2sub2;
                    }
                    else
                    {
                        Result = Sigma2sub2 / Sigma2sub1;
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Computes (mean1 - mean2) / Snp × sqrt(n1·n2 / (n1 + n2)), where Snp is the pooled
        /// deviation. For means 5 and 3, Sigma 2 in both halves and four entries each: Sum1 = Sum2
        /// = 12, Snp = sqrt(24 / 6) = 2 and Nnp = sqrt(16 / 8) ≈ 1.414, so the result is ≈ 1.414.
        /// The result is positive when half 1 has the larger mean.
        /// </summary>
        public double StudentCoefficient()
        {
            double Result = Double.NaN;

            if (this.IsValid && this.Half1StartYear != 3000 && this.Half1EndYear != 3000 && this.Half2StartYear != 3000 && this.Half2EndYear != 3000)
            {
                HydroDataLine Half1Line = new HydroDataLine();
                HydroDataLine Half2Line = new HydroDataLine();
                foreach (HydroData HD in this.DataLine)
                {
                    if (HD.Year >= this.Half1StartYear && HD.Year <= this.Half1EndYear)
                    {
                        Half1Line.Add(HD.Year, HD.Value);
                    }
                    if (HD.Year >= this.Half2StartYear && HD.Year <= this.Half2EndYear)
                    {
                        Half2Line.Add(HD.Year, HD.Value);
                    }
                }
                Half1Line.Calc();
                Half2Line.Calc();

                if (Half1Line.IsValid && Half2Line.IsValid)
                {
                    try
                    {
                        double XAverageDiff = Half1Line.Average - Half2Line.Average;
                        // A half has no comparison years, so its Count includes NaN entries.
                        double Sum1 = (Half1Line.Count - 1) * Math.Pow(Half1Line.Sigma, 2.0);
                        double Sum2 = (Half2Line.Count - 1) * Math.Pow(Half2Line.Sigma, 2.0);
                        double Snp = Math.Sqrt((Sum1 + Sum2) / (Half1Line.Count + Half2Line.Count - 2));
                        // n1·n2 is multiplied as an int before the cast to double.
                        double Nnp = Math.Sqrt((double)(Half1Line.Count * Half2Line.Count) / (Half1Line.Count + Half2Line.Count));
                        Result = XAverageDiff / Snp * Nnp;
                    }
                    catch
                    {
                        Result = Double.NaN;
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// Splits the sorted years so that half 2 starts at the first index i where the years left
        /// from i on number no more than i. For 6 years, i=3, so each half has 3 years; for 5,
        /// half 1 has 3 and half 2 has 2.
        /// </summary>
        public void DefaultDivide()
        {
            // Uses the comparison years when any exist, else every entry's year. The years are
            // copied, so sorting leaves ComparsionYears in its order.
            int StartYear = 3000, Half1EndYear = 3000, Half2StartYear = 3000, EndYear = 3000;
            List<int> UsedYears = new List<int>();

            if (this.ComparsionYears.Count > 0)
            {
                foreach (int Year in this.ComparsionYears)
                {
                    UsedYears.Add(Year);
                }
            }
            else
            {
                foreach (HydroData HD in this.DataLine)
                {
                    UsedYears.Add(HD.Year);
                }
            }
            UsedYears.Sort();
            // An empty year list makes this index throw outside the try, so the exception reaches
            // the caller.
            StartYear = UsedYears[0];
            EndYear = UsedYears[UsedYears.Count - 1];

            try
            {
                for (int i = 0; i < UsedYears.Count; i++)
                {
                    // With one year this condition never holds, so the middle bounds keep 3000 and
                    // the coefficient methods return NaN. With two years it holds at i = 1, giving
                    // one year per half.
                    if (UsedYears.Count - i <= i)
                    {
                        Half1EndYear = UsedYears[i - 1];
                        Half2StartYear = UsedYears[i];
                        // Setting i to the count stops the loop at the first split point.
                        i = UsedYears.Count;
                    }
                }
                this._half1StartYear = StartYear;
                this._half1EndYear = Half1EndYear;
                this._half2StartYear = Half2StartYear;
                this._half2EndYear = EndYear;
            }
            catch
            {
                this._half1StartYear = 3000;
                this._half1EndYear = 3000;
                this._half2StartYear = 3000;
                this._half2EndYear = 3000;
            }
        }
    }
}
