using NortaTor.Classes;
using System.Collections.Generic;

namespace NortaTor.Forms.FloatForms
{
    /// <summary>
    /// A floating runner window that shows the bets of its market; null clears them.
    /// </summary>
    public interface IFrmRunnerFloat
    {
        void DisplayBets(List<Bet> bets);
    }
}
