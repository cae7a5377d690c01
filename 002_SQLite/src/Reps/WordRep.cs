/*
 * Fetches word records either by primary key or by the circle id stored in their FK_CircleId
 * column.
 */
using SQLite.DbEntities;
using SQLite.Reps.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SQLite.Reps;

public class WordRep : Rep<WordDbEntity>
{
    public WordRep(SQLiteAsyncConnection con) : base(con)
    {
    }

    public async Task<WordDbEntity> FindByIdAsync(Guid id)
    {
        return await _connection.FindAsync<WordDbEntity>(id);
    }

    public async Task<List<WordDbEntity>> GetByDictionaryId(Guid dictionaryId)
    {
        // dictionaryId binds to the FK_CircleId placeholder; no matching rows gives an empty list.
        var sql = $"Select * From {TableName} where FK_CircleId = ?";

        return await _connection.QueryAsync<WordDbEntity>(sql, dictionaryId);
    }
}
