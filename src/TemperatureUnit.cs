/*
 * Enumerates temperature units, each tagged with a Description attribute holding its symbol.
 */
using System.ComponentModel;

namespace hi
{
    public enum TemperatureUnit
    {
        [Description("°C")]
        Celsius,

        [Description("°F")]
        Fahrenheit
    }
}
