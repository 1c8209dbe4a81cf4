/*
 * Gives entities a creation time set to local time at construction, and a change time.
 */
namespace EVSANO.DataAccess.Impl
{
    public abstract class BaseEntity<TKey>
    {
        public virtual System.DateTime CreationTime { get; set; } = System.DateTime.Now;

        public virtual System.DateTime ChangedTime { get; set; }
    }
}
