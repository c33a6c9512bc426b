/*
 * Declares a transport contract in which a caller opens a named channel with settings, then reads
 * and writes text or bytes until it closes the channel. GetChannels lists the names that can be
 * opened.
 */
namespace hi
{
    interface Communication
    {
        void Open(string channel, CommunicationSettings settings);
        void Close();

        string[] GetChannels();

        void ClearData();
        string ReadLine();

        byte Read();
        int Read(byte[] buffer);
        int Read(byte[] buffer, int offset, int count);
        byte[] ReadAvailable();

        void Write(string text);
        void WriteLine(string line);

        void Write(byte data);
        void Write(byte[] buffer);
        void Write(byte[] buffer, int offset, int count);
    }
}
