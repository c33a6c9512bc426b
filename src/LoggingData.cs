namespace hi
{
    // An interface that has to be implemented by all readings held in a logging session.
    public interface LoggingData
    {
    }
}
