/*
 * Carries the four line parameters that Open passes to the SerialPort constructor. Because it is a
 * struct, the Open overload taking it never receives null.
 */
using System.IO.Ports;

namespace hi
{
    struct SerialPortCommunicationSettings : CommunicationSettings
    {
        public int baudRate;
        public Parity parity;
        public int dataBits;
        public StopBits stopBits;

        public SerialPortCommunicationSettings(int baudRate, Parity parity, int dataBits,
            StopBits stopBits)
        {
            this.baudRate = baudRate;
            this.parity = parity;
            this.dataBits = dataBits;
            this.stopBits = stopBits;
        }
    }
}
