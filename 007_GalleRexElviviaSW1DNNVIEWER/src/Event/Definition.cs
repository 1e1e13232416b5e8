/*
 * Holds default header lines, column formats, column names and timestamp formats for event log
 * text. They come in a comma-separated set and a tab-separated set whose names end in Unicode,
 * plus two size limits.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    public static class Definition
    {
        /// <summary>
        /// These are public static fields rather than constants, so other code can change these
        /// limits at run time.
        /// </summary>
        public static int SORT_WARNING_LIMIT_SIZE = 10000;
        public static int FILTER_WARNING_LIMIT_SIZE = 10000;

        public static string DefaultLineFileHeader = "[EVENT],1,2,3,4";
        public static string DefaultLineFileHeader_nz = "[EVENT],NZ2DL_2,2,3,4";
        public static string DefaultLineFileHeaderRDL = "[EVENT],RD81DL96_1,2,3,4";
        public static string DefualtLineDataFormat = "DATETIME[YYYY/MM/DD hh:mm:ss,us],SHORT[DEC.0],STRING[64],SHORT[DEC.0],STRING[64],STRING[4623]";
        public static string DefaultLineDataHeader = "TIME,usec,NUMBER,EVENT,STATUS,COMMENT,VALUES";
        public static string[] DefaultDataHeader = new string[]
        { 
            "TIME", "usec", "NUMBER", "EVENT", "STATUS", "COMMENT", "VALUES"
        };

        /// <summary>
        /// A .NET custom format in which six f digits give microseconds, so a fraction of 0.5 s
        /// prints as 500000 after the comma.
        /// </summary>
        public static string DefaultDateTimeFormat = "yyyy/MM/dd HH:mm:ss,ffffff";

        public static string DefaultLineFileHeaderRDLUnicode = "[EVENT]\tRD81DL96_1\t2\t3\t4";
        /// <summary>
        /// Same form as the RDL header line above, but with five trailing fields instead of four.
        /// </summary>
        public static string DefaultLineFileHeaderCommentRDLUnicode = "[EVENT]\tRD81DL96_1\t3\t4\t5\t2";
        public static string DefualtLineDataFormatUnicode = "DATETIME[YYYY/MM/DD hh:mm:ss\tus]\tSHORT[DEC.0]\tSTRING[64]\tSHORT[DEC.0]\tSTRING[64]\tSTRING[4623]";
        public static string DefaultLineDataHeaderUnicode = "TIME\tusec\tNUMBER\tEVENT\tSTATUS\tCOMMENT\tVALUES";
        public static string[] DefaultDataHeaderUnicode = new string[]
        { 
            "TIME", "usec", "NUMBER", "EVENT", "STATUS", "COMMENT", "VALUES"
        };

        public static string DefaultDateTimeFormatUnicode = "yyyy/MM/dd HH:mm:ss\tffffff";
    }
}
