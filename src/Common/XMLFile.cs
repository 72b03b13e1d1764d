/*
 * Reads and writes objects with XmlSerializer, using the inherited encoding for output and
 * recording the outcome in IsRead, IsSaved and Error instead of throwing. Unlike CSVFile, it never
 * falls back on FullFileName, so every call needs a target name.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Zenravo.Common
{
    /// <summary>
    /// Methods to handle with Serializable classes of XML files.
    /// </summary>
    public class XMLFile : SomeFile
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
            object data;
            try
            {
                // DataType must match what was written. XmlSerializer rejects a root element it
                // does not expect, and that error lands in Error.
                var serializer = new XmlSerializer(DataType);
                // FileShare.Read lets other readers open the file meanwhile, but not writers.
                using (Stream reader = new FileStream(TargetFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Prohibit makes a document containing a DOCTYPE fail with an XmlException,
                    // and a null resolver keeps external resources from being fetched.
                    var readerSettings = new XmlReaderSettings
                    {
                        DtdProcessing = DtdProcessing.Prohibit,
                        XmlResolver = null
                    };
                    var xmlReader = XmlReader.Create(reader, readerSettings);
                    data = serializer.Deserialize(xmlReader);
                    xmlReader.Close();
                    reader.Close();
                }
                _isRead = true;
            }
            catch (Exception e)
            {
                _error = e;
                _isRead = false;
                // Any failure returns null, so callers check IsRead or Error rather than only the
                // returned value.
                data = null;
            }
            return data;
        }

        /// <summary>
        /// Serialize and Write
        /// </summary>
        /// <param name="TargetFileName"></param>
        /// <param name="Indent"></param>
        /// <param name="Data"></param>
        public void WriteAs(string TargetFileName, bool Indent, object Data)
        {
            _isSaved = false;
            _error = null;
            if (Data != null)
            {
                try
                {
                    // The runtime type is serialised, so a derived instance is written as itself
                    // and must be read back with that same type.
                    var DataType = Data.GetType();
                    // Encoding sets both the bytes written and the encoding name in the
                    // declaration. CloseOutput lets writer.Close also close the FileStream.
                    var settings = new XmlWriterSettings
                    {
                        Encoding = GetEncoding,
                        Indent = Indent,
                        OmitXmlDeclaration = false,
                        CloseOutput = true
                    };
                    var serializer = new XmlSerializer(DataType);
                    // FileMode.Create replaces any existing file.
                    var writer = XmlWriter.Create(new FileStream(TargetFileName, FileMode.Create), settings);
                    serializer.Serialize(writer, Data);
                    writer.Close();

                    _isSaved = true;
                }
                catch (Exception e)
                {
                    _error = e;
                    _isSaved = false;
                }
            }
            else
            {
                // Null Data writes nothing. IsSaved stays false, and Error carries a resource
                // message.
                _error = new Exception(Resource.Text(Resource.Key.Messages_FileHandle_NoData));
            }
        }

        //--- Constructors -------------------------------------------------------

        public XMLFile(int CodePage) : base(StringHandle.Strings.ExcludeSymbol(Resource.Text(Resource.Key.Pattern_XML), '*'), CodePage)
        {
        }

        public XMLFile() : base(StringHandle.Strings.ExcludeSymbol(Resource.Text(Resource.Key.Pattern_XML), '*'), EncodingManager.DefaultCodePage)
        {
        }
    }
}
