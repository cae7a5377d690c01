/*
 * Base record for the stored entities; its Guid Id is the primary key.
 */
using System;

namespace SQLite.DbEntities;

public class DbEntity
{
    [PrimaryKey]
    public Guid Id { get; set; }
}
