/*
 * Runs a periodic pass over the top-level nodes of a favourites TreeView, driven by a Windows
 * Forms timer. Start runs one pass at once and then starts the timer. TvFavourites must be
 * assigned before Start, because every tick reads its Nodes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.Data;
using NortaTor.Forms;

namespace NortaTor.Classes {
    public static class FavouritesOdrzavanje {
        /// <summary>
        /// Interval in milliseconds: 300000 ms is five minutes.
        /// </summary>
        private static int intervalProveravanja = 300000;
        private static Timer timer;
        private static readonly object locker = new object();
        private static TreeView tvFavourites;

        public static TreeView TvFavourites {
            get { return tvFavourites; }
            set { tvFavourites = value; }
        }

        /// <summary>
        /// The timer is created once and ticks on the UI message loop, so passes run on the UI
        /// thread.
        /// </summary>
        static FavouritesOdrzavanje()
        {
            timer = new Timer();
            timer.Interval = intervalProveravanja;
            timer.Tick += timer_Tick;
        }
        public static void Start() {
            // Runs a pass immediately so the first one does not wait a full interval.
            timer_Tick(timer, new EventArgs());
            timer.Start();
        }
        public static void Stop() {
            timer.Stop();
        }
        static void timer_Tick(object sender, EventArgs e) {
            lock (locker) {
                var evTnovi = new List<TreeNode>();
                // Follows NextNode from the first root, so only top-level nodes are gathered and
                // child nodes are skipped.
                if (tvFavourites.Nodes.Count > 0) {
                    TreeNode node = tvFavourites.Nodes[0];
                    evTnovi.Add(node);
                    while (node.NextNode != null) {
                        node = node.NextNode;
                        evTnovi.Add(node);
                    }
                }
                foreach (TreeNode evT in evTnovi) {
                    // Each Tag is cast directly to Event, so a tag of any other type throws
                    // InvalidCastException.
                    Event ev = (Event)evT.Tag;
                }
            }
        }
    }
}
