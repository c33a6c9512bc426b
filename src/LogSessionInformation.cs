namespace hi
{
    // A type used to define the temperature logging session
    public class LogSessionInformation
    {
    }
}
