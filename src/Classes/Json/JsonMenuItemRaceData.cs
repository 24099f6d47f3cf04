/*
 * Race menu data adding start time and venue. Name puts the formatted start time and venue before
 * the stored name, or returns the stored name alone when StartTime does not parse as a date.
 */
using System;
using Newtonsoft.Json.Linq;

namespace NortaTor.Classes.Json
{
    public class JsonMenuItemRaceData : JsonMenuItemEventData
    {
        public string StartTime { get; set; }
        public string Venue { get; set; }

        public JsonMenuItemRaceData(JToken jt) : base(jt)
        {
            this.StartTime = jt.Get("startTime");
            this.Venue = jt.Get("venue");
        }

        public override string Name
        {
            get
            {
                string time="";
                try { time = Utils.EventStartTimeFormat(DateTime.Parse(StartTime)); }
                catch { return base.Name; }
                return time + ' ' + Venue + ' ' + base.Name;
            }
            set { base.Name = value; }
        }
    }
}
