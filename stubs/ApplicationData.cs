// Stand-in for the Windows platform's Windows.Storage.ApplicationData: one local settings
// container for the process, holding its values in memory while the process runs.
using Windows.Foundation.Collections;

namespace Windows.Storage
{
	public class ApplicationData
	{
		public static ApplicationData Current { get; } = new ApplicationData();

		public ApplicationDataContainer LocalSettings { get; } = new ApplicationDataContainer();
	}

	public class ApplicationDataContainer
	{
		public IPropertySet Values { get; } = new PropertySet();
	}
}
