using System;
using System.IO;

namespace Zenravo.Common
{
    /// <summary>
    /// Binary persistence contract. Deserialize reports success through its return value. Serialize
    /// receives the format version explicitly, so writers can target a given version.
    /// </summary>
    internal interface ICustomSerializable
    {
        /// <summary>
        /// Метод передачи базы данных в бинарном формате
        /// </summary>
        /// <param name="TargetWriter"> Писатель в выходной поток </param>
        /// <param name="Version"> Версия формата, с которым разрабатывается данный метод сериализации </param>
        void Serialize(BinaryWriter TargetWriter, Int32 Version);

        /// <summary>
        /// Метод приёма базы данных в бинарном формате
        /// </summary>
        /// <param name="SourceReader"> Читатель из входного потока </param>
        Boolean Deserialize(BinaryReader SourceReader);
    }
}
