namespace hi
{
    // An interface that has to be implemented by all Communication settings implementations.
    interface CommunicationSettings
    {
    }
}
