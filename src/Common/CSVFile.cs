using System;
using System.Collections.Generic;
using System.IO;
namespace Zenravo.Common
{
    /// <summary>
    /// Methods to handle CSV files
    /// </summary>
    public class CSVFile : SomeFile
    {
        public List<string> Contents;

        /// <summary>
        /// Read File as it is. File name can be passed as parameter template or within the class. 
        /// Result sits on Content variable. 
        /// Set IsRead property to true if succeessful; otherwise to false.
        /// </summary>
        /// <param name="TargetFileName">Optional, if empty, file name must have been passed via SelectFileForRead method</param>
        /// <param name="ExcludeEmptyEndLines"></param>
        public void Read(string TargetFileName, bool ExcludeEmptyEndLines, char Delimiter)
        {
            string[] strings = null;

            _isRead = false;
            _error = null;

            string readFile = string.Empty;
            if (TargetFileName != string.Empty)
            {
                readFile = TargetFileName;
            }
            else
            {
                readFile = FullFileName;
            }

            if (readFile != string.Empty)
            {
                try
                {
                    strings = File.ReadAllLines(readFile, GetEncoding);
                    if (ExcludeEmptyEndLines)
                    {
                        strings = StringHandle.Strings.ExcludeEndSpaces(strings, Delimiter);
                    }
                    if (strings == null)
                    {
                        Contents = null;
                    }
                    else
                    {
                        Contents = new List<string>();
                        foreach (var item in strings)
                        {
                            Contents.Add(item);
                        }
                    }
                    _isRead = true;
                }
                catch (Exception e)
                {
                    _error = e;                    
                    _isRead = false;
                    Contents = null; 
                }
            }
        }

        /// <summary>
        /// Save Content as CSV file. File name can be passed as parameter template or within the class. 
        /// Set ISSaved property to true if successful; otherwise to false.
        /// </summary>
        /// <param name="TargetFileName">Optional, if empty, file name must have been passed via SelectFileForWrite method</param>
        public void WriteAs(string TargetFileName)
        {
            _isSaved = false;
            _error = null;

            var saveFile = string.Empty;
            if (TargetFileName != string.Empty)
            {
                saveFile = TargetFileName;
            }
            else
            {
                saveFile = FullFileName;
            }

            if (saveFile != string.Empty)
            {
                try
                {
                    if (Contents == null)
                    {
                        Contents = new List<string>();
                    }
                    File.WriteAllLines(saveFile, Contents, GetEncoding);
                    _isSaved = true;
                }
                catch (Exception e)
                {
                    _error = e;
                    _isSaved = false;
                }                
            }
        }

        //--- Constructors -------------------------------------------------------

        public CSVFile(int CodePage) : base(StringHandle.Strings.ExcludeSymbol(Resource.Text(Resource.Key.Pattern_CSV), '*'), CodePage)
        {
        }

        public CSVFile(string DefaultExtension) : base(StringHandle.Strings.ExcludeSymbol(DefaultExtension, '*'), EncodingManager.DefaultCodePage)
        {
        }

        public CSVFile() : base(StringHandle.Strings.ExcludeSymbol(Resource.Text(Resource.Key.Pattern_CSV), '*'), EncodingManager.DefaultCodePage)
        {
        }
    }
}
