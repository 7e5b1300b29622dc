// Stand-in for the host platform's data layer (Nop.Data): repositories and the data provider on linq2db over SQLite.
// Table = entity class name, column = property name, Id = identity key.
using System.Linq.Expressions;
using System.Reflection;
using LinqToDB;
using LinqToDB.Async;
using LinqToDB.Data;
using LinqToDB.DataProvider.SQLite;
using LinqToDB.Mapping;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Common;

namespace Nop.Data
{
    public partial interface INopDataProvider
    {
        ITable<TEntity> GetTable<TEntity>() where TEntity : class;
        Task<IList<T>> QueryAsync<T>(string sql, params DataParameter[] parameters);
    }

    /// <summary>One linq2db connection to the SQLite file that the host's settings name.</summary>
    public partial class SqliteNopDataProvider : INopDataProvider, IDisposable
    {
        private static MappingSchema _mappingSchema;
        private readonly DataConnection _connection;

        public SqliteNopDataProvider(string connectionString)
        {
            _connection = new DataConnection(new DataOptions()
                .UseSQLite(connectionString, SQLiteProvider.Microsoft)
                .UseMappingSchema(GetMappingSchema()));
        }

        public DataConnection Connection => _connection;

        /// <summary>Maps every entity: the class name is the table, Id its identity key.</summary>
        public static MappingSchema GetMappingSchema()
        {
            if (_mappingSchema != null)
                return _mappingSchema;

            var schema = new MappingSchema();
            var builder = new FluentMappingBuilder(schema);
            var entityTypes = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetName().Name?.StartsWith("Nop") == true)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .Where(t => t.IsClass && !t.IsAbstract && typeof(BaseEntity).IsAssignableFrom(t));
            var configure = typeof(SqliteNopDataProvider).GetMethod(nameof(ConfigureEntity), BindingFlags.NonPublic | BindingFlags.Static);
            foreach (var type in entityTypes)
                configure.MakeGenericMethod(type).Invoke(null, new object[] { builder });
            builder.Build();

            return _mappingSchema = schema;
        }

