using Zenravo.Common;
using Zenravo.Common.DataTypes;
using Zenravo.Common.StringHandle;
using System;
using System.IO;
using LogicDouble = Zenravo.Common.DataTypes.LogicDouble;
using LogicInteger = Zenravo.Common.DataTypes.LogicInteger;

namespace Zenravo.HydroMaster
{
    /// <summary>
    /// Содержит информацию о водотоке из базы данных "Река" для программы "Паводок"
    /// </summary>
    public class River : IComparable<River>
    {
        /// <summary>
        /// Признак корректно загруженной информации
        /// </summary>
        internal bool IsValid;

        /// <summary>
        /// Код выпуска
        /// </summary>
        public string Code;

        /// <summary>
        /// Тип реки
        /// </summary>
        public int Type;

        /// <summary>
        /// Название
        /// </summary>
        public string Name;

        /// <summary>
        /// Код вышестоящего водотока
        /// </summary>
        public string OwnerCode;

        /// <summary>
        /// Расстояние от устья, км
        /// </summary>
        public double MouthDistance;

        /// <summary>
        /// Ответственный НИО
        /// </summary>
        public string UnknownCode5;

        /// <summary>
        /// Площадь всего, кв.км
        /// </summary>
        public double AreaTotal;

        /// <summary>
        /// Площадь в пределах бывшего СССР, кв.км
        /// </summary>
        public double AreaUSSR;

        /// <summary>
        /// Длина реки, км
        /// </summary>
        public double LenghtTotal;

        /// <summary>
        /// Длина в пределах бывшего СССР, км
        /// </summary>
        public double LenghtUSSR;

        /// <summary>
        /// Количество притоков
        /// </summary>
        public int ParentRiverCount;

        /// <summary>
        /// Длина притоков, км
        /// </summary>
        public double ParenRiverLength;

        /// <summary>
        /// Количество озер
        /// </summary>
        public int LakeCount;

        /// <summary>
        /// Площадь озер, кв.км
        /// </summary>
        public double LakeArea;

        /// <summary>
        /// Дополнительная информация, которая не содержится в HMC базе данных
        /// </summary>
        public string ExtendedProperty;

        /// <summary>
        /// Код управления по гидрометеорологии и мониторингу окружающей среды
        /// </summary>
        public string UnknownCode15;

        /// <summary>
        /// Признак выбранной записи
        /// </summary>
        public bool Selected;

        /// <summary>
        /// Код размерности площади водотока
        /// </summary>
        public string UnknownCode17;

        /// <summary>
        /// Наименование органа Госкомгидромета
        /// </summary>
        public string NaturalResourceMinistryName;


