/*
 * Entity holding a stored file's name and raw content, keyed by a Guid identifier.
 */
using EVSANO.DataAccess.Impl;

namespace EVSANO.FileStorage.Database.Entities
{
    public class File : BaseEntity<System.Guid>
    {
        public virtual System.Guid Id { get; set; }

        public virtual string FileName { get; set; }

        public virtual byte[] Bytes { get; set; }
    }
}
