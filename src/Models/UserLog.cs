using System;

namespace LanroVel.Models
{
    /// <summary>
    /// One audit entry (logger.Info): a row of the report's audit table, and carried in the .elt archive.
    /// </summary>
    [Serializable]
    public class UserLog
    {
        public DateTime CreatedAt { get; set; }
        public string Username { get; set; }
        public string Action { get; set; }
        public string Details { get; set; }
    }
}
