/*
 * Implements generic create, read, update and delete over the Entity Framework Core DbContext it
 * is given. Each write marks the entity and saves at once, so every call is a separate save. Reads
 * use FindAsync, which may return an already tracked entity without querying.
 */
using System.Threading.Tasks;
using EVSANO.DataAccess.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace EVSANO.DataAccess.Impl
{
    public class EfDataStore : IDataStore
    {
        private readonly DbContext _context;

        public EfDataStore(DbContext context)
        {
            _context = context;
        }

        public async Task CreateAsync<T>(T entity) where T : class
        {
            // Add gives a Guid key its value before the save.
            await _context.AddAsync(entity);
            await _context.SaveChangesAsync();
        }

        public async Task<T?> GetAsync<T, TKey>(TKey id) where T : class
        {
            return await _context.FindAsync<T>(id);
        }

        public async Task UpdateAsync<T>(T entity) where T : class
        {
            // Update marks every property modified, so the whole row is written, not just changed
            // values.
            _context.Update(entity);
            await _context.SaveChangesAsync();
        }

        public async Task DeleteAsync<T>(T entity) where T : class
        {
            _context.Remove(entity);
            await _context.SaveChangesAsync();
        }
    }
}
