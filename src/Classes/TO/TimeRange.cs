/*
 * Holds a start and an end DateTime, read from or written to the JSON fields from and to by
 * Newtonsoft.Json, with a one-line text form.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace NortaTor.Classes.TO
{
    /*A time range as defined by its start and end time.*/
    public class TimeRange
    {
        #region From

        /// <summary>
        /// The property is non-nullable, so a JSON object without this field leaves
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "from")]
        public DateTime From
        { get; set; }

        #endregion
        #region To

        [JsonProperty(PropertyName = "to")]
        public DateTime To
        { get; set; }

        #endregion

        /// <summary>
        /// Both values are formatted in the current culture's default DateTime format.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder()
                .AppendFormat("{0}", nameof(TimeRange))
                .AppendFormat(" : From={0}", From)
                .AppendFormat(" : To={0}", To)
                .ToString();
        }
    }
}
