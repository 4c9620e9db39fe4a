using System;

namespace ZendaRa
{
    /// <summary>
    /// Helpers for the string arrays of the profile (owned monsters, battle team).
    /// </summary>
    public static class ArrayExtension
    {
        /// <summary>
        /// Returns a new array with item appended; the array itself is left unchanged.
        /// </summary>
        public static string[] Add(this string[] array, string item)
        {
            string[] result = new string[array.Length + 1];
            Array.Copy(array, result, array.Length);
            result[array.Length] = item;
            return result;
        }

        /// <summary>
        /// Returns a new array without the first item equal to item, so of two equal items one
        /// stays. When item is absent the result is an equal copy.
        /// </summary>
        public static string[] Remove(this string[] array, string item)
        {
            int index = Array.IndexOf(array, item);
            if (index < 0)
            {
                return (string[])array.Clone();
            }
            string[] result = new string[array.Length - 1];
            Array.Copy(array, 0, result, 0, index);
            Array.Copy(array, index + 1, result, index, array.Length - index - 1);
            return result;
        }

        /// <summary>
        /// Sorts the array in place, in ordinal order.
        /// </summary>
        public static void SortArray(this string[] array)
        {
            Array.Sort(array, StringComparer.Ordinal);
        }
    }
}
