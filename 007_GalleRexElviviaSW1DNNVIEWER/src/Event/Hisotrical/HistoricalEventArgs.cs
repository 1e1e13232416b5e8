/*
 * Holds what describes a historical event: its column list, format type, detected code page,
 * comment and module. Each member except the column list is a plain read-write value; the list has
 * only a getter.
 */
using System;
using System.Collections.Generic;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    public class HistoricalEventArgs
    {
        /// <summary>
        /// Created with the object and never replaced, so callers fill or read this same instance
        /// through Data.
        /// </summary>
        private List<DataColumnInfo> dataColumnInfo = new List<DataColumnInfo>();
        public List<DataColumnInfo> Data
        {
            get
            {
                return dataColumnInfo;
            }
        }

        private Definition.FormatType formatType;
        public Definition.FormatType Type
        {
            get
            {
                return formatType;
            }
            set
            {
                formatType = value;
            }
        }

        private int detectCodePage;
        public int DetectCodePage
        {
            get
            {
                return detectCodePage;
            }
            set
            {
                detectCodePage = value;
            }
        }

        /// <summary>
        /// Starts empty rather than null, so readers can use Comment without a null check until
        /// something assigns null.
        /// </summary>
        private string comment = string.Empty;
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                comment = value;
            }
        }

        private ModuleInfo module = null;
        public ModuleInfo Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
            }
        }
    }
}
