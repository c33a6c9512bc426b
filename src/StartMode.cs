/*
 * Enumerates two start modes, Fixed and Delay, valued 0 and 1.
 */
namespace hi
{
    public enum StartMode
    {
        Fixed,
        Delay
    }
}
