/*
 * Declares a sealed TabControl subclass that uses the TabControl toolbox icon, with a nested
 * collection editor whose items are TabPage.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

[global::System.Drawing.ToolboxBitmap(typeof(TabControl))]
internal sealed class ToolboxTabControl : TabControl
{
    internal class TabPageCollectionEditor : CollectionEditor
    {
        public TabPageCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Makes TabPage the item type this editor creates when entries are added.
        /// </summary>
        protected override Type CreateCollectionItemType()
        {
            return typeof(TabPage);
        }
    }
}
