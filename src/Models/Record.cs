/*
 * Holds one marked reading as plain settable values; here Mark, Pause and Stop are ints, while the
 * Record table stores them as bools.
 */
using System;

namespace LanroVel.Models
{
    /// <summary>
    /// One marked reading of a download.
    /// </summary>
    [Serializable]
    public class Record
    {
        public DateTime Time { get; set; }
        public float Temp { get; set; }
        public float Hum { get; set; }
        public int Mark { get; set; }
        public int Pause { get; set; }
        public int Stop { get; set; }
        public string Illumination { get; set; }
        public string Vibration { get; set; }
    }
}
