using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

[ToolboxBitmap(typeof(TabControl))]
internal sealed class OwnerDrawTabControl : TabControl
{
	internal class TabPageCollectionEditor : CollectionEditor
	{
		public TabPageCollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// The collection editor creates TabPage items, so pages added at design time are plain tab
		/// pages.
		/// </summary>
		protected override Type CreateCollectionItemType()
		{
			return typeof(TabPage);
		}
	}
}
