/*
 * Defines two channel modes, Single and Dual, valued 0 and 1 by default.
 */
using System;

namespace hi
{
    public enum ChannelMode
    {
        Single,
        Dual
    }
}
