namespace Zenravo.Common.UIControls
{
    /// <summary>
    /// Используемый результат вызова диалога
    /// Перечень ответов пользователя
    /// </summary>
    public enum DialogCloseResult
    {
        /// <summary>
        /// Ответ ДА. Возвращает True
        /// </summary>
        Yes,
        /// <summary>
        /// Ответ Нет. Возвращает False
        /// </summary>
        No,
        /// <summary>
        /// Ответ ОК
        /// </summary>
        OK,
        /// <summary>
        /// Ответ Отмена
        /// </summary>
        Cancel,
        /// <summary>
        /// Ответ Закрыть
        /// </summary>
        Close,
        /// <summary>
        /// Получить DWG расширение
        /// </summary>
        BrowseDWG,
        /// <summary>
        /// Получить CSV расширение
        /// </summary>
        BrowseCSV,
        /// <summary>
        /// Получить XML расширение
        /// </summary>
        BrowseXML,
        /// <summary>
        /// Ответ Вернуться
        /// </summary>
        Return,
        /// <summary>
        /// Дополнительный ответ
        /// </summary>
        Other,
        /// <summary>
        /// Ни один ответ не выбран
        /// </summary>
        None
    }
}