        /// <summary>
        /// Конструктор класса по умолчанию
        /// </summary>
        public River()
        {
            // A default-constructed river is invalid until a constructor or deserialization fills
            // it; the import only keeps rivers whose IsValid is true.
            IsValid = false;
            Code = string.Empty;
            Type = 0;
            Name = string.Empty;
            OwnerCode = string.Empty;
            // NaN marks a measurement that was absent or failed to parse; the text export writes
            // it back through GetStringFromDouble, so a missing value stays distinguishable from a
            // real zero.
            MouthDistance = double.NaN;
            UnknownCode5 = string.Empty;
            AreaTotal = double.NaN;
            AreaUSSR = double.NaN;
            LenghtTotal = double.NaN;
            LenghtUSSR = double.NaN;
            // -1 marks an unknown count, kept apart from a real count of zero; LakeCount uses the
            // same rule.
            ParentRiverCount = -1;
            ParenRiverLength = double.NaN;
            LakeCount = -1;
            LakeArea = double.NaN;
            ExtendedProperty = string.Empty;
            UnknownCode15 = string.Empty;
            Selected = false;
            UnknownCode17 = string.Empty;
            NaturalResourceMinistryName = string.Empty;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="Code">Код выпуска</param>
        /// <param name="Name">Имя реки</param>
        /// <param name="OwnerCode">Код вышестоящей реки</param>
        public River(string Code, string Name, string OwnerCode) : this()
        {
            this.Code = Code;
            this.Name = Name;
            this.OwnerCode = OwnerCode;
            // Only this constructor and the row constructor set IsValid; Deserialize_Version1 does
            // not, so a river loaded from the binary file keeps IsValid false.
            IsValid = true;
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="Data">40-строковый массив данных</param>
        /// <param name="EnableCreateRiverWithInvalidCode">Разрешено создавать реку с некорректным кодом</param>
        public River(string[] Data, bool EnableCreateRiverWithInvalidCode) : this()
        {
            byte ExpectedCountColumnCount = 0;
            var tableKey = HydroDictionaries.GetHCDTableKey("Таблица водотоков");
            // The row is accepted only if the watercourse table key is known, the row has at least
            // the expected number of columns, and either the code is exactly 9 characters or
            // invalid codes are allowed and the name is not empty.
            if (tableKey != string.Empty && HydroDictionaries.DataBaseTableLength.TryGetValue(tableKey,
                    out ExpectedCountColumnCount) && Data.Length >= ExpectedCountColumnCount && (Data[0].Length == 9 |
                    EnableCreateRiverWithInvalidCode && Data[2] != string.Empty))
            {
                IsValid = true;
                Code = Data[0];
                LogicInteger logicInteger = Evaluations.GetLogicInteger(Data[1]);
                // Each numeric field is assigned only when parsing succeeds, so an unparsable cell
                // keeps the default NaN, -1 or 0 from the parameterless constructor.
                if (logicInteger.Flag) Type = logicInteger.Value;
                Name = Data[2];
                // An owner code that is not 9 characters is dropped and stays empty unless invalid
                // codes are allowed; a river with no known owner ends the upward owner walk in
                // ExportToHCD.
                if (Data[3].Length == 9 | EnableCreateRiverWithInvalidCode) OwnerCode = Data[3];
                LogicDouble logicDouble = Evaluations.GetLogicDouble(Data[4]);
                if (logicDouble.Flag) MouthDistance = logicDouble.Value;
                UnknownCode5 = Data[5];
                logicDouble = Evaluations.GetLogicDouble(Data[6]);
                if (logicDouble.Flag) AreaTotal = logicDouble.Value;
                logicDouble = Evaluations.GetLogicDouble(Data[7]);
                if (logicDouble.Flag) AreaUSSR = logicDouble.Value;
                logicDouble = Evaluations.GetLogicDouble(Data[8]);
                if (logicDouble.Flag) LenghtTotal = logicDouble.Value;
                logicDouble = Evaluations.GetLogicDouble(Data[9]);
                if (logicDouble.Flag) LenghtUSSR = logicDouble.Value;
                logicInteger = Evaluations.GetLogicInteger(Data[10]);
                if (logicInteger.Flag) ParentRiverCount = logicInteger.Value;
                logicDouble = Evaluations.GetLogicDouble(Data[11]);
                if (logicDouble.Flag) ParenRiverLength = logicDouble.Value;
                logicInteger = Evaluations.GetLogicInteger(Data[12]);
                if (logicInteger.Flag) LakeCount = logicInteger.Value;
                logicDouble = Evaluations.GetLogicDouble(Data[13]);
                if (logicDouble.Flag) LakeArea = logicDouble.Value;
                ExtendedProperty = Data[14];
                UnknownCode15 = Data[15];
                logicInteger = Evaluations.GetLogicInteger(Data[16]);
                // Only the exact value 1 selects the record; any other number or text leaves
                // Selected false, matching the "1"/"0" that HCDRecord1001 writes.
                if (logicInteger.Flag && logicInteger.Value == 1) Selected = true;
                UnknownCode17 = Data[17];
                NaturalResourceMinistryName = Data[18];
            }
        }

        /// <summary>
        /// Получить строку данных для модуля HCD, которая содержится во внутреннем представлении класса
        /// </summary>
        /// <returns>Строка данных</returns>
        internal string HCDRecord1001
        {
            get
            {
                // Columns are written in the same order the row constructor reads them (0 to 18),
                // each followed by ';', so an exported line can be imported back; changing the
                // order on one side breaks the round trip.
                string tStr = Code + ";" + Strings.GetStringFromInteger(Type, true) + ";" + Name + ";" + OwnerCode + ";" +
                              Strings.GetStringFromDouble(MouthDistance) + ";" + UnknownCode5 + ";" +
                              Strings.GetStringFromDouble(AreaTotal) + ";" +
                              Strings.GetStringFromDouble(AreaUSSR) + ";" + Strings.GetStringFromDouble(LenghtTotal) +
                              ";" + Strings.GetStringFromDouble(LenghtUSSR) + ";" +
                              Strings.GetStringFromInteger(ParentRiverCount, true) + ";" +
                              Strings.GetStringFromDouble(ParenRiverLength) +
                              ";" + Strings.GetStringFromInteger(LakeCount, true) + ";" + Strings.GetStringFromDouble(LakeArea) + ";" +
                              ExtendedProperty + ";" + UnknownCode15 + ";";

                string tSelected = "0";
                if (Selected) tSelected = "1";

                tStr += tSelected + ";" + UnknownCode17 + ";" + NaturalResourceMinistryName + ";";

                return tStr;
            }
        }


        #region ICompare

        /// <summary>
        /// Сравнить текущий узел с другим, используется для сортировки
        /// </summary>
        /// <param name="other"></param>
        /// <returns>1 - значение текущего объекта больше, 0 - текущий объект равен объекту, с которым выполняется сравнение, -1 - меньше</returns>
        public int CompareTo(River other)
        {
            // Any river sorts after null; otherwise the order follows Code ignoring case, so
            // Rivers.Sort orders by code.
            if (other == null)
                return 1;
            else
                return string.Compare(Code, other.Code, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Сериализовать текущий узел в соответствии с версией спецификации №1
        /// </summary>
        /// <param name="TargetWriter">BinaryWriter</param>
        public void Serialize_Version1(BinaryWriter TargetWriter)
        {
            // This write order is the version 1 file layout and must match Deserialize_Version1
            // field for field; a new field needs a new version, not an edit here.
            TargetWriter.Write(Code);
            TargetWriter.Write(Type);
            TargetWriter.Write(Name);
            TargetWriter.Write(OwnerCode);
            TargetWriter.Write(MouthDistance);
            TargetWriter.Write(UnknownCode5);
            TargetWriter.Write(AreaTotal);
            TargetWriter.Write(AreaUSSR);
            TargetWriter.Write(LenghtTotal);
            TargetWriter.Write(LenghtUSSR);
            TargetWriter.Write(ParentRiverCount);
            TargetWriter.Write(ParenRiverLength);
            TargetWriter.Write(LakeCount);
            TargetWriter.Write(LakeArea);
            TargetWriter.Write(ExtendedProperty);
            TargetWriter.Write(UnknownCode15);
            TargetWriter.Write(Selected);
            TargetWriter.Write(UnknownCode17);
            TargetWriter.Write(NaturalResourceMinistryName);
        }

        /// <summary>
        /// Десериализовать текущий узел в соответствии с версией спецификации №1
        /// </summary>
        /// <param name="SourceReader">BinaryReader</param>
        public void Deserialize_Version1(BinaryReader SourceReader)
        {
            // Reads the fields in exactly the order Serialize_Version1 writes them; any mismatch
            // shifts every later field and every later record in the stream.
            Code = SourceReader.ReadString();
            Type = SourceReader.ReadInt32();
            Name = SourceReader.ReadString();
            OwnerCode = SourceReader.ReadString();
            MouthDistance = SourceReader.ReadDouble();
            UnknownCode5 = SourceReader.ReadString();
            AreaTotal = SourceReader.ReadDouble();
            AreaUSSR = SourceReader.ReadDouble();
            LenghtTotal = SourceReader.ReadDouble();
            LenghtUSSR = SourceReader.ReadDouble();
            ParentRiverCount = SourceReader.ReadInt32();
            ParenRiverLength = SourceReader.ReadDouble();
            LakeCount = SourceReader.ReadInt32();
            LakeArea = SourceReader.ReadDouble();
            ExtendedProperty = SourceReader.ReadString();
            UnknownCode15 = SourceReader.ReadString();
            Selected = SourceReader.ReadBoolean();
            UnknownCode17 = SourceReader.ReadString();
            NaturalResourceMinistryName = SourceReader.ReadString();
        }

        /// <summary>
        /// Сериализовать текущий объект
        /// </summary>
        /// <param name="TargetWriter">BinaryWriter</param>
        /// <param name="Version">Версия спецификации</param>
        public void Serialize(BinaryWriter TargetWriter, int Version)
        {
            // An unknown version writes nothing at all, which leaves the stream out of step with
            // the count the caller has already written.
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
        /// <param name="Version">Версия спецификации</param>
        public void Deserialize(BinaryReader SourceReader, int Version)
        {
            // An unknown version reads nothing and leaves the object in its default state.
            switch (Version)
            {
                case 1:
                {
                    Deserialize_Version1(SourceReader);
                    break;
                }
            }
        }

        #endregion
    }
}
