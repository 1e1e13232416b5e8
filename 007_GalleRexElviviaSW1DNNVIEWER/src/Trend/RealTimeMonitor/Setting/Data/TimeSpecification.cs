/*
 * Holds one integer interval that XML serialization reads and writes as an Interval attribute,
 * defaulting to 1.
 */
using System.Xml.Serialization;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data
{
    public class TimeSpecification
    {
        [XmlAttribute("Interval")]
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        private int interval = 1;

        public TimeSpecification() { }

        /// <summary>
        /// Copies only Interval; passing null throws NullReferenceException.
        /// </summary>
        public virtual void Copy(TimeSpecification timeSpecification)
        {
            interval = timeSpecification.Interval;
        }
    }
}
