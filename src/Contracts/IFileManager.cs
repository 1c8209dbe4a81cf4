/*
 * Declares creating files singly or in a list, plus updating, deleting and finding them by Guid
 * id. Finding returns the content, while create and update return only id, name and time. Every
 * call except create takes optional author and role ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EVSANO.FileStorage.Contracts.Model;

namespace EVSANO.FileStorage.Contracts.Interfaces
{
    public interface IFileManager
    {
        Task<FileModel> CreateAsync(FileDataModel model);

        Task<List<FileModel>> CreateAsync(List<FileDataModel> models);

        Task<FileModel> UpdateAsync(System.Guid id, FileDataModel model, string? authorId = null, string? roleId = null);

        Task DeleteAsync(System.Guid id, string? authorId = null, string? roleId = null);

        Task<FileDataModel?> FindByIdAsync(System.Guid id, string? authorId = null, string? roleId = null);
    }
}
