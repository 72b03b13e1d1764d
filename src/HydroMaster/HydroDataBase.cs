/*
 * Keeps an in-memory hydrological database of rivers and hydrological posts plus three calculation
 * thresholds, and converts it to and from semicolon-separated HCD text and a binary stream.
 * ImportFromHCD finds each table between its ID_TAB=key and ID_TAB=key_END lines, splits the rows
 * and routes them to TryAddRiver, TryAddPost or TryAddDataSerieFromTable. Those methods update
 * Rivers, Posts, the two ImportCounter tallies and IsSaved. ExportToHCD writes the same
 * marker-delimited tables out. Series rows attach only to posts already present, so post rows must
 * be processed first. Serialize and Deserialize dispatch on a version number and handle only
 * version 1.
 */
using Zenravo.Common;
using Zenravo.Common.StringHandle;
using System.Collections.Generic;
using System.IO;

namespace Zenravo.HydroMaster
{
    /// <summary>
    /// База данных из программы по расчету передней части гидрографов
    /// </summary>
    public class HydroDataBase : ICustomSerializable
    {
        #region Serialize control

        /// <summary>
        /// Written into the stream right after Name and handed to every River and HydroPost
        /// serializer. Deserialize accepts only a stored value of 1; any other stored value makes
        /// it return false after reading just Description and Name.
        /// </summary>
        private const int SerializationVersion = 1;

        /// <summary>
        /// Trailing marker written after the last post. Deserialize_Version1 reads one more string
        /// at the end and reports success only when that string equals this text exactly, so a
        /// stream whose counts and records fell out of step is reported as false.
        /// </summary>
        private const string EndOfFile = "End of HydroMaster database file";

        public int GetSerializationVersion => SerializationVersion;

        #endregion

        /// <summary>
        /// Описание базы данных
        /// </summary>
        public string Description;

        /// <summary>
        /// Имя базы данных
        /// </summary>
        public string Name;

        /// <summary>
        /// Сохранены ли текущие изменения в базе данных
        /// </summary>
        internal bool IsSaved;

        /// <summary>
        /// Список водотоков, которые упомянуты в гидрологической базе данных
        /// </summary>
        public List<River> Rivers;

        /// <summary>
        /// Список гидрологических постов
        /// </summary>
        public List<HydroPost> Posts;

        /// <summary>
        /// Минимальный коэффициент корреляции
        /// </summary>
        public double MinR = 0.7;

        /// <summary>
        /// Минимальный период одновременных наблюдений
        /// </summary>
        public int MinCommonPeriod = 6;

        /// <summary>
        /// Максимальная относительная ошибка при расчете линейной регрессии
        /// </summary>
        public double MaxRelativeError = 50.0;

        /// <summary>
        /// Счетчики импорта данных
        /// </summary>
        internal ImportCounter RiverImportCounter = new ImportCounter();

