/*
 * Enumerates three connect outcomes: connected, an invalid response or an invalid password.
 */
namespace hi
{
    public enum ConnectResult
    {
        CONNECTED,
        INVALID_RESPONSE,
        INVALID_PASSWORD
    }
}
