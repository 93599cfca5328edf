namespace AnalytiAll
{
    public delegate void EmptyEventHandler();
}
