using System;

namespace Localization
{
	internal static class Reflector
	{
		// Reads one string member of a resource class.
		internal static string GetString<T>(Func<T, string> member) where T : new()
		{
			return member(new T());
		}
	}
}
