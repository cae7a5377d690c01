/*
 * Sets a test record's TestData column by Id with a parameterized SQL update.
 */
using SQLite.DbEntities;
using SQLite.Reps.Base;
using System;
using System.Threading.Tasks;

namespace SQLite.Reps;

public class TestRep : Rep<TestDbEntity>
{
    public TestRep(SQLiteAsyncConnection con) : base(con)
    {
    }

    public async Task UpdateTestData(Guid id, string data)
    {
        // The table name here is the entity type's name; data, then id, fill the ? marks.
        var sql = $"Update {typeof(TestDbEntity).Name} Set TestData = ? where Id = ?";

        await _connection.ExecuteAsync(sql, data, id);
    }
}