        private static void ConfigureEntity<TEntity>(FluentMappingBuilder builder) where TEntity : BaseEntity
        {
            // Every table takes the bare class name, so CustomerCustomerRoleMapping is stored
            // under that name. The platform renames some mapping tables, this one to
            // Customer_CustomerRole_Mapping.
            var entity = builder.Entity<TEntity>().HasTableName(typeof(TEntity).Name);
            foreach (var property in typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite || !IsColumnType(property.PropertyType))
                    entity.Ignore(CreateSelector<TEntity>(property));
            }
            entity.Property(e => e.Id).IsPrimaryKey().IsIdentity();
        }

        private static Expression<Func<TEntity, object>> CreateSelector<TEntity>(PropertyInfo property)
        {
            var parameter = Expression.Parameter(typeof(TEntity));
            return Expression.Lambda<Func<TEntity, object>>(Expression.Convert(Expression.Property(parameter, property), typeof(object)), parameter);
        }

        /// <summary>Whether a property type is stored as a column.</summary>
        public static bool IsColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan);
        }

        public ITable<TEntity> GetTable<TEntity>() where TEntity : class => _connection.GetTable<TEntity>();

        public async Task<IList<T>> QueryAsync<T>(string sql, params DataParameter[] parameters) =>
            await _connection.QueryToListAsync<T>(sql, parameters);

        public void Dispose() => _connection.Dispose();
    }

    public static partial class DataProviderManager
    {
        public static INopDataProvider DataProvider =>
            Core.Infrastructure.EngineContext.Current.Resolve<INopDataProvider>();
    }

    public partial interface IRepository<TEntity> where TEntity : BaseEntity
    {
        IQueryable<TEntity> Table { get; }
        Task<TEntity> GetByIdAsync(int? id, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true);
        Task<IList<TEntity>> GetByIdsAsync(IList<int> ids, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true);
        Task<IList<TEntity>> GetAllAsync(Func<IQueryable<TEntity>, IQueryable<TEntity>> func = null, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true);
        Task<IList<TEntity>> GetAllAsync(Func<IQueryable<TEntity>, Task<IQueryable<TEntity>>> func, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true);
        Task<IPagedList<TEntity>> GetAllPagedAsync(Func<IQueryable<TEntity>, IQueryable<TEntity>> func = null, int pageIndex = 0, int pageSize = int.MaxValue, bool getOnlyTotalCount = false, bool includeDeleted = true);
        Task<IPagedList<TEntity>> GetAllPagedAsync(Func<IQueryable<TEntity>, Task<IQueryable<TEntity>>> func, int pageIndex = 0, int pageSize = int.MaxValue, bool getOnlyTotalCount = false, bool includeDeleted = true);
        Task InsertAsync(TEntity entity, bool publishEvent = true);
        Task InsertAsync(IList<TEntity> entities, bool publishEvent = true);
        Task UpdateAsync(TEntity entity, bool publishEvent = true);
        Task UpdateAsync(IList<TEntity> entities, bool publishEvent = true);
        Task DeleteAsync(TEntity entity, bool publishEvent = true);
        Task DeleteAsync(IList<TEntity> entities, bool publishEvent = true);
        Task<int> DeleteAsync(Expression<Func<TEntity, bool>> predicate);
    }

    public partial class EntityRepository<TEntity> : IRepository<TEntity> where TEntity : BaseEntity
    {
        private readonly INopDataProvider _dataProvider;

        public EntityRepository(INopDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        public IQueryable<TEntity> Table => _dataProvider.GetTable<TEntity>();

        private IQueryable<TEntity> Filter(IQueryable<TEntity> query, bool includeDeleted)
        {
            if (includeDeleted || !typeof(ISoftDeletedEntity).IsAssignableFrom(typeof(TEntity)))
                return query;
            return query.Where(e => !((ISoftDeletedEntity)e).Deleted);
        }

        /// <summary>
        /// getCacheKey is ignored in every read of this stub, so each call queries the table. The
        /// platform's repository caches the result under the key it returns.
        /// </summary>
        public async Task<TEntity> GetByIdAsync(int? id, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true)
        {
            if (!id.HasValue || id == 0)
                return null;
            return await Filter(Table, includeDeleted).FirstOrDefaultAsync(e => e.Id == id.Value);
        }

        public async Task<IList<TEntity>> GetByIdsAsync(IList<int> ids, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true)
        {
            if (ids == null || !ids.Any())
                return new List<TEntity>();
            var found = await Filter(Table, includeDeleted).Where(e => ids.Contains(e.Id)).ToListAsync();
            return ids.Select(id => found.FirstOrDefault(e => e.Id == id)).Where(e => e != null).ToList();
        }

        public async Task<IList<TEntity>> GetAllAsync(Func<IQueryable<TEntity>, IQueryable<TEntity>> func = null, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true)
        {
            var query = Filter(Table, includeDeleted);
            return await (func != null ? func(query) : query).ToListAsync();
        }

        public async Task<IList<TEntity>> GetAllAsync(Func<IQueryable<TEntity>, Task<IQueryable<TEntity>>> func, Func<IStaticCacheManager, CacheKey> getCacheKey = null, bool includeDeleted = true)
        {
            var query = Filter(Table, includeDeleted);
            return await (func != null ? await func(query) : query).ToListAsync();
        }

        public async Task<IPagedList<TEntity>> GetAllPagedAsync(Func<IQueryable<TEntity>, IQueryable<TEntity>> func = null, int pageIndex = 0, int pageSize = int.MaxValue, bool getOnlyTotalCount = false, bool includeDeleted = true)
        {
            var query = Filter(Table, includeDeleted);
            return await (func != null ? func(query) : query).ToPagedListAsync(pageIndex, pageSize, getOnlyTotalCount);
        }

        public async Task<IPagedList<TEntity>> GetAllPagedAsync(Func<IQueryable<TEntity>, Task<IQueryable<TEntity>>> func, int pageIndex = 0, int pageSize = int.MaxValue, bool getOnlyTotalCount = false, bool includeDeleted = true)
        {
            var query = Filter(Table, includeDeleted);
            return await (func != null ? await func(query) : query).ToPagedListAsync(pageIndex, pageSize, getOnlyTotalCount);
        }

        /// <summary>
        /// publishEvent is ignored in this stub's insert, update and delete methods. The platform's
        /// repository publishes an entity inserted, updated or deleted event when it is true.
        /// </summary>
        public async Task InsertAsync(TEntity entity, bool publishEvent = true)
        {
            ArgumentNullException.ThrowIfNull(entity);
            entity.Id = await _dataProvider.GetTable<TEntity>().DataContext.InsertWithInt32IdentityAsync(entity);
        }

        /// <summary>
        /// Rows are inserted one at a time with no surrounding transaction, and each gets its Id. A
        /// failure part way therefore keeps the rows inserted before it, whereas the platform
        /// inserts the list in bulk inside a transaction.
        /// </summary>
        public async Task InsertAsync(IList<TEntity> entities, bool publishEvent = true)
        {
            foreach (var entity in entities)
                await InsertAsync(entity, publishEvent);
        }

        public async Task UpdateAsync(TEntity entity, bool publishEvent = true)
        {
            ArgumentNullException.ThrowIfNull(entity);
            await _dataProvider.GetTable<TEntity>().DataContext.UpdateAsync(entity);
        }

        public async Task UpdateAsync(IList<TEntity> entities, bool publishEvent = true)
        {
            foreach (var entity in entities)
                await UpdateAsync(entity, publishEvent);
        }

        public async Task DeleteAsync(TEntity entity, bool publishEvent = true)
        {
            ArgumentNullException.ThrowIfNull(entity);
            if (entity is ISoftDeletedEntity softDeleted)
            {
                softDeleted.Deleted = true;
                await UpdateAsync(entity, publishEvent);
                return;
            }
            var id = entity.Id;
            await _dataProvider.GetTable<TEntity>().Where(e => e.Id == id).DeleteAsync();
        }

        public async Task DeleteAsync(IList<TEntity> entities, bool publishEvent = true)
        {
            foreach (var entity in entities.ToList())
                await DeleteAsync(entity, publishEvent);
        }

        public Task<int> DeleteAsync(Expression<Func<TEntity, bool>> predicate) =>
            _dataProvider.GetTable<TEntity>().Where(predicate).DeleteAsync();
    }

    public static partial class AsyncIQueryableExtensions
    {
        public static async Task<IPagedList<T>> ToPagedListAsync<T>(this IQueryable<T> source, int pageIndex, int pageSize, bool getOnlyTotalCount = false)
        {
            if (source == null)
                return new PagedList<T>(new List<T>(), pageIndex, pageSize);
            pageSize = Math.Max(pageSize, 1);
            var count = await source.CountAsync();
            var data = new List<T>();
            if (!getOnlyTotalCount)
                data.AddRange(await source.Skip(pageIndex * pageSize).Take(pageSize).ToListAsync());
            return new PagedList<T>(data, pageIndex, pageSize, count);
        }
    }
}

