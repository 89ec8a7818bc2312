using SQLite;

namespace Core.SQLite.Tables
{
    /// <summary>
    /// One cached chat attachment as Base64 text, found by its message Guid.
    /// </summary>
    public class BlobMessageTable
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int DialogId { get; set; }
        public string MessageGuid { get; set; }
        public string BlobMessage { get; set; }
    }
}
