namespace CymeFen
{
    /// <summary>
    /// One row of the export log: a folder with its item count and how far the export got.
    /// </summary>
    public class savingLogProgress
    {
        public string mailbox_name { get; set; }

        public string folder_path { get; set; }

        public int loaded_message_count { get; set; }

        public int saved_message_count { get; set; }
    }
}
