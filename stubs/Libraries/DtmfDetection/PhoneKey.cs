// Stand-in: a small replacement of the outside DTMF detection library, written from its callers
// (only the PhoneKey enum is used: Extensions.ToNum maps One..Zero to 0..9).
namespace DtmfDetection
{
    public enum PhoneKey
    {
        None = 0,
        One = 1,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Zero
    }
}
