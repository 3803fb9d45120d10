/// <summary>
/// Declares an empty enumeration, whose values come only from casts or the default zero.
/// </summary>
internal enum PathErr
{
}
