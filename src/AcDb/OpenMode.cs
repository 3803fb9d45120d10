/*
 * Declares an empty enumeration, whose values come only from casts or the default zero.
 */
namespace AcDb
{
    internal enum OpenMode
    {
    }
}
