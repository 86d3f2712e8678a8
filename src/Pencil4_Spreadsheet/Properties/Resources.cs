using System.CodeDom.Compiler;
using System.Drawing;
using System.Globalization;

namespace Pencil4_Spreadsheet.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	internal sealed class Resources
	{
		private static System.Resources.ResourceManager resourceManager;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static System.Resources.ResourceManager ResourceManager()
		{
			if (resourceManager == null)
			{
				resourceManager = ResourceManagerFactory.Create("Pencil4_Spreadsheet_Max.UI.Properties.PencilResources", ResourceTypeHelper.GetAssembly(TypeHandleProvider.GetTypeFromHandle(typeof(Resources).TypeHandle)));
			}
			return resourceManager;
		}

		internal static Bitmap PrimaryBitmap()
		{
			return (Bitmap)ResourceLoader.GetObject(ResourceAssembly.GetResourceManager(), "spreadsheets-add", resourceCulture);
		}

		internal static Bitmap SecondaryBitmap()
		{
			return (Bitmap)ResourceLoader.GetObject(ResourceAssembly.GetResourceManager(), "spreadsheets-export", resourceCulture);
		}

		internal static Bitmap TertiaryBitmap()
		{
			return (Bitmap)ResourceLoader.GetObject(ResourceAssembly.GetResourceManager(), "spreadsheets-import", resourceCulture);
		}
	}
}
