/*
 * Entity Framework Core context exposing File entities as the Files set. The provider and
 * connection come from the options passed in.
 */
using EVSANO.FileStorage.Database.Entities;
using Microsoft.EntityFrameworkCore;

namespace EVSANO.FileStorage.Database
{
    public class FileStorageContext : DbContext
    {
        public FileStorageContext(DbContextOptions<FileStorageContext> options)
            : base(options)
        {
        }

        public DbSet<File> Files { get; set; }
    }
}
