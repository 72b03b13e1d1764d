namespace Zenravo.Common
{
    /// <summary>
    /// This Type is used to describe application-specific File Types
    /// </summary>
    public enum FileType
    {
        XML,        // XML File manipulations
        DWG,        // AutoCAD Drawing
        DXF,        // AutoCAD Drawing
        CSV,        // Commas Separated Values
        DOC,
        DOCX,
        XLS,
        XLSX,
        MID,
        MIF,
        HCD,        // .hcd file of Hydro exchange files
        HMDB,       // .hmdb file of Hydro Master Data Base
        NO_EXT,
        UNKNOWN
    }
}
