/*
 * Holds one label group's settings: its name and a size value for it, a count of labels, two
 * parallel lists of label names and their sizes, and a code page that defaults to 65001. The lists
 * are exposed by reference, so callers fill them directly. LabelNumber is a separate field that
 * this class does not keep equal to the list counts.
 */
using System;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml;
using System.Collections;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
	#region LabelGroupInfo
	public class LabelGroupInfo
	{
        private int groupNameSize = 0;
        private string groupName = String.Empty;

        /// <summary>
        /// The list references cannot be replaced from outside, but their contents can be changed
        /// freely through the getters.
        /// </summary>
        protected ArrayList labelNameSize = new ArrayList();
        protected ArrayList labelName = new ArrayList();
        protected int labelNumber = 0;

        public int GroupNameSize
        {
            get { return groupNameSize; }
            set { groupNameSize = value; }
        }

        public String GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public int LabelNumber
        {
            get { return labelNumber; }
            set { labelNumber = value; }
        }

        public ArrayList LabelNameSize
        {
            get { return labelNameSize; }
        }

        public ArrayList LabelName
        {
            get { return labelName; }
        }

        /// <summary>
        /// Callers that do not set CodePage get 65001.
        /// </summary>
        protected int codePage = 65001; // UTF-8
        public int CodePage
        {
            get { return codePage; }
            set { codePage = value; }
        }
    }
    #endregion LabelGroupInfo

}
