/*
 * Provides lookup tables keyed by enum values. LanguageDictionary maps keys to strings and
 * ImageDictionary maps keys to bitmaps, and both return a fallback instead of failing on a missing
 * key. Resource is a static registry whose static constructor builds an "ru" and an "en"
 * LanguageDictionary, each holding an entry for every Key member. Resource.Text returns the entry
 * from the first dictionary whose Language equals CurrentLanguage. CurrentLanguage is read on each
 * call, so changing it switches all later lookups, and a code with no matching dictionary yields
 * empty strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Zenravo.Common {
    public class LanguageDictionary {
        /// <summary>
        /// Language code that Resource.Text compares with CurrentLanguage by exact, case-sensitive
        /// string equality.
        /// </summary>
        public readonly string Language;
        /// <summary>
        /// Keys are typed as Enum, and Enum equality also compares the enum type, so members of
        /// different enum types never collide even when their numeric values match.
        /// </summary>
        private readonly Dictionary<Enum, string> _dictionary;

        /// <summary>
        /// TryGetValue leaves str null for a missing key, so both a missing key and a key stored
        /// with a null value return an empty string rather than null.
        /// </summary>
        public string Text(Enum Key) {
            _dictionary.TryGetValue(Key, out string str);

            if (null != str) {
                return str;
            }

            return string.Empty;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so each key can be
        /// registered only once per dictionary.
        /// </summary>
        public void Add(Enum Key, string Value) {
            _dictionary.Add(Key, Value);
        }

        public LanguageDictionary(string Language) {
            this.Language = Language;
            _dictionary = new Dictionary<Enum, string>();
        }
    }

    public class ImageDictionary {
        private readonly Dictionary<Enum, BitmapImage> _dictionary;

        public void Add(Enum Key, BitmapImage Value) {
            _dictionary.Add(Key, Value);
        }

        /// <summary>
        /// A missing key or null value gets a new blank BitmapImage on each call. It is not stored,
        /// so repeated misses return different instances.
        /// </summary>
        public BitmapImage Picture(Enum Key) {
            _dictionary.TryGetValue(Key, out BitmapImage I);

            if (I == null) {
                I = new BitmapImage();
            }
            return I;
        }

        public ImageDictionary() {
            _dictionary = new Dictionary<Enum, BitmapImage>();
        }
    }

    public static class Resource {
        /// <summary>
        /// Writable at any time and matched exactly against each dictionary's Language, so "RU" or
        /// "en-US" would find no dictionary and every lookup would return an empty string.
        /// </summary>
        public static string CurrentLanguage = "ru";
        /// <summary>
        /// Filled once by the static constructor and never changed afterwards.
        /// </summary>
        private static readonly List<LanguageDictionary> _dictionaries;

        /// <summary>
        /// Each member needs an Add in every dictionary, or Text returns an empty string for that
        /// language.
        /// </summary>
        public enum Key {
            Button_Break,
            Button_Browse,
            Button_Cancel,
            Button_Close,
            Button_No,
            Button_OK,
            Button_Return,
            Button_Select,
            Button_Yes,

            Color_Black,
            Color_Blue,
            Color_ByBlock,
            Color_ByLayer,
            Color_Cyan,
            Color_Green,
            Color_Magenta,
            Color_Red,
            Color_Yellow,

            FileFilter_All,
            FileFilter_HydroExchange,
            FileFilter_HydroMasterDataBase,
            FileFilter_CSV,
            FileFilter_Drawing,
            FileFilter_Files,

            Messages_FileHandle_NoData,

            Pattern_All,
            Pattern_CSV,
            Pattern_DOC,
            Pattern_DOCX,
            Pattern_DWG,
            Pattern_DXF,
            Pattern_HCD,
            Pattern_HMDB,
            Pattern_MID,
            Pattern_MIF,
            Pattern_XML,
            Pattern_XLS,
            Pattern_XLSX,

            Title_Error,
            Title_Message,
            Title_Information,
            Title_Warning,
            Title_WriteAs
        }

        /// <summary>
        /// Scans the dictionaries in list order and stops at the first language match. Example:
        /// with CurrentLanguage "en", Key.Button_Cancel gives "Cancel", and with "de" it gives an
        /// empty string.
        /// </summary>
        public static string Text(Key Key) {
            var S = string.Empty;
            foreach (var LD in _dictionaries)
                if (LD.Language == CurrentLanguage) {
                    S = LD.Text(Key);
                    break;
                }
            return S;
        }

        /// <summary>
        /// Runs before the first use of Resource. A duplicate Add here would throw, and the type
        /// would then fail to initialise with a TypeInitializationException.
        /// </summary>
        static Resource() {
            var Dictionary_RU = new LanguageDictionary("ru");
            Dictionary_RU.Add(Key.Button_Break, "Прервать");
            Dictionary_RU.Add(Key.Button_Browse, "Обзор...");
            Dictionary_RU.Add(Key.Button_Cancel, "Отмена");
            Dictionary_RU.Add(Key.Button_Close, "Закрыть");
            Dictionary_RU.Add(Key.Button_No, "Нет");
            Dictionary_RU.Add(Key.Button_OK, "OK");
            Dictionary_RU.Add(Key.Button_Return, "< Вернуться");
            Dictionary_RU.Add(Key.Button_Select, "Выбрать");
            Dictionary_RU.Add(Key.Button_Yes, "Да");

            Dictionary_RU.Add(Key.Color_Black, "Черный");
            Dictionary_RU.Add(Key.Color_Blue, "Синий");
            Dictionary_RU.Add(Key.Color_ByBlock, "ПоБлоку");
            Dictionary_RU.Add(Key.Color_ByLayer, "ПоСлою");
            Dictionary_RU.Add(Key.Color_Cyan, "Голубой");
            Dictionary_RU.Add(Key.Color_Green, "Зеленый");
            Dictionary_RU.Add(Key.Color_Magenta, "Фиолетовый");
            Dictionary_RU.Add(Key.Color_Red, "Красный");
            Dictionary_RU.Add(Key.Color_Yellow, "Желтый");

            Dictionary_RU.Add(Key.FileFilter_All, "Все файлы");
            Dictionary_RU.Add(Key.FileFilter_HydroExchange, "Обменный формат базы данных");
            Dictionary_RU.Add(Key.FileFilter_HydroMasterDataBase, "База данных HydroMaster");
            Dictionary_RU.Add(Key.FileFilter_CSV, "Текстовой файл с разделителем");
            Dictionary_RU.Add(Key.FileFilter_Drawing, "Чертежи");
            Dictionary_RU.Add(Key.FileFilter_Files, "Файлы");

            Dictionary_RU.Add(Key.Messages_FileHandle_NoData, "Нет данных для записи");

            // File patterns are the same in both dictionaries, but they are still looked up
            // through CurrentLanguage like any other text.
            Dictionary_RU.Add(Key.Pattern_All, "*.*");
            Dictionary_RU.Add(Key.Pattern_CSV, "*.csv");
            Dictionary_RU.Add(Key.Pattern_DOC, "*.doc");
            Dictionary_RU.Add(Key.Pattern_DOCX, "*.docx");
            Dictionary_RU.Add(Key.Pattern_DWG, "*.dwg");
            Dictionary_RU.Add(Key.Pattern_DXF, "*.dxf");
            Dictionary_RU.Add(Key.Pattern_HCD, "*.hcd");
            Dictionary_RU.Add(Key.Pattern_HMDB, "*.hmdb");
            Dictionary_RU.Add(Key.Pattern_MID, "*.mid");
            Dictionary_RU.Add(Key.Pattern_MIF, "*.mif");
            Dictionary_RU.Add(Key.Pattern_XML, "*.xml");
            Dictionary_RU.Add(Key.Pattern_XLS, "*.xls");
            Dictionary_RU.Add(Key.Pattern_XLSX, "*.xlsx");

            Dictionary_RU.Add(Key.Title_Error, "Ошибка");
            Dictionary_RU.Add(Key.Title_Message, "Сообщение");
            Dictionary_RU.Add(Key.Title_Information, "Информация");
            Dictionary_RU.Add(Key.Title_Warning, "Предупреждение");
            Dictionary_RU.Add(Key.Title_WriteAs, "Сохранить как...");

            // Holds the same set of keys as the "ru" dictionary, so switching languages never
            // leaves a key without text.
            var DictionaryEN = new LanguageDictionary("en");
            DictionaryEN.Add(Key.Button_Break, "Break");
            DictionaryEN.Add(Key.Button_Browse, "Browse...");
            DictionaryEN.Add(Key.Button_Cancel, "Cancel");
            DictionaryEN.Add(Key.Button_Close, "Close");
            DictionaryEN.Add(Key.Button_No, "No");
            DictionaryEN.Add(Key.Button_OK, "OK");
            DictionaryEN.Add(Key.Button_Return, "< Return");
            DictionaryEN.Add(Key.Button_Select, "Select");
            DictionaryEN.Add(Key.Button_Yes, "Yes");

            DictionaryEN.Add(Key.Color_Black, "Black");
            DictionaryEN.Add(Key.Color_Blue, "Blue");
            DictionaryEN.Add(Key.Color_ByBlock, "ByBlock");
            DictionaryEN.Add(Key.Color_ByLayer, "ByLayer");
            DictionaryEN.Add(Key.Color_Cyan, "Cyan");
            DictionaryEN.Add(Key.Color_Green, "Green");
            DictionaryEN.Add(Key.Color_Magenta, "Magenta");
            DictionaryEN.Add(Key.Color_Red, "Red");
            DictionaryEN.Add(Key.Color_Yellow, "Yellow");

            DictionaryEN.Add(Key.FileFilter_All, "All files");
            DictionaryEN.Add(Key.FileFilter_HydroExchange, "Hydro database exchange");
            DictionaryEN.Add(Key.FileFilter_HydroMasterDataBase, "HydroMaster database");
            DictionaryEN.Add(Key.FileFilter_CSV, "Separated data text files");
            DictionaryEN.Add(Key.FileFilter_Drawing, "Drawings");
            DictionaryEN.Add(Key.FileFilter_Files, "Files");

            DictionaryEN.Add(Key.Messages_FileHandle_NoData, "No data for save");

            DictionaryEN.Add(Key.Pattern_All, "*.*");
            DictionaryEN.Add(Key.Pattern_CSV, "*.csv");
            DictionaryEN.Add(Key.Pattern_DOC, "*.doc");
            DictionaryEN.Add(Key.Pattern_DOCX, "*.docx");
            DictionaryEN.Add(Key.Pattern_DWG, "*.dwg");
            DictionaryEN.Add(Key.Pattern_DXF, "*.dxf");
            DictionaryEN.Add(Key.Pattern_HCD, "*.hcd");
            DictionaryEN.Add(Key.Pattern_HMDB, "*.hmdb");
            DictionaryEN.Add(Key.Pattern_MID, "*.mid");
            DictionaryEN.Add(Key.Pattern_MIF, "*.mif");
            DictionaryEN.Add(Key.Pattern_XML, "*.xml");
            DictionaryEN.Add(Key.Pattern_XLS, "*.xls");
            DictionaryEN.Add(Key.Pattern_XLSX, "*.xlsx");

            DictionaryEN.Add(Key.Title_Error, "Error");
            DictionaryEN.Add(Key.Title_Message, "Message");
            DictionaryEN.Add(Key.Title_Information, "Information");
            DictionaryEN.Add(Key.Title_Warning, "Warning");
            DictionaryEN.Add(Key.Title_WriteAs, "Write as...");

            // List order decides which dictionary wins if two share a Language code; the two codes
            // here differ.
            _dictionaries = new List<LanguageDictionary> {
                        Dictionary_RU,
                        DictionaryEN};
        }
    }

}
