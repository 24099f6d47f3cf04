namespace NortaTor
{
    using NortaTor.F.COR;

    /// <summary>
    /// customerOrderRef readers of CustOrdRef as string extension methods.
    /// </summary>
    public static class CustOrdRefExtensions
    {
        /// <summary>
        /// True when the reference holds an item with the tag (e.g. "SL:3").
        /// </summary>
        public static bool SadrziOznaku(this string customerOrderRef, string oznaka)
        {
            return CustOrdRef.SadrziOznaku(customerOrderRef, oznaka);
        }

        /// <summary>
        /// The number of the item with the tag, or -1 when there is none.
        /// </summary>
        public static int UzmiCORN(this string customerOrderRef, string oznaka)
        {
            return CustOrdRef.UzmiCORN(customerOrderRef, oznaka);
        }
    }
}
