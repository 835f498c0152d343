using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace UnityEngine.UI.Extensions
{
    internal static class SetPropertyUtility
    {
        public static bool SetColor(ref Color currentValue, Color newValue)
        {
            // Exact component comparison, so any tiny float difference counts as a change. A NaN
            // component never compares equal, so it always reports a change.
            if (currentValue.r == newValue.r && currentValue.g == newValue.g && currentValue.b == newValue.b && currentValue.a == newValue.a)
                return false;

            currentValue = newValue;
            return true;
        }

        /// <summary>
        /// Assigns newValue if it differs from currentValue, note this will always cause garbage as it boxes the value for the comparison
        /// </summary>
        /// <typeparam name="T">The type for the property</typeparam>
        /// <param name="currentValue">The current value of the property</param>
        /// <param name="newValue">The new value assigned to the property</param>
        /// <returns>Returns true if the value of the property (as determined by Equals) has changed</returns>
        public static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
        {
            if (currentValue.Equals(newValue))
                return false;

            currentValue = newValue;
            return true;
        }

        /// <summary>
        /// Assigns newValue if it differs from currentValue
        /// </summary>
        /// <typeparam name="T">The type for the property</typeparam>
        /// <param name="currentValue">The current value of the property</param>
        /// <param name="newValue">The new value assigned to the property</param>
        /// <returns>Returns true if the value of the property (as determined by Equals) has changed</returns>
        public static bool SetClass<T>(ref T currentValue, T newValue) where T : class
        {
            // Two nulls count as unchanged. A null on one side only counts as a change. Equals is
            // the type's own, so a class without an override compares by reference identity.
            if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
                return false;

            currentValue = newValue;
            return true;
        }
    }
}
