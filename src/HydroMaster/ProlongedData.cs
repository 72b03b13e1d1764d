namespace Zenravo.HydroMaster
{
    /// <summary>
    /// Продленный ряд
    /// </summary>
    public class ProlongedData
    {
        /// <summary>
        /// Расчетное значение ряда
        /// </summary>
        public double Value;

        /// <summary>
        /// Ошибка определения значения ряда
        /// </summary>
        public double Error;

        /// <summary>
        /// Конструтор по умолчанию
        /// </summary>
        public ProlongedData()
        {
            // NaN marks a value that has not been computed yet. It is not a zero estimate.
            Value = double.NaN;
            Error = double.NaN;
        }

        /// <summary>
        /// Констуктор
        /// </summary>
        /// <param name="Value">Расчетное значение ряда</param>
        /// <param name="Error">Ошибка определения значения ряда</param>
        public ProlongedData(double Value, double Error)
        {
            // The value and error are stored as given, with no validation.
            this.Value = Value;
            this.Error = Error;
        }
    }
}
