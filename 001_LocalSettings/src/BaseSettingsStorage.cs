/*
 * Static helpers read and write values in the app's local settings store or a given property set,
 * returning a caller's default when a key is missing or its value can't be cast. Collections are
 * stored as one '|'-joined string and loaded back by splitting and parsing each piece.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation.Collections;
using Windows.Storage;

namespace LocalSettings
{
	public class BaseSettingsStorage
	{
		protected static T GetPropertyResultFrom<T>(string name, T defaultValue, IPropertySet properties)
		{
			try
			{
				object value;
				if (properties.TryGetValue(name, out value))
				{
					// A stored value of another type makes this cast throw, and the catch turns
					// that into the default.
					return (T)value;
				}
			}
			catch (Exception ex)
			{
				// Types mismatch for various reasons
			}

			return defaultValue;
		}

		protected static T GetPropertyResult<T>(string name, T defaultValue)
		{
			return GetPropertyResultFrom(name, defaultValue, ApplicationData.Current.LocalSettings.Values);
		}

		protected static bool IsPropertyValueExist(string name)
		{
			bool exist = false;

			try
			{
				exist = ApplicationData.Current.LocalSettings.Values[name] != null;
			}
			catch (Exception ex)
			{
			}

			return exist;
		}

		protected static void SetPropertyResultTo(string name, object value, IPropertySet properties)
		{
			properties[name] = value;
		}

		protected static void SetPropertyResult(string name, object value)
		{
			SetPropertyResultTo(name, value, ApplicationData.Current.LocalSettings.Values);
		}

		protected static void SaveChain<T>(string name, IEnumerable<T> collection, Func<T, string> selector = null)
		{
			if (collection == null || collection.Count() == 0)
			{
				// A null or empty collection is stored as an empty string, which LoadChain reads
				// back as an empty list.
				SetPropertyResult(name, "");
			}
			else
			{
				if (selector == null)
					selector = x => x.ToString();

				// Example: the list 1, 2, 3 with the default selector is stored as "1|2|3".
				SetPropertyResult(name, string.Join("|", collection.Select(selector)));
			}
		}

		protected static List<T> LoadChain<T>(string name, Func<string, T> parser)
		{
			var result = new List<T>();
			var value = GetPropertyResult(name, "");

			if (string.IsNullOrEmpty(value))
				return result;

			// Each piece goes through parser, so "1|2|3" with int.Parse gives 1, 2, 3.
			result = value.Split(new char[] { '|' }).Select(parser).ToList();

			return result;
		}
	}
}
