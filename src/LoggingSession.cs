using System.ComponentModel;

namespace hi
{
    // An interface that has to be implemented by all logging sessions; the readings are its list.
    public interface LoggingSession : IListSource
    {
    }
}
