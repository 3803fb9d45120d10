/*
 * Declares an empty enumeration with no named values; the underlying type is int.
 */
namespace Acad
{
    internal enum ErrorStatus
    {
    }
}
