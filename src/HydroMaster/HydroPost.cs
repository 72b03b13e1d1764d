/*
 * Models one hydrological post: its attributes plus two per-year collections, ObservedData and
 * ProlongedData. A post starts empty, from three names, or from a split table row whose 39 columns
 * fill the attributes in fixed order; HCDRecord1101 writes them back in that same column order,
 * each followed by ';'. Each AddDataSerie_* method takes one split row, finds the series for the
 * row's year, and either appends a new series or merges into the found one. When merging, an
 * incoming value replaces a stored one only if the overwrite flag is set or the stored one is
 * missing. Serialize_Version1 and Deserialize_Version1 must keep the same field order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Zenravo.Common;
using Zenravo.Common.StringHandle;
using Zenravo.Common.DataTypes;

namespace Zenravo.HydroMaster
{
  /// <summary>
  /// Posts sort by Code through CompareTo. Almost all state is held in public fields, so callers
  /// can change any attribute directly. Missing values are marked by a fixed set of markers: NaN
  /// for doubles, -1 for integers, empty strings, and DateManipulator.FakeDate for dates. Every
  /// import and merge rule below tests for these markers, so a new field should start with the
  /// marker of its type.
  /// </summary>
  public class HydroPost : IComparable<HydroPost>
  {
    /// <summary>
    /// Assigned only in a constructor and never changed afterwards. Neither HCDRecord1101 nor
    /// Serialize_Version1 writes it, and RewriteProperties does not copy it. A post read back from
    /// a binary stream therefore keeps whatever id its constructor gave it.
    /// </summary>
    private readonly Guid _id;     //Личный ID поста, не загружаетсяиз HCD файла
    /// <summary>
    /// Set to true only by the three-name constructor and by the row constructor once the row is
    /// accepted. Clear resets it to false, and RewriteProperties copies it from another post.
    /// Deserialize_Version1 does not touch it.
    /// </summary>
    internal bool IsValid;         //Корректность объекта
    /// <summary>
    /// In the row constructor this is set only when column 38 parses to exactly 1. It is written
    /// back as the final "1" or "0" column of HCDRecord1101 and as one boolean in the binary
    /// stream.
    /// </summary>
    public bool Selected;          //Выбор поста как действующего
    /// <summary>
    /// Read-only access to the id fixed at construction.
    /// </summary>
    public Guid GetId => _id;

    //Блок информации о посте
    public string Code = string.Empty;
    /// <summary>
    /// These initializers use the same missing markers that Clear assigns. The row constructor
    /// leaves a numeric field at its marker whenever that field's column fails to parse.
    /// </summary>
    public string PostName = string.Empty;
    public string OwnerCode = string.Empty;
    public double MouthDistance = double.NaN;
    public double SourceDistance = double.NaN;
    /// <summary>
    /// Read from column 5 and written back at the same position in HCDRecord1101. The code gives it
    /// no other use.
    /// </summary>
    public int UnknownCode = -1;
    public double Latitude = double.NaN;
    public double Longitude = double.NaN;
    public string TerritoryCode = string.Empty;
    public string LandscapeZoneCode = string.Empty;
    public double DrainageArea = double.NaN;
    /// <summary>
    /// NullHeight and HeightSystemCode come from columns 11 and 12 and are paired in the record in
    /// that order.
    /// </summary>
    public double NullHeight = double.NaN;
    public int HeightSystemCode = -1;
    /// <summary>
    /// Import methods find an absent date by comparing its Year with DateManipulator.FakeYear or
    /// with FakeDate.Year. A date only counts as present when its year differs from that marker
    /// year.
    /// </summary>
    public DateTime OpenDate = DateManipulator.FakeDate;
    public DateTime CloseDate = DateManipulator.FakeDate;
    public DateTime ReopeningDate = DateManipulator.FakeDate;
    /// <summary>
    /// The row constructor accepts only values from 1 to 89 for this field. Any value outside that
    /// range, or text that does not parse, leaves it at -1.
    /// </summary>
    public int AdmCode = -1;
    /// <summary>
    /// Unlike AdmCode, any parsed integer is accepted here.
    /// </summary>
    public int UGMSCode = -1;
    public string CategoryCode = string.Empty;
    public string TypeCode = string.Empty;
    public string DepartmentCode = string.Empty;
    public string DepartmentName = string.Empty;
    public double AverageWatershedHeight = double.NaN;
    public double AverageWatershedSlope = double.NaN;
    public double RiverBedNetworkDensity = double.NaN;
    public double LakeDensity = double.NaN;
    public double WetlandDensity = double.NaN;
    public double ForestDensity = double.NaN;
    public double ArableDensity = double.NaN;
    public double GlaciationDensity = double.NaN;
    public double DrainLandArea = double.NaN;
    public double DrainForestArea = double.NaN;
    public double TundraDensity = double.NaN;
    /// <summary>
    /// Stays -1 when column 33 does not parse as an integer.
    /// </summary>
    public int ArableDetectYear = -1;
    public double AverageRiverSlope = double.NaN;
    public double WeightedRiverSlope = double.NaN;
    /// <summary>
    /// UnknownData1 and UnknownData2 are columns 36 and 37. They are read, written to the record
    /// and serialized like the other doubles.
    /// </summary>
    public double UnknownData1 = double.NaN;
    public double UnknownData2 = double.NaN;

    //Блок основных данных наблюдений в посте
    public List<HydroDataSerie> ObservedData = new List<HydroDataSerie>();
    /// <summary>
    /// Both lists are meant to hold at most one entry per year. The index-by-year lookups return
    /// the first match, and the AddDataSerie_* methods add a new entry only when that lookup finds
    /// none. Clear replaces both lists with new empty instances.
    /// </summary>
    public List<HydroDataSerieProlonged> ProlongedData = new List<HydroDataSerieProlonged>();

    #region Конструкторы объекта

    /// <summary>
    /// Generates a fresh Guid and then runs Clear. The other constructors that chain to this one
    /// get a new id as well.
    /// </summary>
    public HydroPost()
    {
      //Личный ID поста, не загружаетсяиз HCD файла
      _id = Guid.NewGuid();
      // Clear assigns the same values as the field initializers. Running it here also makes
      // IsValid false, so a post built this way starts out invalid.
      Clear();
    }

    /// <summary>
    /// Same as the default constructor, except that it takes the caller's Guid instead of
    /// generating one. No check is made that the Guid differs from other posts' ids.
    /// </summary>
    public HydroPost(Guid Id)
    {
      _id = Id;
      Clear();
    }

    /// <summary>
    /// Runs the default constructor first, so the post gets a new id and cleared fields. It then
    /// stores the three strings without validating them and marks the post valid.
    /// </summary>
    public HydroPost(string Code, string PostName, string OwnerCode) : this()
    {
      this.Code = Code;
      this.PostName = PostName;
      this.OwnerCode = OwnerCode;
      IsValid = true;
    }

    /// <summary>
    /// Builds a post from one row of the post table. If the row is rejected, the object stays
    /// exactly as Clear left it, with IsValid false. The body reads Data[0] through Data[38], so
    /// the row must hold at least 39 entries. When EnableCreatePostWithInvalidCode is true, the row
    /// is kept even if the post-code check or the owner-code length check fails.
    /// </summary>
    public HydroPost(string[] Data, bool EnableCreatePostWithInvalidCode) : this()
    {
      //Проверяем, что количество мпеременных соответствует таблице
      byte FieldCount;
      // The table is looked up by its text name. An empty key means it was not found, and the
      // whole row is then ignored.
      string TableKey = HydroDictionaries.GetHCDTableKey("Таблица постов");
      // Three conditions must all hold: the key was found, its field count is listed in
      // DataBaseTableLength, and the row is no longer than that count. If any of them fails, no
      // field is assigned.
      if (TableKey != string.Empty && HydroDictionaries.DataBaseTableLength.TryGetValue(TableKey, out FieldCount) == true && Data.Length <= FieldCount)
      {
        //Проверяем, сформирован ли код поста корректно
        if (HydroDictionaries.HydroPostCodeIsValid(Data[0], out Code) || EnableCreatePostWithInvalidCode)
          //Проверяем длину кода владельца поста
          if (Data[2].Length == 9 || EnableCreatePostWithInvalidCode)
          {
            // Reached when Data[0] passed HydroPostCodeIsValid and Data[2] is nine characters
            // long, or when the flag overrides either test. Code already holds the validator's out
            // value at this point. If either test fails without the override, the matching else
            // calls Clear, which also wipes that out value.
            IsValid = true;
            // PostName and OwnerCode are copied verbatim, with no trimming.
            PostName = Data[1];
            OwnerCode = Data[2];

            //Чтение расстояния от промежночного пункта до устья
            LogicDouble DbValue = Evaluations.GetLogicDouble(Data[3]);
            // Every numeric column follows this pattern: the value is assigned only when parsing
            // succeeded, and otherwise the NaN from Clear stays. For example, an empty Data[3]
            // leaves MouthDistance at NaN.
            if (DbValue.Flag) MouthDistance = DbValue.Value;

            //Чтение расстояния от промежночного пункта до истока
            DbValue = Evaluations.GetLogicDouble(Data[4]);
            if (DbValue.Flag) SourceDistance = DbValue.Value;

            //Чтение неизвестного кода
            LogicInteger DbCode = Evaluations.GetLogicInteger(Data[5]);
            // Integer columns follow the same pattern, so an unparsable Data[5] leaves UnknownCode
            // at -1.
            if (DbCode.Flag) UnknownCode = DbCode.Value;

            //Чтение широты поста
            DbValue = Evaluations.GetLogicDouble(Data[6]);
            // Latitude and longitude are read as plain doubles. Their range is not checked.
            if (DbValue.Flag) Latitude = DbValue.Value;

            //Чтение долготы поста
            DbValue = Evaluations.GetLogicDouble(Data[7]);
            if (DbValue.Flag) Longitude = DbValue.Value;

            //Чтение кода территории
            TerritoryCode = Data[8];

            //Чтение кода ландшафтной зоны
            LandscapeZoneCode = Data[9];

            //Чтение площади водосбора
            DbValue = Evaluations.GetLogicDouble(Data[10]);
            // Same flag-guarded assignment for the drainage area from column 10.
            if (DbValue.Flag)
              DrainageArea = DbValue.Value;

            //Чтение нуля поста
            DbValue = Evaluations.GetLogicDouble(Data[11]);
            // Column 11 is stored as-is. No unit conversion is applied.
            if (DbValue.Flag)
              NullHeight = DbValue.Value;

            //Чтение кода системы высот нуля поста
            DbCode = Evaluations.GetLogicInteger(Data[12]);
            // An unparsable column 12 leaves HeightSystemCode at -1.
            if (DbCode.Flag)
              HeightSystemCode = DbCode.Value;

            //Чтение даты открытия поста
            OpenDate = HydroDictionaries.GetHCDDateTime(Data[13]);

            //Чтение даты закрытия поста
            CloseDate = HydroDictionaries.GetHCDDateTime(Data[14]);

            //Чтение даты переоткрытия поста
            ReopeningDate = HydroDictionaries.GetHCDDateTime(Data[15]);
            // Идентификатора АРМ Гидролог
            DbCode = Evaluations.GetLogicInteger(Data[16]);
            // A parsed value must also fall within 1 to 89 to be stored. For example, 0 or 90
            // leave AdmCode at -1.
            if (DbCode.Flag)
              if (DbCode.Value >= 1 && DbCode.Value <= 89)
                AdmCode = DbCode.Value;

            // Идентификатор объекта для функции SaveObjId( )
            DbCode = Evaluations.GetLogicInteger(Data[17]);
            // Column 17 is stored whenever it parses, whatever its value.
            if (DbCode.Flag)
              UGMSCode = DbCode.Value;

            //Чтение кода категории
            CategoryCode = Data[18];

            //Чтение кода типа поста
            TypeCode = Data[19];

            //Чтение кода организации владеющей постом
            DepartmentCode = Data[20];

            //Чтение названия организации владеющей постом
            DepartmentName = Data[21];

            //Чтение средней высоты водосбора
            DbValue = Evaluations.GetLogicDouble(Data[22]);
            // Columns 22 to 35 fill the watershed and river figures in record order, each one left
            // at NaN or -1 if it does not parse.
            if (DbValue.Flag)
              AverageWatershedHeight = DbValue.Value;

            //Чтение средних уклонов водосбора
            DbValue = Evaluations.GetLogicDouble(Data[23]);
            if (DbValue.Flag)
              AverageWatershedSlope = DbValue.Value;

            //Чтение густоты речной сети
            DbValue = Evaluations.GetLogicDouble(Data[24]);
            if (DbValue.Flag)
              RiverBedNetworkDensity = DbValue.Value;

            //Чтение густоты озер
            DbValue = Evaluations.GetLogicDouble(Data[25]);
            if (DbValue.Flag)
              LakeDensity = DbValue.Value;

            //Чтение заболоченности
            DbValue = Evaluations.GetLogicDouble(Data[26]);
            if (DbValue.Flag)
              WetlandDensity = DbValue.Value;

            //Чтение лесистости
            DbValue = Evaluations.GetLogicDouble(Data[27]);
            // Column 27 is stored as-is. No range such as a percentage is enforced.
            if (DbValue.Flag)
              ForestDensity = DbValue.Value;

            //Чтение распаханности
            DbValue = Evaluations.GetLogicDouble(Data[28]);
            if (DbValue.Flag)
              ArableDensity = DbValue.Value;

            //Чтение заледененности
            DbValue = Evaluations.GetLogicDouble(Data[29]);
            if (DbValue.Flag)
              GlaciationDensity = DbValue.Value;

            //Чтение площади земель
            DbValue = Evaluations.GetLogicDouble(Data[30]);
            if (DbValue.Flag)
              DrainLandArea = DbValue.Value;

            //Чтение площади леса
            DbValue = Evaluations.GetLogicDouble(Data[31]);
            if (DbValue.Flag)
              DrainForestArea = DbValue.Value;

            //Чтение плотности тундры
            DbValue = Evaluations.GetLogicDouble(Data[32]);
            if (DbValue.Flag)
              TundraDensity = DbValue.Value;

            //Чтение года определения распаханности
            DbCode = Evaluations.GetLogicInteger(Data[33]);
            // The only integer among the watershed columns, so a failed parse leaves it at -1
            // instead of NaN.
            if (DbCode.Flag)
              ArableDetectYear = DbCode.Value;

            //Чтение среднего уклона реки
            DbValue = Evaluations.GetLogicDouble(Data[34]);
            if (DbValue.Flag)
              AverageRiverSlope = DbValue.Value;

            //Чтение взвешенного уклона реки
            DbValue = Evaluations.GetLogicDouble(Data[35]);
            if (DbValue.Flag)
              WeightedRiverSlope = DbValue.Value;

            //Чтение неизвестной переменной
            DbValue = Evaluations.GetLogicDouble(Data[36]);
            // Columns 36 and 37 go to UnknownData1 and UnknownData2 with no further checks.
            if (DbValue.Flag)
              UnknownData1 = DbValue.Value;

            //Чтение неизвестной переменной
            DbValue = Evaluations.GetLogicDouble(Data[37]);
            if (DbValue.Flag)
              UnknownData2 = DbValue.Value;

            //Флаг - фактор, действует ли пост в данный момент
            DbCode = Evaluations.GetLogicInteger(Data[38]);
            // Only an exact 1 selects the post. For example, 0, 2 or unparsable text all leave
            // Selected false.
            if (DbCode.Flag)
              if (DbCode.Value == 1)
              {
          // This is the last assignment. A row that reaches it is valid whether or not it selects
          // the post.
          Selected = true;
              }

          } else Clear();
        else Clear();
      }
    }

    #endregion

    /// <summary>
    /// Linear search of ObservedData by Year that returns the first matching index, or -1 when none
    /// matches. Every AddDataSerie_* method that fills ObservedData uses it to choose between
    /// creating and merging. For example, with series for 1990 and 1991, asking for 1991 returns 1
    /// and asking for 1992 returns -1.
    /// </summary>
    public int GetDataSerieIndexByYear(int Year)
    {
      // -1 stays the answer whenever the loop finds no match, including when the list is empty.
      int FoundIndex = -1;
      for (int i = 0; i < ObservedData.Count; i++)
        if (ObservedData[i].Year == Year)
        {
          FoundIndex = i;
          // Setting the counter to Count stops the loop after the first hit, the same as a break.
          // A later duplicate year is never returned.
          i = ObservedData.Count;
        }
      // The caller must test for -1 before indexing ObservedData with the result.
      return FoundIndex;
    }

    /// <summary>
    /// Turns one per-year field of ObservedData into a year/value line. Codes 0 to 49 each select
    /// one field, and any other code returns an empty line. Years whose selected value is NaN are
    /// skipped, and points follow the order of ObservedData, not the order of years. ProlongedData
    /// is not consulted.
    /// </summary>
    public HydroDataLine GetSpecifiedHydroDataLine(int DataType)
    {
      // A new line is built on every call, so changes to it do not reach the post.
      HydroDataLine Output = new HydroDataLine();
      // If ObservedData is null, the empty line is returned.
      if (ObservedData != null)
        if (DataType == 44) //Наибольшая толщина льда
        {
          // For example, with series for 2000 holding NaN and 2001 holding 45, code 44 yields the
          // single point (2001, 45).
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.IceThicknessMax))
              Output.Add(HDSer.Year, HDSer.IceThicknessMax);
        }
        else if (DataType == 42) //Максимальный уровень периода осеннего ледохода
        {
          // Codes 42 and 43 select the autumn ice-drift maximum and minimum levels.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelAutumnIceDriftMax))
              Output.Add(HDSer.Year, HDSer.LevelAutumnIceDriftMax);
        }
        else if (DataType == 43) //Минимальный уровень периода осеннего ледохода
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelAutumnIceDriftMin))
              Output.Add(HDSer.Year, HDSer.LevelAutumnIceDriftMin);
        }
        else if (DataType == 40) //Максимальный уровень периода ледостава
        {
          // Codes 40 and 41 select the freeze-up period levels.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelGlaciationMax))
              Output.Add(HDSer.Year, HDSer.LevelGlaciationMax);
        }
        else if (DataType == 41) //Минимальный уровень периода ледостава
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelGlaciationMin))
              Output.Add(HDSer.Year, HDSer.LevelGlaciationMin);
        }
        else if (DataType == 38) //Уровень высокой подвижки льда
        {
          // Codes 38 and 39 select the high and low ice-movement levels.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelIceHigh))
              Output.Add(HDSer.Year, HDSer.LevelIceHigh);
        }
        else if (DataType == 39) //Уровень низкой подвижки льда
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelIceLow))
              Output.Add(HDSer.Year, HDSer.LevelIceLow);
        }
        else if (DataType == 36) //Максимальный уровень периода открытого русла
        {
          // Codes 36 and 37 select the open-channel maximum and minimum levels.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelOpenWaterMax))
              Output.Add(HDSer.Year, HDSer.LevelOpenWaterMax);
        }
        else if (DataType == 37) //Минимальный уровень периода открытого русла
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelOpenWaterMin))
              Output.Add(HDSer.Year, HDSer.LevelOpenWaterMin);
        }
        else if (DataType == 34) //Максимальный уровень периода весеннего ледохода
        {
          // Codes 34 and 35 select the spring ice-drift maximum and minimum levels.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelSpringIceDriftMax))
              Output.Add(HDSer.Year, HDSer.LevelSpringIceDriftMax);
        }
        else if (DataType == 35) //Минимальный уровень периода весеннего ледохода
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelSpringIceDriftMin))
              Output.Add(HDSer.Year, HDSer.LevelSpringIceDriftMin);
        }
        else if (DataType == 31) // Среднегодовые уровни
        {
          // Codes 31 to 33 select the annual average, maximum and minimum levels, in that order.
          foreach(HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelYearAverage))
              Output.Add(HDSer.Year, HDSer.LevelYearAverage);
        }
        else if (DataType == 32) // Максимальные в году уровни
        {
          foreach(HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelYearMax))
              Output.Add(HDSer.Year, HDSer.LevelYearMax);
        }
        else if (DataType == 33) // Минимальные в году уровни
        {
          foreach(HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.LevelYearMin))
              Output.Add(HDSer.Year, HDSer.LevelYearMin);
        }
        else if (DataType == 9) //Наименьший 30-суточный расход за летнюю межень
        {
          // Codes 8 to 10 select the 30-day minimum flows for the year, summer and winter.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.Q30DaysSummerMin))
              Output.Add(HDSer.Year, HDSer.Q30DaysSummerMin);
        }
        else if (DataType == 10) //Наименьший 30-суточный расход за зимнюю межень
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.Q30DaysWinterMin))
              Output.Add(HDSer.Year, HDSer.Q30DaysWinterMin);
        }
        else if (DataType == 8) //Наименьший 30-суточный расход за год
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.Q30DaysYearMin))
              Output.Add(HDSer.Year, HDSer.Q30DaysYearMin);
        }
        else if (DataType == 3) //Наименьший срочный расход за летнюю межень
        {
          // Codes 1 to 4 select the instantaneous flows: the annual maximum, then the annual,
          // summer and winter minima.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMomentSummerMin))
              Output.Add(HDSer.Year, HDSer.QMomentSummerMin);
        }
        else if (DataType == 4) //Наименьший срочный расход за зимнюю межень
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMomentWinterMin))
              Output.Add(HDSer.Year, HDSer.QMomentWinterMin);
        }
        else if (DataType == 1) //Максимальные срочные расходы воды
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMomentYearMax))
              Output.Add(HDSer.Year, HDSer.QMomentYearMax);
        }
        else if (DataType == 2) //Наименьший срочный расход воды за год
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMomentYearMin))
              Output.Add(HDSer.Year, HDSer.QMomentYearMin);
        }
        else if (DataType == 6) //Наименьший среднемесячный расход за летнюю межень
        {
          // Codes 5 to 7 select the smallest monthly mean flows for the year, summer and winter.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonthSummerMinAverage))
              Output.Add(HDSer.Year, HDSer.QMonthSummerMinAverage);
        }
        else if (DataType == 7) //Наименьший среднемесячный расход за зимнюю межень
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonthWinterMinAverage))
              Output.Add(HDSer.Year, HDSer.QMonthWinterMinAverage);
        }
        else if (DataType == 5) //Наименьший в году среднемесячный расход
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonthYearMinAverage))
              Output.Add(HDSer.Year, HDSer.QMonthYearMinAverage);
        }
        else if (DataType == 11) //Среднемесячные расходы воды за январь
        {
          // Monthly means follow the rule code = 10 + month number. So 11 selects QMonth_01, and
          // 22 selects QMonth_12.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_01))
              Output.Add(HDSer.Year, HDSer.QMonth_01);
        }
        else if (DataType == 12) //Среднемесячные расходы воды за февраль
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_02))
              Output.Add(HDSer.Year, HDSer.QMonth_02);
        }
        else if (DataType == 13) //Среднемесячные расходы воды за март
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_03))
              Output.Add(HDSer.Year, HDSer.QMonth_03);
        }
        else if (DataType == 14) //Среднемесячные расходы воды за апрель
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_04))
              Output.Add(HDSer.Year, HDSer.QMonth_04);
        }
        else if (DataType == 15) //Среднемесячные расходы воды за май
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_05))
              Output.Add(HDSer.Year, HDSer.QMonth_05);
        }
        else if (DataType == 16) //Среднемесячные расходы воды за июнь
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_06))
              Output.Add(HDSer.Year, HDSer.QMonth_06);
        }
        else if (DataType == 17) //Среднемесячные расходы воды за июль
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_07))
              Output.Add(HDSer.Year, HDSer.QMonth_07);
        }
        else if (DataType == 18) //Среднемесячные расходы воды за август
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_08))
              Output.Add(HDSer.Year, HDSer.QMonth_08);
        }
        else if (DataType == 19) //Среднемесячные расходы воды за сентябрь
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_09))
              Output.Add(HDSer.Year, HDSer.QMonth_09);
        }
        else if (DataType == 20) //Среднемесячные расходы воды за октябрь
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_10))
              Output.Add(HDSer.Year, HDSer.QMonth_10);
        }
        else if (DataType == 21) //Среднемесячные расходы воды за ноябрь
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_11))
              Output.Add(HDSer.Year, HDSer.QMonth_11);
        }
        else if (DataType == 22) //Среднемесячные расходы воды за декабрь
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QMonth_12))
              Output.Add(HDSer.Year, HDSer.QMonth_12);
        }
        else if (DataType == 25) //Предпаводковый расход воды
        {
          // Codes 23 to 25 appear out of numeric order. Because every code is tested for equality,
          // the order of the branches does not change the result.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QRainFlood_Before))
              Output.Add(HDSer.Year, HDSer.QRainFlood_Before);
        }
        else if (DataType == 24) //Максимальные расходы дождевых паводков среднесуточные
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QRainFloodMaxAveragePerDay))
              Output.Add(HDSer.Year, HDSer.QRainFloodMaxAveragePerDay);
        }
        else if (DataType == 23) //Максимальные срочные расходы воды дождевых паводков
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QRainFloodMomentMax))
              Output.Add(HDSer.Year, HDSer.QRainFloodMomentMax);
        }
        else if (DataType == 29) //Максимальные среднесуточные расходы весеннего половодья
        {
          // Codes 28 and 29 select the spring flood maximum flows, instantaneous and daily mean.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QSpringFloodMaxAveragePerDay))
              Output.Add(HDSer.Year, HDSer.QSpringFloodMaxAveragePerDay);
        }
        else if (DataType == 28) //Максимальные срочные расходы воды весеннего половодья
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QSpringFloodMomentMax))
              Output.Add(HDSer.Year, HDSer.QSpringFloodMomentMax);
        }
        else if (DataType == 0) //Среднегодовые расходы воды
        {
          // Code 0, the annual mean flow, is tested late in the chain but behaves like every other
          // branch.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.QYearAverage))
              Output.Add(HDSer.Year, HDSer.QYearAverage);
        }
        else if (DataType == 26) //Слой стока за дождевой паводок
        {
          // Codes 26, 27 and 30 select the runoff depths.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.RainFloodRunoffDepth))
              Output.Add(HDSer.Year, HDSer.RainFloodRunoffDepth);
        }
        else if (DataType == 27) //Слой стока до пика паводка
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.RainFloodRunoffDepth_Before))
              Output.Add(HDSer.Year, HDSer.RainFloodRunoffDepth_Before);
        }
        else if (DataType == 30) //Слой стока за весеннее половодье
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.SpringFloodRunoffDepth))
              Output.Add(HDSer.Year, HDSer.SpringFloodRunoffDepth);
        }
        else if (DataType == 45) //Пользовательское значение 1
        {
          // Codes 45 to 49 map to UserValue1 through UserValue5.
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.UserValue1))
              Output.Add(HDSer.Year, HDSer.UserValue1);
        }
        else if (DataType == 46) //Пользовательское значение 2
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.UserValue2))
              Output.Add(HDSer.Year, HDSer.UserValue2);
        }
        else if (DataType == 47) //Пользовательское значение 3
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.UserValue3))
              Output.Add(HDSer.Year, HDSer.UserValue3);
        }
        else if (DataType == 48) //Пользовательское значение 4
        {
          foreach (HydroDataSerie HDSer in ObservedData)
            if (!double.IsNaN(HDSer.UserValue4))
              Output.Add(HDSer.Year, HDSer.UserValue4);
        }
        else if (DataType == 49) //Пользовательское значение 5
        {
         foreach (HydroDataSerie HDSer in ObservedData)
          if (!double.IsNaN(HDSer.UserValue5))
            Output.Add(HDSer.Year, HDSer.UserValue5);
        }
        // Returned empty if ObservedData is null, if the code is not in 0 to 49, or if every year
        // holds NaN for the chosen field.
        return Output;
    }

    /// <summary>
    ///   Возвращает год начала наблюдений для excel-отчета
    /// </summary>
    public int GetStartObservationYear
    {
      // Returns the smallest Year in ObservedData, or 3000 when the list is empty. For example,
      // series for 1975, 1962 and 1980 give 1962.
      get
      {
        int Value = 3000;
        // Starting at int.MaxValue means the first series always lowers the minimum.
        int MinimumYear = int.MaxValue;
        foreach (HydroDataSerie HDSer in ObservedData)
          if (HDSer.Year < MinimumYear) MinimumYear = HDSer.Year;
        // The minimum is still int.MaxValue only when no series was seen (or one really has that
        // year). In that case the 3000 fallback is kept.
        if (MinimumYear < int.MaxValue) Value = MinimumYear;
        return Value;
      }
    }

    /// <summary>
    ///   Возвращает год конца наблюдений для excel-отчета
    /// </summary>
    public int GetEndObservationYear
    {
      // Returns the largest Year in ObservedData. It falls back to the same 3000 as the start-year
      // getter, so an empty post reports 3000 for both start and end.
      get
      {
        int Value = 3000;
        // Starting at int.MinValue means the first series always raises the maximum.
        int MaximumYear = int.MinValue;
        foreach (HydroDataSerie HDSer in ObservedData)
          if (HDSer.Year > MaximumYear) MaximumYear = HDSer.Year;
        // Keeps 3000 unless at least one series raised the maximum above int.MinValue.
        if (MaximumYear > int.MinValue) Value = MaximumYear;
        return Value;
      }
    }
    /// <summary>
    ///   Внутрення очистка атрибутов
    /// </summary>
    private void Clear()
    {
      //Очистка полей класса
      IsValid = false;
      // Resets every attribute to the same markers the field initializers use, and sets IsValid
      // and Selected to false. The constructors call it, and the row constructor also calls it to
      // reject a row. It does not touch _id, which is readonly.
      Code = string.Empty;
      PostName = string.Empty;
      OwnerCode = string.Empty;
      MouthDistance = double.NaN;
      SourceDistance = double.NaN;
      UnknownCode = -1;
      Latitude = double.NaN;
      Longitude = double.NaN;
      TerritoryCode = string.Empty;
      LandscapeZoneCode = string.Empty;
      DrainageArea = double.NaN;
      NullHeight = double.NaN;
      HeightSystemCode = -1;
      OpenDate = DateManipulator.FakeDate;
      CloseDate = DateManipulator.FakeDate;
      ReopeningDate = DateManipulator.FakeDate;
      AdmCode = -1;
      UGMSCode = -1;
      CategoryCode = string.Empty;
      TypeCode = string.Empty;
      DepartmentCode = string.Empty;
      DepartmentName = string.Empty;
      AverageWatershedHeight = double.NaN;
      AverageWatershedSlope = double.NaN;
      RiverBedNetworkDensity = double.NaN;
      LakeDensity = double.NaN;
      WetlandDensity = double.NaN;
      ForestDensity = double.NaN;
      ArableDensity = double.NaN;
      GlaciationDensity = double.NaN;
      DrainLandArea = double.NaN;
      DrainForestArea = double.NaN;
      TundraDensity = double.NaN;
      ArableDetectYear = -1;
      AverageRiverSlope = double.NaN;
      WeightedRiverSlope = double.NaN;
      UnknownData1 = double.NaN;
      UnknownData2 = double.NaN;
      // Deselects the post as part of the reset, so a rejected row never leaves the post selected.
      Selected = false;
      // Both lists are replaced rather than emptied. Code that still holds a reference to an old
      // list keeps its contents, and the post stops seeing them.
      ObservedData = new List<HydroDataSerie>();
      ProlongedData = new List<HydroDataSerieProlonged>();
    }
    /// <summary>
    ///   Внутренний метод для формирования строки из свойст HCD Record1101
    /// </summary>
    internal string HCDRecord1101
    {
      // Builds the post record as 39 fields in the same order the row constructor reads Data[0] to
      // Data[38]. Every field, including the last flag, is followed by the delimiter, so the text
      // ends in ';'. Splitting it on ';' gives the 39 fields plus a trailing empty piece.
      get
      {
        // The same separator is used between every column.
        const string Delimiter = ";";
        // This starting value is overwritten by the concatenation below before it is used.
        string Value = string.Empty;

        //Код поста и постоянные атрибуты
        Value = Code + Delimiter + PostName + Delimiter +
                OwnerCode + Delimiter +
                Strings.GetStringFromDouble(MouthDistance) + Delimiter + //Расстояния от промежуточного пункта до устья
                Strings.GetStringFromDouble(SourceDistance) + Delimiter + //Расстояния от промежуточного пункта до истока
                Strings.GetStringFromInteger(UnknownCode, true) + Delimiter + //Неизвестного назначения
                Strings.GetStringFromDouble(Latitude) + Delimiter + //Широта в дробных градусах
                Strings.GetStringFromDouble(Longitude) + Delimiter + //Долгота в дробных градусах
                TerritoryCode + Delimiter + //Код территории
                LandscapeZoneCode + Delimiter + //Код ландшафтной зоны
                Strings.GetStringFromDouble(DrainageArea) + Delimiter + //Площадь водосбора, км^2
                Strings.GetStringFromDouble(NullHeight) + Delimiter + //Отметка нуля поста
                Strings.GetStringFromInteger(HeightSystemCode, true) + Delimiter + //Система высот
                DateManipulator.GetDayAndMonthAndYearFromDate(OpenDate) + Delimiter + //Дата открытия поста, ДД.ММ.ГГГГ
                DateManipulator.GetDayAndMonthAndYearFromDate(CloseDate) + Delimiter + //Дата закрытия поста, ДД.ММ.ГГГГ
                DateManipulator.GetDayAndMonthAndYearFromDate(ReopeningDate) + Delimiter + //Дата переоткрытия поста, ДД.ММ.ГГГГ
                Strings.GetStringFromInteger(AdmCode, true) + Delimiter + //Регистрационный номер (ОСЛ, #?)
                Strings.GetStringFromInteger(UGMSCode, true) + Delimiter + //Идентификатор объекта (ОСЛ)
                CategoryCode + Delimiter + //Категория УГМС
                TypeCode + Delimiter + //Тип водного объекта
                DepartmentCode + Delimiter + //Код организации, владеющей постом
                DepartmentName + Delimiter + //Название организации, владеющей постом
                Strings.GetStringFromDouble(AverageWatershedHeight) + Delimiter + //Средняя высота водосбора
                Strings.GetStringFromDouble(AverageWatershedSlope) + Delimiter + //Средние уклоны водосбора
                Strings.GetStringFromDouble(RiverBedNetworkDensity) + Delimiter + //Густота речной сети
                Strings.GetStringFromDouble(LakeDensity) + Delimiter + //Густота озер
                Strings.GetStringFromDouble(WetlandDensity) + Delimiter + //Заболоченности
                Strings.GetStringFromDouble(ForestDensity) + Delimiter + //Залесенности
                Strings.GetStringFromDouble(ArableDensity) + Delimiter + //Распаханности
                Strings.GetStringFromDouble(GlaciationDensity) + Delimiter + //Заледенелости
                Strings.GetStringFromDouble(DrainLandArea) + Delimiter + //Площади земель
                Strings.GetStringFromDouble(DrainForestArea) + Delimiter + //Площади леса
                Strings.GetStringFromDouble(TundraDensity) + Delimiter + //Плотности тундры
                Strings.GetStringFromInteger(ArableDetectYear, true) + Delimiter + //Год определения распаханности
                Strings.GetStringFromDouble(AverageRiverSlope) + Delimiter + //Средние уклоны реки
                Strings.GetStringFromDouble(WeightedRiverSlope) + Delimiter + //Взвешенный уклон реки
                Strings.GetStringFromDouble(UnknownData1) + Delimiter + //Неопределенное значение
                Strings.GetStringFromDouble(UnknownData2) + Delimiter; //Неопределенное значение

        //Конечный флаг фактора
        string DBFlag = "0";
        // The record's last column is "1" for a selected post and "0" otherwise. This mirrors the
        // row constructor, which selects the post only on an exact 1.
        if (Selected == true) DBFlag = "1";
        // The flag also gets a trailing delimiter, like every other column.
        Value += DBFlag + Delimiter;
        return Value;
      }
    }

    /// <summary>
    ///   Внутрення реализация обязательного метода IComparable
    /// </summary>
    public int CompareTo(HydroPost other)
    {
      // A null argument sorts before this post (result 1). Otherwise only Code is compared, with
      // culture-sensitive string.Compare. Two posts with equal codes compare as 0 regardless of
      // their ids or data.
      return other == null ? 1 : string.Compare(Code, other.Code);
    }
    /// <summary>
    ///   Метод для создания однотипных ссылок на один пост при обработке HCD файлов
    /// </summary>
    public void RewriteProperties(HydroPost GivenPost)
    {
      //Перезапись полей класса
      IsValid = GivenPost.IsValid;
      // Copies every scalar attribute, including IsValid and Selected, from GivenPost. It does not
      // copy _id, ObservedData or ProlongedData, so this post keeps its own id and series. A null
      // GivenPost throws a NullReferenceException on the first field access.
      Code = GivenPost.Code;
      PostName = GivenPost.PostName;
      OwnerCode = GivenPost.OwnerCode;
      MouthDistance = GivenPost.MouthDistance;
      SourceDistance = GivenPost.SourceDistance;
      UnknownCode = GivenPost.UnknownCode;
      Latitude = GivenPost.Latitude;
      Longitude = GivenPost.Longitude;
      TerritoryCode = GivenPost.TerritoryCode;
      LandscapeZoneCode = GivenPost.LandscapeZoneCode;
      DrainageArea = GivenPost.DrainageArea;
      NullHeight = GivenPost.NullHeight;
      HeightSystemCode = GivenPost.HeightSystemCode;
      OpenDate = GivenPost.OpenDate;
      CloseDate = GivenPost.CloseDate;
      ReopeningDate = GivenPost.ReopeningDate;
      AdmCode = GivenPost.AdmCode;
      UGMSCode = GivenPost.UGMSCode;
      CategoryCode = GivenPost.CategoryCode;
      TypeCode = GivenPost.TypeCode;
      DepartmentCode = GivenPost.DepartmentCode;
      DepartmentName = GivenPost.DepartmentName;
      AverageWatershedHeight = GivenPost.AverageWatershedHeight;
      AverageWatershedSlope = GivenPost.AverageWatershedSlope;
      RiverBedNetworkDensity = GivenPost.RiverBedNetworkDensity;
      LakeDensity = GivenPost.LakeDensity;
      WetlandDensity = GivenPost.WetlandDensity;
      ForestDensity = GivenPost.ForestDensity;
      ArableDensity = GivenPost.ArableDensity;
      GlaciationDensity = GivenPost.GlaciationDensity;
      DrainLandArea = GivenPost.DrainLandArea;
      DrainForestArea = GivenPost.DrainForestArea;
      TundraDensity = GivenPost.TundraDensity;
      ArableDetectYear = GivenPost.ArableDetectYear;
      AverageRiverSlope = GivenPost.AverageRiverSlope;
      WeightedRiverSlope = GivenPost.WeightedRiverSlope;
      UnknownData1 = GivenPost.UnknownData1;
      UnknownData2 = GivenPost.UnknownData2;
      // Selected is the last field copied. Nothing after it touches the series lists.
      Selected = GivenPost.Selected;
    }
    /// <summary>
    ///   Метод загружающий данные Таблицами
    /// </summary>
    public void AddDataSerie_QYear(string[] Data, bool OverwriteImportData)
    {
      // Data[0] is not read. The row's year is Data[1], and a row whose year does not parse is
      // ignored completely.
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        LogicDouble AverageYearRunoff = Evaluations.GetLogicDouble(Data[2]);
        // A row without a parsable annual mean is dropped. The QMonth import differs here: it
        // keeps such values as NaN.
        if (AverageYearRunoff.Flag)
        {
          LogicInteger QYearNote = Evaluations.GetLogicInteger(Data[3]);
          // An unparsable note is stored as -1.
          if (!QYearNote.Flag) QYearNote.Value = -1;
          int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
          // No series exists for this year yet, so a new one is appended. On this path only the
          // mean and its note are set.
          if (ExistingDataSerieIndex == -1)
          {
            HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
            NewEntry.QYearAverage = AverageYearRunoff.Value;
            NewEntry.QYearAverage_Note = QYearNote.Value;
            ObservedData.Add(NewEntry);
          }
          else
          {
            // The merge rule that most AddDataSerie_* methods share: skip a NaN incoming value,
            // and otherwise write it when overwriting is allowed or the stored value is NaN. For
            // example, stored 12.5 and incoming 13.0 stay 12.5 unless OverwriteImportData is true,
            // while a stored NaN always becomes 13.0.
            if (!double.IsNaN(AverageYearRunoff.Value))
              if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QYearAverage))
              {
                // The value and its note are replaced together, so a note never describes a value
                // that came from another row.
                ObservedData[ExistingDataSerieIndex].QYearAverage = AverageYearRunoff.Value;
                ObservedData[ExistingDataSerieIndex].QYearAverage_Note = QYearNote.Value;
              }
          }
        }
      }
    }
    /// <summary>
    /// Reads twelve monthly mean flows for one year from Data[2] to Data[13]. Unlike the
    /// single-value imports, a month that fails to parse does not reject the row; it becomes NaN. A
    /// new series receives all twelve months, NaN included, while an existing series merges each
    /// month independently.
    /// </summary>
    public void AddDataSerie_QMonth(string[] Data, bool OverwriteImportData)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      // Only the year is required. A row with no parsable month still creates an all-NaN series
      // for that year when none exists.
      if (YearCode.Flag)
      {
        LogicDouble Jan = Evaluations.GetLogicDouble(Data[2]);
        // Forcing failed parses to NaN lets both paths below treat missing months the same way,
        // whatever Value the parser left.
        if (!Jan.Flag) Jan.Value = double.NaN;
        LogicDouble Feb = Evaluations.GetLogicDouble(Data[3]);
        if (!Feb.Flag) Feb.Value = double.NaN;
        LogicDouble Mar = Evaluations.GetLogicDouble(Data[4]);
        if (!Mar.Flag) Mar.Value = double.NaN;
        LogicDouble Apr = Evaluations.GetLogicDouble(Data[5]);
        if (!Apr.Flag) Apr.Value = double.NaN;
        LogicDouble May = Evaluations.GetLogicDouble(Data[6]);
        if (!May.Flag) May.Value = double.NaN;
        LogicDouble Jun = Evaluations.GetLogicDouble(Data[7]);
        if (!Jun.Flag) Jun.Value = double.NaN;
        LogicDouble Jul = Evaluations.GetLogicDouble(Data[8]);
        if (!Jul.Flag) Jul.Value = double.NaN;
        LogicDouble Aug = Evaluations.GetLogicDouble(Data[9]);
        if (!Aug.Flag) Aug.Value = double.NaN;
        LogicDouble Sep = Evaluations.GetLogicDouble(Data[10]);
        if (!Sep.Flag) Sep.Value = double.NaN;
        LogicDouble Oct = Evaluations.GetLogicDouble(Data[11]);
        if (!Oct.Flag) Oct.Value = double.NaN;
        LogicDouble Nov = Evaluations.GetLogicDouble(Data[12]);
        if (!Nov.Flag) Nov.Value = double.NaN;
        LogicDouble Dec = Evaluations.GetLogicDouble(Data[13]);
        if (!Dec.Flag) Dec.Value = double.NaN;
        // The lookup runs once, after all twelve months have been parsed.
        int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
        if (ExistingDataSerieIndex == -1)
        {
          HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
          NewEntry.QMonth_01 = Jan.Value;
          NewEntry.QMonth_02 = Feb.Value;
          NewEntry.QMonth_03 = Mar.Value;
          NewEntry.QMonth_04 = Apr.Value;
          NewEntry.QMonth_05 = May.Value;
          NewEntry.QMonth_06 = Jun.Value;
          NewEntry.QMonth_07 = Jul.Value;
          NewEntry.QMonth_08 = Aug.Value;
          NewEntry.QMonth_09 = Sep.Value;
          NewEntry.QMonth_10 = Oct.Value;
          NewEntry.QMonth_11 = Nov.Value;
          NewEntry.QMonth_12 = Dec.Value;
          // The new series is added only after all twelve months are set.
          ObservedData.Add(NewEntry);
        }
        else
        {
          // Each month is merged on its own. For example, stored Jan 5.0 with incoming NaN keeps
          // 5.0, and stored Feb NaN with incoming 3.2 becomes 3.2, even when OverwriteImportData
          // is false.
          if (!double.IsNaN(Jan.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_01))
              ObservedData[ExistingDataSerieIndex].QMonth_01 = Jan.Value;
          if (!double.IsNaN(Feb.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_02))
              ObservedData[ExistingDataSerieIndex].QMonth_02 = Feb.Value;
          if (!double.IsNaN(Mar.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_03))
              ObservedData[ExistingDataSerieIndex].QMonth_03 = Mar.Value;
          if (!double.IsNaN(Apr.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_04))
              ObservedData[ExistingDataSerieIndex].QMonth_04 = Apr.Value;
          if (!double.IsNaN(May.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_05))
              ObservedData[ExistingDataSerieIndex].QMonth_05 = May.Value;
          if (!double.IsNaN(Jun.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_06))
              ObservedData[ExistingDataSerieIndex].QMonth_06 = Jun.Value;
          if (!double.IsNaN(Jul.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_07))
              ObservedData[ExistingDataSerieIndex].QMonth_07 = Jul.Value;
          if (!double.IsNaN(Aug.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_08))
              ObservedData[ExistingDataSerieIndex].QMonth_08 = Aug.Value;
          if (!double.IsNaN(Sep.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_09))
              ObservedData[ExistingDataSerieIndex].QMonth_09 = Sep.Value;
          if (!double.IsNaN(Oct.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_10))
              ObservedData[ExistingDataSerieIndex].QMonth_10 = Oct.Value;
          if (!double.IsNaN(Nov.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_11))
              ObservedData[ExistingDataSerieIndex].QMonth_11 = Nov.Value;
          if (!double.IsNaN(Dec.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonth_12))
              ObservedData[ExistingDataSerieIndex].QMonth_12 = Dec.Value;
        }
      }
    }
    /// <summary>
    /// Imports the annual maximum instantaneous flow and its note from Data[2] and Data[3], using
    /// the same rules as the annual mean import.
    /// </summary>
    public void AddDataSerie_QMomentYearMax(string[] Data, bool OverwriteImportData)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        LogicDouble MaximumQ = Evaluations.GetLogicDouble(Data[2]);
        // A row is ignored unless both its year and its maximum parse.
        if (MaximumQ.Flag)
        {
          LogicInteger MaximumQNote = Evaluations.GetLogicInteger(Data[3]);
          // As with the other notes, -1 marks an absent note.
          if (!MaximumQNote.Flag) MaximumQNote.Value = -1;
          int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
          if (ExistingDataSerieIndex == -1)
          {
            HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
            NewEntry.QMomentYearMax = MaximumQ.Value;
            NewEntry.QMomentYearMax_Note = MaximumQNote.Value;
            ObservedData.Add(NewEntry);
          }
          else
          {
            // The note travels with its value and is overwritten only when the value is.
            if (!double.IsNaN(MaximumQ.Value))
              if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMomentYearMax))
              {
                ObservedData[ExistingDataSerieIndex].QMomentYearMax = MaximumQ.Value;
                ObservedData[ExistingDataSerieIndex].QMomentYearMax_Note = MaximumQNote.Value;
              }
          }
        }
      }
    }
    /// <summary>
    /// Imports the spring flood figures from Data[2] to Data[9]: two maximum flows with their
    /// dates, runoff depth, duration, and start and end dates. Fields that fail to parse become
    /// NaN, -1 or the marker date, and the row is still used.
    /// </summary>
    public void AddDataSerie_QSpringFloodMax(string[] Data, bool OverwriteImportData)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        LogicDouble QSpringFloodMomentMax = Evaluations.GetLogicDouble(Data[2]);
        if (!QSpringFloodMomentMax.Flag) QSpringFloodMomentMax.Value = double.NaN;
        // A parsed date is moved into the row's year, keeping its month and day, if its year
        // differs. For example, 15.04.1999 in a row for 2001 becomes 15.04.2001. A 29 February
        // moved into a non-leap year makes the DateTime constructor throw
        // ArgumentOutOfRangeException.
        DateTime QSpringFloodMomentMax_Date = HydroDictionaries.GetHCDDateTime(Data[3]);
        // Dates whose year equals DateManipulator.FakeYear are treated as absent and are left as
        // they are.
        if (QSpringFloodMomentMax_Date.Year != DateManipulator.FakeYear && QSpringFloodMomentMax_Date.Year != YearCode.Value)
          QSpringFloodMomentMax_Date = new DateTime(YearCode.Value, QSpringFloodMomentMax_Date.Month, QSpringFloodMomentMax_Date.Day);
        LogicDouble QSpringFloodMaxAveragePerDay = Evaluations.GetLogicDouble(Data[4]);
        if (!QSpringFloodMaxAveragePerDay.Flag) QSpringFloodMaxAveragePerDay.Value = double.NaN;
        DateTime QSpringFloodMaxAveragePerDay_Date = HydroDictionaries.GetHCDDateTime(Data[5]);
        if (QSpringFloodMaxAveragePerDay_Date.Year != DateManipulator.FakeYear && QSpringFloodMaxAveragePerDay_Date.Year != YearCode.Value)
          QSpringFloodMaxAveragePerDay_Date = new DateTime(YearCode.Value, QSpringFloodMaxAveragePerDay_Date.Month, QSpringFloodMaxAveragePerDay_Date.Day);
        LogicDouble SpringFloodRunoffDepth = Evaluations.GetLogicDouble(Data[6]);
        if (!SpringFloodRunoffDepth.Flag) SpringFloodRunoffDepth.Value = double.NaN;
        // An unparsable duration is stored as -1.
        LogicInteger SpringFloodDuration = Evaluations.GetLogicInteger(Data[7]);
        if (!SpringFloodDuration.Flag) SpringFloodDuration.Value = -1;
        DateTime SpringFloodStart_Date = HydroDictionaries.GetHCDDateTime(Data[8]);
        if (SpringFloodStart_Date.Year != DateManipulator.FakeYear && SpringFloodStart_Date.Year != YearCode.Value)
          SpringFloodStart_Date = new DateTime(YearCode.Value, SpringFloodStart_Date.Month, SpringFloodStart_Date.Day);
        DateTime SpringFloodEnd_Date = HydroDictionaries.GetHCDDateTime(Data[9]);
        if (SpringFloodEnd_Date.Year != DateManipulator.FakeYear && SpringFloodEnd_Date.Year != YearCode.Value)
          SpringFloodEnd_Date = new DateTime(YearCode.Value, SpringFloodEnd_Date.Month, SpringFloodEnd_Date.Day);

        // The lookup happens after all eight fields have been normalized.
        int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
        if (ExistingDataSerieIndex == -1)
        {
          // A new series gets all eight fields, including missing markers.
          HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
          NewEntry.QSpringFloodMomentMax = QSpringFloodMomentMax.Value;
          NewEntry.QSpringFloodMomentMax_Date = QSpringFloodMomentMax_Date;
          NewEntry.QSpringFloodMaxAveragePerDay = QSpringFloodMaxAveragePerDay.Value;
          NewEntry.QSpringFloodMaxAveragePerDay_Date = QSpringFloodMaxAveragePerDay_Date;
          NewEntry.SpringFloodRunoffDepth = SpringFloodRunoffDepth.Value;
          NewEntry.SpringFloodDuration = SpringFloodDuration.Value;
          NewEntry.SpringFloodStart_Date = SpringFloodStart_Date;
          NewEntry.SpringFloodEnd_Date = SpringFloodEnd_Date;
          ObservedData.Add(NewEntry);
        }
        else
        {
          // Each maximum flow is merged together with its date. The date is copied even if it is
          // the marker date.
          if (!double.IsNaN(QSpringFloodMomentMax.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QSpringFloodMomentMax))
            {
              ObservedData[ExistingDataSerieIndex].QSpringFloodMomentMax = QSpringFloodMomentMax.Value;
              ObservedData[ExistingDataSerieIndex].QSpringFloodMomentMax_Date = QSpringFloodMomentMax_Date;
            }
          if (!double.IsNaN(QSpringFloodMaxAveragePerDay.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QSpringFloodMaxAveragePerDay))
            {
              ObservedData[ExistingDataSerieIndex].QSpringFloodMaxAveragePerDay = QSpringFloodMaxAveragePerDay.Value;
              ObservedData[ExistingDataSerieIndex].QSpringFloodMaxAveragePerDay_Date = QSpringFloodMaxAveragePerDay_Date;
            }
          if (!double.IsNaN(SpringFloodRunoffDepth.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].SpringFloodRunoffDepth))
              ObservedData[ExistingDataSerieIndex].SpringFloodRunoffDepth = SpringFloodRunoffDepth.Value;
          // Durations use -1 as missing, so a value of 0 or more replaces a stored negative value,
          // or any value when overwriting.
          if (SpringFloodDuration.Value >= 0)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].SpringFloodDuration < 0)
              ObservedData[ExistingDataSerieIndex].SpringFloodDuration = SpringFloodDuration.Value;
          // Start and end dates merge on their own, tested against FakeDate.Year rather than
          // FakeYear.
          if (SpringFloodStart_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].SpringFloodStart_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].SpringFloodStart_Date = SpringFloodStart_Date;
          if (SpringFloodEnd_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].SpringFloodEnd_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].SpringFloodEnd_Date = SpringFloodEnd_Date;
        }
      }
    }
    /// <summary>
    /// Imports rain flood figures from Data[2] to Data[11]: the instantaneous maximum and its date,
    /// the daily mean maximum, two runoff depths, the pre-flood flow, the pre-flood and end dates,
    /// and the rise and fading durations. Missing fields take their markers, and dates are moved
    /// into the row's year as in the spring flood import.
    /// </summary>
    public void AddDataSerie_QRainFloodMax(string[] Data, bool OverwriteImportData)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        LogicDouble QRainFloodMomentMax = Evaluations.GetLogicDouble(Data[2]);
        if (!QRainFloodMomentMax.Flag) QRainFloodMomentMax.Value = double.NaN;
        // The same year normalization as in the spring flood import, with the same 29 February
        // exception risk.
        DateTime QRainFloodMomentMax_Date = HydroDictionaries.GetHCDDateTime(Data[3]);
        if (QRainFloodMomentMax_Date.Year != DateManipulator.FakeYear && QRainFloodMomentMax_Date.Year != YearCode.Value)
          QRainFloodMomentMax_Date = new DateTime(YearCode.Value, QRainFloodMomentMax_Date.Month, QRainFloodMomentMax_Date.Day);
        LogicDouble QRainFloodMaxAveragePerDay = Evaluations.GetLogicDouble(Data[4]);
        if (!QRainFloodMaxAveragePerDay.Flag) QRainFloodMaxAveragePerDay.Value = double.NaN;
        LogicDouble RainFloodRunoffDepth = Evaluations.GetLogicDouble(Data[5]);
        if (!RainFloodRunoffDepth.Flag) RainFloodRunoffDepth.Value = double.NaN;
        LogicDouble RainFloodRunoffDepth_Before = Evaluations.GetLogicDouble(Data[6]);
        if (!RainFloodRunoffDepth_Before.Flag) RainFloodRunoffDepth_Before.Value = double.NaN;
        LogicDouble QRainFlood_Before = Evaluations.GetLogicDouble(Data[7]);
        if (!QRainFlood_Before.Flag) QRainFlood_Before.Value = double.NaN;
        // The pre-flood date is stored on its own field and is not tied to QRainFlood_Before
        // during the merge.
        DateTime QRainFlood_Before_Date = HydroDictionaries.GetHCDDateTime(Data[8]);
        if (QRainFlood_Before_Date.Year != DateManipulator.FakeYear && QRainFlood_Before_Date.Year != YearCode.Value)
          QRainFlood_Before_Date = new DateTime(YearCode.Value, QRainFlood_Before_Date.Month, QRainFlood_Before_Date.Day);
        DateTime QRainFlood_End_Date = HydroDictionaries.GetHCDDateTime(Data[9]);
        if (QRainFlood_End_Date.Year != DateManipulator.FakeYear && QRainFlood_End_Date.Year != YearCode.Value)
          QRainFlood_End_Date = new DateTime(YearCode.Value, QRainFlood_End_Date.Month, QRainFlood_End_Date.Day);
        // Both durations use -1 for missing.
        LogicInteger RainFloodRaiseDuration = Evaluations.GetLogicInteger(Data[10]);
        if (!RainFloodRaiseDuration.Flag) RainFloodRaiseDuration.Value = -1;
        LogicInteger RainFloodFadingDuration = Evaluations.GetLogicInteger(Data[11]);
        if (!RainFloodFadingDuration.Flag) RainFloodFadingDuration.Value = -1;

        // The series lookup comes after all ten fields have been read.
        int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
        if (ExistingDataSerieIndex == -1)
        {
          HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
          NewEntry.QRainFloodMomentMax = QRainFloodMomentMax.Value;
          NewEntry.QRainFloodMomentMax_Date = QRainFloodMomentMax_Date;
          NewEntry.QRainFloodMaxAveragePerDay = QRainFloodMaxAveragePerDay.Value;
          NewEntry.RainFloodRunoffDepth = RainFloodRunoffDepth.Value;
          NewEntry.RainFloodRunoffDepth_Before = RainFloodRunoffDepth_Before.Value;
          NewEntry.QRainFlood_Before = QRainFlood_Before.Value;
          NewEntry.QRainFlood_Before_Date = QRainFlood_Before_Date;
          NewEntry.QRainFlood_End_Date = QRainFlood_End_Date;
          NewEntry.RainFloodRaiseDuration = RainFloodRaiseDuration.Value;
          NewEntry.RainFloodFadingDuration = RainFloodFadingDuration.Value;
          ObservedData.Add(NewEntry);
        }
        else
        {
          // Only the instantaneous maximum carries its date with it. The other values below merge
          // one by one.
          if (!double.IsNaN(QRainFloodMomentMax.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QRainFloodMomentMax))
            {
              ObservedData[ExistingDataSerieIndex].QRainFloodMomentMax = QRainFloodMomentMax.Value;
              ObservedData[ExistingDataSerieIndex].QRainFloodMomentMax_Date = QRainFloodMomentMax_Date;
            }
          // The daily mean maximum has no date in this table.
          if (!double.IsNaN(QRainFloodMaxAveragePerDay.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QRainFloodMaxAveragePerDay))
              ObservedData[ExistingDataSerieIndex].QRainFloodMaxAveragePerDay = QRainFloodMaxAveragePerDay.Value;
          if (!double.IsNaN(RainFloodRunoffDepth.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].RainFloodRunoffDepth))
              ObservedData[ExistingDataSerieIndex].RainFloodRunoffDepth = RainFloodRunoffDepth.Value;
          if (!double.IsNaN(RainFloodRunoffDepth_Before.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].RainFloodRunoffDepth_Before))
              ObservedData[ExistingDataSerieIndex].RainFloodRunoffDepth_Before = RainFloodRunoffDepth_Before.Value;
          if (!double.IsNaN(QRainFlood_Before.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QRainFlood_Before))
              ObservedData[ExistingDataSerieIndex].QRainFlood_Before = QRainFlood_Before.Value;
          // The two dates merge independently of the flows, using the FakeDate.Year test.
          if (QRainFlood_Before_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].QRainFlood_Before_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].QRainFlood_Before_Date = QRainFlood_Before_Date;
          if (QRainFlood_End_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].QRainFlood_End_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].QRainFlood_End_Date = QRainFlood_End_Date;
          // A duration merges when it is 0 or more and the stored one is negative, or when
          // overwriting.
          if (RainFloodRaiseDuration.Value >= 0)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].RainFloodRaiseDuration < 0)
              ObservedData[ExistingDataSerieIndex].RainFloodRaiseDuration = RainFloodRaiseDuration.Value;
          if (RainFloodFadingDuration.Value >= 0)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].RainFloodFadingDuration < 0)
              ObservedData[ExistingDataSerieIndex].RainFloodFadingDuration = RainFloodFadingDuration.Value;
        }

      }
    }
    /// <summary>
    /// Imports the annual maximum level and its note from Data[2] and Data[3]. It is structured
    /// exactly like the annual mean flow import.
    /// </summary>
    public void AddDataSerie_LevelYearMax(string[] Data, bool OverwriteImportData)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        LogicDouble YearMaxHLevel = Evaluations.GetLogicDouble(Data[2]);
        // An unparsable level drops the whole row.
        if (YearMaxHLevel.Flag)
        {
          LogicInteger YearMaxHLevelIsTended = Evaluations.GetLogicInteger(Data[3]);
          // The note defaults to -1 when absent.
          if (!YearMaxHLevelIsTended.Flag) YearMaxHLevelIsTended.Value = -1;
          int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
          if (ExistingDataSerieIndex == -1)
          {
            HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
            NewEntry.LevelYearMax = YearMaxHLevel.Value;
            NewEntry.LevelYearMax_Note = YearMaxHLevelIsTended.Value;
            ObservedData.Add(NewEntry);
          }
          else
          {
            // The level and its note are replaced together under the usual merge rule.
            if (!double.IsNaN(YearMaxHLevel.Value))
              if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelYearMax))
              {
                ObservedData[ExistingDataSerieIndex].LevelYearMax = YearMaxHLevel.Value;
                ObservedData[ExistingDataSerieIndex].LevelYearMax_Note = YearMaxHLevelIsTended.Value;
              }
          }
        }
      }
    }
    /// <summary>
    /// Imports the full minimum-flow table, Data[2] to Data[19]. Its three groups are summer,
    /// winter and year. Each group has an instantaneous minimum with its date, a smallest monthly
    /// mean with its month, and a 30-day minimum; the year group also has notes. Missing fields
    /// become NaN, -1 or the marker date.
    /// </summary>
    public void AddDataSerie_MinimumFullForm(string[] Data, bool OverwriteImportData)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        LogicDouble MinimumQDate = Evaluations.GetLogicDouble(Data[2]);
        if (!MinimumQDate.Flag) MinimumQDate.Value = double.NaN;
        // Same year normalization as the flood imports.
        DateTime MinimumQDate_Date = HydroDictionaries.GetHCDDateTime(Data[3]);
        if (MinimumQDate_Date.Year != DateManipulator.FakeYear && MinimumQDate_Date.Year != YearCode.Value)
          MinimumQDate_Date = new DateTime(YearCode.Value, MinimumQDate_Date.Month, MinimumQDate_Date.Day);
        LogicDouble MinimumQSummerTended = Evaluations.GetLogicDouble(Data[4]);
        if (!MinimumQSummerTended.Flag) MinimumQSummerTended.Value = double.NaN;
        LogicInteger MinumumQSummerMonth = Evaluations.GetLogicInteger(Data[5]);
        DateTime MinumumQSummerMonth_Date = DateManipulator.FakeDate;
        // For example, year 1985 with month 8 gives 01.08.1985. A month outside 1 to 12 makes the
        // DateTime constructor throw, and an unparsable month leaves the marker date.
        if (MinumumQSummerMonth.Flag) MinumumQSummerMonth_Date = new DateTime(YearCode.Value, MinumumQSummerMonth.Value, 1); //таким образом узнаём, в какой месяц приходится минимум на лето (зима) или максимум (год)
        LogicDouble Min30DaysSummerTended = Evaluations.GetLogicDouble(Data[6]);
        if (!Min30DaysSummerTended.Flag) Min30DaysSummerTended.Value = double.NaN;
        LogicDouble MinimumQWinter = Evaluations.GetLogicDouble(Data[7]);
        if (!MinimumQWinter.Flag) MinimumQWinter.Value = double.NaN;
        DateTime MinimumQWinter_Date = HydroDictionaries.GetHCDDateTime(Data[8]);
        if (MinimumQWinter_Date.Year != DateManipulator.FakeYear && MinimumQWinter_Date.Year != YearCode.Value)
          MinimumQWinter_Date = new DateTime(YearCode.Value, MinimumQWinter_Date.Month, MinimumQWinter_Date.Day);
        LogicDouble MinimumQWinterMonthTended = Evaluations.GetLogicDouble(Data[9]);
        if (!MinimumQWinterMonthTended.Flag) MinimumQWinterMonthTended.Value = double.NaN;
        LogicInteger MinimumQWinterMonth = Evaluations.GetLogicInteger(Data[10]);
        DateTime MinimumQWinterMonth_Date = DateManipulator.FakeDate;
        // The winter month is turned into a first-of-month date the same way.
        if (MinimumQWinterMonth.Flag) MinimumQWinterMonth_Date = new DateTime(YearCode.Value, MinimumQWinterMonth.Value, 1); //таким образом узнаём, в какой месяц приходится минимум на лето (зима) или максимум (год)
        LogicDouble Min30DaysWinterTended = Evaluations.GetLogicDouble(Data[11]);
        if (!Min30DaysWinterTended.Flag) Min30DaysWinterTended.Value = double.NaN;
        LogicDouble MinimumQYear = Evaluations.GetLogicDouble(Data[12]);
        if (!MinimumQYear.Flag) MinimumQYear.Value = double.NaN;
        DateTime MinimumQYear_Date = HydroDictionaries.GetHCDDateTime(Data[13]);
        if (MinimumQYear_Date.Year != DateManipulator.FakeYear && MinimumQYear_Date.Year != YearCode.Value)
          MinimumQYear_Date = new DateTime(YearCode.Value, MinimumQYear_Date.Month, MinimumQYear_Date.Day);
        // This integer note pairs with the annual instantaneous minimum.
        LogicInteger MinimumQYearTended = Evaluations.GetLogicInteger(Data[14]);
        if (!MinimumQYearTended.Flag) MinimumQYearTended.Value = -1;
        LogicDouble MinimumQYearMonthTended = Evaluations.GetLogicDouble(Data[15]);
        if (!MinimumQYearMonthTended.Flag) MinimumQYearMonthTended.Value = double.NaN;
        LogicInteger MinimumQYearMonth = Evaluations.GetLogicInteger(Data[16]);
        DateTime MinimumQYearMonth_Date = DateManipulator.FakeDate;
        // The annual smallest monthly mean gets its month as a first-of-month date too.
        if (MinimumQYearMonth.Flag) MinimumQYearMonth_Date = new DateTime(YearCode.Value, MinimumQYearMonth.Value, 1);
        // This note pairs with the annual smallest monthly mean.
        LogicInteger MinimumQYearMonthTended_New = Evaluations.GetLogicInteger(Data[17]);
        if (!MinimumQYearMonthTended_New.Flag) MinimumQYearMonthTended_New.Value = -1;
        LogicDouble Min30DaysYearMonthTended = Evaluations.GetLogicDouble(Data[18]);
        if (!Min30DaysYearMonthTended.Flag) Min30DaysYearMonthTended.Value = double.NaN;
        // This note pairs with the annual 30-day minimum.
        LogicInteger Min30DaysYearTended = Evaluations.GetLogicInteger(Data[19]);
        if (!Min30DaysYearTended.Flag) Min30DaysYearTended.Value = -1;

        // One lookup serves all eighteen fields.
        int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
        if (ExistingDataSerieIndex == -1)
        {
          // A new series gets every field from the row, missing markers included.
          HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
          NewEntry.QMomentSummerMin = MinimumQDate.Value;
          NewEntry.QMomentSummerMin_Date = MinimumQDate_Date;
          NewEntry.QMonthSummerMinAverage = MinimumQSummerTended.Value;
          NewEntry.QMonthSummerMinAverage_Date = MinumumQSummerMonth_Date;
          NewEntry.Q30DaysSummerMin = Min30DaysSummerTended.Value;
          NewEntry.QMomentWinterMin = MinimumQWinter.Value;
          NewEntry.QMomentWinterMin_Date = MinimumQWinter_Date;
          NewEntry.QMonthWinterMinAverage = MinimumQWinterMonthTended.Value;
          NewEntry.QMonthWinterMinAverage_Date = MinimumQWinterMonth_Date;
          NewEntry.Q30DaysWinterMin = Min30DaysWinterTended.Value;
          NewEntry.QMomentYearMin = MinimumQYear.Value;
          NewEntry.QMomentYearMin_Date = MinimumQYear_Date;
          NewEntry.QMomentYearMin_Note = MinimumQYearTended.Value;
          NewEntry.QMonthYearMinAverage = MinimumQYearMonthTended.Value;
          NewEntry.QMonthYearMinAverage_Date = MinimumQYearMonth_Date;
          NewEntry.QMonthYearMinAverage_Note = MinimumQYearMonthTended_New.Value;
          NewEntry.Q30DaysYearMin = Min30DaysYearMonthTended.Value;
          NewEntry.Q30DaysYearMin_Note = Min30DaysYearTended.Value;
          ObservedData.Add(NewEntry);
        }
        else
        {
          // Values and their dates or notes merge as units. For example, an incoming summer
          // instantaneous minimum also replaces the stored date, even when the incoming date is
          // the marker.
          if (!double.IsNaN(MinimumQDate.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMomentSummerMin))
            {
              ObservedData[ExistingDataSerieIndex].QMomentSummerMin = MinimumQDate.Value;
              ObservedData[ExistingDataSerieIndex].QMomentSummerMin_Date = MinimumQDate_Date;
            }
          if (!double.IsNaN(MinimumQSummerTended.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonthSummerMinAverage))
            {
              ObservedData[ExistingDataSerieIndex].QMonthSummerMinAverage = MinimumQSummerTended.Value;
              ObservedData[ExistingDataSerieIndex].QMonthSummerMinAverage_Date = MinumumQSummerMonth_Date;
            }
          // The 30-day minima have no date of their own, so only the value is merged.
          if (!double.IsNaN(Min30DaysSummerTended.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].Q30DaysSummerMin))
              ObservedData[ExistingDataSerieIndex].Q30DaysSummerMin = Min30DaysSummerTended.Value;
          if (!double.IsNaN(MinimumQWinter.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMomentWinterMin))
            {
              ObservedData[ExistingDataSerieIndex].QMomentWinterMin = MinimumQWinter.Value;
              ObservedData[ExistingDataSerieIndex].QMomentWinterMin_Date = MinimumQWinter_Date;
            }
          if (!double.IsNaN(MinimumQWinterMonthTended.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonthWinterMinAverage))
            {
              ObservedData[ExistingDataSerieIndex].QMonthWinterMinAverage = MinimumQWinterMonthTended.Value;
              ObservedData[ExistingDataSerieIndex].QMonthWinterMinAverage_Date = MinimumQWinterMonth_Date;
            }
          if (!double.IsNaN(Min30DaysWinterTended.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].Q30DaysWinterMin))
              ObservedData[ExistingDataSerieIndex].Q30DaysWinterMin = Min30DaysWinterTended.Value;
          // The annual instantaneous minimum replaces its value, date and note together.
          if (!double.IsNaN(MinimumQYear.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMomentYearMin))
            {
              ObservedData[ExistingDataSerieIndex].QMomentYearMin = MinimumQYear.Value;
              ObservedData[ExistingDataSerieIndex].QMomentYearMin_Date = MinimumQYear_Date;
              ObservedData[ExistingDataSerieIndex].QMomentYearMin_Note = MinimumQYearTended.Value;
            }
          if (!double.IsNaN(MinimumQYearMonthTended.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMonthYearMinAverage))
            {
              ObservedData[ExistingDataSerieIndex].QMonthYearMinAverage = MinimumQYearMonthTended.Value;
              ObservedData[ExistingDataSerieIndex].QMonthYearMinAverage_Date = MinimumQYearMonth_Date;
              ObservedData[ExistingDataSerieIndex].QMonthYearMinAverage_Note = MinimumQYearMonthTended_New.Value;
            }
          // The annual 30-day minimum replaces its value and note together.
          if (!double.IsNaN(Min30DaysYearMonthTended.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].Q30DaysYearMin))
            {
              ObservedData[ExistingDataSerieIndex].Q30DaysYearMin = Min30DaysYearMonthTended.Value;
              ObservedData[ExistingDataSerieIndex].Q30DaysYearMin_Note = Min30DaysYearTended.Value;
            }
        }
      }
    }
    /// <summary>
    /// Imports the short minimum form from Data[2] to Data[4]: the year, summer and winter
    /// instantaneous minima, without dates or notes. OverwriteAdditionalTables takes the place of
    /// OverwriteImportData in the merge rule.
    /// </summary>
    public void AddDataSerie_MinimumShortForm(string[] Data, bool OverwriteAdditionalTables)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        // Missing minima become NaN, and the row is kept as long as its year parses.
        LogicDouble MinimumQYear = Evaluations.GetLogicDouble(Data[2]);
        if (!MinimumQYear.Flag) MinimumQYear.Value = double.NaN;
        LogicDouble MinimumQSummer = Evaluations.GetLogicDouble(Data[3]);
        if (!MinimumQSummer.Flag) MinimumQSummer.Value = double.NaN;
        LogicDouble MinimumQWinter = Evaluations.GetLogicDouble(Data[4]);
        if (!MinimumQWinter.Flag) MinimumQWinter.Value = double.NaN;
        int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
        // A new series receives only these three minima.
        if (ExistingDataSerieIndex == -1)
        {
          HydroDataSerie NewEntry = new HydroDataSerie(YearCode.Value);
          NewEntry.QMomentYearMin = MinimumQYear.Value;
          NewEntry.QMomentSummerMin = MinimumQSummer.Value;
          NewEntry.QMomentWinterMin = MinimumQWinter.Value;
          ObservedData.Add(NewEntry);
        }
        else
        {
          // Each minimum merges on its own under the usual rule. Stored dates from the full form
          // stay untouched.
          if (!double.IsNaN(MinimumQYear.Value))
            if (OverwriteAdditionalTables == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMomentYearMin))
              ObservedData[ExistingDataSerieIndex].QMomentYearMin = MinimumQYear.Value;
          if (!double.IsNaN(MinimumQSummer.Value))
            if (OverwriteAdditionalTables == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMomentSummerMin))
              ObservedData[ExistingDataSerieIndex].QMomentSummerMin = MinimumQSummer.Value;
          if (!double.IsNaN(MinimumQWinter.Value))
            if (OverwriteAdditionalTables == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].QMomentWinterMin))
              ObservedData[ExistingDataSerieIndex].QMomentWinterMin = MinimumQWinter.Value;
        }
      }
    }
    /// <summary>
    /// Imports one day of daily flows: Data[2] is the day of month, and Data[3] to Data[14] are the
    /// flows for that day in January to December. Each value goes to slot month index times 31 plus
    /// day minus 1 of QDay. For example, day 5 of February (index 1) is slot 35.
    /// </summary>
    public void AddDataSerie_QDays(string[] Data, bool OverwriteImportData)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        LogicInteger Day = Evaluations.GetLogicInteger(Data[2]);
        // Rows with an unparsable day, or a day outside 1 to 31, are ignored. The month's real
        // length is not checked, so day 31 also fills the 31st slot of February.
        if (Day.Flag && Day.Value > 0 && Day.Value <= 31)
        {
          // The twelve month values start in column 3.
          int Index = 3;
          LogicDouble[] Qs = new LogicDouble[12];
          for (int i=0; i < 12; i++)
          {
            Qs[i] = Evaluations.GetLogicDouble(Data[Index]);
            // Failed parses become NaN, so they are not written below.
            if (!Qs[i].Flag) Qs[i].Value = double.NaN;
            Index++;
          }
          // The lookup runs only once the twelve values have been read.
          int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
          if (ExistingDataSerieIndex == -1)
          {
            // создаём запись
            HydroDataSerie Serie = new HydroDataSerie(YearCode.Value);
            // When the new series has no QDay array, it is still added, just without daily values.
            if (Serie.QDay != null)
              for (int j = 0; j < 12; j++)
                Serie.QDay[j * 31 + Day.Value - 1] = Qs[j].Value;
            ObservedData.Add(Serie);
          }
          else
          {
            // This checks the parse flags. A row whose twelve values all failed to parse skips the
            // merge entirely.
            bool AtLeastOneValueExists = false;
            foreach (LogicDouble ldbl in Qs)
              if (ldbl.Flag == true)
              {
                AtLeastOneValueExists = true;
                break;
              }
            // Even after this check, each month merges separately and NaN months are skipped.
            if (AtLeastOneValueExists == true)
              for (int i = 0; i < 12; i++)
                if (!double.IsNaN(Qs[i].Value))
                  if (ObservedData[ExistingDataSerieIndex].QDay != null && (double.IsNaN(ObservedData[ExistingDataSerieIndex].QDay[i * 31 + Day.Value - 1]) || OverwriteImportData))
                    ObservedData[ExistingDataSerieIndex].QDay[i * 31 + Day.Value - 1] = Qs[i].Value;
          }
        }
      }
    }
    /// <summary>
    /// Imports four day-month texts from Data[2] to Data[5]: spring flood start and end, and rain
    /// flood pre-flood and end. The row's year from Data[1] is appended before parsing. The merge
    /// is governed by OverwriteAdditionalTables.
    /// </summary>
    public void AddDataSerie_SpringFlood(string[] Data, bool OverwriteAdditionalTables)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        // The year is appended to the day-month text before parsing. For example, "15.04" with
        // year "1999" is parsed as "15.04.1999".
        DateTime SpringFloodStart_Date = HydroDictionaries.GetHCDDateTime(Data[2] + "." + Data[1]);
        // The normalization runs after parsing, so a parsed date whose year differs from the row's
        // year is moved into that year.
        if (SpringFloodStart_Date.Year != DateManipulator.FakeYear && SpringFloodStart_Date.Year != YearCode.Value)
          SpringFloodStart_Date = new DateTime(YearCode.Value, SpringFloodStart_Date.Month, SpringFloodStart_Date.Day);
        DateTime SpringFloodEnd_Date = HydroDictionaries.GetHCDDateTime(Data[3] + "." + Data[1]);
        if (SpringFloodEnd_Date.Year != DateManipulator.FakeYear && SpringFloodEnd_Date.Year != YearCode.Value)
          SpringFloodEnd_Date = new DateTime(YearCode.Value, SpringFloodEnd_Date.Month, SpringFloodEnd_Date.Day);
        DateTime QRainFlood_Before_Date = HydroDictionaries.GetHCDDateTime(Data[4] + "." + Data[1]);
        if (QRainFlood_Before_Date.Year != DateManipulator.FakeYear && QRainFlood_Before_Date.Year != YearCode.Value)
          QRainFlood_Before_Date = new DateTime(YearCode.Value, QRainFlood_Before_Date.Month, QRainFlood_Before_Date.Day);
        DateTime QRainFlood_End_Date = HydroDictionaries.GetHCDDateTime(Data[5] + "." + Data[1]);
        if (QRainFlood_End_Date.Year != DateManipulator.FakeYear && QRainFlood_End_Date.Year != YearCode.Value)
          QRainFlood_End_Date = new DateTime(YearCode.Value, QRainFlood_End_Date.Month, QRainFlood_End_Date.Day);
        // Only dates are handled, so a new series gets just these four.
        int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
        if (ExistingDataSerieIndex == -1)
        {
          HydroDataSerie Serie = new HydroDataSerie(YearCode.Value);
          Serie.SpringFloodStart_Date = SpringFloodStart_Date;
          Serie.SpringFloodEnd_Date = SpringFloodEnd_Date;
          Serie.QRainFlood_Before_Date = QRainFlood_Before_Date;
          Serie.QRainFlood_End_Date = QRainFlood_End_Date;
          ObservedData.Add(Serie);
        }
        else
        {
          // Each date merges on its own when it is present and the stored one is the marker, or
          // when overwriting.
          if (SpringFloodStart_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteAdditionalTables == true | ObservedData[ExistingDataSerieIndex].SpringFloodStart_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].SpringFloodStart_Date = SpringFloodStart_Date;
          if (SpringFloodEnd_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteAdditionalTables == true | ObservedData[ExistingDataSerieIndex].SpringFloodEnd_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].SpringFloodEnd_Date = SpringFloodEnd_Date;
          if (QRainFlood_Before_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteAdditionalTables == true | ObservedData[ExistingDataSerieIndex].QRainFlood_Before_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].QRainFlood_Before_Date = QRainFlood_Before_Date;
          if (QRainFlood_End_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteAdditionalTables == true | ObservedData[ExistingDataSerieIndex].QRainFlood_End_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].QRainFlood_End_Date = QRainFlood_End_Date;
        }
      }
    }
    /// <summary>
    /// Imports levels, ice thickness, five user values, three user strings and two dates from
    /// Data[2] to Data[25]. Missing numbers become NaN, and strings are copied raw. During the
    /// merge the annual maximum level follows OverwriteAdditionalTables, while every other field
    /// follows OverwriteImportData.
    /// </summary>
    public void AddDataSerie_OtherValues(string[] Data, bool OverwriteImportData, bool OverwriteAdditionalTables)
    {
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[1]);
      if (YearCode.Flag)
      {
        // Columns 2 to 4 hold the annual average, maximum and minimum levels.
        LogicDouble YearAverageLevel = Evaluations.GetLogicDouble(Data[2]);
        if (!YearAverageLevel.Flag) YearAverageLevel.Value = double.NaN;
        LogicDouble YearMaxLevel = Evaluations.GetLogicDouble(Data[3]);
        if (!YearMaxLevel.Flag) YearMaxLevel.Value = double.NaN;
        LogicDouble YearMinLevel = Evaluations.GetLogicDouble(Data[4]);
        if (!YearMinLevel.Flag) YearMinLevel.Value = double.NaN;
        // Columns 5 and 6 fill the spring ice-drift maximum and minimum levels.
        LogicDouble SpringFloodLevelMax = Evaluations.GetLogicDouble(Data[5]);
        if (!SpringFloodLevelMax.Flag) SpringFloodLevelMax.Value = double.NaN;
        LogicDouble SpringFloodLevelMin = Evaluations.GetLogicDouble(Data[6]);
        if (!SpringFloodLevelMin.Flag) SpringFloodLevelMin.Value = double.NaN;
        LogicDouble LevelIceHigh = Evaluations.GetLogicDouble(Data[7]);
        if (!LevelIceHigh.Flag) LevelIceHigh.Value = double.NaN;
        LogicDouble LevelIceLow = Evaluations.GetLogicDouble(Data[8]);
        if (!LevelIceLow.Flag) LevelIceLow.Value = double.NaN;
        LogicDouble LevelOpenWaterMax = Evaluations.GetLogicDouble(Data[9]);
        if (!LevelOpenWaterMax.Flag) LevelOpenWaterMax.Value = double.NaN;
        LogicDouble LevelOpenWaterMin = Evaluations.GetLogicDouble(Data[10]);
        if (!LevelOpenWaterMin.Flag) LevelOpenWaterMin.Value = double.NaN;
        LogicDouble LevelAutumnIceDriftMax = Evaluations.GetLogicDouble(Data[11]);
        if (!LevelAutumnIceDriftMax.Flag) LevelAutumnIceDriftMax.Value = double.NaN;
        LogicDouble LevelAutumnIceDriftMin = Evaluations.GetLogicDouble(Data[12]);
        if (!LevelAutumnIceDriftMin.Flag) LevelAutumnIceDriftMin.Value = double.NaN;
        LogicDouble LevelGlaciationMax = Evaluations.GetLogicDouble(Data[13]);
        if (!LevelGlaciationMax.Flag) LevelGlaciationMax.Value = double.NaN;
        LogicDouble LevelGlaciationMin = Evaluations.GetLogicDouble(Data[14]);
        if (!LevelGlaciationMin.Flag) LevelGlaciationMin.Value = double.NaN;
        // Ice thickness comes from column 15, and the five user values from columns 16 to 20.
        LogicDouble IceThicknessMax = Evaluations.GetLogicDouble(Data[15]);
        if (!IceThicknessMax.Flag) IceThicknessMax.Value = double.NaN;
        LogicDouble UserValue1 = Evaluations.GetLogicDouble(Data[16]);
        if (!UserValue1.Flag) UserValue1.Value = double.NaN;
        LogicDouble UserValue2 = Evaluations.GetLogicDouble(Data[17]);
        if (!UserValue2.Flag) UserValue2.Value = double.NaN;
        LogicDouble UserValue3 = Evaluations.GetLogicDouble(Data[18]);
        if (!UserValue3.Flag) UserValue3.Value = double.NaN;
        LogicDouble UserValue4 = Evaluations.GetLogicDouble(Data[19]);
        if (!UserValue4.Flag) UserValue4.Value = double.NaN;
        LogicDouble UserValue5 = Evaluations.GetLogicDouble(Data[20]);
        if (!UserValue5.Flag) UserValue5.Value = double.NaN;
        // User strings are not parsed, so an empty column simply gives an empty string.
        string UserString1 = Data[21];
        string UserString2 = Data[22];
        string UserString3 = Data[23];
        // Both dates are moved into the row's year when they parse and their year differs.
        DateTime YearMaxLevel_Date = HydroDictionaries.GetHCDDateTime(Data[24]);
        if (YearMaxLevel_Date.Year != DateManipulator.FakeYear && YearMaxLevel_Date.Year != YearCode.Value) //нормализуем дату, если это возможно
          YearMaxLevel_Date = new DateTime(YearCode.Value, YearMaxLevel_Date.Month, YearMaxLevel_Date.Day);
        DateTime SpringFloodLevelMax_Date = HydroDictionaries.GetHCDDateTime(Data[25]);
        if (SpringFloodLevelMax_Date.Year != DateManipulator.FakeYear && SpringFloodLevelMax_Date.Year != YearCode.Value) //нормализуем дату, если это возможно
          SpringFloodLevelMax_Date = new DateTime(YearCode.Value, SpringFloodLevelMax_Date.Month, SpringFloodLevelMax_Date.Day);
        // One lookup serves all 24 fields.
        int ExistingDataSerieIndex = GetDataSerieIndexByYear(YearCode.Value);
        if (ExistingDataSerieIndex == -1)
        {
          // A new series receives every value, string and date from the row.
          HydroDataSerie Serie = new HydroDataSerie(YearCode.Value);
          Serie.LevelYearAverage = YearAverageLevel.Value;
          Serie.LevelYearMax = YearMaxLevel.Value;
          Serie.LevelYearMin = YearMinLevel.Value;
          Serie.LevelSpringIceDriftMax = SpringFloodLevelMax.Value;
          Serie.LevelSpringIceDriftMin = SpringFloodLevelMin.Value;
          Serie.LevelIceHigh = LevelIceHigh.Value;
          Serie.LevelIceLow = LevelIceLow.Value;
          Serie.LevelOpenWaterMax = LevelOpenWaterMax.Value;
          Serie.LevelOpenWaterMin = LevelOpenWaterMin.Value;
          Serie.LevelAutumnIceDriftMax = LevelAutumnIceDriftMax.Value;
          Serie.LevelAutumnIceDriftMin = LevelAutumnIceDriftMin.Value;
          Serie.LevelGlaciationMax = LevelGlaciationMax.Value;
          Serie.LevelGlaciationMin = LevelGlaciationMin.Value;
          Serie.IceThicknessMax = IceThicknessMax.Value;
          Serie.UserValue1 = UserValue1.Value;
          Serie.UserValue2 = UserValue2.Value;
          Serie.UserValue3 = UserValue3.Value;
          Serie.UserValue4 = UserValue4.Value;
          Serie.UserValue5 = UserValue5.Value;
          Serie.UserString1 = UserString1;
          Serie.UserString2 = UserString2;
          Serie.UserString3 = UserString3;
          Serie.LevelYearMax_Date = YearMaxLevel_Date;
          Serie.LevelSpringIceDriftMax_Date = SpringFloodLevelMax_Date;
          ObservedData.Add(Serie);
        }
        else
        {
          // The usual merge rule, applied field by field.
          if (!double.IsNaN(YearAverageLevel.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelYearAverage))
              ObservedData[ExistingDataSerieIndex].LevelYearAverage = YearAverageLevel.Value;
          // This is the one field here controlled by OverwriteAdditionalTables. A stored annual
          // maximum, for example from the LevelYearMax import, survives unless that flag is set or
          // the stored value is NaN.
          if (!double.IsNaN(YearMaxLevel.Value))
            if (OverwriteAdditionalTables == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelYearMax))
              ObservedData[ExistingDataSerieIndex].LevelYearMax = YearMaxLevel.Value;
          // From here on, every field is controlled by OverwriteImportData.
          if (!double.IsNaN(YearMinLevel.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelYearMin))
              ObservedData[ExistingDataSerieIndex].LevelYearMin = YearMinLevel.Value;
          if (!double.IsNaN(SpringFloodLevelMax.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelSpringIceDriftMax))
              ObservedData[ExistingDataSerieIndex].LevelSpringIceDriftMax = SpringFloodLevelMax.Value;
          if (!double.IsNaN(SpringFloodLevelMin.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelSpringIceDriftMin))
              ObservedData[ExistingDataSerieIndex].LevelSpringIceDriftMin = SpringFloodLevelMin.Value;
          if (!double.IsNaN(LevelIceHigh.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelIceHigh))
              ObservedData[ExistingDataSerieIndex].LevelIceHigh = LevelIceHigh.Value;
          if (!double.IsNaN(LevelIceLow.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelIceLow))
              ObservedData[ExistingDataSerieIndex].LevelIceLow = LevelIceLow.Value;
          if (!double.IsNaN(LevelOpenWaterMax.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelOpenWaterMax))
              ObservedData[ExistingDataSerieIndex].LevelOpenWaterMax = LevelOpenWaterMax.Value;
          if (!double.IsNaN(LevelOpenWaterMin.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelOpenWaterMin))
              ObservedData[ExistingDataSerieIndex].LevelOpenWaterMin = LevelOpenWaterMin.Value;
          if (!double.IsNaN(LevelAutumnIceDriftMax.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelAutumnIceDriftMax))
              ObservedData[ExistingDataSerieIndex].LevelAutumnIceDriftMax = LevelAutumnIceDriftMax.Value;
          if (!double.IsNaN(LevelAutumnIceDriftMin.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelAutumnIceDriftMin))
              ObservedData[ExistingDataSerieIndex].LevelAutumnIceDriftMin = LevelAutumnIceDriftMin.Value;
          if (!double.IsNaN(LevelGlaciationMax.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelGlaciationMax))
              ObservedData[ExistingDataSerieIndex].LevelGlaciationMax = LevelGlaciationMax.Value;
          if (!double.IsNaN(LevelGlaciationMin.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].LevelGlaciationMin))
              ObservedData[ExistingDataSerieIndex].LevelGlaciationMin = LevelGlaciationMin.Value;
          if (!double.IsNaN(IceThicknessMax.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].IceThicknessMax))
              ObservedData[ExistingDataSerieIndex].IceThicknessMax = IceThicknessMax.Value;
          if (!double.IsNaN(UserValue1.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].UserValue1))
              ObservedData[ExistingDataSerieIndex].UserValue1 = UserValue1.Value;
          if (!double.IsNaN(UserValue2.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].UserValue2))
              ObservedData[ExistingDataSerieIndex].UserValue2 = UserValue2.Value;
          if (!double.IsNaN(UserValue3.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].UserValue3))
              ObservedData[ExistingDataSerieIndex].UserValue3 = UserValue3.Value;
          if (!double.IsNaN(UserValue4.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].UserValue4))
              ObservedData[ExistingDataSerieIndex].UserValue4 = UserValue4.Value;
          if (!double.IsNaN(UserValue5.Value))
            if (OverwriteImportData == true | double.IsNaN(ObservedData[ExistingDataSerieIndex].UserValue5))
              ObservedData[ExistingDataSerieIndex].UserValue5 = UserValue5.Value;
          // Strings merge when the incoming text is non-empty and the stored one is null or empty,
          // or when overwriting.
          if (!string.IsNullOrEmpty(UserString1))
            if (OverwriteImportData == true | string.IsNullOrEmpty(ObservedData[ExistingDataSerieIndex].UserString1))
              ObservedData[ExistingDataSerieIndex].UserString1 = UserString1;
          if (!string.IsNullOrEmpty(UserString2))
            if (OverwriteImportData == true | string.IsNullOrEmpty(ObservedData[ExistingDataSerieIndex].UserString2))
              ObservedData[ExistingDataSerieIndex].UserString2 = UserString2;
          if (!string.IsNullOrEmpty(UserString3))
            if (OverwriteImportData == true | string.IsNullOrEmpty(ObservedData[ExistingDataSerieIndex].UserString3))
              ObservedData[ExistingDataSerieIndex].UserString3 = UserString3;
          // Dates merge independently of the levels they describe, so a date can be replaced while
          // its level stays.
          if (YearMaxLevel_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].LevelYearMax_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].LevelYearMax_Date = YearMaxLevel_Date;
          if (SpringFloodLevelMax_Date.Year != DateManipulator.FakeDate.Year)
            if (OverwriteImportData == true | ObservedData[ExistingDataSerieIndex].LevelSpringIceDriftMax_Date.Year == DateManipulator.FakeDate.Year)
              ObservedData[ExistingDataSerieIndex].LevelSpringIceDriftMax_Date = SpringFloodLevelMax_Date;

        }
      }
    }
    /// <summary>
    /// Imports one computed value with its reliability. Data[1] is a query code, Data[2] the year,
    /// Data[3] the value and Data[4] the reliability. ProlongedSerieCodes turns the code into a
    /// description, and the description chooses which field of HydroDataSerieProlonged to set.
    /// Unknown codes, unmatched descriptions, or a value or reliability that does not parse all
    /// leave the post unchanged.
    /// </summary>
    public void AddDataSerie_ProlongedData(string[] Data, bool OverwriteImportData)
    {
      // Here the year sits in column 2, unlike the ObservedData imports, which read it from column
      // 1.
      LogicInteger YearCode = Evaluations.GetLogicInteger(Data[2]); //загружаем год наблюдения
      if (YearCode.Flag)
      {
        // The query code is only read once the year has parsed.
        LogicInteger QueryOptionCode = Evaluations.GetLogicInteger(Data[1]); //считываем код варианта запроса
        if (QueryOptionCode.Flag)
        {
          // The lookup is in ProlongedData, not ObservedData.
          int ExistingDataSerieIndex = GetDataSerieProlongedIndexByYear(YearCode.Value); //находим индекс предварительно сформированного класса
          string NewData = string.Empty;
          LogicDouble IndexValue = Evaluations.GetLogicDouble(Data[3]);
          // Setting Value to NaN does not change Flag, so the Flag tests in the branches below
          // still reject values that failed to parse.
          if (!IndexValue.Flag) IndexValue.Value = double.NaN;
          LogicDouble IndexReliability = Evaluations.GetLogicDouble(Data[4]);
          if (!IndexReliability.Flag) IndexReliability.Value = double.NaN;
          // A code missing from the dictionary leaves NewData unused, and nothing happens.
          if (HydroDictionaries.ProlongedSerieCodes.TryGetValue(QueryOptionCode.Value, out NewData))
          {
            // Every branch below has this shape: both flags must be set; a new entry holding only
            // this field is appended when the year is absent; otherwise the stored value is
            // replaced when overwriting or when its Value is NaN. Value and reliability always
            // travel together.
            if (NewData == "Наибольшая толщина льда, см") //Наибольшая толщина льда
            {
              // Rows whose value or reliability failed to parse stop here.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  // A later row for the same year finds this entry and merges into it instead of
                  // adding another.
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.IceThicknessMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].IceThicknessMax.Value)) ProlongedData[ExistingDataSerieIndex].IceThicknessMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальный уровень периода осеннего ледохода, см") //Максимальный уровень периода осеннего ледохода
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelAutumnIceDriftMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelAutumnIceDriftMax.Value)) ProlongedData[ExistingDataSerieIndex].LevelAutumnIceDriftMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Минимальный уровень периода осеннего ледохода, см") //Минимальный уровень периода осеннего ледохода
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelAutumnIceDriftMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelAutumnIceDriftMin.Value)) ProlongedData[ExistingDataSerieIndex].LevelAutumnIceDriftMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальный уровень периода ледостава, см") //Максимальный уровень периода ледостава
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelGlaciationMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelGlaciationMax.Value)) ProlongedData[ExistingDataSerieIndex].LevelGlaciationMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Минимальный уровень периода ледостава, см") //Минимальный уровень периода ледостава
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelGlaciationMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelGlaciationMin.Value)) ProlongedData[ExistingDataSerieIndex].LevelGlaciationMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Уровень высокой подвижки льда") //Уровень высокой подвижки льда
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelIceHigh = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelIceHigh.Value)) ProlongedData[ExistingDataSerieIndex].LevelIceHigh = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Уровень низкой подвижки льда") //Уровень низкой подвижки льда
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelIceLow = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelIceLow.Value)) ProlongedData[ExistingDataSerieIndex].LevelIceLow = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальный уровень периода открытого русла, см") //Максимальный уровень периода открытого русла
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelOpenWaterMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelOpenWaterMax.Value)) ProlongedData[ExistingDataSerieIndex].LevelOpenWaterMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Минимальный уровень периода открытого русла, см") //Минимальный уровень периода открытого русла
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelOpenWaterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelOpenWaterMin.Value)) ProlongedData[ExistingDataSerieIndex].LevelOpenWaterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальный уровень периода весеннего ледохода, см") //Максимальный уровень периода весеннего ледохода
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelSpringIceDriftMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelSpringIceDriftMax.Value)) ProlongedData[ExistingDataSerieIndex].LevelSpringIceDriftMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Минимальный уровень периода весеннего ледохода, см") //Минимальный уровень периода весеннего ледохода
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelSpringIceDriftMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelSpringIceDriftMin.Value)) ProlongedData[ExistingDataSerieIndex].LevelSpringIceDriftMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднегодовые уровни") //Среднегодовые уровни
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelYearAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelYearAverage.Value)) ProlongedData[ExistingDataSerieIndex].LevelYearAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальные в году уровни") //Максимальные в году уровни
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelYearMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelYearMax.Value)) ProlongedData[ExistingDataSerieIndex].LevelYearMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальные в году уровни (дубликат)") //Максимальные в году уровни (дубликат)
            {
              // This "(дубликат)" description writes the same LevelYearMax field as the previous
              // branch, so the last qualifying row wins under the merge rule.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelYearMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelYearMax.Value)) ProlongedData[ExistingDataSerieIndex].LevelYearMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Минимальные в году уровни") //Минимальные в году уровни
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.LevelYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].LevelYearMin.Value)) ProlongedData[ExistingDataSerieIndex].LevelYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший 30-суточный расход за летнюю межень") //Наименьший 30-суточный расход за летнюю межень
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.Q30DaysSummerMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].Q30DaysSummerMin.Value)) ProlongedData[ExistingDataSerieIndex].Q30DaysSummerMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший 30-суточный расход за зимнюю межень") //Наименьший 30-суточный расход за зимнюю межень
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.Q30DaysWinterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].Q30DaysWinterMin.Value)) ProlongedData[ExistingDataSerieIndex].Q30DaysWinterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший 30-суточный расход за год") //Наименьший 30-суточный расход за год
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.Q30DaysYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].Q30DaysYearMin.Value)) ProlongedData[ExistingDataSerieIndex].Q30DaysYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший срочный расход за летнюю межень") //Наименьший срочный расход за летнюю межень
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMomentSummerMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMomentSummerMin.Value)) ProlongedData[ExistingDataSerieIndex].QMomentSummerMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший срочный расход за летнюю межень (дубликат)") //Наименьший срочный расход за летнюю межень (дубликат)
            {
              // This duplicate description targets QMomentSummerMin, the same field as its
              // counterpart.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMomentSummerMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMomentSummerMin.Value)) ProlongedData[ExistingDataSerieIndex].QMomentSummerMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший срочный расход за зимнюю межень") //Наименьший срочный расход за зимнюю межень
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMomentWinterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMomentWinterMin.Value)) ProlongedData[ExistingDataSerieIndex].QMomentWinterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший срочный расход за зимнюю межень (дубликат)") //Наименьший срочный расход за зимнюю межень (дубликат)
            {
              // This duplicate description writes QMomentWinterMin.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMomentWinterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMomentWinterMin.Value)) ProlongedData[ExistingDataSerieIndex].QMomentWinterMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальные срочные расходы воды") //Максимальные срочные расходы воды
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMomentYearMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMomentYearMax.Value)) ProlongedData[ExistingDataSerieIndex].QMomentYearMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший срочный расход воды за год") //Наименьший срочный расход воды за год
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMomentYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMomentYearMin.Value)) ProlongedData[ExistingDataSerieIndex].QMomentYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший срочный расход воды за год (дубликат)") //Наименьший срочный расход воды за год (дубликат)
            {
              // This duplicate description writes QMomentYearMin.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMomentYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMomentYearMin.Value)) ProlongedData[ExistingDataSerieIndex].QMomentYearMin = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за январь") //Среднемесячные расходы воды за январь
            {
              // Monthly means map one description to each QMonth_01 to QMonth_12 field.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_01 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_01.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_01 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за февраль") //Среднемесячные расходы воды за февраль
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_02 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_02.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_02 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за март") //Среднемесячные расходы воды за март
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_03 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_03.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_03 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за апрель") //Среднемесячные расходы воды за апрель
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_04 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_04.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_04 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за май") //Среднемесячные расходы воды за май
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_05 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_05.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_05 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за июнь") //Среднемесячные расходы воды за июнь
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_06 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_06.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_06 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за июль") //Среднемесячные расходы воды за июль
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_07 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_07.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_07 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за август") //Среднемесячные расходы воды за август
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_08 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_08.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_08 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за сентябрь") //Среднемесячные расходы воды за сентябрь
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_09 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_09.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_09 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за октябрь") //Среднемесячные расходы воды за октябрь
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_10 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_10.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_10 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за ноябрь") //Среднемесячные расходы воды за ноябрь
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_11 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_11.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_11 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднемесячные расходы воды за декабрь") //Среднемесячные расходы воды за декабрь
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonth_12 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonth_12.Value)) ProlongedData[ExistingDataSerieIndex].QMonth_12 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший среднемесячный расход за летнюю межень") //Наименьший среднемесячный расход за летнюю межень
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonthSummerMinAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonthSummerMinAverage.Value)) ProlongedData[ExistingDataSerieIndex].QMonthSummerMinAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший среднемесячный расход за зимнюю межень") //Наименьший среднемесячный расход за зимнюю межень
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonthWinterMinAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonthWinterMinAverage.Value)) ProlongedData[ExistingDataSerieIndex].QMonthWinterMinAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Наименьший в году среднемесячный расход") //Наименьший в году среднемесячный расход
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QMonthYearMinAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QMonthYearMinAverage.Value)) ProlongedData[ExistingDataSerieIndex].QMonthYearMinAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Предпаводковый расход воды") //Предпаводковый расход воды
            {
              // The prolonged field is named QRainFloodBefore, while the ObservedData counterpart
              // is QRainFlood_Before.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QRainFloodBefore = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QRainFloodBefore.Value)) ProlongedData[ExistingDataSerieIndex].QRainFloodBefore = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальные срочные расходы воды дождевых паводков") //Максимальные срочные расходы воды дождевых паводков
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QRainFloodMomentMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QRainFloodMomentMax.Value)) ProlongedData[ExistingDataSerieIndex].QRainFloodMomentMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальные расходы воды дождевых паводков среднесуточные") //Максимальные расходы воды дождевых паводков среднесуточные
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QRainFloodMaxAveragePerDay = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QRainFloodMaxAveragePerDay.Value)) ProlongedData[ExistingDataSerieIndex].QRainFloodMaxAveragePerDay = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальные срочные расходы воды весеннего половодья") //Максимальные срочные расходы воды весеннего половодья
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QSpringFloodMomentMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QSpringFloodMomentMax.Value)) ProlongedData[ExistingDataSerieIndex].QSpringFloodMomentMax = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Максимальные среднесуточные расходы весеннего половодья") //Максимальные среднесуточные расходы весеннего половодья
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QSpringFloodMaxAveragePerDay = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QSpringFloodMaxAveragePerDay.Value)) ProlongedData[ExistingDataSerieIndex].QSpringFloodMaxAveragePerDay = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Среднегодовые расходы воды") //Среднегодовые расходы воды
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.QYearAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].QYearAverage.Value)) ProlongedData[ExistingDataSerieIndex].QYearAverage = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Слой стока за дождевой паводок") //Слой стока за дождевой паводок
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.RainFloodRunoffDepth = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].RainFloodRunoffDepth.Value)) ProlongedData[ExistingDataSerieIndex].RainFloodRunoffDepth = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Слой стока до пика паводка") //Слой стока до пика паводка
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  // The prolonged field is named RainFloodRunoffDepthBefore, without the
                  // underscore used in ObservedData.
                  NewHDSPEntry.RainFloodRunoffDepthBefore = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].RainFloodRunoffDepthBefore.Value)) ProlongedData[ExistingDataSerieIndex].RainFloodRunoffDepthBefore = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Слой стока весеннего половодья") //Слой стока весеннего половодья
            {
              // This description is matched literally. It must equal the dictionary text exactly
              // for this branch to run.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.SpringFloodRunoffDepth = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].SpringFloodRunoffDepth.Value)) ProlongedData[ExistingDataSerieIndex].SpringFloodRunoffDepth = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Пользовательская характеристика 1") //Пользовательская характеристика 1
            {
              // The five user characteristics map to UserValue_1 to UserValue_5.
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.UserValue_1 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].UserValue_1.Value)) ProlongedData[ExistingDataSerieIndex].UserValue_1 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Пользовательская характеристика 2") //Пользовательская характеристика 2
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.UserValue_2 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].UserValue_2.Value)) ProlongedData[ExistingDataSerieIndex].UserValue_2 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Пользовательская характеристика 3") //Пользовательская характеристика 3
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.UserValue_3 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].UserValue_3.Value)) ProlongedData[ExistingDataSerieIndex].UserValue_3 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Пользовательская характеристика 4") //Пользовательская характеристика 4
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.UserValue_4 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].UserValue_4.Value)) ProlongedData[ExistingDataSerieIndex].UserValue_4 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
            else if (NewData == "Пользовательская характеристика 5") //Пользовательская характеристика 5
            {
              if (IndexValue.Flag && IndexReliability.Flag)
                if (ExistingDataSerieIndex == -1)
                {
                  HydroDataSerieProlonged NewHDSPEntry = new HydroDataSerieProlonged(YearCode.Value);
                  NewHDSPEntry.UserValue_5 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
                  ProlongedData.Add(NewHDSPEntry);
                }
                else if (OverwriteImportData == true | double.IsNaN(ProlongedData[ExistingDataSerieIndex].UserValue_5.Value)) ProlongedData[ExistingDataSerieIndex].UserValue_5 = new ProlongedData(IndexValue.Value, IndexReliability.Value);
            }
          }
        }
      }
    }
    /// <summary>
    /// Same first-match linear search as GetDataSerieIndexByYear, but over ProlongedData. It
    /// returns -1 when no entry has the year.
    /// </summary>
    public int GetDataSerieProlongedIndexByYear(int Year)
    {
      int FoundIndex = -1;
      for (int i = 0; i < ProlongedData.Count; i++)
        if (ProlongedData[i].Year == Year)
        {
          FoundIndex = i;
          // Setting the counter to Count ends the loop at the first hit.
          i = ProlongedData.Count;
        }
      return FoundIndex;
    }
    /// <summary>
    /// Calls KillEmptyQDay on every series in ObservedData, in list order. ProlongedData is left
    /// alone.
    /// </summary>
    public void KillEmptyQDay()
    {
      for (int i = 0; i < ObservedData.Count; i++)
        ObservedData[i].KillEmptyQDay();
    }
    /// <summary>
    /// Calls RestoreEmptyQDay on every series in ObservedData, in list order.
    /// </summary>
    public void RestoreEmptyQDay()
    {
      for (int i = 0; i < ObservedData.Count; i++)
        ObservedData[i].RestoreEmptyQDay();
    }
    /// <summary>
    ///   Метод для сериализайии класса
    /// </summary>
    public void Serialize_Version1(BinaryWriter TargetWriter)
    {
      //Запись в файл свойств HydroPost
      TargetWriter.Write(Code);
      // Each Write here must match a Read at the same position in Deserialize_Version1. Strings
      // are length-prefixed by BinaryWriter, which throws ArgumentNullException for a null string,
      // so fields set to null by callers cannot be written.
      TargetWriter.Write(PostName);
      TargetWriter.Write(OwnerCode);
      TargetWriter.Write(MouthDistance);
      TargetWriter.Write(SourceDistance);
      // Integers are written as four-byte Int32 and doubles as eight bytes. NaN markers are stored
      // as they are.
      TargetWriter.Write(UnknownCode);
      TargetWriter.Write(Latitude);
      TargetWriter.Write(Longitude);
      TargetWriter.Write(TerritoryCode);
      TargetWriter.Write(LandscapeZoneCode);
      TargetWriter.Write(DrainageArea);
      TargetWriter.Write(NullHeight);
      TargetWriter.Write(HeightSystemCode);
      // Each date is written as three Int32 values: day, month, year. The time of day is not kept.
      TargetWriter.Write(OpenDate.Day);
      TargetWriter.Write(OpenDate.Month);
      TargetWriter.Write(OpenDate.Year);
      TargetWriter.Write(CloseDate.Day);
      TargetWriter.Write(CloseDate.Month);
      TargetWriter.Write(CloseDate.Year);
      TargetWriter.Write(ReopeningDate.Day);
      TargetWriter.Write(ReopeningDate.Month);
      TargetWriter.Write(ReopeningDate.Year);
      TargetWriter.Write(AdmCode);
      TargetWriter.Write(UGMSCode);
      TargetWriter.Write(CategoryCode);
      TargetWriter.Write(TypeCode);
      TargetWriter.Write(DepartmentCode);
      TargetWriter.Write(DepartmentName);
      TargetWriter.Write(AverageWatershedHeight);
      TargetWriter.Write(AverageWatershedSlope);
      TargetWriter.Write(RiverBedNetworkDensity);
      TargetWriter.Write(LakeDensity);
      TargetWriter.Write(WetlandDensity);
      TargetWriter.Write(ForestDensity);
      TargetWriter.Write(ArableDensity);
      TargetWriter.Write(GlaciationDensity);
      TargetWriter.Write(DrainLandArea);
      TargetWriter.Write(DrainForestArea);
      TargetWriter.Write(TundraDensity);
      TargetWriter.Write(ArableDetectYear);
      TargetWriter.Write(AverageRiverSlope);
      TargetWriter.Write(WeightedRiverSlope);
      TargetWriter.Write(UnknownData1);
      TargetWriter.Write(UnknownData2);
      // Selected is written as one boolean. IsValid and _id are not written.
      TargetWriter.Write(Selected);

      //Запись наблюденных данных
      TargetWriter.Write(ObservedData.Count);
      // The count comes first, so the reader knows how many series follow. Each series then writes
      // itself in list order.
      foreach (HydroDataSerie HDSer in ObservedData) HDSer.Serialize_Version1(TargetWriter);

      //Запись кода рассчетных данных
      TargetWriter.Write(ProlongedData.Count);
      // Prolonged entries follow the observed series, again prefixed by their count.
      foreach (HydroDataSerieProlonged HDSP in ProlongedData) HDSP.Serialize_Version1(TargetWriter);

    }
    /// <summary>
    ///   Метод для десереализайии класса
    /// </summary>
    public void Deserialize_Version1(BinaryReader SourceReader)
    {
      //Чтение известных параметров класса
      Code = SourceReader.ReadString();
      // Fields are read in exactly the order Serialize_Version1 writes them. Changing one side
      // without the other shifts every later read.
      PostName = SourceReader.ReadString();
      OwnerCode = SourceReader.ReadString();
      MouthDistance = SourceReader.ReadDouble();
      SourceDistance = SourceReader.ReadDouble();
      UnknownCode = SourceReader.ReadInt32();
      Latitude = SourceReader.ReadDouble();
      Longitude = SourceReader.ReadDouble();
      TerritoryCode = SourceReader.ReadString();
      LandscapeZoneCode = SourceReader.ReadString();
      DrainageArea = SourceReader.ReadDouble();
      NullHeight = SourceReader.ReadDouble();
      HeightSystemCode = SourceReader.ReadInt32();
      // Dates come back as day, month and year. The DateTime constructor throws if the stored
      // triple is not a valid date.
      int Day = SourceReader.ReadInt32();
      int Month = SourceReader.ReadInt32();
      int Year = SourceReader.ReadInt32();
      // The date is rebuilt at midnight.
      OpenDate = new DateTime(Year, Month, Day);
      Day = SourceReader.ReadInt32();
      Month = SourceReader.ReadInt32();
      Year = SourceReader.ReadInt32();
      CloseDate = new DateTime(Year, Month, Day);
      Day = SourceReader.ReadInt32();
      Month = SourceReader.ReadInt32();
      Year = SourceReader.ReadInt32();
      ReopeningDate = new DateTime(Year, Month, Day);
      AdmCode = SourceReader.ReadInt32();
      UGMSCode = SourceReader.ReadInt32();
      CategoryCode = SourceReader.ReadString();
      TypeCode = SourceReader.ReadString();
      DepartmentCode = SourceReader.ReadString();
      DepartmentName = SourceReader.ReadString();
      AverageWatershedHeight = SourceReader.ReadDouble();
      AverageWatershedSlope = SourceReader.ReadDouble();
      RiverBedNetworkDensity = SourceReader.ReadDouble();
      LakeDensity = SourceReader.ReadDouble();
      WetlandDensity = SourceReader.ReadDouble();
      ForestDensity = SourceReader.ReadDouble();
      ArableDensity = SourceReader.ReadDouble();
      GlaciationDensity = SourceReader.ReadDouble();
      DrainLandArea = SourceReader.ReadDouble();
      DrainForestArea = SourceReader.ReadDouble();
      TundraDensity = SourceReader.ReadDouble();
      ArableDetectYear = SourceReader.ReadInt32();
      AverageRiverSlope = SourceReader.ReadDouble();
      WeightedRiverSlope = SourceReader.ReadDouble();
      UnknownData1 = SourceReader.ReadDouble();
      UnknownData2 = SourceReader.ReadDouble();
      // The final attribute read. IsValid is not restored and keeps whatever the constructor set.
      Selected = SourceReader.ReadBoolean();

      //Чтение наблюденных данных
      int HydroDataSensorCount = SourceReader.ReadInt32();
      // ObservedData is replaced with a new list, so any series already in the post are discarded.
      ObservedData = new List<HydroDataSerie>();
      for (int q = 0; q < HydroDataSensorCount; q++)
      {
        // Each series is built empty and then fills itself from the stream.
        HydroDataSerie HUS = new HydroDataSerie();
        HUS.Deserialize_Version1(SourceReader);
        ObservedData.Add(HUS);
      }

      //Чтение рассчетных данных
      int HydroDataSerieProlongedCount = SourceReader.ReadInt32();
      // Prolonged entries are appended to the current ProlongedData list, which is not replaced.
      // Entries already in the post stay alongside those read from the stream.
      for (int q = 0; q < HydroDataSerieProlongedCount; q++)
      {
        HydroDataSerieProlonged HDSP = new HydroDataSerieProlonged();
        HDSP.Deserialize_Version1(SourceReader);
        // Entries keep the order in which they were written.
        ProlongedData.Add(HDSP);
      }
    }
    /// <summary>
    ///   Обобщённый метод для сериализации, принимающий версию формата
    /// </summary>
    public void Serialize(BinaryWriter TargetWriter, int Version)
    {
      // Only version 1 is recognized. Any other version writes nothing and raises no error.
      if (Version == 1) Serialize_Version1(TargetWriter);
    }
    /// <summary>
    ///   Обобщённый метод для десериализации, принимающий версию формата
    /// </summary>
    public void Deserialize(BinaryReader SourceReader, int Version)
    {
      // Any version other than 1 reads nothing, leaving the reader's position and the post
      // unchanged.
      if (Version == 1) Deserialize_Version1(SourceReader);
    }
  }
}
