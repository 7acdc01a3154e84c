using System;

namespace Contracts.Utils
{
    /// <summary>
    /// Where the database made from a backup is to be written, as the server prepares it.
    /// </summary>
    [Serializable]
    public class DbBackupInfo
    {
        public string FileName { get; set; }
    }
}
