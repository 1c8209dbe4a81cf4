/*
 * Declares generic storage for class entities: create, fetch by key, update and delete.
 */
using System.Threading.Tasks;

namespace EVSANO.DataAccess.Interfaces
{
    public interface IDataStore
    {
        Task CreateAsync<T>(T entity) where T : class;

        Task<T?> GetAsync<T, TKey>(TKey id) where T : class;

        Task UpdateAsync<T>(T entity) where T : class;

        Task DeleteAsync<T>(T entity) where T : class;
    }
}
