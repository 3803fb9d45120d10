namespace b
{
    internal enum Progress
    {
    }
}
