using System;

namespace LanroVel.Models
{
    /// <summary>
    /// One signature on a parameter set: a row of the report's signature table, and carried in the .elt archive.
    /// </summary>
    [Serializable]
    public class SignInfo
    {
        public int Index { get; set; }
        public string Username { get; set; }
        public string Fullname { get; set; }
        public string Meaning { get; set; }
        public DateTime Time { get; set; }
    }
}
