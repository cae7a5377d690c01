/*
 * Declares IRep, an interface with no members of its own.
 */
namespace SQLite.Reps.Base;

public interface IRep
{
}
