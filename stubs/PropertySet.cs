// Stand-in for the Windows platform's Windows.Foundation.Collections property sets: a
// string-to-object dictionary.
using System.Collections.Generic;

namespace Windows.Foundation.Collections
{
	public interface IPropertySet : IDictionary<string, object>
	{
	}

	public class PropertySet : Dictionary<string, object>, IPropertySet
	{
	}
}
