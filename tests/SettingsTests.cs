/*
 * xUnit tests for the settings helpers this class inherits from BaseSettingsStorage. A stored
 * value reads back only when the default has the same type; otherwise the default comes back. The
 * From and To variants work on the property set passed in, not on the local settings. A setting
 * exists only when it is stored and not null. Chains load back as lists in saved order, optionally
 * through a converter, and come back empty after saving an empty or null sequence.
 */
using LocalSettings;
using Windows.Foundation.Collections;
using Xunit;

namespace Tests;

// The stand-in's local settings are one store for the test run: each test uses its own names.
public class SettingsTests : BaseSettingsStorage
{
    [Fact]
    public void TypedSettingsReadBackTypedOrGiveTheDefault()
    {
        SetPropertyResult("L1.Count", 5);
        Assert.Equal(5, GetPropertyResult("L1.Count", 0));
        Assert.Equal("none", GetPropertyResult("L1.Count", "none"));
        Assert.Equal(9, GetPropertyResult("L1.Missing", 9));

        var properties = new PropertySet();
        SetPropertyResultTo("L1.Given", 1.5, properties);
        Assert.Equal(1.5, GetPropertyResultFrom("L1.Given", 0.0, properties));
        // A double stored under the key with a long default gives 0L: no numeric conversion is
        // made.
        Assert.Equal(0L, GetPropertyResultFrom("L1.Given", 0L, properties));
        // The value went only into the given property set, so the local settings still lack this
        // key.
        Assert.False(IsPropertyValueExist("L1.Given"));
    }

    [Fact]
    public void SettingExistsOnlyWhenStoredAndNotNull()
    {
        SetPropertyResult("L2.Stored", true);
        SetPropertyResult("L2.Null", null);
        Assert.True(IsPropertyValueExist("L2.Stored"));
        Assert.False(IsPropertyValueExist("L2.Null"));
        Assert.False(IsPropertyValueExist("L2.Missing"));
    }

    [Fact]
    public void ChainsLoadBackAsLists()
    {
        SaveChain("L3.Numbers", new[] { 3, 1, 2 });
        Assert.Equal(new[] { 3, 1, 2 }, LoadChain("L3.Numbers", int.Parse));

        SaveChain("L3.Words", new[] { "a", "b" }, word => word.ToUpper());
        Assert.Equal(new[] { "A", "B" }, LoadChain("L3.Words", word => word));

        SaveChain("L3.Numbers", new int[0]);
        Assert.Empty(LoadChain("L3.Numbers", int.Parse));
        // Saving null overwrites the earlier words chain, and loading it then gives an empty list,
        // not null.
        SaveChain("L3.Words", (string[])null);
        Assert.Empty(LoadChain("L3.Words", word => word));
    }
}
