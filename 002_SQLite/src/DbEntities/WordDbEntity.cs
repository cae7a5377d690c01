/*
 * Stored word record, tied to a circle only through the Guid FK_CircleId.
 */
using System;

namespace SQLite.DbEntities;

public class WordDbEntity : DbEntity
{
    public Guid FK_CircleId { get; set; }
}
