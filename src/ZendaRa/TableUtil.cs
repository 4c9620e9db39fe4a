using System;
using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// Reads the cells of the data tables. Array cells hold their items separated by ','.
    /// </summary>
    public static class TableUtil
    {
        private const char Separator = ',';

        /// <summary>
        /// Splits a cell into its items; an empty or blank cell gives an empty array.
        /// </summary>
        public static string[] LoadStringArray(string cell)
        {
            if (string.IsNullOrWhiteSpace(cell))
            {
                return new string[0];
            }
            return cell.Split(Separator);
        }

        /// <summary>
        /// Splits a cell into floats; an empty or blank cell gives an empty array.
        /// </summary>
        public static float[] LoadFloatArray(string cell)
        {
            string[] items = LoadStringArray(cell);
            float[] values = new float[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                values[i] = float.Parse(items[i]);
            }
            return values;
        }

        /// <summary>
        /// Reads a cell "x,y" as a Vector2.
        /// </summary>
        public static Vector2 LoadVector2(string cell)
        {
            string[] items = cell.Split(Separator);
            return new Vector2(float.Parse(items[0]), float.Parse(items[1]));
        }

        /// <summary>
        /// Joins the items into one cell, the reverse of LoadStringArray; null gives "".
        /// </summary>
        public static string ToString(string[] array)
        {
            if (array == null)
            {
                return string.Empty;
            }
            return string.Join(Separator.ToString(), array);
        }
    }
}
