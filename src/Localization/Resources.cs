namespace Localization
{
	// The menu names of the program, read from the same resource file as LocalizedStrings.
	internal class Resources
	{
		internal string menu_P_Tools
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("menu_P_Tools", LocalizedStrings.GetCulture());
			}
		}

		internal string dotstring
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("dotstring", LocalizedStrings.GetCulture());
			}
		}
	}
}
