/*
 * Stores files as File entities through an injected data store, mapping between the contract
 * models and the entity. Update, delete and find first load the entity by id and do nothing
 * further when none is found. Each returned model reports as its creation time the later of the
 * entity's creation and change times.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EVSANO.DataAccess.Interfaces;
using EVSANO.FileStorage.Contracts.Interfaces;
using EVSANO.FileStorage.Contracts.Model;
using EVSANO.FileStorage.Database.Entities;

namespace EVSANO.FileStorage.Database.Impl
{
    public class DatabaseFileManager : IFileManager
    {
        private readonly IDataStore _dataStore;

        public DatabaseFileManager(IDataStore dataStore)
        {
            _dataStore = dataStore;
        }

        public async Task<FileModel> CreateAsync(FileDataModel model)
        {
            // Id is not set here; it is read back after the store's create call, so the returned
            // model carries whatever value the entity holds then.
            File file = new File
            {
                FileName = model.FileName,
                Bytes = model.Bytes
            };

            await _dataStore.CreateAsync<File>(file);

            return new FileModel
            {
                Id = file.Id,
                Name = file.FileName,
                CreationTime = GetCreationTime(file)
            };
        }

        public async Task<List<FileModel>> CreateAsync(List<FileDataModel> models)
        {
            List<FileModel> result = new List<FileModel>();
            // Files are created one at a time in list order, so results match input order; an
            // empty list yields an empty result, and a failure stops the loop with earlier files
            // already stored.
            foreach (FileDataModel model in models)
            {
                result.Add(await CreateAsync(model));
            }

            return result;
        }

        public async Task<FileModel> UpdateAsync(
            System.Guid id, 
            FileDataModel model, 
            string? authorId = null, 
            string? roleId = null)
        {
            File? foundItem =
                await _dataStore.GetAsync<File, System.Guid>(id);

            if (foundItem != null)
            {
                foundItem.Bytes = model.Bytes;
                foundItem.FileName = model.FileName;
                // Stamped with local time before saving, so the returned CreationTime is usually
                // this change time rather than the original creation.
                foundItem.ChangedTime = System.DateTime.Now;
                await _dataStore.UpdateAsync<File>(foundItem);

                return new FileModel
                {
                    Id = foundItem.Id,
                    Name = foundItem.FileName,
                    CreationTime = GetCreationTime(foundItem)
                };
            }

            // No file with this id, so nothing is written and null is returned.
            return null;
        }

        public async Task DeleteAsync(System.Guid id, string? authorId = null, string? roleId = null)
        {
            File? foundItem =
                await _dataStore.GetAsync<File, System.Guid>(id);

            if (foundItem != null)
            {
                await _dataStore.DeleteAsync<File>(foundItem);
            }
        }

        public async Task<FileDataModel?> FindByIdAsync(System.Guid id, string? authorId = null, string? roleId = null)
        {
            File? foundItem =
                await _dataStore.GetAsync<File, System.Guid>(id);

            if (foundItem != null)
            {
                return new FileDataModel
                {
                    FileName = foundItem.FileName,
                    Bytes = foundItem.Bytes,
                    CreationTime = GetCreationTime(foundItem)
                };
            }

            return null;
        }

        private System.DateTime GetCreationTime(File file)
        {
            // Picks the later timestamp: created at 09:00 and changed at 11:30 gives 11:30, while
            // a file whose ChangedTime is earlier gives its creation time.
            return file.CreationTime > file.ChangedTime ? file.CreationTime : file.ChangedTime;
        }
    }
}
