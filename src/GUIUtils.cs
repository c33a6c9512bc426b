/*
 * Reflection helpers for enums whose members carry DescriptionAttribute. One returns the
 * description of a single value. The other builds an ArrayList of DictionaryEntry pairs, each
 * mapping a member's numeric value to its description text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

namespace hi
{
    class GUIUtils
    {
        public static string GetEnumDescription(Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // When no description is attached, the member name from ToString is returned instead.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        public static IList GetListValues(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                throw new ArgumentException(string.Format("Supplied type must be an Enum.  Type was {0}", enumType.ToString()));
            }

            Type underlyingType = Enum.GetUnderlyingType(enumType);
            ArrayList values = new ArrayList();
            // GetFields also returns the enum's instance field that holds the value. That field
            // has no DescriptionAttribute, so it is skipped like any undescribed member.
            FieldInfo[] fields = enumType.GetFields();

            foreach (FieldInfo fieldinfo in fields)
            {
                var attributes = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

                if (attributes.Length > 0)
                {
                    // Keys are converted to the underlying type, so an int-backed member with
                    // value 2 gives the int 2 as key, not the enum value.
                    values.Add(new System.Collections.DictionaryEntry(Convert.ChangeType(Enum.Parse(enumType, fieldinfo.Name), underlyingType), attributes[0].Description));
                }
            }

            return values;
        }
    }
}
