using System.Windows;
using System.Windows.Controls;

namespace Zenravo.Common
{
    /// <summary>
    /// Перечень форматов файлов, которые могут быть использованы как в Zenravo.Common, так и за её пределами.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Underlying values follow declaration order. Inserting or reordering members changes the
        /// number of every later value.
        /// </summary>
        CSV,
        DOC,
        DOCX,
        DWG,
        DXF,
        HCD,
        HMDB,
        MIF,
        MID,
        XLS,
        XLSX,
        XML,
        /// <summary>
        /// Формат файла не распознан
        /// </summary>
        UNKNOWN,
        /// <summary>
        /// Константное значение для форматов, у которых установлено поле Extension = "null"
        /// </summary>
        NO_EXT
    }
}
