namespace Zenravo.HydroMaster
{
    /// <summary>
    /// Счетчик числа импортированных записей
    /// </summary>
    internal class ImportCounter
    {
        /// <summary>
        /// Новая запись
        /// </summary>
        internal int NewlyImported;

        /// <summary>
        /// Число перезаписанных записей
        /// </summary>
        internal int Overwrited;

        /// <summary>
        /// Число записей пропущеных из-за дублирования
        /// </summary>
        internal int Skipped;

        /// <summary>
        /// Число записей не прошедших проверку импорта
        /// </summary>
        internal int Wrong;

        /// <summary>
        /// Обнулить все показатели
        /// </summary>
        internal void Clear()
        {
            // Called by ImportFromHCD before every import, so the counters describe one import run
            // only.
            NewlyImported = 0;
            Overwrited = 0;
            Skipped = 0;
            Wrong = 0;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        internal ImportCounter()
        {
            Clear();
        }
    }
}
