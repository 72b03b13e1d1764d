/*
 * Maps file extensions to FileType values and builds the filter strings for the Microsoft.Win32
 * file dialogs, both from patterns read through Resource.Text. GetFileType turns a bare extension
 * into a "*." pattern and compares it with the pattern fields. GetFileTypeFilter turns a list of
 * those patterns into the "label|pattern" text the dialogs expect. The pattern fields are read
 * once, when the type is initialised, so later changes in what Resource.Text returns are not
 * picked up.
 */
using System;
using System.Collections.Generic;

namespace Zenravo.Common
{
    /// <summary>
    /// All FileTypes are comming trough FilePicker
    /// </summary>
    public static class FilePickerFileTypeFactory
    {
        /// <summary>
        /// Patterns are compared with plain ==, which is ordinal and case-sensitive. GetFileType
        /// lower-cases only its own side, so these resource strings must be lower-case to match.
        /// </summary>
        public static readonly string FILES_ALL = Resource.Text(Resource.Key.Pattern_All);
        public static readonly string FILES_CSV = Resource.Text(Resource.Key.Pattern_CSV);
        public static readonly string FILES_DOC = Resource.Text(Resource.Key.Pattern_DOC);
        public static readonly string FILES_DOCX = Resource.Text(Resource.Key.Pattern_DOCX);
        public static readonly string FILES_DWG = Resource.Text(Resource.Key.Pattern_DWG);
        public static readonly string FILES_DXF = Resource.Text(Resource.Key.Pattern_DXF);
        public static readonly string FILES_HCD = Resource.Text(Resource.Key.Pattern_HCD);
        public static readonly string FILES_HMDB = Resource.Text(Resource.Key.Pattern_HMDB);
        public static readonly string FILES_MIF = Resource.Text(Resource.Key.Pattern_MIF);
        public static readonly string FILES_MID = Resource.Text(Resource.Key.Pattern_MID);
        public static readonly string FILES_XML = Resource.Text(Resource.Key.Pattern_XML);
        public static readonly string FILES_XLS = Resource.Text(Resource.Key.Pattern_XLS);
        public static readonly string FILES_XLSX = Resource.Text(Resource.Key.Pattern_XLSX);
        private static readonly string SPACE = " ";
        /// <summary>
        /// FILTER_SEPARATOR splits a label from its pattern and one pair from the next.
        /// EXTENSION_SEPARATOR joins several patterns under one label.
        /// </summary>
        private static readonly string FILTER_SEPARATOR = "|";
        private static readonly string EXTENSION_SEPARATOR = ";";

        /// <summary>
        /// Determine FileType by its extension.
        /// </summary>
        /// <param name="FileExtension"></param>
        /// <returns></returns>
        public static FileType GetFileType(string FileExtension)
        {
            var FullExtension = FileExtension;
            // Null or empty input gives NO_EXT before any comparison, so a name without an
            // extension never ends as UNKNOWN.
            if (string.IsNullOrEmpty(FullExtension))
            {
                return FileType.NO_EXT;
            }
            // The input is expected without a dot: "CSV" becomes "*.csv", while ".csv" becomes
            // "*..csv" and matches no field unless a pattern is spelled exactly that way.
            FullExtension = "*." + FullExtension.ToLower();
            if (FullExtension == FILES_CSV)
            {
                return FileType.CSV;
            }
            else if (FullExtension == FILES_DOC)
            {
                return FileType.DOC;
            }
            else if (FullExtension == FILES_DOCX)
            {
                return FileType.DOCX;
            }
            else if (FullExtension == FILES_DWG)
            {
                return FileType.DWG;
            }
            else if (FullExtension == FILES_DXF)
            {
                return FileType.DXF;
            }
            else if (FullExtension == FILES_HCD)
            {
                return FileType.HCD;
            }
            else if (FullExtension == FILES_HMDB)
            {
                return FileType.HMDB;
            }
            else if (FullExtension == FILES_MID)
            {
                return FileType.MID;
            }
            else if (FullExtension == FILES_MIF)
            {
                return FileType.MIF;
            }
            else if (FullExtension == FILES_XLS)
            {
                return FileType.XLS;
            }
            else if (FullExtension == FILES_XLSX)
            {
                return FileType.XLSX;
            }
            else if (FullExtension == FILES_XML)
            {
                return FileType.XML;
            }
            // Everything not matched above returns UNKNOWN. FILES_ALL is not checked, so no input
            // maps to it.
            return FileType.UNKNOWN;
        }

