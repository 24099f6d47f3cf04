/*
 * Two members, Back and Fore; Back is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum ControlColor
    {
        Back,
        Fore
    }
}
