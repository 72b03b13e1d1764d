namespace Zenravo.Common.StringHandle
{
    /// <summary>
    /// Тип округления значений состояний реки или поста
    /// </summary>
    public enum RoundDescription
    {
        /// <summary>
        /// Numeric values follow declaration order. Renumbering or inserting members changes the
        /// meaning of any stored values.
        /// </summary>
        _00,
        _01,
        /// <summary>
        /// Округление до половинок
        /// </summary>
        _50,
        /// <summary>
        /// Округление не применяется
        /// </summary>
        _None,
        /// <summary>
        /// Округление не применяется, для пикетов и для узловых точек создаваемой системы, использоются значения из массива подходящих значений в порядке возрастания
        /// </summary>
        _Special,
        /// <summary>
        /// Округление до сотых в емкостной системе
        /// </summary>
        _Capacity,
        /// <summary>
        /// Округление до целых
        /// </summary>
        _1
    }

    /// <summary>
    /// Вид записи пикетажа
    /// </summary>
    public enum PicketageRepresentation
    {
        /// <summary>
        /// Стандартная запись пикетажа
        /// </summary>
        _PK0_PLUS00_00,
        /// <summary>
        /// Упрощённая запись пикетажа
        /// </summary>
        _PK0,
        /// <summary>
        /// Упрощённая запись пикетажа, больше напоминает обычное число
        /// </summary>
        _0,
        /// <summary>
        /// Запись пикетажа без номера пикета
        /// </summary>
        _PLUS00_00,
        /// <summary>
        /// Научная запись для таблиц
        /// </summary>
        _00_00
    }

    /// <summary>
    /// Вид точности округления значений углов
    /// </summary>
    public enum AngleRoundDescription
    {
        /// <summary>
        /// Округление до сотых десятичных значений градусов
        /// </summary>
        XXd,
        /// <summary>
        /// Округление градусов до десятичных, у минут - до целых
        /// </summary>
        XXdXXm,
        /// <summary>
        /// Округление градусов до десятичных, у минут и секунд - до целых
        /// </summary>
        XXdXXmXXs,
        /// <summary>
        /// Округление градусов до десятичных, у минут до десятичных, а у секунд - до целых
        /// </summary>
        XXdXXmXX_XXs,
        /// <summary>
        /// Округление градусов до целых
        /// </summary>
        _0
    }
}