namespace System.Linq
{
    /// <summary>The host's async query helpers (without optional parameters, so they are chosen over linq2db's twins).</summary>
    public static partial class AsyncIQueryableExtensions
    {
        public static Task<List<TSource>> ToListAsync<TSource>(this IQueryable<TSource> source) => LinqToDB.Async.AsyncExtensions.ToListAsync(source);

        public static Task<TSource> FirstOrDefaultAsync<TSource>(this IQueryable<TSource> source) => LinqToDB.Async.AsyncExtensions.FirstOrDefaultAsync(source);

        public static Task<TSource> FirstOrDefaultAsync<TSource>(this IQueryable<TSource> source, Expressions.Expression<Func<TSource, bool>> predicate) =>
            LinqToDB.Async.AsyncExtensions.FirstOrDefaultAsync(source, predicate);

        public static Task<bool> AnyAsync<TSource>(this IQueryable<TSource> source) => LinqToDB.Async.AsyncExtensions.AnyAsync(source);

        public static Task<bool> AnyAsync<TSource>(this IQueryable<TSource> source, Expressions.Expression<Func<TSource, bool>> predicate) =>
            LinqToDB.Async.AsyncExtensions.AnyAsync(source, predicate);

        public static Task<int> CountAsync<TSource>(this IQueryable<TSource> source) => LinqToDB.Async.AsyncExtensions.CountAsync(source);

        public static Task<int> CountAsync<TSource>(this IQueryable<TSource> source, Expressions.Expression<Func<TSource, bool>> predicate) =>
            LinqToDB.Async.AsyncExtensions.CountAsync(source, predicate);
    }
}
