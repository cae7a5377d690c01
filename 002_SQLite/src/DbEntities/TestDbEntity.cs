/*
 * Stored test record: a DbEntity carrying one text field, TestData.
 */
namespace SQLite.DbEntities;

public class TestDbEntity : DbEntity
{
    public string TestData { get; set; }
}
