/*
 * Provides a generic base repository that reads and writes one entity type through an async SQLite
 * connection, keyed by the entity's Guid Id. Derived repositories pass in the connection, and
 * every method here goes through that single field. SaveAsync picks insert or update by whether Id
 * is still Guid.Empty, while InsertAsync requires an Id to be set already. The raw delete queries
 * use the entity type's name as the table name, matching TableName.
 */
namespace SQLite.Reps.Base
{
    #region using

    using Common;
    using SQLite.DbEntities;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    #endregion using

    /// <summary>
    /// Базовый репозиторий
    /// </summary>
    public abstract class Rep<TDbEntity> : IRep
        where TDbEntity : DbEntity, new()
    {
        /// <summary>
        /// Connection given to the constructor; every query in this class runs through it.
        /// </summary>
        protected SQLiteAsyncConnection _connection;

        /// <summary>
        /// Конструктор для инициализации репоиторейв
        /// </summary>
        public Rep(SQLiteAsyncConnection connection)
        {
            _connection = connection;
        }

        public string TableName
        {
            get
            {
                return typeof(TDbEntity).Name;
            }
        }

        /// <summary>
        /// Удалить db сущьность из локальной БД
        /// </summary>
        /// <param name="dbEntity">Объект удаления</param>
        public async Task Remove(TDbEntity dbEntity)
        {
            await _connection.DeleteAsync(dbEntity);
        }

        /// <summary>
        /// Удалить список сущностей указанные в dbEntities
        /// </summary>
        public async Task RemoveAll(IEnumerable<TDbEntity> dbEntities)
        {
            // Entities are deleted one at a time, each awaited before the next, so a failure
            // partway leaves the earlier ones already removed.
            foreach (var dbEntity in dbEntities)
                await Remove(dbEntity);
        }

        public Type TableType
        {
            get
            {
                return typeof(TDbEntity);
            }
        }

        public virtual async Task UpdateAsync(TDbEntity dbEntity)
        {
            await _connection.UpdateAsync(dbEntity);
        }

        public virtual async Task SaveAsync(TDbEntity dbEntity)
        {
            // An empty Id marks a new entity, which gets a fresh Guid before the insert, so the
            // caller's object ends up holding the assigned key; any other Id is treated as an
            // existing row and updated.
            if (dbEntity.Id == Guid.Empty)
            {
                dbEntity.Id = Guid.NewGuid();
                await _connection.InsertAsync(dbEntity);
            }
            else
            {
                await _connection.UpdateAsync(dbEntity);
            }
        }

        public virtual async Task<bool> Exists(Guid id)
        {
            // Because this builds on GetByIdAsync, Guid.Empty gives false without running a query.
            var dbEntity = await GetByIdAsync(id);
            return dbEntity != null;
        }

        public virtual async Task InsertAsync(TDbEntity dbEntity)
        {
            if (dbEntity.Id.IsEmpty())
            {
                throw new ArgumentNullException();
            }

            await _connection.InsertAsync(dbEntity);
        }

        public virtual async Task<TDbEntity> GetByIdAsync(Guid id)
        {
            // Guid.Empty returns null at once instead of querying the table.
            return id == Guid.Empty ? null : await _connection.FindAsync<TDbEntity>(id);
        }

        public virtual async Task<List<TDbEntity>> GetAll()
        {
            return await Table().ToListAsync();
        }

        protected AsyncTableQuery<TDbEntity> Table()
        {
            return _connection.Table<TDbEntity>();
        }

        /// <summary>
        /// Удалить сущность по Id
        /// </summary>
        public async Task DeleteById(Guid id)
        {
            // The table name comes from the entity type name, the same as TableName, and the id is
            // bound to the ? placeholder as a parameter.
            var query = string.Format("Delete From {0} where Id = ?", typeof(TDbEntity).Name);
            await _connection.ExecuteAsync(query, id);
        }

        /// <summary>
        /// Удалить все сущности из репозитория
        /// </summary>
        public async Task ClearAsync()
        {
            // Removes every row of the table but leaves the table itself in place.
            var query = string.Format("Delete From {0}", typeof(TDbEntity).Name);
            await _connection.ExecuteAsync(query);
        }

        public async Task<int> Count()
        {
            return await Table().CountAsync();
        }
    }
}
