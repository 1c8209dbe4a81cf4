/*
 * Carries a file's name, raw content bytes and creation time.
 */
namespace EVSANO.FileStorage.Contracts.Model
{
    public class FileDataModel
    {
        public string FileName { get; set; }

        public byte[] Bytes { get; set; }

        public System.DateTime CreationTime { get; set; }
    }
}
