namespace hi
{
    // A type used to specify the options to use when connecting
    public class ConnectOptions
    {
    }
}
