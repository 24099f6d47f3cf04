using NortaTor.Classes.TO;

namespace NortaTor.Classes
{
    /// <summary>
    /// Something that can be turned into an order to place (an unmatched bet, a dutch row).
    /// </summary>
    public interface IToPlaceInstruction
    {
        PlaceInstruction ToPlaceInstruction();
    }
}
