/*
 * Stored circle record: a DbEntity with a Name, which may stay null.
 */
namespace SQLite.DbEntities;

public class CircleDbEntity : DbEntity
{
    public string Name { get; set; }
}
