/*
 * Walks through the repositories and the settings storage end to end. It creates and clears the
 * three tables, saves two circles with three words each and renames one. It prints each circle's
 * word Ids, stores and updates a test record, then deletes words and prints what is left. Finally
 * it shows that inserting a word with an empty Id throws, closes the connection and runs the
 * settings calls through a derived class.
 */
using LocalSettings;
using SQLite;
using SQLite.DbEntities;
using SQLite.Reps;

// As the app does at its start: open EnWordsDb (in the current folder) and create the tables.
var connection = new EnWordsSQLiteAsyncConnection();
await connection.CreateTablesAsync<CircleDbEntity, WordDbEntity, TestDbEntity>();
var circles = new CircleRep(connection);
var words = new WordRep(connection);
var tests = new TestRep(connection);
// The database file stays in the current folder between runs, so the tables are emptied first to
// keep the printed output the same on each run.
await circles.ClearAsync();
await words.ClearAsync();
await tests.ClearAsync();

var animals = new CircleDbEntity { Name = "Animals" };
var colours = new CircleDbEntity { Name = "Colours" };
await circles.SaveAsync(animals);
await circles.SaveAsync(colours);
for (var i = 0; i < 3; i++)
{
    // animals.Id is read only after SaveAsync, which gives a new record its Id; before that it is
    // still Guid.Empty.
    await words.SaveAsync(new WordDbEntity { FK_CircleId = animals.Id });
    await words.SaveAsync(new WordDbEntity { FK_CircleId = colours.Id });
}
await circles.UpdateNameAsync(colours.Id, "Kids' colours");

foreach (var circle in await circles.GetAll())
{
    var circleWords = await words.GetByDictionaryId(circle.Id);
    // A word has no text field, so its Id is what gets printed.
    Console.WriteLine($"Circle '{circle.Name}': {string.Join(", ", circleWords.Select(word => word.Id))}");
}

var test = new TestDbEntity { TestData = "started" };
await tests.SaveAsync(test);
await tests.UpdateTestData(test.Id, "score 7/10");
// Reads the record back from its table, so the output shows the value UpdateTestData stored, not
// the object built above.
Console.WriteLine($"Test data: {(await tests.GetByIdAsync(test.Id)).TestData}");

var animalWords = await words.GetByDictionaryId(animals.Id);
await words.DeleteById(animalWords[0].Id);
await words.RemoveAll(await words.GetByDictionaryId(colours.Id));
// Six words were saved; removing one animal word and all three colour words leaves 2 words:
// animals 2, colours 0.
Console.WriteLine($"Words left: {await words.Count()}, animals: {(await words.GetByDictionaryId(animals.Id)).Count}, colours: {(await words.GetByDictionaryId(colours.Id)).Count}");

try
{
    // A new word's Id is Guid.Empty, and InsertAsync, unlike SaveAsync, rejects that with
    // ArgumentNullException; the count printed in the handler shows nothing was added.
    await words.InsertAsync(new WordDbEntity { FK_CircleId = animals.Id });
}
catch (ArgumentNullException ex)
{
    Console.WriteLine($"InsertAsync with an empty Id: {ex.Message}; words still {await words.Count()}");
}

await connection.CloseAsync();

AppSettings.Show();

// The app derives its own settings class from BaseSettingsStorage.
class AppSettings : BaseSettingsStorage
{
    /// <summary>
    /// "Theme" is stored as the int 2, so reading it with an int default gives 2 and reading it
    /// with a string default gives "default". LoadChain turns each stored element back through
    /// int.Parse, giving 3, 1, 2 in the saved order.
    /// </summary>
    public static void Show()
    {
        SetPropertyResult("Theme", 2);
        Console.WriteLine($"Theme: {GetPropertyResult("Theme", 0)}, read as text: {GetPropertyResult("Theme", "default")}");
        Console.WriteLine($"Theme exists: {IsPropertyValueExist("Theme")}, Font exists: {IsPropertyValueExist("Font")}");
        SaveChain("Recent", new[] { 3, 1, 2 });
        Console.WriteLine($"Recent: {string.Join(", ", LoadChain("Recent", int.Parse))}");
    }
}
