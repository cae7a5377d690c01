/*
 * Renames a circle record by Id with a parameterized SQL update on the base repository's
 * connection.
 */
using SQLite.DbEntities;
using SQLite.Reps.Base;
using System;
using System.Threading.Tasks;

namespace SQLite.Reps;

public class CircleRep : Rep<CircleDbEntity>
{
    public CircleRep(SQLiteAsyncConnection con) : base(con)
    {
    }

    public async Task UpdateNameAsync(Guid id, string name)
    {
        // Values bind to the ? marks in order: name, then id.
        var sql = $"Update {TableName} Set Name = ? where Id = ?";
        await _connection.ExecuteAsync(sql, name, id);
    }
}
