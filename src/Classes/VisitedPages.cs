/*
 * Keeps a most-recent-last history of visited tab pages, starting with the home page. Push moves
 * an already visited page to the end instead of adding it twice. Pop removes a page and returns
 * the one now last, except that the home page is never removed and yields null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes {
    public class VisitedPages {
        private TabPage tpHome;
        private List<TabPage> pages = new List<TabPage>();

        public VisitedPages(TabPage tpHome) {
            this.tpHome = tpHome;
            Push(tpHome);
        }

        public void Push(TabPage tp) {
            //ako vec postoji, pa se vraca, skida se i opet dodaje na kraj
            if (pages.Contains(tp))
                pages.Remove(tp);
            pages.Add(tp);
        }

        public TabPage Last() {
            return pages.Count > 0 ? pages.Last() : null;
        }

        public TabPage Pop(TabPage tp) {
            if (tp.Equals(tpHome)) return null;
            pages.Remove(tp);
            return pages.Last();
        }

        public void Clear() {
            pages.Clear();
        }
    }
}
