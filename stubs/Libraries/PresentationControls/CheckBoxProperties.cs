// Stand-in: a small replacement of the outside check-box combo library (PresentationControls),
// written from its callers. Appearance of the check boxes in a CheckBoxComboBox's popup.
using System.Drawing;

namespace PresentationControls
{
    public class CheckBoxProperties
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
    }
}
