/*
 * Reads and writes objects that implement ICustomSerializable through BinaryReader and
 * BinaryWriter, using the encoding held in the inherited file state. Each call first clears IsRead
 * or IsSaved and Error, then sets them from the outcome, so callers check those flags after the
 * call rather than catching exceptions.
 */
using System;
using System.IO;

namespace Zenravo.Common
{
    /// <summary>
    /// Serialize / Deserialize methods to handle IO Binary
    /// </summary>
    public class BinaryFile : SomeFile
    {
        /// <summary>
        /// Read and Deserialize
        /// </summary>
        /// <param name="TargetFileName"></param>
        /// <param name="DataType"></param>
        /// <returns></returns>
        public object Read(string TargetFileName, Type DataType)
        {
            _isRead = false;
            _error = null;

            object data = null;
            // DataType needs a public parameterless constructor, and Deserialize fills this fresh
            // instance. This line runs outside the try, so a failure here reaches the caller
            // instead of Error.
            data = Activator.CreateInstance(DataType);

            try
            {
                using var reader = new BinaryReader(File.OpenRead(TargetFileName), GetEncoding);
                // IsRead takes whatever Deserialize reports, so a false return still hands back
                // the partly filled object.
                if (data is ICustomSerializable NetData)
                {
                    _isRead = NetData.Deserialize(reader);
                    reader.Close();
                    return NetData;
                }
                // A type that is not ICustomSerializable gives null with Error left null, unlike
                // an IO failure, which sets Error.
                reader.Close();
                _isRead = false;
                return null;
            }
            catch (Exception e)
            {
                _error = e;
                _isRead = false;
                return null;
            }
        }

        /// <summary>
        /// Serialize and Write
        /// </summary>
        /// <param name="TargetFileName"></param>
        /// <param name="Data"></param>
        /// <param name="Version"></param>
        public void WriteAs(string TargetFileName, object Data, int Version)
        {
            _isSaved = false;
            _error = null;
            if (Data != null)
            {
                try
                {
                    // File.Create creates or empties the target before the type check below, so a
                    // Data that is not ICustomSerializable still leaves an empty file with IsSaved
                    // false.
                    var writer = new BinaryWriter(File.Create(TargetFileName), GetEncoding);
                    if (Data is ICustomSerializable NetData)
                    {
                        NetData.Serialize(writer, Version);
                        _isSaved = true;
                    }
                    else
                    {
                        _isSaved = false;
                    }
                    writer.Close();
                }
                catch (Exception e)
                {
                    _error = e;
                    _isSaved = false;
                }
            }
            else
            {
                // Null Data writes nothing and reports through Error with a resource message.
                _error = new Exception(Resource.Text(Resource.Key.Messages_FileHandle_NoData));
            }
        }

        //--- Constructors -------------------------------------------------------
       
        public BinaryFile(int CodePage, string FileExtension) : base(StringHandle.Strings.ExcludeSymbol(FileExtension, '*'), CodePage)
        {
        }

        /// <summary>
        /// Uses EncodingManager.DefaultCodePage. The extension goes through ExcludeSymbol with '*'
        /// here and again in the DefaultExtension setter.
        /// </summary>
        public BinaryFile(string FileExtension) : base(StringHandle.Strings.ExcludeSymbol(FileExtension, '*'), EncodingManager.DefaultCodePage)
        {
        }
    }
}
