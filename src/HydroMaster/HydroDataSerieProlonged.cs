/*
 * Holds one year of per-year hydrological characteristics as fifty ProlongedData fields, each
 * pairing a Value with its Error, and treats a NaN Value as a missing characteristic. Values
 * arrive through Set, which turns a dictionary code into a label and picks a field by exact label
 * match, or through Deserialize, which reads the binary layout that Serialize writes. The integer
 * codes 0 to 49 tie GetSpecifiedValue, Serialize_Version1 and Deserialize_Version1 together.
 * ActualValueCount must count exactly the fields the writer emits, because that count heads the
 * binary record. HCDRecord4000 renders the present values as semicolon-separated text lines, and
 * CompareTo orders objects by Year.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Zenravo.Common;
using Zenravo.Common.StringHandle;

namespace Zenravo.HydroMaster
{
	/// <summary>
	/// Данные по проложенным характеристикам за один год.
	/// </summary>
	public class HydroDataSerieProlonged : IComparable<HydroDataSerieProlonged>
	{
		#region Параметры объектов.

		/// <summary>
		/// Год.
		/// </summary>
		public int Year;

		/// <summary>
		/// Each field pairs a measured Value with its Error, and every method in this class skips a
		/// field whose Value is NaN, whatever its Error holds. Ice thickness and the level fields
		/// use codes 31 to 44 in GetSpecifiedValue and in the binary stream. LevelYearAverage,
		/// LevelYearMax and LevelYearMin are 31, 32 and 33. Each other period has a Max/Min pair on
		/// adjacent codes with Max first: spring ice drift 34/35, open water 36/37, ice movement
		/// high/low 38/39, glaciation 40/41 and autumn ice drift 42/43. IceThicknessMax is 44.
		/// </summary>
		public ProlongedData IceThicknessMax;
		public ProlongedData LevelAutumnIceDriftMax;
		public ProlongedData LevelAutumnIceDriftMin;
		public ProlongedData LevelGlaciationMax;
		public ProlongedData LevelGlaciationMin;
		public ProlongedData LevelIceHigh;
		public ProlongedData LevelIceLow;
		public ProlongedData LevelOpenWaterMax;
		public ProlongedData LevelOpenWaterMin;
		public ProlongedData LevelSpringIceDriftMax;
		public ProlongedData LevelSpringIceDriftMin;
		public ProlongedData LevelYearAverage;
		public ProlongedData LevelYearMax;
		public ProlongedData LevelYearMin;
		/// <summary>
		/// The discharge minima and QMomentYearMax use the low codes. QMomentYearMax is 1,
		/// QMomentYearMin is 2, and the summer and winter moment minima are 3 and 4. The
		/// monthly-average minima are 5 for the year, 6 for summer and 7 for winter. The 30-day
		/// minima are 8 for the year, 9 for summer and 10 for winter. The declaration order here
		/// differs from code order, so always look a code up rather than infer it from a field's
		/// position.
		/// </summary>
		public ProlongedData Q30DaysSummerMin;
		public ProlongedData Q30DaysWinterMin;
		public ProlongedData Q30DaysYearMin;
		public ProlongedData QMomentSummerMin;
		public ProlongedData QMomentWinterMin;
		public ProlongedData QMomentYearMax;
		public ProlongedData QMomentYearMin;
		/// <summary>
		/// The monthly mean discharges QMonth_01 to QMonth_12 take the consecutive codes 11 to 22,
		/// so month n maps to code 10 + n. For example QMonth_07 is code 17 and QMonth_12 is code
		/// 22, in GetSpecifiedValue as well as in the binary stream.
		/// </summary>
		public ProlongedData QMonth_01;
		public ProlongedData QMonth_02;
		public ProlongedData QMonth_03;
		public ProlongedData QMonth_04;
		public ProlongedData QMonth_05;
		public ProlongedData QMonth_06;
		public ProlongedData QMonth_07;
		public ProlongedData QMonth_08;
		public ProlongedData QMonth_09;
		public ProlongedData QMonth_10;
		public ProlongedData QMonth_11;
		public ProlongedData QMonth_12;
		public ProlongedData QMonthSummerMinAverage;
		public ProlongedData QMonthWinterMinAverage;
		public ProlongedData QMonthYearMinAverage;
		/// <summary>
		/// The flood fields use these codes: QRainFloodMomentMax 23, QRainFloodMaxAveragePerDay 24,
		/// QRainFloodBefore 25, QSpringFloodMomentMax 28 and QSpringFloodMaxAveragePerDay 29.
		/// QYearAverage, declared just below them, has code 0.
		/// </summary>
		public ProlongedData QRainFloodBefore;
		public ProlongedData QRainFloodMomentMax;
		public ProlongedData QRainFloodMaxAveragePerDay;
		public ProlongedData QSpringFloodMomentMax;
		public ProlongedData QSpringFloodMaxAveragePerDay;
		public ProlongedData QYearAverage;
		/// <summary>
		/// The runoff depths use codes 26 for RainFloodRunoffDepth, 27 for
		/// RainFloodRunoffDepthBefore and 30 for SpringFloodRunoffDepth. Code 30 sits between the
		/// flood discharges and the level codes, not next to the other two depths.
		/// </summary>
		public ProlongedData RainFloodRunoffDepth;
		public ProlongedData RainFloodRunoffDepthBefore;
		public ProlongedData SpringFloodRunoffDepth;
		/// <summary>
		/// The five user values take codes 45 to 49 in order, which are the highest codes in use.
		/// Set fills them from the dictionary labels numbered 1 to 5.
		/// </summary>
		public ProlongedData UserValue_1;
		public ProlongedData UserValue_2;
		public ProlongedData UserValue_3;
		public ProlongedData UserValue_4;
		public ProlongedData UserValue_5;

		#endregion

		#region Определяемые параметры.

		/// <summary>
		/// Количество значений, заданных для года.
		/// </summary>
		internal Int32 ActualValueCount
		{
			// Counts the fields whose Value is not NaN and ignores Error entirely, so a field with
			// a NaN Value and a numeric Error counts as missing. The result ranges from 0 to 50.
			// Serialize_Version1 writes this number as the record count and then writes one triple
			// for each field that passes the identical test. A field added to the class must
			// therefore be added here and in both serialization methods together, or the reader
			// loops the wrong number of times.
			get
			{
				Int32 count = 0;
				// The checks follow the declaration order, not the code order. Because only the
				// total matters, the order of these lines has no effect on the result.
				if (!Double.IsNaN(IceThicknessMax.Value)) count++;
				if (!Double.IsNaN(LevelAutumnIceDriftMax.Value)) count++;
				if (!Double.IsNaN(LevelAutumnIceDriftMin.Value)) count++;
				if (!Double.IsNaN(LevelGlaciationMax.Value)) count++;
				if (!Double.IsNaN(LevelGlaciationMin.Value)) count++;
				if (!Double.IsNaN(LevelIceHigh.Value)) count++;
				if (!Double.IsNaN(LevelIceLow.Value)) count++;
				if (!Double.IsNaN(LevelOpenWaterMax.Value)) count++;
				if (!Double.IsNaN(LevelOpenWaterMin.Value)) count++;
				if (!Double.IsNaN(LevelSpringIceDriftMax.Value)) count++;
				if (!Double.IsNaN(LevelSpringIceDriftMin.Value)) count++;
				if (!Double.IsNaN(LevelYearAverage.Value)) count++;
				if (!Double.IsNaN(LevelYearMax.Value)) count++;
				if (!Double.IsNaN(LevelYearMin.Value)) count++;
				if (!Double.IsNaN(Q30DaysSummerMin.Value)) count++;
				if (!Double.IsNaN(Q30DaysWinterMin.Value)) count++;
				if (!Double.IsNaN(Q30DaysYearMin.Value)) count++;
				if (!Double.IsNaN(QMomentSummerMin.Value)) count++;
				if (!Double.IsNaN(QMomentWinterMin.Value)) count++;
				if (!Double.IsNaN(QMomentYearMax.Value)) count++;
				if (!Double.IsNaN(QMomentYearMin.Value)) count++;
				if (!Double.IsNaN(QMonthSummerMinAverage.Value)) count++;
				if (!Double.IsNaN(QMonthWinterMinAverage.Value)) count++;
				if (!Double.IsNaN(QMonthYearMinAverage.Value)) count++;
				// Here the monthly checks come after the three monthly-average minima, but
				// Serialize_Version1 writes the months first. Only the total has to agree with the
				// number of triples written, so the order does not need to match.
				if (!Double.IsNaN(QMonth_01.Value)) count++;
				if (!Double.IsNaN(QMonth_02.Value)) count++;
				if (!Double.IsNaN(QMonth_03.Value)) count++;
				if (!Double.IsNaN(QMonth_04.Value)) count++;
				if (!Double.IsNaN(QMonth_05.Value)) count++;
				if (!Double.IsNaN(QMonth_06.Value)) count++;
				if (!Double.IsNaN(QMonth_07.Value)) count++;
				if (!Double.IsNaN(QMonth_08.Value)) count++;
				if (!Double.IsNaN(QMonth_09.Value)) count++;
				if (!Double.IsNaN(QMonth_10.Value)) count++;
				if (!Double.IsNaN(QMonth_11.Value)) count++;
				if (!Double.IsNaN(QMonth_12.Value)) count++;
				if (!Double.IsNaN(QRainFloodBefore.Value)) count++;
				if (!Double.IsNaN(QRainFloodMomentMax.Value)) count++;
				if (!Double.IsNaN(QRainFloodMaxAveragePerDay.Value)) count++;
				if (!Double.IsNaN(QSpringFloodMomentMax.Value)) count++;
				if (!Double.IsNaN(QSpringFloodMaxAveragePerDay.Value)) count++;
				if (!Double.IsNaN(QYearAverage.Value)) count++;
				if (!Double.IsNaN(RainFloodRunoffDepth.Value)) count++;
				if (!Double.IsNaN(RainFloodRunoffDepthBefore.Value)) count++;
				if (!Double.IsNaN(SpringFloodRunoffDepth.Value)) count++;
				if (!Double.IsNaN(UserValue_1.Value)) count++;
				if (!Double.IsNaN(UserValue_2.Value)) count++;
				if (!Double.IsNaN(UserValue_3.Value)) count++;
				if (!Double.IsNaN(UserValue_4.Value)) count++;
				if (!Double.IsNaN(UserValue_5.Value)) count++;

				return count;
			}
		}

		/// <summary>
		/// Пуст ли объект (ни одного параметра не задано).
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				// An object is empty only when every one of the fifty Values is NaN. Year plays no
				// part, so an object whose fields all hold NaN is empty whatever year it carries.
				if (ActualValueCount == 0)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Усановка параметра по коду.
		/// </summary>
		public void Set(Int32 ProlongedSerieCode, Double Value, Double Error)
		{
			// Set first resolves the dictionary code to its label text, then matches that label
			// exactly against the strings below with ordinal, case-sensitive equality. If the code
			// is absent from HydroDictionaries.ProlongedSerieCodes, or its label differs from
			// every string here by even one character, the method changes nothing and reports
			// nothing.
			String st = String.Empty;
			// Each matching branch replaces the whole field with a new ProlongedData built from
			// the arguments and returns at once, so a call changes at most one field. Passing a
			// NaN Value with a valid code clears that characteristic, because every other member
			// then treats the field as missing.
			if (HydroDictionaries.ProlongedSerieCodes.TryGetValue(ProlongedSerieCode, out st))
			{
				if (st == "Наибольшая толщина льда, см")
				{
					IceThicknessMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальный уровень периода осеннего ледохода, см")
				{
					LevelAutumnIceDriftMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Минимальный уровень периода осеннего ледохода, см")
				{
					LevelAutumnIceDriftMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальный уровень периода ледостава, см")
				{
					LevelGlaciationMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Минимальный уровень периода ледостава, см")
				{
					LevelGlaciationMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Уровень высокой подвижки льда")
				{
					LevelIceHigh = new ProlongedData(Value, Error); return;
				}
				if (st == "Уровень низкой подвижки льда")
				{
					LevelIceLow = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальный уровень периода открытого русла, см")
				{
					LevelOpenWaterMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Минимальный уровень периода открытого русла, см")
				{
					LevelOpenWaterMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальный уровень периода весеннего ледохода, см")
				{
					LevelSpringIceDriftMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Минимальный уровень периода весеннего ледохода, см")
				{
					LevelSpringIceDriftMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднегодовые уровни")
				{
					LevelYearAverage = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальные в году уровни")
				{
					LevelYearMax = new ProlongedData(Value, Error); return;
				}
				// A label marked as a duplicate writes the same field as its base label, so two
				// dictionary codes can both target LevelYearMax. If both are set, the value from
				// the later call wins.
				if (st == "Максимальные в году уровни (дубликат)")
				{
					LevelYearMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Минимальные в году уровни")
				{
					LevelYearMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший 30-суточный расход за летнюю межень")
				{
					Q30DaysSummerMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший 30-суточный расход за зимнюю межень")
				{
					Q30DaysWinterMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший 30-суточный расход за год")
				{
					Q30DaysYearMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший срочный расход за летнюю межень")
				{
					QMomentSummerMin = new ProlongedData(Value, Error); return;
				}
				// The same base-and-duplicate pattern applies to the moment minima. The summer,
				// winter and year-wide labels and their duplicate forms store into
				// QMomentSummerMin, QMomentWinterMin and QMomentYearMin respectively.
				if (st == "Наименьший срочный расход за летнюю межень (дубликат)")
				{
					QMomentSummerMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший срочный расход за зимнюю межень")
				{
					QMomentWinterMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший срочный расход за зимнюю межень (дубликат)")
				{
					QMomentWinterMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальные срочные расходы воды")
				{
					QMomentYearMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший срочный расход воды за год")
				{
					QMomentYearMin = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший срочный расход воды за год (дубликат)")
				{
					QMomentYearMin = new ProlongedData(Value, Error); return;
				}
				// The twelve monthly labels map one-to-one, in calendar order, onto QMonth_01
				// through QMonth_12.
				if (st == "Среднемесячные расходы воды за январь")
				{
					QMonth_01 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за февраль")
				{
					QMonth_02 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за март")
				{
					QMonth_03 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за апрель")
				{
					QMonth_04 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за май")
				{
					QMonth_05 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за июнь")
				{
					QMonth_06 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за июль")
				{
					QMonth_07 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за август")
				{
					QMonth_08 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за сентябрь")
				{
					QMonth_09 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за октябрь")
				{
					QMonth_10 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за ноябрь")
				{
					QMonth_11 = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднемесячные расходы воды за декабрь")
				{
					QMonth_12 = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший среднемесячный расход за летнюю межень")
				{
					QMonthSummerMinAverage = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший среднемесячный расход за зимнюю межень")
				{
					QMonthWinterMinAverage = new ProlongedData(Value, Error); return;
				}
				if (st == "Наименьший в году среднемесячный расход")
				{
					QMonthYearMinAverage = new ProlongedData(Value, Error); return;
				}
				if (st == "Предпаводковый расход воды")
				{
					QRainFloodBefore = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальные срочные расходы воды дождевых паводков")
				{
					QRainFloodMomentMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальные расходы воды дождевых паводков среднесуточные")
				{
					QRainFloodMaxAveragePerDay = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальные срочные расходы воды весеннего половодья")
				{
					QSpringFloodMomentMax = new ProlongedData(Value, Error); return;
				}
				if (st == "Максимальные среднесуточные расходы весеннего половодья")
				{
					QSpringFloodMaxAveragePerDay = new ProlongedData(Value, Error); return;
				}
				if (st == "Среднегодовые расходы воды")
				{
					QYearAverage = new ProlongedData(Value, Error); return;
				}
				if (st == "Слой стока за дождевой паводок")
				{
					RainFloodRunoffDepth = new ProlongedData(Value, Error); return;
				}
				if (st == "Слой стока до пика паводка")
				{
					RainFloodRunoffDepthBefore = new ProlongedData(Value, Error); return;
				}
				if (st == "Слой стока весеннего половодья")
				{
					SpringFloodRunoffDepth = new ProlongedData(Value, Error); return;
				}
				// The user characteristics are chosen by label. The ProlongedSerieCode argument is
				// never compared with the codes 45 to 49 that GetSpecifiedValue and the binary
				// stream use for these fields.
				if (st == "Пользовательская характеристика 1")
				{
					UserValue_1 = new ProlongedData(Value, Error); return;
				}
				if (st == "Пользовательская характеристика 2")
				{
					UserValue_2 = new ProlongedData(Value, Error); return;
				}
				if (st == "Пользовательская характеристика 3")
				{
					UserValue_3 = new ProlongedData(Value, Error); return;
				}
				if (st == "Пользовательская характеристика 4")
				{
					UserValue_4 = new ProlongedData(Value, Error); return;
				}
				if (st == "Пользовательская характеристика 5")
				{
					UserValue_5 = new ProlongedData(Value, Error); return;
				}
			}
		}

		#endregion

		#region Конструкторы.

		/// <summary>
		/// Конструктор.
		/// </summary>
		public HydroDataSerieProlonged()
		{
			// The parameterless constructor sets Year to 3000, and the Year overload overwrites
			// it. Because CompareTo orders by Year alone, an object left at this default sorts
			// after every object with a lower Year.
			this.Year = 3000;

			// Every field gets its own ProlongedData here. Deserialize_Version1 assigns to the
			// Value and Error members of these existing fields instead of replacing them, and
			// ActualValueCount reads each field's Value, so these assignments must run before
			// either is used. Whether a freshly made field counts as present depends on the Value
			// that ProlongedData's parameterless constructor gives it.
			this.IceThicknessMax = new ProlongedData();
			this.LevelAutumnIceDriftMax = new ProlongedData();
			this.LevelAutumnIceDriftMin = new ProlongedData();
			this.LevelGlaciationMax = new ProlongedData();
			this.LevelGlaciationMin = new ProlongedData();
			this.LevelIceHigh = new ProlongedData();
			this.LevelIceLow = new ProlongedData();
			this.LevelOpenWaterMax = new ProlongedData();
			this.LevelOpenWaterMin = new ProlongedData();
			this.LevelSpringIceDriftMax = new ProlongedData();
			this.LevelSpringIceDriftMin = new ProlongedData();
			this.LevelYearAverage = new ProlongedData();
			this.LevelYearMax = new ProlongedData();
			this.LevelYearMin = new ProlongedData();
			this.Q30DaysSummerMin = new ProlongedData();
			this.Q30DaysWinterMin = new ProlongedData();
			this.Q30DaysYearMin = new ProlongedData();
			this.QMomentSummerMin = new ProlongedData();
			this.QMomentWinterMin = new ProlongedData();
			this.QMomentYearMax = new ProlongedData();
			this.QMomentYearMin = new ProlongedData();
			this.QMonthSummerMinAverage = new ProlongedData();
			this.QMonthWinterMinAverage = new ProlongedData();
			this.QMonthYearMinAverage = new ProlongedData();
			this.QMonth_01 = new ProlongedData();
			this.QMonth_02 = new ProlongedData();
			this.QMonth_03 = new ProlongedData();
			this.QMonth_04 = new ProlongedData();
			this.QMonth_05 = new ProlongedData();
			this.QMonth_06 = new ProlongedData();
			this.QMonth_07 = new ProlongedData();
			this.QMonth_08 = new ProlongedData();
			this.QMonth_09 = new ProlongedData();
			this.QMonth_10 = new ProlongedData();
			this.QMonth_11 = new ProlongedData();
			this.QMonth_12 = new ProlongedData();
			this.QRainFloodBefore = new ProlongedData();
			this.QRainFloodMomentMax = new ProlongedData();
			this.QRainFloodMaxAveragePerDay = new ProlongedData();
			this.QSpringFloodMomentMax = new ProlongedData();
			this.QSpringFloodMaxAveragePerDay = new ProlongedData();
			this.QYearAverage = new ProlongedData();
			this.RainFloodRunoffDepth = new ProlongedData();
			this.RainFloodRunoffDepthBefore = new ProlongedData();
			this.SpringFloodRunoffDepth = new ProlongedData();
			this.UserValue_1 = new ProlongedData();
			this.UserValue_2 = new ProlongedData();
			this.UserValue_3 = new ProlongedData();
			this.UserValue_4 = new ProlongedData();
			this.UserValue_5 = new ProlongedData();
		}

		/// <summary>
		/// Конструктор с указанием года.
		/// </summary>
		public HydroDataSerieProlonged(Int32 Year)
			: this()
		{
			// Chains to the parameterless constructor, so every field is initialized first and
			// only then is the default year replaced.
			this.Year = Year;
		}		

		#endregion

		#region Доступ к данным по индексу.

		/// <summary>
		/// Извлечь значение расхода из пойма по его значению TypeIndex.
		/// </summary>
		public ProlongedData GetSpecifiedValue(int DataTypeIndex)
		{
			// Returns a separate ProlongedData holding copies of the selected field's Value and
			// Error, so a caller can change the result without touching this object. An index
			// outside 0 to 49 matches no branch and the default ProlongedData comes back as
			// created, with nothing to mark it as "not found".
			ProlongedData FlowValue = new ProlongedData();

			// The indices equal the codes of the binary stream. For example 17 returns a copy of
			// QMonth_07, 0 returns QYearAverage and 44 returns IceThicknessMax. Each index appears
			// in exactly one branch, so the order of the chain does not change the result.
			if (DataTypeIndex == 44) { FlowValue.Value = this.IceThicknessMax.Value; FlowValue.Error = this.IceThicknessMax.Error; }
			else if (DataTypeIndex == 42) { FlowValue.Value = this.LevelAutumnIceDriftMax.Value; FlowValue.Error = this.LevelAutumnIceDriftMax.Error; }
			else if (DataTypeIndex == 43) { FlowValue.Value = this.LevelAutumnIceDriftMin.Value; FlowValue.Error = this.LevelAutumnIceDriftMin.Error; }
			else if (DataTypeIndex == 40) { FlowValue.Value = this.LevelGlaciationMax.Value; FlowValue.Error = this.LevelGlaciationMax.Error; }
			else if (DataTypeIndex == 41) { FlowValue.Value = this.LevelGlaciationMin.Value; FlowValue.Error = this.LevelGlaciationMin.Error; }
			else if (DataTypeIndex == 38) { FlowValue.Value = this.LevelIceHigh.Value; FlowValue.Error = this.LevelIceHigh.Error; }
			else if (DataTypeIndex == 39) { FlowValue.Value = this.LevelIceLow.Value; FlowValue.Error = this.LevelIceLow.Error; }
			else if (DataTypeIndex == 36) { FlowValue.Value = this.LevelOpenWaterMax.Value; FlowValue.Error = this.LevelOpenWaterMax.Error; }
			else if (DataTypeIndex == 37) { FlowValue.Value = this.LevelOpenWaterMin.Value; FlowValue.Error = this.LevelOpenWaterMin.Error; }
			else if (DataTypeIndex == 34) { FlowValue.Value = this.LevelSpringIceDriftMax.Value; FlowValue.Error = this.LevelSpringIceDriftMax.Error; }
			else if (DataTypeIndex == 35) { FlowValue.Value = this.LevelSpringIceDriftMin.Value; FlowValue.Error = this.LevelSpringIceDriftMin.Error; }
			else if (DataTypeIndex == 31) { FlowValue.Value = this.LevelYearAverage.Value; FlowValue.Error = this.LevelYearAverage.Error; }
			else if (DataTypeIndex == 32) { FlowValue.Value = this.LevelYearMax.Value; FlowValue.Error = this.LevelYearMax.Error; }
			else if (DataTypeIndex == 33) { FlowValue.Value = this.LevelYearMin.Value; FlowValue.Error = this.LevelYearMin.Error; }
			else if (DataTypeIndex == 9) { FlowValue.Value = this.Q30DaysSummerMin.Value; FlowValue.Error = this.Q30DaysSummerMin.Error; }
			else if (DataTypeIndex == 10) { FlowValue.Value = this.Q30DaysWinterMin.Value; FlowValue.Error = this.Q30DaysWinterMin.Error; }
			else if (DataTypeIndex == 8) { FlowValue.Value = this.Q30DaysYearMin.Value; FlowValue.Error = this.Q30DaysYearMin.Error; }
			else if (DataTypeIndex == 3) { FlowValue.Value = this.QMomentSummerMin.Value; FlowValue.Error = this.QMomentSummerMin.Error; }
			else if (DataTypeIndex == 4) { FlowValue.Value = this.QMomentWinterMin.Value; FlowValue.Error = this.QMomentWinterMin.Error; }
			else if (DataTypeIndex == 1) { FlowValue.Value = this.QMomentYearMax.Value; FlowValue.Error = this.QMomentYearMax.Error; }
			else if (DataTypeIndex == 2) { FlowValue.Value = this.QMomentYearMin.Value; FlowValue.Error = this.QMomentYearMin.Error; }
			else if (DataTypeIndex == 6) { FlowValue.Value = this.QMonthSummerMinAverage.Value; FlowValue.Error = this.QMonthSummerMinAverage.Error; }
			else if (DataTypeIndex == 7) { FlowValue.Value = this.QMonthWinterMinAverage.Value; FlowValue.Error = this.QMonthWinterMinAverage.Error; }
			else if (DataTypeIndex == 5) { FlowValue.Value = this.QMonthYearMinAverage.Value; FlowValue.Error = this.QMonthYearMinAverage.Error; }
			else if (DataTypeIndex == 11) { FlowValue.Value = this.QMonth_01.Value; FlowValue.Error = this.QMonth_01.Error; }
			else if (DataTypeIndex == 12) { FlowValue.Value = this.QMonth_02.Value; FlowValue.Error = this.QMonth_02.Error; }
			else if (DataTypeIndex == 13) { FlowValue.Value = this.QMonth_03.Value; FlowValue.Error = this.QMonth_03.Error; }
			else if (DataTypeIndex == 14) { FlowValue.Value = this.QMonth_04.Value; FlowValue.Error = this.QMonth_04.Error; }
			else if (DataTypeIndex == 15) { FlowValue.Value = this.QMonth_05.Value; FlowValue.Error = this.QMonth_05.Error; }
			else if (DataTypeIndex == 16) { FlowValue.Value = this.QMonth_06.Value; FlowValue.Error = this.QMonth_06.Error; }
			else if (DataTypeIndex == 17) { FlowValue.Value = this.QMonth_07.Value; FlowValue.Error = this.QMonth_07.Error; }
			else if (DataTypeIndex == 18) { FlowValue.Value = this.QMonth_08.Value; FlowValue.Error = this.QMonth_08.Error; }
			else if (DataTypeIndex == 19) { FlowValue.Value = this.QMonth_09.Value; FlowValue.Error = this.QMonth_09.Error; }
			else if (DataTypeIndex == 20) { FlowValue.Value = this.QMonth_10.Value; FlowValue.Error = this.QMonth_10.Error; }
			else if (DataTypeIndex == 21) { FlowValue.Value = this.QMonth_11.Value; FlowValue.Error = this.QMonth_11.Error; }
			else if (DataTypeIndex == 22) { FlowValue.Value = this.QMonth_12.Value; FlowValue.Error = this.QMonth_12.Error; }
			else if (DataTypeIndex == 25) { FlowValue.Value = this.QRainFloodBefore.Value; FlowValue.Error = this.QRainFloodBefore.Error; }
			else if (DataTypeIndex == 24) { FlowValue.Value = this.QRainFloodMaxAveragePerDay.Value; FlowValue.Error = this.QRainFloodMaxAveragePerDay.Error; }
			else if (DataTypeIndex == 23) { FlowValue.Value = this.QRainFloodMomentMax.Value; FlowValue.Error = this.QRainFloodMomentMax.Error; }
			else if (DataTypeIndex == 29) { FlowValue.Value = this.QSpringFloodMaxAveragePerDay.Value; FlowValue.Error = this.QSpringFloodMaxAveragePerDay.Error; }
			else if (DataTypeIndex == 28) { FlowValue.Value = this.QSpringFloodMomentMax.Value; FlowValue.Error = this.QSpringFloodMomentMax.Error; }
			else if (DataTypeIndex == 0) { FlowValue.Value = this.QYearAverage.Value; FlowValue.Error = this.QYearAverage.Error; }
			else if (DataTypeIndex == 26) { FlowValue.Value = this.RainFloodRunoffDepth.Value; FlowValue.Error = this.RainFloodRunoffDepth.Error; }
			else if (DataTypeIndex == 27) { FlowValue.Value = this.RainFloodRunoffDepthBefore.Value; FlowValue.Error = this.RainFloodRunoffDepthBefore.Error; }
			else if (DataTypeIndex == 30) { FlowValue.Value = this.SpringFloodRunoffDepth.Value; FlowValue.Error = this.SpringFloodRunoffDepth.Error; }
			else if (DataTypeIndex == 45) { FlowValue.Value = this.UserValue_1.Value; FlowValue.Error = this.UserValue_1.Error; }
			else if (DataTypeIndex == 46) { FlowValue.Value = this.UserValue_2.Value; FlowValue.Error = this.UserValue_2.Error; }
			else if (DataTypeIndex == 47) { FlowValue.Value = this.UserValue_3.Value; FlowValue.Error = this.UserValue_3.Error; }
			else if (DataTypeIndex == 48) { FlowValue.Value = this.UserValue_4.Value; FlowValue.Error = this.UserValue_4.Error; }
			else if (DataTypeIndex == 49) { FlowValue.Value = this.UserValue_5.Value; FlowValue.Error = this.UserValue_5.Error; }

			return FlowValue;
		}

		#endregion

		#region Реализации интерфейса IComparable.

		/// <summary>
		/// Orders by Year only. A 1990 object compared with a 2000 object gives -1, the reverse
		/// gives 1, and two objects of the same year compare as 0 whatever values they hold.
		/// Sorting alone therefore neither orders nor separates records of the same year.
		/// </summary>
		public Int32 CompareTo(HydroDataSerieProlonged other)
		{
			// A non-null instance always compares as greater than null, so null entries sort
			// first.
			if (other == null)
				return 1;
			if (this.Year > other.Year)
				return 1;
			else
				if (this.Year == other.Year)
					return 0;
				else
					return -1;
		}

		#endregion

		#region Сериализация.

		/// <summary>
		/// Writes the version-1 binary record: an Int32 count, the Int32 Year, and then, for each
		/// present field, an Int32 code followed by Value and Error as two doubles. Each present
		/// field takes 20 bytes, so the record is 8 + 20 × count bytes. For example, a year with
		/// only QMonth_01 and QYearAverage set writes count 2, the year, code 11 with its pair,
		/// then code 0 with its pair.
		/// </summary>
		public void Serialize_Version1(BinaryWriter TargetWriter)
		{
			// The count is taken before anything else is written and has to equal the number of
			// triples that follow, because Deserialize_Version1 loops exactly that many times.
			// Both rely on the same per-field NaN test.
			TargetWriter.Write(ActualValueCount);
			// Year is written second and read back second. The reader overwrites the object's Year
			// unconditionally, including the default set by the constructor.
			TargetWriter.Write(Year);
			// The literal codes are int, so BinaryWriter emits four bytes for each. Each literal
			// must stay identical to the one Deserialize_Version1 and GetSpecifiedValue use for
			// the same field, or a round trip lands the pair in a different field.
			if (!Double.IsNaN(IceThicknessMax.Value)) { TargetWriter.Write(44); TargetWriter.Write(IceThicknessMax.Value); TargetWriter.Write(IceThicknessMax.Error); }
			if (!Double.IsNaN(LevelAutumnIceDriftMax.Value)) { TargetWriter.Write(42); TargetWriter.Write(LevelAutumnIceDriftMax.Value); TargetWriter.Write(LevelAutumnIceDriftMax.Error); }
			if (!Double.IsNaN(LevelAutumnIceDriftMin.Value)) { TargetWriter.Write(43); TargetWriter.Write(LevelAutumnIceDriftMin.Value); TargetWriter.Write(LevelAutumnIceDriftMin.Error); }
			if (!Double.IsNaN(LevelGlaciationMax.Value)) { TargetWriter.Write(40); TargetWriter.Write(LevelGlaciationMax.Value); TargetWriter.Write(LevelGlaciationMax.Error); }
			if (!Double.IsNaN(LevelGlaciationMin.Value)) { TargetWriter.Write(41); TargetWriter.Write(LevelGlaciationMin.Value); TargetWriter.Write(LevelGlaciationMin.Error); }
			if (!Double.IsNaN(LevelIceHigh.Value)) { TargetWriter.Write(38); TargetWriter.Write(LevelIceHigh.Value); TargetWriter.Write(LevelIceHigh.Error); }
			if (!Double.IsNaN(LevelIceLow.Value)) { TargetWriter.Write(39); TargetWriter.Write(LevelIceLow.Value); TargetWriter.Write(LevelIceLow.Error); }
			if (!Double.IsNaN(LevelOpenWaterMax.Value)) { TargetWriter.Write(36); TargetWriter.Write(LevelOpenWaterMax.Value); TargetWriter.Write(LevelOpenWaterMax.Error); }
			if (!Double.IsNaN(LevelOpenWaterMin.Value)) { TargetWriter.Write(37); TargetWriter.Write(LevelOpenWaterMin.Value); TargetWriter.Write(LevelOpenWaterMin.Error); }
			if (!Double.IsNaN(LevelSpringIceDriftMax.Value)) { TargetWriter.Write(34); TargetWriter.Write(LevelSpringIceDriftMax.Value); TargetWriter.Write(LevelSpringIceDriftMax.Error); }
			if (!Double.IsNaN(LevelSpringIceDriftMin.Value)) { TargetWriter.Write(35); TargetWriter.Write(LevelSpringIceDriftMin.Value); TargetWriter.Write(LevelSpringIceDriftMin.Error); }
			if (!Double.IsNaN(LevelYearAverage.Value)) { TargetWriter.Write(31); TargetWriter.Write(LevelYearAverage.Value); TargetWriter.Write(LevelYearAverage.Error); }
			if (!Double.IsNaN(LevelYearMax.Value)) { TargetWriter.Write(32); TargetWriter.Write(LevelYearMax.Value); TargetWriter.Write(LevelYearMax.Error); }
			if (!Double.IsNaN(LevelYearMin.Value)) { TargetWriter.Write(33); TargetWriter.Write(LevelYearMin.Value); TargetWriter.Write(LevelYearMin.Error); }
			// The 30-day minima are written as 9, 10 and 8, in field order rather than code order.
			// The reader matches by code, so this order has no effect on which field receives each
			// pair.
			if (!Double.IsNaN(Q30DaysSummerMin.Value)) { TargetWriter.Write(9); TargetWriter.Write(Q30DaysSummerMin.Value); TargetWriter.Write(Q30DaysSummerMin.Error); }
			if (!Double.IsNaN(Q30DaysWinterMin.Value)) { TargetWriter.Write(10); TargetWriter.Write(Q30DaysWinterMin.Value); TargetWriter.Write(Q30DaysWinterMin.Error); }
			if (!Double.IsNaN(Q30DaysYearMin.Value)) { TargetWriter.Write(8); TargetWriter.Write(Q30DaysYearMin.Value); TargetWriter.Write(Q30DaysYearMin.Error); }
			if (!Double.IsNaN(QMomentSummerMin.Value)) { TargetWriter.Write(3); TargetWriter.Write(QMomentSummerMin.Value); TargetWriter.Write(QMomentSummerMin.Error); }
			if (!Double.IsNaN(QMomentWinterMin.Value)) { TargetWriter.Write(4); TargetWriter.Write(QMomentWinterMin.Value); TargetWriter.Write(QMomentWinterMin.Error); }
			if (!Double.IsNaN(QMomentYearMax.Value)) { TargetWriter.Write(1); TargetWriter.Write(QMomentYearMax.Value); TargetWriter.Write(QMomentYearMax.Error); }
			if (!Double.IsNaN(QMomentYearMin.Value)) { TargetWriter.Write(2); TargetWriter.Write(QMomentYearMin.Value); TargetWriter.Write(QMomentYearMin.Error); }
			// The months go out as codes 11 through 22 in calendar order, before the three
			// monthly-average minima with codes 6, 7 and 5.
			if (!Double.IsNaN(QMonth_01.Value)) { TargetWriter.Write(11); TargetWriter.Write(QMonth_01.Value); TargetWriter.Write(QMonth_01.Error); }
			if (!Double.IsNaN(QMonth_02.Value)) { TargetWriter.Write(12); TargetWriter.Write(QMonth_02.Value); TargetWriter.Write(QMonth_02.Error); }
			if (!Double.IsNaN(QMonth_03.Value)) { TargetWriter.Write(13); TargetWriter.Write(QMonth_03.Value); TargetWriter.Write(QMonth_03.Error); }
			if (!Double.IsNaN(QMonth_04.Value)) { TargetWriter.Write(14); TargetWriter.Write(QMonth_04.Value); TargetWriter.Write(QMonth_04.Error); }
			if (!Double.IsNaN(QMonth_05.Value)) { TargetWriter.Write(15); TargetWriter.Write(QMonth_05.Value); TargetWriter.Write(QMonth_05.Error); }
			if (!Double.IsNaN(QMonth_06.Value)) { TargetWriter.Write(16); TargetWriter.Write(QMonth_06.Value); TargetWriter.Write(QMonth_06.Error); }
			if (!Double.IsNaN(QMonth_07.Value)) { TargetWriter.Write(17); TargetWriter.Write(QMonth_07.Value); TargetWriter.Write(QMonth_07.Error); }
			if (!Double.IsNaN(QMonth_08.Value)) { TargetWriter.Write(18); TargetWriter.Write(QMonth_08.Value); TargetWriter.Write(QMonth_08.Error); }
			if (!Double.IsNaN(QMonth_09.Value)) { TargetWriter.Write(19); TargetWriter.Write(QMonth_09.Value); TargetWriter.Write(QMonth_09.Error); }
			if (!Double.IsNaN(QMonth_10.Value)) { TargetWriter.Write(20); TargetWriter.Write(QMonth_10.Value); TargetWriter.Write(QMonth_10.Error); }
			if (!Double.IsNaN(QMonth_11.Value)) { TargetWriter.Write(21); TargetWriter.Write(QMonth_11.Value); TargetWriter.Write(QMonth_11.Error); }
			if (!Double.IsNaN(QMonth_12.Value)) { TargetWriter.Write(22); TargetWriter.Write(QMonth_12.Value); TargetWriter.Write(QMonth_12.Error); }
			if (!Double.IsNaN(QMonthSummerMinAverage.Value)) { TargetWriter.Write(6); TargetWriter.Write(QMonthSummerMinAverage.Value); TargetWriter.Write(QMonthSummerMinAverage.Error); }
			if (!Double.IsNaN(QMonthWinterMinAverage.Value)) { TargetWriter.Write(7); TargetWriter.Write(QMonthWinterMinAverage.Value); TargetWriter.Write(QMonthWinterMinAverage.Error); }
			if (!Double.IsNaN(QMonthYearMinAverage.Value)) { TargetWriter.Write(5); TargetWriter.Write(QMonthYearMinAverage.Value); TargetWriter.Write(QMonthYearMinAverage.Error); }
			if (!Double.IsNaN(QRainFloodBefore.Value)) { TargetWriter.Write(25); TargetWriter.Write(QRainFloodBefore.Value); TargetWriter.Write(QRainFloodBefore.Error); }
			if (!Double.IsNaN(QRainFloodMomentMax.Value)) { TargetWriter.Write(23); TargetWriter.Write(QRainFloodMomentMax.Value); TargetWriter.Write(QRainFloodMomentMax.Error); }
			if (!Double.IsNaN(QRainFloodMaxAveragePerDay.Value)) { TargetWriter.Write(24); TargetWriter.Write(QRainFloodMaxAveragePerDay.Value); TargetWriter.Write(QRainFloodMaxAveragePerDay.Error); }
			if (!Double.IsNaN(QSpringFloodMomentMax.Value)) { TargetWriter.Write(28); TargetWriter.Write(QSpringFloodMomentMax.Value); TargetWriter.Write(QSpringFloodMomentMax.Error); }
			if (!Double.IsNaN(QSpringFloodMaxAveragePerDay.Value)) { TargetWriter.Write(29); TargetWriter.Write(QSpringFloodMaxAveragePerDay.Value); TargetWriter.Write(QSpringFloodMaxAveragePerDay.Error); }
			// QYearAverage has code 0 but is written near the end of the record. The reader
			// accepts triples in any order, so only the code decides which field receives the
			// pair.
			if (!Double.IsNaN(QYearAverage.Value)) { TargetWriter.Write(0); TargetWriter.Write(QYearAverage.Value); TargetWriter.Write(QYearAverage.Error); }
			if (!Double.IsNaN(RainFloodRunoffDepth.Value)) { TargetWriter.Write(26); TargetWriter.Write(RainFloodRunoffDepth.Value); TargetWriter.Write(RainFloodRunoffDepth.Error); }
			if (!Double.IsNaN(RainFloodRunoffDepthBefore.Value)) { TargetWriter.Write(27); TargetWriter.Write(RainFloodRunoffDepthBefore.Value); TargetWriter.Write(RainFloodRunoffDepthBefore.Error); }
			if (!Double.IsNaN(SpringFloodRunoffDepth.Value)) { TargetWriter.Write(30); TargetWriter.Write(SpringFloodRunoffDepth.Value); TargetWriter.Write(SpringFloodRunoffDepth.Error); }
			// The user values are written last, with codes 45 to 49. For a year where only these
			// five are set, the record is 8 + 5 × 20 = 108 bytes.
			if (!Double.IsNaN(UserValue_1.Value)) { TargetWriter.Write(45); TargetWriter.Write(UserValue_1.Value); TargetWriter.Write(UserValue_1.Error); }
			if (!Double.IsNaN(UserValue_2.Value)) { TargetWriter.Write(46); TargetWriter.Write(UserValue_2.Value); TargetWriter.Write(UserValue_2.Error); }
			if (!Double.IsNaN(UserValue_3.Value)) { TargetWriter.Write(47); TargetWriter.Write(UserValue_3.Value); TargetWriter.Write(UserValue_3.Error); }
			if (!Double.IsNaN(UserValue_4.Value)) { TargetWriter.Write(48); TargetWriter.Write(UserValue_4.Value); TargetWriter.Write(UserValue_4.Error); }
			if (!Double.IsNaN(UserValue_5.Value)) { TargetWriter.Write(49); TargetWriter.Write(UserValue_5.Value); TargetWriter.Write(UserValue_5.Error); }
		}

		/// <summary>
		/// Reads the layout that Serialize_Version1 writes. Fields whose codes do not appear in the
		/// stream keep whatever they held before the call, so reading into a reused object mixes
		/// old and new values. Reading into a freshly constructed instance leaves only the stored
		/// values plus the constructor defaults.
		/// </summary>
		public void Deserialize_Version1(BinaryReader SourceReader)
		{
			// The leading count drives the loop. A count of 0 reads only the count and the year,
			// eight bytes in total.
			Int32 ActVal = SourceReader.ReadInt32();
			this.Year = SourceReader.ReadInt32();
			// Each pass consumes one triple. If the stream ends early, BinaryReader throws
			// EndOfStreamException, and the fields read before that point keep their new values.
			for (Int32 i = 0; i < ActVal; i++)
			{
				// The two doubles are read inside the matching branch, Value before Error,
				// mirroring the writer. Only the codes 0 to 49 listed in this chain consume the
				// pair that follows their code.
				Int32 ct = SourceReader.ReadInt32();
				// Assigns to the existing field's members rather than creating a new
				// ProlongedData. This is why the constructor must have created every field
				// beforehand.
				if (ct == 44) { IceThicknessMax.Value = SourceReader.ReadDouble(); IceThicknessMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 42) { LevelAutumnIceDriftMax.Value = SourceReader.ReadDouble(); LevelAutumnIceDriftMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 43) { LevelAutumnIceDriftMin.Value = SourceReader.ReadDouble(); LevelAutumnIceDriftMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 40) { LevelGlaciationMax.Value = SourceReader.ReadDouble(); LevelGlaciationMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 41) { LevelGlaciationMin.Value = SourceReader.ReadDouble(); LevelGlaciationMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 38) { LevelIceHigh.Value = SourceReader.ReadDouble(); LevelIceHigh.Error = SourceReader.ReadDouble(); }
				else if (ct == 39) { LevelIceLow.Value = SourceReader.ReadDouble(); LevelIceLow.Error = SourceReader.ReadDouble(); }
				else if (ct == 36) { LevelOpenWaterMax.Value = SourceReader.ReadDouble(); LevelOpenWaterMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 37) { LevelOpenWaterMin.Value = SourceReader.ReadDouble(); LevelOpenWaterMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 34) { LevelSpringIceDriftMax.Value = SourceReader.ReadDouble(); LevelSpringIceDriftMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 35) { LevelSpringIceDriftMin.Value = SourceReader.ReadDouble(); LevelSpringIceDriftMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 31) { LevelYearAverage.Value = SourceReader.ReadDouble(); LevelYearAverage.Error = SourceReader.ReadDouble(); }
				else if (ct == 32) { LevelYearMax.Value = SourceReader.ReadDouble(); LevelYearMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 33) { LevelYearMin.Value = SourceReader.ReadDouble(); LevelYearMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 9) { Q30DaysSummerMin.Value = SourceReader.ReadDouble(); Q30DaysSummerMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 10) { Q30DaysWinterMin.Value = SourceReader.ReadDouble(); Q30DaysWinterMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 8) { Q30DaysYearMin.Value = SourceReader.ReadDouble(); Q30DaysYearMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 3) { QMomentSummerMin.Value = SourceReader.ReadDouble(); QMomentSummerMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 4) { QMomentWinterMin.Value = SourceReader.ReadDouble(); QMomentWinterMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 1) { QMomentYearMax.Value = SourceReader.ReadDouble(); QMomentYearMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 2) { QMomentYearMin.Value = SourceReader.ReadDouble(); QMomentYearMin.Error = SourceReader.ReadDouble(); }
				else if (ct == 11) { QMonth_01.Value = SourceReader.ReadDouble(); QMonth_01.Error = SourceReader.ReadDouble(); }
				else if (ct == 12) { QMonth_02.Value = SourceReader.ReadDouble(); QMonth_02.Error = SourceReader.ReadDouble(); }
				else if (ct == 13) { QMonth_03.Value = SourceReader.ReadDouble(); QMonth_03.Error = SourceReader.ReadDouble(); }
				else if (ct == 14) { QMonth_04.Value = SourceReader.ReadDouble(); QMonth_04.Error = SourceReader.ReadDouble(); }
				else if (ct == 15) { QMonth_05.Value = SourceReader.ReadDouble(); QMonth_05.Error = SourceReader.ReadDouble(); }
				else if (ct == 16) { QMonth_06.Value = SourceReader.ReadDouble(); QMonth_06.Error = SourceReader.ReadDouble(); }
				else if (ct == 17) { QMonth_07.Value = SourceReader.ReadDouble(); QMonth_07.Error = SourceReader.ReadDouble(); }
				else if (ct == 18) { QMonth_08.Value = SourceReader.ReadDouble(); QMonth_08.Error = SourceReader.ReadDouble(); }
				else if (ct == 19) { QMonth_09.Value = SourceReader.ReadDouble(); QMonth_09.Error = SourceReader.ReadDouble(); }
				else if (ct == 20) { QMonth_10.Value = SourceReader.ReadDouble(); QMonth_10.Error = SourceReader.ReadDouble(); }
				else if (ct == 21) { QMonth_11.Value = SourceReader.ReadDouble(); QMonth_11.Error = SourceReader.ReadDouble(); }
				else if (ct == 22) { QMonth_12.Value = SourceReader.ReadDouble(); QMonth_12.Error = SourceReader.ReadDouble(); }
				else if (ct == 6) { QMonthSummerMinAverage.Value = SourceReader.ReadDouble(); QMonthSummerMinAverage.Error = SourceReader.ReadDouble(); }
				else if (ct == 7) { QMonthWinterMinAverage.Value = SourceReader.ReadDouble(); QMonthWinterMinAverage.Error = SourceReader.ReadDouble(); }
				else if (ct == 5) { QMonthYearMinAverage.Value = SourceReader.ReadDouble(); QMonthYearMinAverage.Error = SourceReader.ReadDouble(); }
				else if (ct == 25) { QRainFloodBefore.Value = SourceReader.ReadDouble(); QRainFloodBefore.Error = SourceReader.ReadDouble(); }
				else if (ct == 23) { QRainFloodMomentMax.Value = SourceReader.ReadDouble(); QRainFloodMomentMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 24) { QRainFloodMaxAveragePerDay.Value = SourceReader.ReadDouble(); QRainFloodMaxAveragePerDay.Error = SourceReader.ReadDouble(); }
				else if (ct == 28) { QSpringFloodMomentMax.Value = SourceReader.ReadDouble(); QSpringFloodMomentMax.Error = SourceReader.ReadDouble(); }
				else if (ct == 29) { QSpringFloodMaxAveragePerDay.Value = SourceReader.ReadDouble(); QSpringFloodMaxAveragePerDay.Error = SourceReader.ReadDouble(); }
				else if (ct == 0) { QYearAverage.Value = SourceReader.ReadDouble(); QYearAverage.Error = SourceReader.ReadDouble(); }
				else if (ct == 26) { RainFloodRunoffDepth.Value = SourceReader.ReadDouble(); RainFloodRunoffDepth.Error = SourceReader.ReadDouble(); }
				else if (ct == 27) { RainFloodRunoffDepthBefore.Value = SourceReader.ReadDouble(); RainFloodRunoffDepthBefore.Error = SourceReader.ReadDouble(); }
				else if (ct == 30) { SpringFloodRunoffDepth.Value = SourceReader.ReadDouble(); SpringFloodRunoffDepth.Error = SourceReader.ReadDouble(); }
				else if (ct == 45) { UserValue_1.Value = SourceReader.ReadDouble(); UserValue_1.Error = SourceReader.ReadDouble(); }
				else if (ct == 46) { UserValue_2.Value = SourceReader.ReadDouble(); UserValue_2.Error = SourceReader.ReadDouble(); }
				else if (ct == 47) { UserValue_3.Value = SourceReader.ReadDouble(); UserValue_3.Error = SourceReader.ReadDouble(); }
				else if (ct == 48) { UserValue_4.Value = SourceReader.ReadDouble(); UserValue_4.Error = SourceReader.ReadDouble(); }
				else if (ct == 49) { UserValue_5.Value = SourceReader.ReadDouble(); UserValue_5.Error = SourceReader.ReadDouble(); }
			}
		}

		/// <summary>
		/// Dispatches on the format version. Only version 1 is handled; any other number writes
		/// nothing and leaves the writer's position where it was.
		/// </summary>
		public void Serialize(BinaryWriter TargetWriter, Int32 Version)
		{
			if (Version == 1)
				Serialize_Version1(TargetWriter);
		}

		/// <summary>
		/// Mirrors Serialize. With any version other than 1, nothing is read and the object keeps
		/// its current contents, so the caller must pass the same version that was used when
		/// writing.
		/// </summary>
		public void Deserialize(BinaryReader SourceReader, Int32 Version)
		{
			if (Version == 1)
				Deserialize_Version1(SourceReader);
		}
		
		#endregion

		/// <summary>
		/// Builds one text line per present characteristic in the form code;year;value;error; with
		/// a trailing separator. The code is looked up from the label through
		/// HydroDictionaries.GetProlongedDataCode rather than taken from the 0–49 codes of the
		/// binary format. When no line is produced the result is null, not an empty list, so
		/// callers must test for null.
		/// </summary>
		internal List<String> HCDRecord4000
		{
			get
			{				
				// Lines are appended in the order of the blocks below, which is neither the code
				// order nor the field declaration order.
				List<String> rslt = new List<String>();

				// QYearAverage, the two moment maxima and the spring-flood runoff depth are
				// emitted first. Every other characteristic follows in the fixed sequence of the
				// remaining blocks.
				if (!Double.IsNaN(QYearAverage.Value)) 
				{
					// Only a non-negative code produces a line. A negative result drops this value
					// silently, so the list can be shorter than ActualValueCount even when values
					// are present.
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднегодовые расходы воды");
					if (coef >= 0)
					{
						// For example, with Year 1985 and a present QYearAverage, the line holds
						// the label's code, then 1985, then the value and then its error, each
						// followed by ';'. The exact digits depend on the Strings formatting
						// helpers.
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QYearAverage.Value) + ";" +
									Strings.GetStringFromDouble(QYearAverage.Error) + ";";

						// At most one line is added per field, because each field's block runs
						// once.
						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMomentYearMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальные срочные расходы воды");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMomentYearMax.Value) + ";" +
									Strings.GetStringFromDouble(QMomentYearMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				// The spring-flood and rain-flood moment maxima are placed here, right after the
				// annual maximum. Neither appears again among the later blocks.
				if (!Double.IsNaN(QSpringFloodMomentMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальные срочные расходы воды весеннего половодья");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QSpringFloodMomentMax.Value) + ";" +
									Strings.GetStringFromDouble(QSpringFloodMomentMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QRainFloodMomentMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальные срочные расходы воды дождевых паводков");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QRainFloodMomentMax.Value) + ";" +
									Strings.GetStringFromDouble(QRainFloodMomentMax.Error) + ";";

						rslt.Add(s1);
					}
				}				

				if (!Double.IsNaN(SpringFloodRunoffDepth.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Слой стока весеннего половодья");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(SpringFloodRunoffDepth.Value) + ";" +
									Strings.GetStringFromDouble(SpringFloodRunoffDepth.Error) + ";";

						rslt.Add(s1);
					}
				}

				// From here on the ice and level characteristics follow, each looked up by the
				// same label that Set matches for that field.
				if (!Double.IsNaN(IceThicknessMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наибольшая толщина льда, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(IceThicknessMax.Value) + ";" +
									Strings.GetStringFromDouble(IceThicknessMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelAutumnIceDriftMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальный уровень периода осеннего ледохода, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelAutumnIceDriftMax.Value) + ";" +
									Strings.GetStringFromDouble(LevelAutumnIceDriftMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelAutumnIceDriftMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Минимальный уровень периода осеннего ледохода, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelAutumnIceDriftMin.Value) + ";" +
									Strings.GetStringFromDouble(LevelAutumnIceDriftMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelGlaciationMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальный уровень периода ледостава, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelGlaciationMax.Value) + ";" +
									Strings.GetStringFromDouble(LevelGlaciationMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelGlaciationMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Минимальный уровень периода ледостава, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelGlaciationMin.Value) + ";" +
									Strings.GetStringFromDouble(LevelGlaciationMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelIceHigh.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Уровень высокой подвижки льда");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelIceHigh.Value) + ";" +
									Strings.GetStringFromDouble(LevelIceHigh.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelIceLow.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Уровень низкой подвижки льда");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelIceLow.Value) + ";" +
									Strings.GetStringFromDouble(LevelIceLow.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelOpenWaterMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальный уровень периода открытого русла, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelOpenWaterMax.Value) + ";" +
									Strings.GetStringFromDouble(LevelOpenWaterMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelOpenWaterMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Минимальный уровень периода открытого русла, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelOpenWaterMin.Value) + ";" +
									Strings.GetStringFromDouble(LevelOpenWaterMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelSpringIceDriftMax.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальный уровень периода весеннего ледохода, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelSpringIceDriftMax.Value) + ";" +
									Strings.GetStringFromDouble(LevelSpringIceDriftMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelSpringIceDriftMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Минимальный уровень периода весеннего ледохода, см");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelSpringIceDriftMin.Value) + ";" +
									Strings.GetStringFromDouble(LevelSpringIceDriftMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelYearAverage.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднегодовые уровни");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelYearAverage.Value) + ";" +
									Strings.GetStringFromDouble(LevelYearAverage.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelYearMax.Value))
				{
					// Uses the base label, never the duplicate one. A LevelYearMax value that
					// arrived through the duplicate dictionary code is still exported under the
					// code the dictionary gives for the base label.
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальные в году уровни");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelYearMax.Value) + ";" +
									Strings.GetStringFromDouble(LevelYearMax.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(LevelYearMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Минимальные в году уровни");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(LevelYearMin.Value) + ";" +
									Strings.GetStringFromDouble(LevelYearMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(Q30DaysSummerMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший 30-суточный расход за летнюю межень");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(Q30DaysSummerMin.Value) + ";" +
									Strings.GetStringFromDouble(Q30DaysSummerMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(Q30DaysWinterMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший 30-суточный расход за зимнюю межень");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
                                    Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(Q30DaysWinterMin.Value) + ";" +
									Strings.GetStringFromDouble(Q30DaysWinterMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(Q30DaysYearMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший 30-суточный расход за год");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(Q30DaysYearMin.Value) + ";" +
									Strings.GetStringFromDouble(Q30DaysYearMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMomentSummerMin.Value))
				{
					// The moment minima below also export under their base labels. Values set
					// through the duplicate labels of QMomentSummerMin, QMomentWinterMin or
					// QMomentYearMin appear with the base label's code.
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший срочный расход за летнюю межень");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMomentSummerMin.Value) + ";" +
									Strings.GetStringFromDouble(QMomentSummerMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMomentWinterMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший срочный расход за зимнюю межень");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMomentWinterMin.Value) + ";" +
									Strings.GetStringFromDouble(QMomentWinterMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMomentYearMin.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший срочный расход воды за год");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMomentYearMin.Value) + ";" +
									Strings.GetStringFromDouble(QMomentYearMin.Error) + ";";

						rslt.Add(s1);
					}
				}

				// The three monthly-average minima are emitted before the twelve monthly means
				// here, whereas the binary writer puts the months first.
				if (!Double.IsNaN(QMonthSummerMinAverage.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший среднемесячный расход за летнюю межень");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonthSummerMinAverage.Value) + ";" +
									Strings.GetStringFromDouble(QMonthSummerMinAverage.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonthWinterMinAverage.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший среднемесячный расход за зимнюю межень");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonthWinterMinAverage.Value) + ";" +
									Strings.GetStringFromDouble(QMonthWinterMinAverage.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonthYearMinAverage.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Наименьший в году среднемесячный расход");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonthYearMinAverage.Value) + ";" +
									Strings.GetStringFromDouble(QMonthYearMinAverage.Error) + ";";

						rslt.Add(s1);
					}
				}

				// The twelve monthly means follow in calendar order, one label for each month.
				if (!Double.IsNaN(QMonth_01.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за январь");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_01.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_01.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_02.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за февраль");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_02.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_02.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_03.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за март");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_03.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_03.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_04.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за апрель");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_04.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_04.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_05.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за май");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_05.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_05.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_06.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за июнь");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_06.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_06.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_07.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за июль");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_07.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_07.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_08.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за август");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_08.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_08.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_09.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за сентябрь");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_09.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_09.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_10.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за октябрь");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_10.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_10.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_11.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за ноябрь");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_11.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_11.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QMonth_12.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Среднемесячные расходы воды за декабрь");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QMonth_12.Value) + ";" +
									Strings.GetStringFromDouble(QMonth_12.Error) + ";";

						rslt.Add(s1);
					}
				}

				// The remaining flood discharges and runoff depths come next. Their moment-maximum
				// counterparts were already emitted near the top.
				if (!Double.IsNaN(QRainFloodBefore.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Предпаводковый расход воды");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QRainFloodBefore.Value) + ";" +
									Strings.GetStringFromDouble(QRainFloodBefore.Error) + ";";

						rslt.Add(s1);
					}
				}				

				if (!Double.IsNaN(QRainFloodMaxAveragePerDay.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальные расходы воды дождевых паводков среднесуточные");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QRainFloodMaxAveragePerDay.Value) + ";" +
									Strings.GetStringFromDouble(QRainFloodMaxAveragePerDay.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(QSpringFloodMaxAveragePerDay.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Максимальные среднесуточные расходы весеннего половодья");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(QSpringFloodMaxAveragePerDay.Value) + ";" +
									Strings.GetStringFromDouble(QSpringFloodMaxAveragePerDay.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(RainFloodRunoffDepth.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Слой стока за дождевой паводок");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(RainFloodRunoffDepth.Value) + ";" +
									Strings.GetStringFromDouble(RainFloodRunoffDepth.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(RainFloodRunoffDepthBefore.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Слой стока до пика паводка");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(RainFloodRunoffDepthBefore.Value) + ";" +
									Strings.GetStringFromDouble(RainFloodRunoffDepthBefore.Error) + ";";

						rslt.Add(s1);
					}
				}

				// The user characteristics close the list, again only when their labels resolve to
				// a non-negative code.
				if (!Double.IsNaN(UserValue_1.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Пользовательская характеристика 1");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(UserValue_1.Value) + ";" +
									Strings.GetStringFromDouble(UserValue_1.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(UserValue_2.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Пользовательская характеристика 2");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(UserValue_2.Value) + ";" +
									Strings.GetStringFromDouble(UserValue_2.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(UserValue_3.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Пользовательская характеристика 3");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(UserValue_3.Value) + ";" +
									Strings.GetStringFromDouble(UserValue_3.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(UserValue_4.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Пользовательская характеристика 4");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(UserValue_4.Value) + ";" +
									Strings.GetStringFromDouble(UserValue_4.Error) + ";";

						rslt.Add(s1);
					}
				}

				if (!Double.IsNaN(UserValue_5.Value))
				{
					Int32 coef = HydroDictionaries.GetProlongedDataCode("Пользовательская характеристика 5");
					if (coef >= 0)
					{
						String s1 = Strings.GetStringFromInteger(coef, true) + ";" +
									Strings.GetStringFromInteger(Year, true) + ";" +
									Strings.GetStringFromDouble(UserValue_5.Value) + ";" +
									Strings.GetStringFromDouble(UserValue_5.Error) + ";";

						rslt.Add(s1);
					}
				}

				// An empty result becomes null. An object whose values are all NaN yields null,
				// and so does one whose present values all have labels that resolve to a negative
				// code.
				if (rslt.Count == 0)
					rslt = null;

				return rslt;
			}
		}

	}
}
