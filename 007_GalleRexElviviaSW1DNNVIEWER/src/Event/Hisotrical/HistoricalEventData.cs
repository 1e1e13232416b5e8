/*
 * Holds historical event rows, each a Hashtable, with a format type fixed by the constructor.
 * Neither member has a setter, so rows are added to the existing list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    public class HistoricalEventData
    {
        private List<Hashtable> listOfDataRow = new List<Hashtable>();

        public List<Hashtable> Data
        {
            get
            {
                return listOfDataRow;
            }
        }

        private Definition.FormatType formatType;
        public Definition.FormatType Type
        {
            get
            {
                return formatType;
            }
        }

        public HistoricalEventData(Definition.FormatType formatType)
        {
            this.formatType = formatType;
        }
    }
}
