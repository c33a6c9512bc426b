/*
 * Finds one device for a pairing of protocol and communication types. Both are created by
 * reflection, the channels are ordered so those found by Ftdi.GetUSBDevices come first, and each
 * channel is opened in turn and queried for device information. The first channel answering with a
 * named DeviceInformation yields a Device that keeps the open channel, and channels that fail are
 * closed before the next is tried.
 */
using System;
using System.Collections.Generic;

namespace hi
{
    class DeviceCommunicationInformation
    {
        private Type protocolType;
        private Type communicationType;
        private CommunicationSettings commSettings;
        /// <summary>
        /// Shared by all instances and filled on the first construction; it is the model list
        /// passed to Ftdi.GetUSBDevices.
        /// </summary>
        private static List<String> models;

        public DeviceCommunicationInformation(Type protocolType, Type communicationType, CommunicationSettings commSettings)
        {
            if (models == null)
            {
                models = new List<String>();
                models.Add("HI148");
            }
            this.protocolType = protocolType;
            this.communicationType = communicationType;
            this.commSettings = commSettings;
        }

        public Device FindDevice()
        {
            Communication comm = (Communication)Activator.CreateInstance(communicationType);
            // The protocol type must have a constructor taking the communication object, which is
            // how the two share one channel.
            Protocol protocol = (Protocol)Activator.CreateInstance(protocolType, new Object[] { comm });
            
            Dictionary<string, string> ftdi = Ftdi.GetUSBDevices(models);
            string[] channels = comm.GetChannels();
            
            LinkedList<string> channelsWithFtdiFirst = new LinkedList<string>();
            string deviceName;
            foreach(string channel in channels)
            {
                // AddFirst puts each match at the head, so matches lead but in reverse order;
                // channels A, B, C with A and C matched give C, A, B.
                if (ftdi.TryGetValue(channel, out deviceName))
                    channelsWithFtdiFirst.AddFirst(channel);
                else
                    channelsWithFtdiFirst.AddLast(channel);
            }

            foreach (string channel in channelsWithFtdiFirst)
            {
                try
                {                    
                    DeviceInformation deviceInformation;
                    comm.Open(channel, commSettings);
                    deviceInformation = protocol.GetDeviceInformation();
                    if (deviceInformation != null && deviceInformation.name != null)
                    {
                        // The name from the Ftdi lookup replaces the one the protocol reported.
                        if (ftdi.TryGetValue(channel, out deviceName))
                            deviceInformation.name = deviceName;
                        return new Device(deviceInformation, protocol, comm);
                    }
                    else
                    {
                        comm.Close();
                    }
                }
                catch (CommunicationException ce)
                {
                    System.Diagnostics.Trace.Write(ce.GetReason());
                    comm.Close();
                }
            }

            return null;
        }
    }
}
