/*
 * Extension methods that parse the text form of a Color or Vector4 back into the struct, and split
 * a texture tiling/offset Vector4 into its two halves. Both parsers remove a wrapper of fixed
 * length and then read four comma-separated floats in order. The struct is passed by value, so the
 * caller must use the return value, as in c = c.FromString(s).
 */
using System;
using UnityEngine;

namespace Car3D
{
    public static class Extensions
    {
        const char comma = ',';

        /// <summary>
        /// Set the components of a Color using a string.
        /// </summary>
        /// <param name="color"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Color FromString(this Color color, string value)
        {
            int index = 0;
            // Removes the first five characters and the last one. For example, "RGBA(1, 0.5, 0,
            // 1)" becomes "1, 0.5, 0, 1".
            value = value.Substring(5, value.Length - 6);

            // If a comma is missing, IndexOf returns -1 and the Substring call throws
            // ArgumentOutOfRangeException.
            index = value.IndexOf(comma);
            color.r = float.Parse(value.Substring(0, index));
            value = value.Remove(0, index + 1);

            index = value.IndexOf(comma);
            color.g = float.Parse(value.Substring(0, index));
            value = value.Remove(0, index + 1);

            index = value.IndexOf(comma);
            color.b = float.Parse(value.Substring(0, index));
            value = value.Remove(0, index + 1);

            // Whatever is left after the third comma is read as alpha.
            color.a = float.Parse(value);
            return color;
        }
        /// <summary>
        /// Set the components of a Vector4 using a string.
        /// </summary>
        /// <param name="vector"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Vector4 FromString(this Vector4 vector, string value)
        {
            int index = 0;
            // Removes one character from each end. For example, "(1, 2, 3, 4)" becomes "1, 2, 3,
            // 4".
            value = value.Substring(1, value.Length - 2);

            index = value.IndexOf(comma);
            vector.x = float.Parse(value.Substring(0, index));
            value = value.Remove(0, index + 1);

            index = value.IndexOf(comma);
            vector.y = float.Parse(value.Substring(0, index));
            value = value.Remove(0, index + 1);

            index = value.IndexOf(comma);
            vector.z = float.Parse(value.Substring(0, index));
            value = value.Remove(0, index + 1);

            vector.w = float.Parse(value);
            return vector;
        }

        /// <summary>
        /// 将Vector4(纹理Tiling属性)转换为Vector2
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static Vector2 ToTexScale(this Vector4 vector)
        {
            // Tiling is held in x and y. For example, (2, 2, 0.5, 0) gives a scale of (2, 2).
            return new Vector2(vector.x, vector.y);
        }

        /// <summary>
        /// 将Vector4(纹理Offset属性)转换为Vector2
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static Vector2 ToTexOffset(this Vector4 vector)
        {
            // Offset is held in z and w. For example, (2, 2, 0.5, 0) gives an offset of (0.5, 0).
            return new Vector2(vector.z, vector.w);
        }
    }
}
