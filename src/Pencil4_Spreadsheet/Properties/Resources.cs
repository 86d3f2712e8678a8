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
				resourceManager = ResourceManagerFactory.fzd("Pencil4_Spreadsheet_Max.UI.Properties.PencilResources", ResourceTypeHelper.fzb(TypeHandleProvider.fyz(typeof(Resources).TypeHandle)));
			}
			return resourceManager;
		}

		internal static Bitmap PrimaryBitmap()
		{
			return (Bitmap)ResourceLoader.fzh(ResourceAssembly.nku(), "spreadsheets-add", resourceCulture);
		}

		internal static Bitmap SecondaryBitmap()
		{
			return (Bitmap)ResourceLoader.fzh(ResourceAssembly.nku(), "spreadsheets-export", resourceCulture);
		}

		internal static Bitmap TertiaryBitmap()
		{
			return (Bitmap)ResourceLoader.fzh(ResourceAssembly.nku(), "spreadsheets-import", resourceCulture);
		}
	}
}
