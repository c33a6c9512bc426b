/*
 * Connect options that add the 16-bit password, which HI141Protocol.Connect sends high byte first.
 */
namespace hi
{
    public class HI141ConnectOptions : ConnectOptions
    {
        public ushort password;
    }
}
