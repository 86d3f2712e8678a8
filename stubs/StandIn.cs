// Stand-in of the host program: what only the stand-in has. The example start and the tests load a scene
// file into GlobalInterface.Instance, act as the user or the host would, and read what the host was asked.
using System.Linq;

namespace Autodesk.Max
{
	public static class StandIn
	{
		/// <summary>The host's release; the version word has it in its high 16 bits.</summary>
		public static int Version = 2024;
		public static bool GammaEnabled;
		public static IDispInfo Units = new DispInfo { CustomName = "", CustomValue = 1 };
		public static int ActiveMtlSlot;
		/// <summary>What the user picks in the material browser; null cancels it.</summary>
		public static IMtlBase BrowseAnswer;
		public static int EffectsDialogOpened;
		public static int MtlDialogOpened;
		public static readonly IMtlBase[] MtlEditorSlots = new IMtlBase[24];
		public static int ViewportRedraws;
		/// <summary>How many DisableSceneRedraw calls wait for their EnableSceneRedraw.</summary>
		public static int SceneRedrawDisabled;

		/// <summary>Replaces the scene by the one in the scene file; sets Version and GammaEnabled from it.</summary>
		public static void Load(string path) => GlobalInterface.Host.Load(path);

		/// <summary>The scene object with this id (a node without an id goes by its name), or null.</summary>
		public static IReferenceTarget Find(string id) => GlobalInterface.Host.Ids.TryGetValue(id, out var t) ? t : null;

		/// <summary>Selects exactly the nodes with these ids or names.</summary>
		public static void Select(params string[] ids)
		{
			foreach (var node in GlobalInterface.Host.Root.Tree())
			{
				node.Selected = ids.Any(id => Find(id) == node);
			}
		}

		/// <summary>Undoes the last accepted hold step: restores the values it changed.</summary>
		public static void Undo()
		{
			var steps = GlobalInterface.Host.UndoSteps;
			if (steps.Count > 0)
			{
				steps.Pop().AsEnumerable().Reverse().ToList().ForEach(undo => undo());
			}
		}
	}
}
