/*
 * Declares an internal enum with no named members, so only casts produce values.
 */
namespace CrtImplementationDetails
{
    internal enum Progress
    {
    }
}
