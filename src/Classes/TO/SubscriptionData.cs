/*
 * Carries a subscription token and its status, which Newtonsoft.Json maps to the JSON fields
 * subscriptionToken and subscriptionStatus, and formats both into one line of text.
 */
using Newtonsoft.Json;
using System.Text;

namespace NortaTor.Classes.TO
{
    public class SubscriptionData
    {
        #region SubscriptionToken

        [JsonProperty(PropertyName = "subscriptionToken")]
        public string SubscriptionToken
        { get; set; }

        #endregion
        #region SubscriptionStatus

        [JsonProperty(PropertyName = "subscriptionStatus")]
        public string SubscriptionStatus
        { get; set; }

        #endregion

        /// <summary>
        /// A null property shows as empty text after Token= or Status=.
        /// </summary>
        public override string ToString()
        {
            return new StringBuilder()
                .AppendFormat("{0}", nameof(SubscriptionData))
                .AppendFormat(" : Token={0}", SubscriptionToken)
                .AppendFormat(" : Status={0}", SubscriptionStatus)
                .ToString();
        }

        public SubscriptionData()
        { 
            
        }
    }
}
