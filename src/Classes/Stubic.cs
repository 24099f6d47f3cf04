using System.Drawing;

namespace NortaTor.Classes {
    /// <summary>
    /// The traded-volume bars ("stubici") beside the ladder prices; they are drawn in the
    /// ladder's gold.
    /// </summary>
    public static class Stubic {
        public static Color BojaStubica => LadderColor.StubicZlatna;
    }
}
