/*
 * Declares an empty enumeration, so any value must come from a cast or the default zero.
 */
namespace AcUdSpecialFolder
{
    internal enum Folders
    {
    }
}
