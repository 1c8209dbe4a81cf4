/*
 * Describes a stored file by id, name and creation time, without its content.
 */
namespace EVSANO.FileStorage.Contracts.Model
{
    public class FileModel
    {
        public System.Guid Id { get; set; }

        public string Name { get; set; }

        public System.DateTime CreationTime { get; set; }
    }
}
