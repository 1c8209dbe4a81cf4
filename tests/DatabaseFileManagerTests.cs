/*
 * Tests DatabaseFileManager against SQLite in a temporary file. Each manager call gets a fresh
 * context and EfDataStore, so every step reads what the previous one saved. The tests cover list
 * creation, lookup, update and delete, and try an unknown Guid on each of the last three.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EVSANO.DataAccess.Impl;
using EVSANO.FileStorage.Contracts.Model;
using EVSANO.FileStorage.Database;
using EVSANO.FileStorage.Database.Impl;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace EVSANO.FileStorage.Database.Tests
{
    public class DatabaseFileManagerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own database file.
        /// </summary>
        private readonly string _path = System.IO.Path.GetTempFileName();

        // A new context each call, so a find reads the database, not the tracked entity.
        private DatabaseFileManager NewManager()
        {
            FileStorageContext context = new FileStorageContext(
                new DbContextOptionsBuilder<FileStorageContext>().UseSqlite($"Data Source={_path}").Options);
            // On the first call this builds the tables in the empty temporary file. Later calls
            // find the tables and leave them alone.
            context.Database.EnsureCreated();
            return new DatabaseFileManager(new EfDataStore(context));
        }

        /// <summary>
        /// Uses the name's UTF-8 bytes as the content, so two calls with the same name give equal
        /// arrays to compare.
        /// </summary>
        private static FileDataModel File(string name) =>
            new FileDataModel { FileName = name, Bytes = System.Text.Encoding.UTF8.GetBytes(name) };

        [Fact]
        public async Task CreateAsync_StoresEachFileWithNewIdAndLocalTime()
        {
            System.DateTime before = System.DateTime.Now;
            List<FileModel> stored = await NewManager().CreateAsync(new List<FileDataModel> { File("a"), File("b") });

            Assert.Equal(new[] { "a", "b" }, stored.ConvertAll(f => f.Name));
            Assert.NotEqual(System.Guid.Empty, stored[0].Id);
            Assert.NotEqual(stored[0].Id, stored[1].Id);
            // The time must fall between two DateTime.Now readings, so it has to be a local time
            // taken during the call.
            Assert.InRange(stored[1].CreationTime, before, System.DateTime.Now);
        }

        [Fact]
        public async Task FindByIdAsync_ReturnsStoredFile_OrNullForUnknownId()
        {
            FileModel stored = await NewManager().CreateAsync(File("a"));

            FileDataModel? found = await NewManager().FindByIdAsync(stored.Id);

            Assert.Equal("a", found!.FileName);
            Assert.Equal(File("a").Bytes, found.Bytes);
            Assert.Equal(stored.CreationTime, found.CreationTime);
            Assert.Null(await NewManager().FindByIdAsync(System.Guid.NewGuid()));
        }

        [Fact]
        public async Task UpdateAsync_StoresNewDataAndReportsChangeTime_OrNullForUnknownId()
        {
            FileModel stored = await NewManager().CreateAsync(File("a"));

            FileModel updated = await NewManager().UpdateAsync(stored.Id, File("b"));
            FileDataModel? found = await NewManager().FindByIdAsync(stored.Id);

            // UpdateAsync must report a time later than the original creation time, and the next
            // find must read back that same time.
            Assert.True(updated.CreationTime > stored.CreationTime);
            Assert.Equal("b", found!.FileName);
            Assert.Equal(File("b").Bytes, found.Bytes);
            Assert.Equal(updated.CreationTime, found.CreationTime);
            // An unknown id yields null, not an exception.
            Assert.Null(await NewManager().UpdateAsync(System.Guid.NewGuid(), File("c")));
        }

        [Fact]
        public async Task DeleteAsync_RemovesFile_AndIgnoresUnknownId()
        {
            FileModel stored = await NewManager().CreateAsync(File("a"));

            await NewManager().DeleteAsync(stored.Id);
            // Deleting an unknown id must complete without throwing.
            await NewManager().DeleteAsync(System.Guid.NewGuid());

            Assert.Null(await NewManager().FindByIdAsync(stored.Id));
        }
    }
}