        /// <summary>
        /// Get Extensions for selecting files, used on WPF filter.
        /// </summary>
        /// <param name="Extensions"></param>
        /// <param name="ConsolidatedName"></param>
        /// <returns></returns>
        public static string GetFileTypeFilter(List<string> Extensions, string ConsolidatedName)
        {
            var result = string.Empty;
            var filter = string.Empty;
            // A null ConsolidatedName is treated like an empty one, which selects the
            // one-pair-per-pattern branch below.
            if (ConsolidatedName != null)
            {
                filter = ConsolidatedName;
            }

            // A null list gives an empty filter string.
            if (Extensions != null)
            {
                // This is only way this string is formed correctly and error-free
                if (!Extensions.Contains(FILES_ALL))
                {
                    // This adds to the caller's own list, so the caller sees FILES_ALL in it
                    // afterwards, and a second call finds it already present.
                    Extensions.Add(FILES_ALL);
                }
                // Per-pattern branch: each non-empty pattern becomes "label|pattern", and the
                // pairs are joined by "|". For example, [FILES_CSV] grows to [FILES_CSV,
                // FILES_ALL] and yields CSV label|FILES_CSV|All label|FILES_ALL.
                if (filter == string.Empty)
                {
                    foreach (var extension in Extensions)
                    {
                        if (extension != string.Empty)
                        {
                            if (extension == FILES_ALL)
                            {
                                filter = Resource.Text(Resource.Key.FileFilter_All) + FILTER_SEPARATOR;
                            }
                            else if (extension == FILES_CSV)
                            {
                                filter = Resource.Text(Resource.Key.FileFilter_CSV) + FILTER_SEPARATOR;
                            }
                            else if (extension == FILES_DWG)
                            {
                                // DWG and DXF share the drawing label. DOC, DOCX, XLS, XLSX, XML,
                                // MID, MIF and any other pattern fall to the generic files label.
                                filter = Resource.Text(Resource.Key.FileFilter_Drawing) + FILTER_SEPARATOR;
                            }
                            else if (extension == FILES_DXF)
                            {
                                filter = Resource.Text(Resource.Key.FileFilter_Drawing) + FILTER_SEPARATOR;
                            }
                            else if (extension == FILES_HCD)
                            {
                                filter = Resource.Text(Resource.Key.FileFilter_HydroExchange) + FILTER_SEPARATOR;
                            }
                            else if (extension == FILES_HMDB)
                            {
                                filter = Resource.Text(Resource.Key.FileFilter_HydroMasterDataBase) + FILTER_SEPARATOR;
                            }
                            else
                            {
                                filter = Resource.Text(Resource.Key.FileFilter_Files) + FILTER_SEPARATOR;
                            }
                            filter += extension;
                            // The first pair starts the result, so no leading separator is
                            // written.
                            if (result == string.Empty)
                            {
                                result = filter;
                            }
                            else
                            {
                                result += (FILTER_SEPARATOR + filter);
                            }
                        }
                    }
                }
                else
                {
                    // Consolidated branch: all non-empty patterns are joined with ";" under the
                    // single given label, giving "Name|p1;p2;...". FILES_ALL, added above, is part
                    // of that join.
                    foreach (var extension in Extensions)
                    {
                        if (extension != string.Empty)
                        {
                            if (result == string.Empty)
                            {
                                result = extension;
                            }
                            else
                            {
                                result += (EXTENSION_SEPARATOR + extension);
                            }
                        }
                    }
                    result = filter + FILTER_SEPARATOR + result;
                    if (!Extensions.Contains(FILES_ALL))
                    {
                        filter = FILTER_SEPARATOR + Resource.Text(Resource.Key.FileFilter_All);
                        result += filter;
                    }
                }
            }
            return result;
        }


    }
}
