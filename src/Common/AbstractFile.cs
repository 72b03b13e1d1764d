using System;
using System.Collections.Generic;
using System.Text;

namespace Zenravo.Common
{
    public abstract class AbstractFile
    {
        // Only read
        private protected string _folder = string.Empty;
        public string Folder { get { return _folder; } }

        // Full name can be read and set
        private protected string _fullFileName = string.Empty;
        public string FullFileName { get { return _fullFileName; } set { _fullFileName = value; } }

        public string FileExtension { get { return StringHandle.Strings.GetFileExtension(FullFileName); } }
        public FileType FileType { get { return FilePickerFileTypeFactory.GetFileType(FileExtension); } }

        // Only name without extension, no full path
        private protected string _onlyName = string.Empty;
        public string OnlyName { get { return _onlyName; } }

        // List of selected file names including path
        private protected List<string> _fullFileNames = new List<string>();
        public List<string> FullFileNames { get { return _fullFileNames; } }

        // Whether selecting file is successful or not
        private protected bool _isSelected;
        public bool IsSelected { get { return _isSelected; } }

        private protected Exception _error;
        public Exception Error { get { return _error; } }

        private protected bool _isRead;
        public bool IsRead { get { return _isRead; } }

        private protected bool _isSaved;
        public bool IsSaved { get { return _isSaved; } }

        // without dot
        private string _defaultExtension = string.Empty;
        public string DefaultExtension { get { return _defaultExtension; } set { _defaultExtension = StringHandle.Strings.ExcludeSymbol(value, '*'); } }

        private Encoding _defaultEncoding = EncodingManager.DefaultEncoding;

        /// <summary>
        /// Method to set any Code Page.
        /// </summary>
        /// <param name="CodePage">Code page integer.</param>
        /// <returns></returns>
        public bool SetEncoding(int CodePage)
        {
            var result = false;
            try
            {
                _defaultEncoding = Encoding.GetEncoding(CodePage);
                result = true;
            }
            catch
            {
                _defaultEncoding = Encoding.UTF8;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// IO read and write methods use it.
        /// </summary>
        public Encoding GetEncoding { get { return _defaultEncoding; } }

        //---------------------------------------------------------------------
        // Basic defaults
        //---------------------------------------------------------------------

        /// <summary>
        /// Initialize variables to default values, but not error.
        /// </summary>
        public void Clear()
        {
            _folder = string.Empty;
            _fullFileName = string.Empty;
            _onlyName = string.Empty;
            _fullFileNames = new List<string>();
            _defaultExtension = string.Empty;
            SetEncoding(EncodingManager.DefaultCodePage);
            _isSelected = false;
            _isRead = false;
            _isSaved = false;
        }

        /// <summary>
        /// Initialize variables to default values and reset the error state.
        /// </summary>
        public void Reset()
        {
            _error = null;
            Clear();
        }

        public AbstractFile()
        {
            Reset();
        }
    }
}
