using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Alnelia.Framework
{
    public static class EnumHelper
    {
        /// <summary>
        /// The member's Description text; a member without one gives its name, and a value with no
        /// member gives its number.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            if (field == null)
                return value.ToString();
            var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : field.Name;
        }

        /// <summary>
        /// Every member of the enum, from its number to its description, in ascending order.
        /// </summary>
        public static SortedDictionary<int, string> GetEnumDictionary<T>()
        {
            var dictionary = new SortedDictionary<int, string>();
            foreach (Enum value in Enum.GetValues(typeof(T)))
                dictionary[Convert.ToInt32(value)] = GetEnumDescription(value);
            return dictionary;
        }
    }
}