        /// <summary>
        /// Both counters are zeroed at the start of each ImportFromHCD call, so after an import
        /// they describe that import alone; direct calls to TryAddPost or TryAddRiver keep adding
        /// to the existing counts. Each row that passes the column check bumps one of
        /// NewlyImported, Overwrited, Skipped or Wrong. Rows that fail the table-key lookup or the
        /// column-count check are counted nowhere.
        /// </summary>
        internal ImportCounter PostImportCounter = new ImportCounter();

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public HydroDataBase()
        {
            //Пока не добавлены записи, то никаких данных не требуется сохранять
            Description = "Гидрологическая база данных формата HydroMaster";
            Name = string.Empty;
            // A new database holds no records, so it starts as saved. Every import path that
            // changes, or tries to change, a list clears this flag.
            IsSaved = true;
            // Both lists start empty rather than null. The count getters still guard against null
            // because the fields are public and callers can replace them.
            Rivers = new List<River>();
            Posts = new List<HydroPost>();
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="Name">Имя базы данны</param>
        public HydroDataBase(string Name) : this()
        {
            // Chains to the parameterless constructor first, so the lists, Description and IsSaved
            // are set before the name is assigned.
            this.Name = Name;
        }

        /// <summary>
        /// Убрать пустые (без расхода или уровня воды) суточные данные
        /// </summary>
        public void KillEmptyQDay()
        {
            // Delegates to every post in list order; which daily records count as empty is decided
            // inside HydroPost. RestoreEmptyQDay below calls the matching HydroPost method for the
            // same posts.
            for (var i = 0; i < Posts.Count; i++) Posts[i].KillEmptyQDay();
        }

        /// <summary>
        /// Вернуть пустые (без расхода или уровня воды) суточные данные
        /// </summary>
        public void RestoreEmptyQDay()
        {
            for (var i = 0; i < Posts.Count; i++) Posts[i].RestoreEmptyQDay();
        }

        /// <summary>
        /// Получить число имеющихся постов
        /// </summary>
        public int GetHydroPostCount
        {
            get
            {
                // Returns 0 instead of throwing when Posts has been set to null.
                if (Posts == null) return 0;
                return Posts.Count;
            }
        }

        /// <summary>
        /// Получить число выбранных постов
        /// </summary>
        public int GetSelectedHydroPostCount
        {
            get
            {
                if (Posts == null) return 0;

                var result = 0;
                // Counts posts whose Selected flag is set. ExportToHCD uses the same flag when
                // OnlySelectedPosts is true, so this equals the number of rows that export writes
                // to the post table.
                foreach (HydroPost p in Posts)
                    if (p.Selected)
                        result++;

                return result;
            }
        }

        /// <summary>
        /// Получить индекс поста по его коду
        /// </summary>
        /// <param name="Code">Код поста</param>
        /// <returns>Индекс поста</returns>
        public int GetHydroPostIndex(string Code)
        {
            // Linear search with ordinal, case-sensitive string equality. The first match wins,
            // and assigning Posts.Count to i ends the loop early. Returns -1 when no post has that
            // code; for example, codes "A" and "B" searched with "b" give -1.
            var result = -1;
            for (var i = 0; i < Posts.Count; i++)
                if (Posts[i].Code == Code)
                {
                    result = i;
                    i = Posts.Count;
                }

            return result;
        }

        /// <summary>
        /// Получить индекс водотока по его коду
        /// </summary>
        /// <param name="Code">Код водотока</param>
        /// <returns>Индекс водотока</returns>
        public int GetRiverIndex(string Code)
        {
            // Uses the same first-match linear scan as GetHydroPostIndex, over Rivers. Sorting
            // Rivers orders codes ignoring case, but this lookup compares them exactly.
            var result = -1;
            for (var i = 0; i < Rivers.Count; i++)
                if (Rivers[i].Code == Code)
                {
                    result = i;
                    i = Rivers.Count;
                }

            return result;
        }

        /// <summary>
        /// Попытаться добавить серию данных из массива
        /// </summary>
        /// <param name="TableDescription">Описание таблицы в соответствии с v. 1.21.0.0</param>
        /// <param name="Data">Массив с данными</param>
        /// <param name="OverwriteImportData">Перезаписать существующие данные</param>
        /// <param name="OverwriteAdditionalTables">Перезаписать существующие данные в дополнительных таблицах</param>
        /// <param name="ImportProlongedData">Импортировать продленные ряды</param>
        public void TryAddDataSerieFromTable(string TableDescription, string[] Data, bool OverwriteImportData,
            bool OverwriteAdditionalTables, bool ImportProlongedData)
        {
            // Declared before the lookup because TryGetValue fills it through out; it stays 0 if
            // the key is missing.
            byte ExpectedCountColumnCount = 0;
            var tableKey = HydroDictionaries.GetHCDTableKey(TableDescription);
            // The row is dropped silently, with no counter change, in three cases: the description
            // maps to no table key, the key has no expected column count, or the row has fewer
            // cells than that count. With a count of 12, for example, an 11-cell row is ignored.
            if (tableKey != string.Empty && HydroDictionaries.DataBaseTableLength.TryGetValue(tableKey,
                    out ExpectedCountColumnCount) && Data.Length >= ExpectedCountColumnCount)
            {
                var postCode = Data[0];
                // The first cell is the post code. HydroPostCodeIsValid writes its result back
                // into postCode and its boolean return is not used, so the lookup uses whatever
                // code it writes back.
                HydroDictionaries.HydroPostCodeIsValid(postCode, out postCode);
                var findedPostIndex = GetHydroPostIndex(postCode);
                // Rows for a post not yet in Posts are ignored, so a series table must be
                // processed after the post table that creates its posts.
                if (findedPostIndex >= 0 && findedPostIndex < Posts.Count)
                {
                    // The description picks exactly one HydroPost method. A description that
                    // matches none of them, including prolonged series when ImportProlongedData is
                    // false, changes nothing and leaves IsSaved as it was.
                    if (TableDescription == "Среднегодовые расходы воды")
                    {
                        Posts[findedPostIndex].AddDataSerie_QYear(Data, OverwriteImportData);
                        IsSaved = false;
                    }
                    else
                    {
                        if (TableDescription == "Среднемесячные расходы воды")
                        {
                            Posts[findedPostIndex].AddDataSerie_QMonth(Data, OverwriteImportData);
                            IsSaved = false;
                        }
                        else
                        {
                            if (TableDescription == "Максимальные в году расходы воды")
                            {
                                Posts[findedPostIndex].AddDataSerie_QMomentYearMax(Data, OverwriteImportData);
                                IsSaved = false;
                            }
                            else
                            {
                                if (TableDescription == "Максимальный сток весеннего половодья")
                                {
                                    Posts[findedPostIndex].AddDataSerie_QSpringFloodMax(Data, OverwriteImportData);
                                    IsSaved = false;
                                }
                                else
                                {
                                    if (TableDescription == "Максимальный сток дождевых паводков")
                                    {
                                        Posts[findedPostIndex].AddDataSerie_QRainFloodMax(Data, OverwriteImportData);
                                        IsSaved = false;
                                    }
                                    else
                                    {
                                        if (TableDescription == "Максимальные в году уровни воды")
                                        {
                                            Posts[findedPostIndex].AddDataSerie_LevelYearMax(Data, OverwriteImportData);
                                            IsSaved = false;
                                        }
                                        else
                                        {
                                            if (TableDescription == "Минимальный сток полная форма")
                                            {
                                                Posts[findedPostIndex]
                                                    .AddDataSerie_MinimumFullForm(Data, OverwriteImportData);
                                                IsSaved = false;
                                            }
                                            else
                                            {
                                                if (TableDescription == "Минимальный сток сокращенная форма")
                                                {
                                                    // The short-form minimum table and the flood table
                                                    // get OverwriteAdditionalTables instead of
                                                    // OverwriteImportData, so they follow the separate
                                                    // overwrite switch for additional tables.
                                                    Posts[findedPostIndex]
                                                        .AddDataSerie_MinimumShortForm(Data,
                                                            OverwriteAdditionalTables);
                                                    IsSaved = false;
                                                }
                                                else
                                                {
                                                    if (TableDescription == "Суточные расходы воды")
                                                    {
                                                        Posts[findedPostIndex].AddDataSerie_QDays(Data,
                                                            OverwriteImportData);
                                                        IsSaved = false;
                                                    }
                                                    else
                                                    {
                                                        if (TableDescription == "Половодья и паводки")
                                                        {
                                                            Posts[findedPostIndex].AddDataSerie_SpringFlood(Data,
                                                                OverwriteAdditionalTables);
                                                            IsSaved = false;
                                                        }
                                                        else
                                                        {
                                                            if (TableDescription == "Уровни")
                                                            {
                                                                // Level rows are the only ones given both overwrite
                                                                // flags.
                                                                Posts[findedPostIndex]
                                                                    .AddDataSerie_OtherValues(Data, OverwriteImportData,
                                                                        OverwriteAdditionalTables);
                                                                IsSaved = false;
                                                            }
                                                            else
                                                            {
                                                                // Prolonged series rows are taken only when the
                                                                // caller opts in through ImportProlongedData;
                                                                // otherwise they fall through every branch and are
                                                                // ignored.
                                                                if (TableDescription == "Продленные ряды" &
                                                                    ImportProlongedData)
                                                                {
                                                                    Posts[findedPostIndex]
                                                                        .AddDataSerie_ProlongedData(Data,
                                                                            OverwriteImportData);
                                                                    IsSaved = false;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Попытаться добавить гидрологический пост
        /// </summary>
        /// <param name="Data">Массив с данными</param>
        /// <param name="AddPostWithInvalidCode">Разрешить добавление данных с отсутствующими кодами водотоков и постов</param>
        /// <param name="OverwriteImportData">Перезаписать существующие данные</param>
        public void TryAddPost(string[] Data, bool AddPostWithInvalidCode, bool OverwriteImportData)
        {
            byte ExpectedCountColumnCount = 0;
            // Post rows are checked against the post table's width whatever table they were read
            // from.
            var tableKey = HydroDictionaries.GetHCDTableKey("Таблица постов");
            if (tableKey != string.Empty && HydroDictionaries.DataBaseTableLength.TryGetValue(tableKey,
                    out ExpectedCountColumnCount) && Data.Length >= ExpectedCountColumnCount)
            {
                var postCode = Data[0];
                // Passes the code through HydroPostCodeIsValid exactly as TryAddDataSerieFromTable
                // does, so a post row and its series rows are looked up by the same resulting
                // code.
                HydroDictionaries.HydroPostCodeIsValid(postCode, out postCode);
                var findedPostIndex = GetHydroPostIndex(postCode);
                if (findedPostIndex == -1)
                {
                    // HydroPost parses the row itself and reports the outcome through IsValid.
                    // AddPostWithInvalidCode is passed on, so that constructor decides how strict
                    // to be with codes.
                    var tHydroPost = new HydroPost(Data, AddPostWithInvalidCode);
                    if (tHydroPost.IsValid)
                    {
                        Posts.Add(tHydroPost);
                        PostImportCounter.NewlyImported++;
                    }
                    else
                    {
                        PostImportCounter.Wrong++;
                    }

                    // Set even when the row was rejected as Wrong, so a failed import still marks
                    // the database as changed.
                    IsSaved = false;
                }
                else
                {
                    // Always true after a successful search; it only guards the index before use.
                    if (findedPostIndex < Posts.Count)
                    {
                        if (OverwriteImportData)
                        {
                            var tHydroPost = new HydroPost(Data, AddPostWithInvalidCode);
                            if (tHydroPost.IsValid)
                            {
                                // The existing post object stays in the list and takes the parsed
                                // properties through RewriteProperties. Rivers differ: their list
                                // entry is replaced by the new object.
                                Posts[findedPostIndex].RewriteProperties(tHydroPost);
                                PostImportCounter.Overwrited++;
                            }
                            else
                            {
                                PostImportCounter.Wrong++;
                            }

                            IsSaved = false;
                        }
                        else
                        {
                            // An existing post with overwriting off is counted as skipped and
                            // leaves IsSaved untouched.
                            PostImportCounter.Skipped++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Попытаться добавить водоток
        /// </summary>
        /// <param name="Data">Массив с данными</param>
        /// <param name="AddRiverWithInvalidCode">Разрешить добавление данных с отсутствующими кодами водотоков и постов</param>
        /// <param name="OverwriteImportData">Перезаписать существующие данные</param>
        public void TryAddRiver(string[] Data, bool AddRiverWithInvalidCode, bool OverwriteImportData)
        {
            byte ExpectedCountColumnCount = 0;
            var tableKey = HydroDictionaries.GetHCDTableKey("Таблица водотоков");
            if (tableKey != string.Empty && HydroDictionaries.DataBaseTableLength.TryGetValue(tableKey,
                    out ExpectedCountColumnCount) && Data.Length >= ExpectedCountColumnCount)
            {
                // Unlike post codes, the river code in the first cell is looked up as-is, with no
                // HydroPostCodeIsValid pass.
                var findedRiverIndex = GetRiverIndex(Data[0]);
                if (findedRiverIndex == -1)
                {
                    // River validates the row itself. It needs the expected column count, a
                    // non-empty name in the third cell, and either a nine-character code or
                    // permission for invalid codes.
                    var tRiver = new River(Data, AddRiverWithInvalidCode);
                    if (tRiver.IsValid)
                    {
                        Rivers.Add(tRiver);
                        RiverImportCounter.NewlyImported++;
                    }
                    else
                    {
                        RiverImportCounter.Wrong++;
                    }

                    IsSaved = false;
                }
                else
                {
                    if (findedRiverIndex < Rivers.Count)
                    {
                        if (OverwriteImportData)
                        {
                            var tRiver = new River(Data, AddRiverWithInvalidCode);
                            if (tRiver.IsValid)
                            {
                                // The whole River is swapped for the newly parsed one. Every
                                // field, Selected and ExtendedProperty included, takes its value
                                // from the row, or the River default where the row leaves it
                                // unparsed.
                                Rivers[findedRiverIndex] = tRiver;
                                RiverImportCounter.Overwrited++;
                            }
                            else
                            {
                                RiverImportCounter.Wrong++;
                            }

                            IsSaved = false;
                        }
                        else
                        {
                            RiverImportCounter.Skipped++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Экспортировать данные в HCD
        /// </summary>
        /// <param name="OnlySelectedPosts">Только выбранные посты</param>
        /// <param name="OnlySelectedRivers">Только выбранные водотоки</param>
        /// <param name="OnlyDependentRivers">Только те водотоки, которые упомянуты расходомерными постами</param>
        /// <param name="IncludeProlongedData">Включать продленные данные</param>
        /// <param name="StartYear">Начальный год</param>
        /// <param name="FinishYear">Конечный год</param>
        /// <returns>Строки с информацией в соответствии с сигнатурой HCD</returns>
        public List<string> ExportToHCD(bool OnlySelectedPosts, bool OnlySelectedRivers, bool OnlyDependentRivers,
            bool IncludeProlongedData, int StartYear, int FinishYear)
        {
            var result = new List<string>();
            // The output starts with a fixed signature line. Each table follows as its rows
            // between an ID_TAB=key line and an ID_TAB=key_END line, in this order: posts, rivers,
            // an empty table, the observed series 3001 to 3010 and 3020, then prolonged series.
            result.Add("$MTF_HYDROCALC_V1.00");
            var usedRiversCodes = new List<string>();
            var tableDescription = "Таблица постов";

            //Table 1101
            string str1 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription);
            string str2 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription) + "_END";

            result.Add(str1);
            // Posts are written in list order. With OnlySelectedPosts set, only posts whose
            // Selected flag is set are written, and the river codes collected here come from those
            // same posts.
            foreach (HydroPost tPost in Posts)
            {
                if (OnlySelectedPosts)
                {
                    if (tPost.Selected)
                    {
                        result.Add(tPost.HCDRecord1101);
                        // Only non-empty owner codes are collected; they seed the dependency
                        // search below.
                        if (tPost.OwnerCode != string.Empty) usedRiversCodes.Add(tPost.OwnerCode);
                    }
                }
                else
                {
                    result.Add(tPost.HCDRecord1101);
                    if (tPost.OwnerCode != string.Empty) usedRiversCodes.Add(tPost.OwnerCode);
                }
            }

            result.Add(str2);

            //Search for all dependent parent rivers
            var newStringFinded = true;
            // Repeats full passes over Rivers until a pass adds no new code, so the set becomes
            // closed under the owner relation. Example: a post is on river A, A is owned by B and
            // B by C, and rivers are listed as C, B, A. Pass one adds B, pass two adds C, and
            // passes continue until one adds nothing. The loop ends because only OwnerCode values
            // from the finite river list are added, each at most once.
            while (newStringFinded)
            {
                newStringFinded = false;
                foreach (River tRiver in Rivers)
                    if (usedRiversCodes.Contains(tRiver.Code))
                    {
                        var strNewOwner = tRiver.OwnerCode;
                        if (!usedRiversCodes.Contains(strNewOwner))
                        {
                            usedRiversCodes.Add(strNewOwner);
                            newStringFinded = true;
                        }
                    }
            }


            //Table 1001
            tableDescription = "Таблица водотоков";
            str1 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription);
            str2 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription) + "_END";

            result.Add(str1);
            // OnlySelectedRivers takes precedence; when it is set, OnlyDependentRivers and the
            // collected codes are ignored. Every river is written only when both flags are false.
            foreach (River tRiver in Rivers)
                if (OnlySelectedRivers)
                {
                    if (tRiver.Selected) result.Add(tRiver.HCDRecord1001);
                }
                else
                {
                    if (OnlyDependentRivers)
                    {
                        if (usedRiversCodes.Contains(tRiver.Code)) result.Add(tRiver.HCDRecord1001);
                    }
                    else
                    {
                        result.Add(tRiver.HCDRecord1001);
                    }
                }

            result.Add(str2);

            //Table 1003
            tableDescription = "Неизвестная таблица";
            str1 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription);
            str2 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription) + "_END";

            // This table is written as a header and end marker with no rows between them.
            result.Add(str1);

            //9) unknown table
            result.Add(str2);

            //Other serie
            for (var i = 3001; i <= 3020;)
            {
                // Each pass maps i to its table description, whose key forms that table's marker
                // lines.
                tableDescription = string.Empty;
                switch (i)
                {
                    case 3001:
                        tableDescription = "Среднегодовые расходы воды";
                        break;
                    case 3002:
                        tableDescription = "Среднемесячные расходы воды";
                        break;
                    case 3003:
                        tableDescription = "Максимальные в году расходы воды";
                        break;
                    case 3004:
                        tableDescription = "Максимальный сток весеннего половодья";
                        break;
                    case 3005:
                        tableDescription = "Максимальный сток дождевых паводков";
                        break;
                    case 3006:
                        tableDescription = "Максимальные в году уровни воды";
                        break;
                    case 3007:
                        tableDescription = "Минимальный сток полная форма";
                        break;
                    case 3008:
                        tableDescription = "Минимальный сток сокращенная форма";
                        break;
                    case 3009:
                        tableDescription = "Суточные расходы воды";
                        break;
                    case 3010:
                        tableDescription = "Половодья и паводки";
                        break;
                    case 3020:
                        tableDescription = "Уровни";
                        break;
                }

                str1 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription);
                str2 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription) + "_END";

                result.Add(str1);

                foreach (HydroPost tPost in Posts)
                {
                    // Repeats the OnlySelectedPosts rule used for the post table, so series are
                    // written only for posts that appear in the exported post table.
                    var importPostData = false;
                    if (OnlySelectedPosts)
                        importPostData = tPost.Selected;
                    else
                        importPostData = true;

                    if (importPostData)
                        foreach (HydroDataSerie tData in tPost.ObservedData)
                            if (tData.Year >= StartYear && tData.Year <= FinishYear)
                            {
                                // Years are filtered inclusively at both ends: StartYear 1990 and
                                // FinishYear 1995 keep 1990 through 1995. If StartYear exceeds
                                // FinishYear, every series table is written with markers but no
                                // rows.
                                var str = string.Empty;
                                List<string> strs = null;
                                switch (i)
                                {
                                    case 3001:
                                        str = tData.HCDRecord3001;
                                        break;
                                    case 3002:
                                        str = tData.HCDRecord3002;
                                        break;
                                    case 3003:
                                        str = tData.HCDRecord3003;
                                        break;
                                    case 3004:
                                        str = tData.HCDRecord3004;
                                        break;
                                    case 3005:
                                        str = tData.HCDRecord3005;
                                        break;
                                    case 3006:
                                        str = tData.HCDRecord3006;
                                        break;
                                    case 3007:
                                        str = tData.HCDRecord3007;
                                        break;
                                    case 3008:
                                        str = tData.HCDRecord3008;
                                        break;
                                    case 3009:
                                        strs = tData.HCDRecord3009;
                                        break;
                                    case 3010:
                                        str = tData.HCDRecord3010;
                                        break;
                                    case 3020:
                                        str = tData.HCDRecord3020;
                                        break;
                                }

                                // Every table but 3009 gives one record string per series, and an
                                // empty string means the series has nothing for that table. 3009
                                // gives a list of lines, each written as its own row. Each row is
                                // prefixed with the post code and a semicolon, which
                                // TryAddDataSerieFromTable later reads back as the first cell.
                                if (i != 3009)
                                {
                                    if (str != string.Empty) result.Add(tPost.Code + ";" + str);
                                }
                                else
                                {
                                    if (strs != null)
                                        foreach (var str2Q in strs)
                                            result.Add(tPost.Code + ";" + str2Q);
                                }
                            }
                }

                result.Add(str2);
                // After 3010 the index jumps straight to 3020, so 3011 to 3019 are never visited.
                // 3020 is the last pass, because its increment to 3021 exceeds the loop bound.
                if (i == 3010)
                    i = i = 3020;
                else
                    i++;
            }


            //Продленные значения
            tableDescription = "Продленные ряды";
            str1 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription);
            str2 = "ID_TAB=" + HydroDictionaries.GetHCDTableKey(tableDescription) + "_END";

            result.Add(str1);

            // The prolonged table's markers are written even when IncludeProlongedData is false,
            // leaving an empty table in the output.
            if (IncludeProlongedData)
            {
                foreach (HydroPost tPost in Posts)
                {
                    var importPostData = false;
                    if (OnlySelectedPosts)
                        importPostData = tPost.Selected;
                    else
                        importPostData = true;

                    // Posts without prolonged data are skipped. The year window and post-code
                    // prefix are the same as for observed series.
                    if (importPostData & tPost.ProlongedData != null)
                        foreach (HydroDataSerieProlonged tData in tPost.ProlongedData)
                        {
                            List<string> strs = null;
                            if (tData.Year >= StartYear && tData.Year <= FinishYear)
                            {
                                strs = tData.HCDRecord4000;
                                if (strs != null)
                                    foreach (var str3 in strs)
                                        result.Add(tPost.Code + ";" + str3);
                            }
                        }
                }
            }


            result.Add(str2);
            return result;
        }

        /// <summary>
        /// Импортировать данные из HCD
        /// </summary>
        /// <param name="FileHCD">Список строк с данными в соответствии с сигнатурой HCD</param>
        /// <param name="AddRiversAndPostsWithInvalidCode">Разрешить добавление данных с отсутствующими кодами водотоков и постов</param>
        /// <param name="OverwriteImportData">Перезаписать существующие данные</param>
        /// <param name="OverwriteAdditionalTables">Перезаписать существующие данные из дополнительных таблиц</param>
        /// <param name="ImportProlongedData">Выполнить попытку импортировать продленные ряды</param>
        /// <param name="Sort">Выполнить сортировку по возрастанию</param>
        public void ImportFromHCD(List<string> FileHCD, bool AddRiversAndPostsWithInvalidCode, bool OverwriteImportData,
            bool OverwriteAdditionalTables, bool ImportProlongedData, bool Sort)
        {
            // Counters are reset before the null check, so a null list still leaves them at zero.
            PostImportCounter.Clear();
            RiverImportCounter.Clear();
            if (FileHCD != null)
            {
                // Tables are processed in the enumeration order of DataBaseTables, not the order
                // they appear in the file, and the file is scanned from the top once per table.
                // Entries without an expected column count are skipped entirely.
                foreach (var p in HydroDictionaries.DataBaseTables)
                {
                    byte ExpectedCountColumnCount = 0;
                    if (HydroDictionaries.DataBaseTableLength.TryGetValue(p.Key, out ExpectedCountColumnCount))
                    {
                        var description = p.Value;
                        // File lines are upper-cased before being compared with these marker
                        // strings, so a lowercase marker in the file still matches.
                        var str1 = "ID_TAB=" + p.Key;
                        var str2 = str1 + "_END";

                        //Поиск записи, говорящей о типе записи
                        for (var i = 0; i < FileHCD.Count; i++)
                            if (FileHCD[i].ToUpper() == str1)
                            {
                                // Steps past the header so the first compared line is the first
                                // data row.
                                i++;
                                //Обработка строк
                                for (; i < FileHCD.Count; i++)
                                    if (FileHCD[i].ToUpper() == str2)
                                    {
                                        // Setting i to the count ends the row loop and, after the
                                        // outer increment, the header search too, so only the
                                        // first occurrence of a table's header is read. A header
                                        // with no end marker makes every remaining line a row.
                                        i = FileHCD.Count;
                                    }
                                    else
                                    {
                                        // Splits the line at semicolons and passes on the expected
                                        // column count; each handler still rejects rows shorter
                                        // than its table width.
                                        var tData = Strings.String2Array(FileHCD[i], ';', ExpectedCountColumnCount);
                                        // The description decides the handler: rivers and posts
                                        // have their own methods, and every other table goes to
                                        // TryAddDataSerieFromTable, which ignores rows it cannot
                                        // place.
                                        if (description == "Таблица водотоков")
                                            TryAddRiver(tData, AddRiversAndPostsWithInvalidCode, OverwriteImportData);
                                        else if (description == "Таблица постов")
                                            TryAddPost(tData, AddRiversAndPostsWithInvalidCode, OverwriteImportData);
                                        else
                                            TryAddDataSerieFromTable(description, tData, OverwriteImportData,
                                                OverwriteAdditionalTables, ImportProlongedData);
                                    }
                            }
                    }
                }

                //Сортировка по возрастанию
                if (Sort)
                {
                    if (Posts != null)
                    {
                        // Posts sort by their own comparison, and rivers sort by code ignoring
                        // case through River.CompareTo. No sorting happens when the file list is
                        // null.
                        Posts.Sort();
                        for (var i = 0; i < Posts.Count; i++)
                        {
                            // Each post's observed and prolonged series are sorted too, skipping
                            // lists that are null.
                            if (Posts[i].ObservedData != null) Posts[i].ObservedData.Sort();

                            if (Posts[i].ProlongedData != null) Posts[i].ProlongedData.Sort();
                        }
                    }

                    if (Rivers != null) Rivers.Sort();
                }
            }
        }


        #region Serialization

        /// <summary>
        /// Сериализовать текущий объект в соответствии с версией спецификации №1
        /// </summary>
        /// <param name="TargetWriter">BinaryWriter</param>
        public void Serialize_Version1(BinaryWriter TargetWriter)
        {
            // This write order is the stream layout: Description, Name, version, the three
            // settings, river count and rivers, post count and posts, then the end marker.
            // Deserialize reads the first three items and Deserialize_Version1 the rest, so any
            // change must be made on both sides.
            TargetWriter.Write(Description);
            TargetWriter.Write(Name);
            TargetWriter.Write(SerializationVersion);
            //Serialize calculation settings 
            TargetWriter.Write(MinR);
            TargetWriter.Write(MinCommonPeriod);
            TargetWriter.Write(MaxRelativeError);

            // Each count is written as a 32-bit integer before its list so the reader knows how
            // many records follow.
            TargetWriter.Write(Rivers.Count);
            foreach (River tRiver in Rivers) tRiver.Serialize(TargetWriter, SerializationVersion);

            TargetWriter.Write(Posts.Count);
            foreach (HydroPost p in Posts) p.Serialize(TargetWriter, SerializationVersion);

            TargetWriter.Write(EndOfFile);
        }

        /// <summary>
        /// Десериализовать текущий объект в соответствии с версией спецификации №1
        /// </summary>
        /// <param name="SourceReader">BinaryReader</param>
        /// <returns>True - количество объектов соответствуют, False - отличаются</returns>
        public bool Deserialize_Version1(BinaryReader SourceReader)
        {
            //Deserialize calculation settings
            MinR = SourceReader.ReadDouble();
            MinCommonPeriod = SourceReader.ReadInt32();
            MaxRelativeError = SourceReader.ReadDouble();
            // Settings read from the stream are brought back into range before use, so an
            // out-of-range stored value is replaced by its default.
            CheckUpSettings();

            //RIvers deserialization
            var count = SourceReader.ReadInt32();
            // The lists are replaced, not appended to, so deserializing into an existing object
            // discards its previous rivers and posts.
            Rivers = new List<River>();
            var i = 0;
            while (i < count)
            {
                var tRiver = new River();
                // Children are read with this class's version constant, not with the version
                // number found in the stream.
                tRiver.Deserialize(SourceReader, SerializationVersion);
                Rivers.Add(tRiver);
                i++;
            }

            //Posts deserialization
            var count2 = SourceReader.ReadInt32();
            Posts = new List<HydroPost>();
            i = 0;
            while (i < count2)
            {
                var tPost = new HydroPost();
                tPost.Deserialize(SourceReader, SerializationVersion);
                Posts.Add(tPost);
                i++;
            }

            //Check up 'End of file'
            var tStr = SourceReader.ReadString();
            // A false result means the trailing text differed; the lists still hold whatever was
            // read.
            if (tStr == EndOfFile) return true;
            return false;
        }

        /// <summary>
        /// Сериализовать текущий объект в соответствии с версией спецификации
        /// </summary>
        /// <param name="TargetWriter">BinaryWriter</param>
        /// <param name="Version">Версия спецификации</param>
        public void Serialize(BinaryWriter TargetWriter, int Version)
        {
            // Any version other than 1 writes nothing, not even Description and Name.
            switch (Version)
            {
                case 1:
                {
                    Serialize_Version1(TargetWriter);
                    break;
                }
            }
        }

        /// <summary>
        /// Десериализовать текущий объект
        /// </summary>
        /// <param name="SourceReader">BinaryReader</param>
        /// <returns>True - количество объектов соответствуют, False - отличаются</returns>
        public bool Deserialize(BinaryReader SourceReader)
        {
            var result = false;
            // Description and Name are read before the version check, so an unsupported version
            // still overwrites them, and the method then returns false.
            Description = SourceReader.ReadString();
            Name = SourceReader.ReadString();
            var version = SourceReader.ReadInt32();
            switch (version)
            {
                case 1:
                {
                    result = Deserialize_Version1(SourceReader);
                    break;
                }
            }


            return result;
        }

        #endregion

        //Вспомогательные функции
        /// <summary>
        /// Проверка настроек расчетов
        /// </summary>
        public void CheckUpSettings()
        {
            // Each setting outside its allowed range is reset to its default. MinR must lie
            // strictly between 0 and 1: 1.2 becomes 0.7, while 0.95 stays.
            if (MinR <= 0.0 | MinR >= 1.0) MinR = 0.7;

            // Any positive period is kept; 0 or a negative value becomes 6.
            if (MinCommonPeriod <= 0) MinCommonPeriod = 6;

            // MaxRelativeError must lie strictly between 0 and 100: 100 becomes 50, while 25
            // stays.
            if (MaxRelativeError <= 0.0 | MaxRelativeError >= 100.0) MaxRelativeError = 50;
        }
    }
}
