using System.Collections.Generic;
using System.Drawing;
using NortaTor.F.GameStatus.Classes;

namespace NortaTor.F.GameStatus
{
    /// <summary>
    /// An icon (goal or card) drawn on the timeline of a half.
    /// </summary>
    public class GraphIcon
    {
        public Rectangle Rect { get; set; }
        public int BottomY { get; set; }
        public bool IsHomeTeam { get; set; }
        public UpdateDetail UpdateDetail { get; set; }
    }

    /// <summary>
    /// The icons GraphGameStatus drew for each half (1, 2), so the pointer can be matched to one.
    /// </summary>
    public static class GraphIcons
    {
        static readonly Dictionary<int, List<GraphIcon>> icons = new Dictionary<int, List<GraphIcon>>();

        static List<GraphIcon> Half(int half)
        {
            if (!icons.TryGetValue(half, out var list))
                icons.Add(half, list = new List<GraphIcon>());
            return list;
        }

        /// <summary>
        /// Half 0 clears all halves.
        /// </summary>
        public static void ClearGraphIcons(int half)
        {
            if (half == 0)
                icons.Clear();
            else
                Half(half).Clear();
        }

        public static void AddGraphIcon(int half, GraphIcon icon)
        {
            Half(half).Add(icon);
        }

        /// <summary>
        /// Index of the icon under the point, -1 for none.
        /// </summary>
        public static int PointOnGraphIcon(int half, Point p)
        {
            return Half(half).FindIndex(it => it.Rect.Contains(p));
        }

        public static GraphIcon GetGraphIcon(int half, int idx)
        {
            return Half(half)[idx];
        }
    }
}
