/*
 * Adds helpers to Range, read as the half-open span from from to from + count.
 */
using System;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI.Extensions;
using SLua;

namespace UI.ListView
{
    static class RangeExtensions
    {
        public static int Last(this Range range)
        {
            if (range.count == 0)
            {
                // Example: from 5 and count 3 cover 5, 6 and 7, so Last returns 7; a count of 0
                // has no last element.
                throw new InvalidOperationException("Empty range has no to()");
            }
            return range.from + range.count - 1;
        }

        public static bool Contains(this Range range, int num)
        {
            return num >= range.from && num < (range.from + range.count);
        }
    }
}
