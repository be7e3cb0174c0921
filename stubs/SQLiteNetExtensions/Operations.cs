// Stand-in for SQLiteNetExtensions (SQLiteNetExtensionsAsync.Extensions): the WithChildren operations the project calls, over sqlite-net. The project's models carry no relationship attributes, so there are no children to follow: each operation is the plain one on the object itself.
using System.Threading.Tasks;
using SQLite;

namespace SQLiteNetExtensionsAsync.Extensions
{
    public static class ReadOperations
    {
        public static Task<T> GetWithChildrenAsync<T>(this SQLiteAsyncConnection conn, object pk, bool recursive = false) where T : new()
        {
            return conn.GetAsync<T>(pk);
        }
    }

    public static class WriteOperations
    {
        public static Task InsertOrReplaceWithChildrenAsync(this SQLiteAsyncConnection conn, object element, bool recursive = false)
        {
            return conn.InsertOrReplaceAsync(element);
        }

        public static Task DeleteAsync(this SQLiteAsyncConnection conn, object element, bool recursive)
        {
            return conn.DeleteAsync(element);
        }
    }
}
