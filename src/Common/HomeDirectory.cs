using System;
using System.IO;
using System.Reflection;

namespace Zenravo.Common
{
    /// <summary>
    /// Provides essential path functions for any application.
    /// </summary>
    public static class HomeDirectory
    {
        // .exe location
        static string _assemblyPath;

        // for filio saving
        static string _currentPath;

        // Currently opened folder. Used for file selection
        static string _readFolder;

        // last Selected
        static string _saveFolder;

        static Exception _error;
        public static Exception Error { get { return _error; } }

        /// <summary>
        /// Provides path to created application .EXE file.
        /// </summary>
        public static string GetAssemblyPath
        {
            get
            {
                _error = null;
                try
                {
                    _assemblyPath = Assembly.GetExecutingAssembly().Location;                    
                    var info = new FileInfo(_assemblyPath);
                    if (info.DirectoryName == null)
                    {
                        _assemblyPath = string.Empty;
                    }
                    else
                    {
                        _assemblyPath = info.DirectoryName;
                    }
                }
                catch (Exception e)
                {
                    _error = e;
                    _assemblyPath = string.Empty;
                }
                return _assemblyPath;
                
            }
        }

        /// <summary>
        /// Provides current working path. For example (file selections are done from this folder by default). 
        /// Returns GetAssemblyPath if the current folder is not valid (not found).
        /// </summary>
        public static string GetCurrentPath
        {
            get
            {
                _error = null;
                try
                {
                    _currentPath = Directory.GetCurrentDirectory();
                    var info = new DirectoryInfo(_currentPath);
                    if (!info.Exists)
                    {
                        _currentPath = GetAssemblyPath;
                    }
                }
                catch (Exception e)
                {
                    _error = e;
                    _currentPath = string.Empty;
                }
                return _currentPath;                
            }
        }

        /// <summary>
        /// Provides location of last or default file opening. Returns GetCurrentPath if not valid (not exists).
        /// </summary>
        public static string GetReadFolder
        {
            get
            {
                _error = null;
                try
                {
                    if (_readFolder == string.Empty)
                    {
                        _readFolder = GetCurrentPath;
                    }
                    else
                    {
                        var info = new DirectoryInfo(_readFolder);
                        if (!info.Exists)
                        {
                            _readFolder = GetCurrentPath;
                        }
                    }
                }
                catch (Exception e)
                {
                    _error = e;
                    _readFolder = string.Empty;
                }
                return _readFolder;                                    
            }        
        }

        /// <summary>
        /// Provides location of last or default file saving. Returns GetCurrentPath if not valid (not exists).
        /// </summary>
        public static string GetSaveFolder
        {
            get
            {
                _error = null;
                try
                {
                    if (_saveFolder == string.Empty)
                    {
                        _saveFolder = GetCurrentPath;
                    }
                    else
                    {
                        var info = new DirectoryInfo(_saveFolder);
                        if (!info.Exists)
                        {
                            _saveFolder = GetCurrentPath;
                        }
                    }
                }
                catch (Exception e)
                {
                    _error = e;
                    _saveFolder = string.Empty;
                }
                return _saveFolder;                
            }
        }

        /// <summary>
        /// Sets folder as Read Folder if it exists.
        /// </summary>
        /// <param name="FolderName"></param>
        public static void SetReadFolder(string FolderName)
        {
            _error = null;
            try
            {
                var info = new DirectoryInfo(FolderName);
                if (info.Exists)
                {
                    _readFolder = FolderName;
                }
            }
            catch (Exception e)
            {
                _error = e;
                _readFolder = string.Empty;
            }            
        }

        /// <summary>
        /// Sets folder as Save Folder if it exists.
        /// </summary>
        /// <param name="FolderName"></param>
        public static void SetSaveFolder(string FolderName)
        {
            _error = null;
            try
            {
                var info = new DirectoryInfo(FolderName);
                if (info.Exists)
                {
                    _saveFolder = FolderName;
                }
            }
            catch (Exception e)
            {
                _error = e;
                _saveFolder = string.Empty;
            }            
        }

        /// <summary>
        /// Get file names matched with the pattern from the folder.
        /// If there are no matching files, an empty array is returned.
        /// </summary>
        /// <param name="FolderName"></param>
        /// <param name="Pattern"></param>
        /// <returns></returns>
        public static string[] GetFilesFromFolder(string FolderName, string Pattern)
        {
            _error = null;
            try
            {
                return Directory.GetFiles(FolderName, Pattern);
            }
            catch (Exception e)
            {
                _error = e;
                return Array.Empty<string>();
            }            
        }

        /// <summary>
        /// Use only for emergency resets and errors
        /// </summary>
        public static void Reset()
        {
            _error = null;
            _assemblyPath = GetAssemblyPath;
            _currentPath = GetCurrentPath;
            SetReadFolder(_currentPath);
            SetSaveFolder(_saveFolder);
        }

        static HomeDirectory()
        {
            _assemblyPath = string.Empty;
            _currentPath = string.Empty;
            _readFolder = string.Empty;
            _saveFolder = string.Empty;
            _error = null;
            Reset();
        }
    }
}
