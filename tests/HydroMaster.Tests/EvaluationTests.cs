/*
 * Tests hydrological evaluation with xUnit: yearly mean flows become posts, posts yield data
 * lines, and pairs of lines are correlated and regressed by a comparator. Other tests cover
 * storing and exporting restored values, resetting settings, and formatting values to a tolerance.
 * ByHand recomputes Pearson R and the regression line on its own, so comparator results are
 * checked against independent arithmetic. Each test builds its own posts and lines and shares no
 * state with the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenravo.Common;
using Zenravo.Common.StringHandle;
using Zenravo.HydroMaster;

namespace HydroMaster.Tests
{
    public class EvaluationTests
    {
        /// <summary>
        /// Years run consecutively from FirstYear, one per QYear entry; a NaN entry still adds its
        /// year, but with no mean flow.
        /// </summary>
        private static HydroPost Post(string Code, int FirstYear, params double[] QYear)
        {
            var post = new HydroPost(Code, "Пост " + Code, "100000001");
            for (int i = 0; i < QYear.Length; i++)
                post.ObservedData.Add(new HydroDataSerie(FirstYear + i) { QYearAverage = QYear[i] });
            return post;
        }

        /// <summary>
        /// Pearson coefficient and least-squares line y = a x + b over the given pairs.
        /// </summary>
        private static (double R, double a, double b) ByHand(double[] x, double[] y)
        {
            double mx = x.Average(), my = y.Average();
            double sxy = x.Zip(y, (u, v) => (u - mx) * (v - my)).Sum();
            double sxx = x.Sum(u => (u - mx) * (u - mx)), syy = y.Sum(v => (v - my) * (v - my));
            // The slope is sxy/sxx and the intercept puts the line through the means: x={1,2,3},
            // y={2,4,6} gives sxy=4, sxx=2, syy=8, so R=1, a=2, b=0.
            return (sxy / Math.Sqrt(sxx * syy), sxy / sxx, my - sxy / sxx * mx);
        }

        [Fact]
        public void DataLineCountGivesTheSpanAndTheFilledYears()
        {
            // The NaN in 1992 keeps the span 1990–1993 but leaves three filled years;
            // QMomentYearMax, set only in 1992, counts one.
            HydroPost post = Post("10001", 1990, 10, 12, double.NaN, 15);
            post.ObservedData[2].QMomentYearMax = 40;

            HydroDataLine line = post.GetSpecifiedHydroDataLine(HydroDataTypeIndex.QYearAverage);

            Assert.Equal((1990, 1993, 3), (line.StartYear, line.EndYear, line.ActualDataCount));
            Assert.Equal(1, post.GetSpecifiedHydroDataLine(HydroDataTypeIndex.QMomentYearMax).ActualDataCount);
        }

        [Fact]
        public void CorrelationIsPearsonOverTheCommonYearsAndNeedsThreeOfThem()
        {
            // a covers 2000–2005 and b covers 2001–2007, so they share 2001–2005, five years,
            // which pair b's first five values with a's values from 2001.
            HydroDataLine a = Post("10001", 2000, 120, 135, 110, 128, 141, 99).GetSpecifiedHydroDataLine(0);
            HydroDataLine b = Post("10002", 2001, 240, 215, 250, 262, 205, 230, 244).GetSpecifiedHydroDataLine(0);

            var comparator = new HydroDataLineComparator(a, b, true, 0.7, 6);

            Assert.True(comparator.IsValid);
            Assert.Equal(5, comparator.CommonPeriodCount);
            Assert.Equal(ByHand(new double[] { 240, 215, 250, 262, 205 }, new double[] { 135, 110, 128, 141, 99 }).R, comparator.R, 12);

            // shortLine shares only 2004–2005 with a, two common years, so the comparator is
            // invalid and R stays NaN.
            HydroDataLine shortLine = Post("10003", 2004, 50, 60).GetSpecifiedHydroDataLine(0);
            var invalid = new HydroDataLineComparator(a, shortLine, true, 0.7, 6);
            Assert.False(invalid.IsValid);
            Assert.True(double.IsNaN(invalid.R));
        }

        [Fact]
        public void DifferenceIntegralCurveGivesMeanModularCoefficientsAndCv()
        {
            // The years are added out of order, yet the expected Ki run 10/25 to 40/25, so
            // DataLine must end up in year order.
            var line = new HydroDataLine();
            line.Add(2003, 40);
            line.Add(2001, 20);
            line.Add(2000, 10);
            line.Add(2002, 30);

            line.Calc();

            Assert.True(line.IsValid);
            Assert.Equal(25, line.Average, 12);
            Assert.Equal(new[] { 0.4, 0.8, 1.2, 1.6 }, line.DataLine.Select(d => Math.Round(d.Ki, 12)));
            // Ki deviations from 1 are −0.6, −0.2, 0.2, 0.6; their squares sum to 0.8, divided by
            // n−1=3 before the root.
            Assert.Equal(Math.Sqrt(0.8 / 3), line.Cv, 12);
        }

        [Fact]
        public void ProlongationRestoresAMissingYearByTheRegressionLine()
        {
            double[] y = { 120, 135, 110, 128, 141, 99 };
            double[] x = { 230, 240, 215, 250, 262, 205 };
            HydroPost target = Post("10001", 2000, y);
            // The analog's extra 2006 value of 236 gives six common years and one year to restore.
            HydroPost analog = Post("10002", 2000, x.Append(236).ToArray());
            var comparator = new HydroDataLineComparator(target.GetSpecifiedHydroDataLine(0), analog.GetSpecifiedHydroDataLine(0), true, 0.7, 6);

            var line = ByHand(x, y);
            Assert.Equal((6, 1), (comparator.CommonPeriodCount, comparator.ExtraPeriodCount));
            Assert.Equal(line.a, comparator.a, 10);
            Assert.Equal(line.b, comparator.b, 10);
            double restored = line.a * 236 + line.b;
            Assert.Equal(restored, comparator.RegressionEquation(2006, false), 10);
            // With the flag set, the regression deviation from the target mean is divided by R,
            // which widens it since R<1.
            Assert.Equal((restored - y.Average()) / line.R + y.Average(), comparator.RegressionEquation(2006, true), 10);

            // The prolong dialog saves the value under the type's HCD code.
            var year = new HydroDataSerieProlonged(2006);
            // The type index is first mapped to its HCD code, and that code is the key the value
            // and error are stored under.
            year.Set(HydroDictionaries.HCD_DataTypeIndex[HydroDataTypeIndex.QYearAverage], 118.25, comparator.Sigma_e);
            target.ProlongedData.Add(year);
            ProlongedData stored = target.ProlongedData[0].GetSpecifiedValue(HydroDataTypeIndex.QYearAverage);
            Assert.Equal((118.25, comparator.Sigma_e), (stored.Value, stored.Error));
            var db = new HydroDataBase();
            db.Posts.Add(target);
            // The exported line starts with post code, type code 301, year and value.
            Assert.Contains(db.ExportToHCD(false, false, false, true, 1900, 2100), l => l.StartsWith("10001;301;2006;118.25;"));

            // The dialog splits the measured and restored years into two halves for the Fisher test.
            HydroDataLine combined = Post("10001", 2000, y.Append(restored).ToArray()).GetSpecifiedHydroDataLine(0);
            combined.Calc();
            combined.DefaultDivide();
            // Seven years, 2000–2006, split into 2000–2003 and 2004–2006.
            Assert.Equal((2000, 2003, 2004, 2006), (combined.Half1StartYear, combined.Half1EndYear, combined.Half2StartYear, combined.Half2EndYear));
            double Variance(IEnumerable<double> v) => v.Sum(u => (u - v.Average()) * (u - v.Average())) / (v.Count() - 1);
            // The Fisher ratio is the sample variance of the second half over that of the first.
            Assert.Equal(Variance(new[] { y[4], y[5], restored }) / Variance(y.Take(4)), combined.FisherCoefficient(), 10);
        }

        [Fact]
        public void DeletingProlongedDataClearsOneTypeInEveryYear()
        {
            var first = new HydroDataSerieProlonged(2000);
            first.Set(301, 24.9, 2.1);
            var second = new HydroDataSerieProlonged(2001);
            second.Set(301, 26.0, 2.0);
            second.Set(321, 61.5, 4.0);

            // A NaN value and error clear code 301; first held nothing else and becomes empty,
            // while second keeps code 321, read back as QMomentYearMax.
            foreach (HydroDataSerieProlonged year in new[] { first, second })
                year.Set(301, double.NaN, double.NaN);

            Assert.True(first.IsEmpty);
            Assert.False(second.IsEmpty);
            Assert.True(double.IsNaN(second.GetSpecifiedValue(HydroDataTypeIndex.QYearAverage).Value));
            Assert.Equal(61.5, second.GetSpecifiedValue(HydroDataTypeIndex.QMomentYearMax).Value);
        }

        [Fact]
        public void ConditionsOutsideTheirRangeReturnToTheDefaults()
        {
            // Each of these is out of range and is reset to 0.7, 6 and 50; the in-range values
            // below are kept as given.
            var db = new HydroDataBase { MinR = 1.0, MinCommonPeriod = 0, MaxRelativeError = 100 };
            db.CheckUpSettings();
            Assert.Equal((0.7, 6, 50.0), (db.MinR, db.MinCommonPeriod, db.MaxRelativeError));

            db = new HydroDataBase { MinR = 0.85, MinCommonPeriod = 10, MaxRelativeError = 20 };
            db.CheckUpSettings();
            Assert.Equal((0.85, 10, 20.0), (db.MinR, db.MinCommonPeriod, db.MaxRelativeError));
        }

        /// <summary>
        /// 12.345 keeps three significant digits, 0.05 keeps a trailing zero, 1234.4 keeps its
        /// whole integer part, zero gives "0.0" and NaN gives an empty string.
        /// </summary>
        [Theory]
        [InlineData(12.345, 3, "12.3")]
        [InlineData(0.05, 3, "0.050")]
        [InlineData(1234.4, 3, "1234")]
        [InlineData(0.0, 2, "0.0")]
        [InlineData(double.NaN, 3, "")]
        public void ToleranceFormatsAValueWithTheWantedSignificantDigits(double Value, int Capacity, string Expected)
        {
            Assert.Equal(Expected, Strings.GetStringFromDouble(Value, Evaluations.GetDesiredTolerance(Value, Capacity)));
        }
    }
}
