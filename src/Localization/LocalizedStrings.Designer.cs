using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Localization
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class LocalizedStrings
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal LocalizedStrings()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("MyProject.Forms.ResourcesLicensing.Resources", typeof(LocalizedStrings).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo GetCulture()
		{
			return resourceCulture;
		}

		internal static void SetCulture(CultureInfo value)
		{
			resourceCulture = value;
		}

		internal static string GetStringKey24()
		{
			return ResourceManager.GetString("StringKey24", resourceCulture);
		}

		internal static string GetStringKey48()
		{
			return ResourceManager.GetString("StringKey48", resourceCulture);
		}

		internal static string GetStringKey58()
		{
			return ResourceManager.GetString("StringKey58", resourceCulture);
		}
	}
}
