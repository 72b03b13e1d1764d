/*
 * Drives the Microsoft.Win32 open and save dialogs and stores the chosen path, folder and name in
 * the fields inherited from AbstractFile. CSVFile falls back on these fields when it is given an
 * empty file name. Each selection starts with Reset, builds the dialog filter with
 * FilePickerFileTypeFactory, shows the dialog modally and returns IsSelected. A failure while
 * deriving the folder ends in Clear, so no half-set name remains, while Error keeps the exception.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zenravo.Common
{       
    //---------------------------------------------------------------------    
    // .Net WPF FilePicker Abstract file class
    //---------------------------------------------------------------------

    /// <summary>
    /// File methods via WPF.
    /// </summary>
    public class SomeFile : AbstractFile
    {
        //--- Methods to set file
        #region File Picker

        /// <summary>
        /// Use this method to select a file to save.
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="StartLocation"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public bool SelectFileForWrite(string Title, string StartLocation, List<string> Filter)
        {
            // Reset also empties DefaultExtension and restores EncodingManager.DefaultCodePage, so
            // an extension or code page set through the constructor does not survive a selection.
            Reset();
            if (Filter == null)
            {
                Filter = new List<string>(); // pay attention this is "every" file.
            }
            var dlg = new Microsoft.Win32.SaveFileDialog
            {
                Title = Title
            };                        
            if (!string.IsNullOrEmpty(StartLocation))
            {
                if (Directory.Exists(StartLocation))
                {
                    dlg.InitialDirectory = StartLocation;
                }
            }
            // Filter is still the caller's list here, before GetFileTypeFilter appends FILES_ALL,
            // so a Count of 0 means the caller asked for every file.
            if (Filter.Count == 0)
            {
                // doesn't make sense if filter is "every" file
                dlg.AddExtension = false;
            }
            else
            {
                dlg.AddExtension = true;
                // The first pattern supplies the lower-cased default extension, which the dialog
                // appends when the user types a name without one.
                var DefaultExt = StringHandle.Strings.GetFileExtension(Filter[0]);
                if (!string.IsNullOrEmpty(DefaultExt))
                {
                    dlg.DefaultExt = DefaultExt.ToLower();
                }                
            }            
            dlg.CreatePrompt = false;
            // The dialog asks before replacing an existing file. CreatePrompt is off, so new names
            // pass without a question.
            dlg.OverwritePrompt = true;
            // This call appends FILES_ALL to Filter, which may be the caller's own list.
            dlg.Filter = FilePickerFileTypeFactory.GetFileTypeFilter(Filter, string.Empty);

            var result = dlg.ShowDialog();
            if (result == true)
            {
                _fullFileName = dlg.FileName;
                // SafeFileName keeps the extension, whereas SelectFileForRead stores OnlyName
                // without it.
                _onlyName = dlg.SafeFileName;

                try
                {
                    // FileInfo throws on malformed paths. The catch records the exception, and
                    // Clear wipes the partly set name.
                    _folder = new FileInfo(_fullFileName).DirectoryName;
                    _isSelected = true;
                }
                catch (Exception e)
                {
                    _error = e;
                    Clear();
                }                
            }
            else
            {
                Clear();
            }
            return _isSelected;
        }

        /// <summary>
        /// Use this method to select a file to read
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="StartLocation"></param>
        /// <param name="MultiSelect"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public bool SelectFileForRead(string Title, string StartLocation, bool MultiSelect, List<string> Filter)
        {
            Reset();
            var dlg = new Microsoft.Win32.OpenFileDialog
            {
                Title = Title,
                Multiselect = MultiSelect,
                AddExtension = false,
            };
            if (!string.IsNullOrEmpty(StartLocation))
            {
                if (Directory.Exists(StartLocation))
                {
                    dlg.InitialDirectory = StartLocation;
                }
            }
            if (Filter == null)
            {
                Filter = new List<string>(); // pay attention this is "every" file.
            }
            dlg.Filter = FilePickerFileTypeFactory.GetFileTypeFilter(Filter, string.Empty);

            var result = dlg.ShowDialog();
            if (result == true)
            {
                try
                {
                    // With MultiSelect, each chosen path is appended to FullFileNames, while
                    // FullFileName, Folder and OnlyName end up describing the last one.
                    foreach (var name in dlg.FileNames)
                    {
                        _fullFileName = name;
                        _folder = new FileInfo(_fullFileName).DirectoryName;
                        _onlyName = Path.GetFileNameWithoutExtension(_fullFileName);
                        _fullFileNames.Add(_fullFileName);
                        _isSelected = true;
                    }
                }
                catch (Exception e)
                {
                    _error = e;
                    // Clear replaces FullFileNames with a new empty list, so a failure partway
                    // through drops the names already added.
                    Clear();
                }
            }
            // A cancelled dialog leaves IsSelected false from Reset, without calling Clear.
            return _isSelected;
        }

        //--- Constructor with default file extension and code page ------------

        public SomeFile(string DefaultExtension, int CodePage)
        {
            // Base construction has already run Reset, so values set here stay until the next
            // Reset or Clear. A null extension keeps the empty default.
            if (DefaultExtension != null)
            {
                this.DefaultExtension = DefaultExtension;
            }
            SetEncoding(CodePage);
        }

        //--- Constructor with default file extension ----------------------------

        public SomeFile(string DefaultExtension)
        {
            if (DefaultExtension != null)
            {
                this.DefaultExtension = DefaultExtension;
            }   
            SetEncoding(EncodingManager.DefaultCodePage);
        }

        //--- Constructor --------------------------------------------------------

        public SomeFile()
        {
        }

        #endregion
    }
}
