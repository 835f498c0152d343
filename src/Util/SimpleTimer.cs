using System;
using System.Collections.Generic;
using UnityEngine;

namespace Util
{
    /// <summary>
    /// Millisecond timers advanced by tick. Each callback gets its timer's id. A timer runs at most
    /// once per tick, and timers added during a tick first run on a later one, so a delay of 0
    /// runs on the next tick. Ids keep growing across clear, so an old id never deletes a new
    /// timer.
    /// </summary>
    public class SimpleTimer
    {
        private class Item
        {
            public int id;
            public double due;
            public int interval;
            public Action<int> once;
            public Func<int, bool> repeat;
            public bool dead;
        }

        private static List<Item> items = new List<Item>();
        private static int lastId;
        private static double now;

        /// <summary>
        /// Runs cb once after delay milliseconds.
        /// </summary>
        public static int add(int delay, Action<int> cb)
        {
            return add(new Item { due = now + delay, once = cb });
        }

        /// <summary>
        /// Runs cb after delay milliseconds, then every interval milliseconds while it returns true.
        /// </summary>
        public static int add(int delay, int interval, Func<int, bool> cb)
        {
            return add(new Item { due = now + delay, interval = interval, repeat = cb });
        }

        private static int add(Item item)
        {
            item.id = ++lastId;
            items.Add(item);
            return item.id;
        }

        public static void del(int id)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].id == id)
                {
                    items[i].dead = true;
                    items.RemoveAt(i);
                    return;
                }
            }
        }

        public static void clear()
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].dead = true;
            }
            items.Clear();
        }

        /// <summary>
        /// Advances all timers by the given seconds. A callback that throws is logged and its
        /// timer dropped.
        /// </summary>
        public static void tick(float seconds)
        {
            now += seconds * 1000d;
            Item[] list = items.ToArray();
            for (int i = 0; i < list.Length; i++)
            {
                Item t = list[i];
                if (t.dead || t.due > now)
                {
                    continue;
                }
                bool again = false;
                try
                {
                    if (t.repeat != null)
                    {
                        again = t.repeat(t.id);
                    }
                    else if (t.once != null)
                    {
                        t.once(t.id);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
                if (t.dead)
                {
                    continue;
                }
                if (again)
                {
                    t.due += Math.Max(t.interval, 0);
                }
                else
                {
                    del(t.id);
                }
            }
        }
    }
}
