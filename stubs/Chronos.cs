// Chronos replacement: a small working stand-in for the time-control package's global clocks,
// written from what the scripts call. A Timekeeper holds clocks by key; each clock keeps the time
// scale the scripts set.
using System.Collections.Generic;
using UnityEngine;

namespace Chronos
{
    public class Timekeeper : MonoBehaviour
    {
        /// <summary>
        /// The last one created is the instance.
        /// </summary>
        public static Timekeeper instance { get; private set; }

        public Timekeeper()
        {
            instance = this;
        }

        readonly Dictionary<string, Clock> clocks = new Dictionary<string, Clock>();

        public Clock AddClock(string key)
        {
            Clock clock = new Clock(key);
            clocks.Add(key, clock);
            return clock;
        }

        /// <summary>
        /// Throws for a key that no clock has.
        /// </summary>
        public Clock Clock(string key)
        {
            Clock clock;
            if (!clocks.TryGetValue(key, out clock))
                throw new KeyNotFoundException("Unknown global clock '" + key + "'.");
            return clock;
        }
    }

    public class Clock
    {
        public Clock(string key)
        {
            this.key = key;
        }

        public string key { get; private set; }

        public float localTimeScale = 1;

        public float timeScale { get { return localTimeScale; } }
    }
}
