/*
 * xUnit tests for the circle, word and test repositories against a real SQLite file. xUnit builds
 * a new class instance per test, and each instance moves to a fresh temporary folder and opens a
 * connection there. Through IAsyncLifetime it creates the three tables before the test and closes
 * the connection after it, so no test sees another's rows. The tests check that SaveAsync gives
 * new records an Id and updates saved ones, and that InsertAsync keeps a preset Id but rejects an
 * empty one. They also cover reads, deletes and the single-field updates on known and unknown Ids.
 */
using SQLite;
using SQLite.DbEntities;
using SQLite.Reps;
using Xunit;

namespace Tests;

public class RepTests : IAsyncLifetime
{
    private readonly EnWordsSQLiteAsyncConnection _connection;
    private readonly CircleRep _circles;
    private readonly WordRep _words;
    private readonly TestRep _tests;

    public RepTests()
    {
        // EnWordsDb has a fixed relative path: each test gets its own current folder.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        _connection = new EnWordsSQLiteAsyncConnection();
        _circles = new CircleRep(_connection);
        _words = new WordRep(_connection);
        _tests = new TestRep(_connection);
    }

    /// <summary>
    /// Runs after the constructor and before the test, so the tables exist before any repository
    /// call.
    /// </summary>
    public async Task InitializeAsync() => await _connection.CreateTablesAsync<CircleDbEntity, WordDbEntity, TestDbEntity>();

    public async Task DisposeAsync() => await _connection.CloseAsync();

    [Fact]
    public async Task SaveInsertsNewRecordsAndUpdatesSavedOnes()
    {
        var circle = new CircleDbEntity { Name = "new" };
        await _circles.SaveAsync(circle);
        // The circle started with Guid.Empty, so a non-empty Id here means SaveAsync assigned one.
        Assert.NotEqual(Guid.Empty, circle.Id);

        circle.Name = "saved";
        // The circle now has an Id, so this save must change the existing row; the count of 1 at
        // the end shows no second row was added.
        await _circles.SaveAsync(circle);
        Assert.Equal("saved", (await _circles.GetByIdAsync(circle.Id)).Name);

        circle.Name = "updated";
        await _circles.UpdateAsync(circle);
        Assert.Equal("updated", (await _circles.GetByIdAsync(circle.Id)).Name);
        Assert.Equal(1, await _circles.Count());
    }

    [Fact]
    public async Task InsertKeepsPresetIdAndRejectsEmptyId()
    {
        // The Id is set by hand because InsertAsync stores the record under the Id it already has.
        var word = new WordDbEntity { Id = Guid.NewGuid() };
        await _words.InsertAsync(word);
        Assert.NotNull(await _words.GetByIdAsync(word.Id));

        // The new word's Id is Guid.Empty; the count staying at 1 shows the failed insert stored
        // nothing.
        await Assert.ThrowsAsync<ArgumentNullException>(() => _words.InsertAsync(new WordDbEntity()));
        Assert.Equal(1, await _words.Count());
    }

    [Fact]
    public async Task ReadsFindOnlyStoredRecords()
    {
        var first = new CircleDbEntity();
        await _circles.SaveAsync(first);
        await _circles.SaveAsync(new CircleDbEntity());

        Assert.Equal(first.Id, (await _circles.GetByIdAsync(first.Id)).Id);
        // SaveAsync never leaves a stored record with Guid.Empty, so this lookup must find nothing
        // and return null rather than throw.
        Assert.Null(await _circles.GetByIdAsync(Guid.Empty));
        Assert.True(await _circles.Exists(first.Id));
        Assert.False(await _circles.Exists(Guid.NewGuid()));
        Assert.Equal(2, (await _circles.GetAll()).Count);
        Assert.Equal(2, await _circles.Count());
    }

    [Fact]
    public async Task DeletesRemoveOnlyTheRecordsNamed()
    {
        // Five words, indexes 0 to 4; Remove takes 0 and GetRange(1, 2) hands RemoveAll words 1
        // and 2, leaving 3 and 4. Both sides are sorted because the order GetAll returns is not
        // relied on.
        var words = Enumerable.Range(0, 5).Select(_ => new WordDbEntity()).ToList();
        foreach (var word in words)
            await _words.SaveAsync(word);

        await _words.Remove(words[0]);
        await _words.RemoveAll(words.GetRange(1, 2));
        Assert.Equal(new[] { words[3].Id, words[4].Id }.Order(), (await _words.GetAll()).Select(word => word.Id).Order());

        await _words.DeleteById(words[3].Id);
        Assert.Equal(words[4].Id, Assert.Single(await _words.GetAll()).Id);

        await _words.ClearAsync();
        Assert.Equal(0, await _words.Count());
    }

    [Fact]
    public async Task UpdateNameStoresQuotesAsTheyAreAndIgnoresUnknownIds()
    {
        var circle = new CircleDbEntity { Name = "old" };
        await _circles.SaveAsync(circle);

        // Both quote kinds must reach the stored Name unchanged.
        await _circles.UpdateNameAsync(circle.Id, "Kids' \"words\"");
        // An unknown Id changes no row and adds none, which Assert.Single checks.
        await _circles.UpdateNameAsync(Guid.NewGuid(), "other");

        Assert.Equal("Kids' \"words\"", Assert.Single(await _circles.GetAll()).Name);
    }

    [Fact]
    public async Task UpdateTestDataChangesOnlyThatTest()
    {
        var test = new TestDbEntity { TestData = "a" };
        var other = new TestDbEntity { TestData = "b" };
        await _tests.SaveAsync(test);
        await _tests.SaveAsync(other);

        await _tests.UpdateTestData(test.Id, "c");

        Assert.Equal("c", (await _tests.GetByIdAsync(test.Id)).TestData);
        Assert.Equal("b", (await _tests.GetByIdAsync(other.Id)).TestData);
    }

    [Fact]
    public async Task WordsAreFoundByIdAndByCircle()
    {
        // No circle row is saved: the lookup goes by FK_CircleId alone.
        var circleId = Guid.NewGuid();
        var word = new WordDbEntity { FK_CircleId = circleId };
        await _words.SaveAsync(word);
        await _words.SaveAsync(new WordDbEntity { FK_CircleId = Guid.NewGuid() });

        Assert.Equal(circleId, (await _words.FindByIdAsync(word.Id)).FK_CircleId);
        Assert.Null(await _words.FindByIdAsync(Guid.NewGuid()));
        Assert.Equal(word.Id, Assert.Single(await _words.GetByDictionaryId(circleId)).Id);
        // An unknown circle gives an empty list, not null.
        Assert.Empty(await _words.GetByDictionaryId(Guid.NewGuid()));
    }
}
