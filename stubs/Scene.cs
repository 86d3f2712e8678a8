// Stand-in of the host program: the scene it holds in memory and the host that answers from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Autodesk.Max.GlobalDelegates;

namespace Autodesk.Max
{
	/// <summary>Anything that holds references by index, such as the Dummy holder.</summary>
	internal class Maker : IReferenceMaker
	{
		internal readonly Dictionary<int, IReferenceTarget> Refs = new Dictionary<int, IReferenceTarget>();

		public virtual SClass_ID SuperClassID => SClass_ID.Dummy;

		public IReferenceTarget GetReference(int i) => Refs.TryGetValue(i, out var t) ? t : null;

		public void ReplaceReference(int i, IReferenceTarget target, bool deleteOld) => Refs[i] = target;
	}

	/// <summary>A scene object: one per object, with a unique, stable, non-zero pointer.</summary>
	internal class Target : Maker, IReferenceTarget, ICustAttribContainer
	{
		static long lastPointer = 0x10000;
		string name = "";
		internal readonly Dictionary<int, Block> Blocks = new Dictionary<int, Block>();
		internal readonly List<ICustAttrib> CustAttribs = new List<ICustAttrib>();
		internal virtual SClass_ID Kind => SClass_ID.ReferenceTarget;

		public override SClass_ID SuperClassID => Kind;
		public IClass_ID ClassID { get; set; }
		public IntPtr NativePointer { get; } = (IntPtr)(lastPointer += 0x40);
		public ICustAttribContainer CustAttribContainer => this;
		public int NumCustAttribs => CustAttribs.Count;

		public string Name
		{
			get => name;
			set
			{
				var old = name;
				Host.Record(() => name = old);
				name = value;
			}
		}

		public ICustAttrib GetCustAttrib(int i) => CustAttribs[i];

		/// <summary>
		/// Empty here, so no dependent is told of a change, while 3ds Max sends a change message to
		/// each dependent.
		/// </summary>
		public void NotifyDependents()
		{
		}

		public IIParamBlock2 GetParamBlock(int i) => Blocks.TryGetValue(i, out var b) ? b : null;

		/// <summary>The objects this one references: reference slots, sub-materials, node material, parameters.</summary>
		internal virtual IEnumerable<object> References() => Refs.Values.Concat(CustAttribs).Concat(Blocks.Values.SelectMany(b => b.Values.Values.SelectMany(l => l)));
	}

	internal sealed class Node : Target, IINode
	{
		internal readonly List<Node> Children = new List<Node>();
		internal IMtl Material;
		internal bool Selected;
		internal override SClass_ID Kind => SClass_ID.Node;

		public IMtl Mtl => Material;
		public int NumberOfChildren => Children.Count;

		public IINode GetChildNode(int i) => Children[i];

		internal IEnumerable<Node> Tree() => Children.SelectMany(c => c.Tree()).Prepend(this);

		internal override IEnumerable<object> References() => base.References().Append(Material);
	}

	internal sealed class Mtl : Target, IMtl
	{
		internal readonly List<IMtl> SubMtls = new List<IMtl>();
		internal IMaterialViewportShading.ShadingModel Shading;
		internal override SClass_ID Kind => SClass_ID.Material;

		public int NumSubMtls => SubMtls.Count;

		public IMtl GetSubMtl(int i) => SubMtls[i];

		internal override IEnumerable<object> References() => base.References().Concat(SubMtls);
	}

	internal sealed class Texmap : Target, ITexmap
	{
		internal override SClass_ID Kind => SClass_ID.Texmap;

		public string GetUIString(bool full) => Name;
	}

	internal sealed class Effect : Target, IEffect
	{
		internal override SClass_ID Kind => SClass_ID.Effect;
	}

	internal sealed class CustAttrib : Target, ICustAttrib
	{
		internal override SClass_ID Kind => SClass_ID.CustAttrib;
	}

	/// <summary>A parameter block: per parameter id a list of values (one, or a table).</summary>
	internal sealed class Block : IIParamBlock2
	{
		static readonly Range Wide = new Range { RangeLow = new PB2Value { I = int.MinValue, F = float.MinValue }, RangeHigh = new PB2Value { I = int.MaxValue, F = float.MaxValue } };
		internal readonly Dictionary<short, List<object>> Values = new Dictionary<short, List<object>>();
		internal readonly Dictionary<short, Range> Ranges = new Dictionary<short, Range>();

		internal List<object> List(short id)
		{
			if (!Values.TryGetValue(id, out var list))
			{
				Values[id] = list = new List<object>();
			}
			var old = list.ToArray();
			Host.Record(() => { list.Clear(); list.AddRange(old); });
			return list;
		}

		object Get(short id, int i) => Values.TryGetValue(id, out var list) && i < list.Count ? list[i] : null;

		void Set(short id, int i, object v)
		{
			var list = List(id);
			while (list.Count <= i)
			{
				list.Add(null);
			}
			list[i] = v;
		}

		/// <summary>
		/// Every getter and setter here ignores the time argument t, so a value has no animation,
		/// while 3ds Max evaluates a parameter at time t.
		/// </summary>
		public int GetInt(short id, int t, int i) => Get(id, i) is int n ? n : Get(id, i) is float f ? (int)f : 0;
		public float GetFloat(short id, int t, int i) => Get(id, i) is float f ? f : Get(id, i) is int n ? n : 0;
		public string GetStr(short id, int t, int i) => Get(id, i) as string ?? "";
		public IColor GetColor(short id, int t, int i) => Get(id, i) as IColor ?? new Rgb();
		public IMtl GetMtl(short id, int t, int i) => Get(id, i) as IMtl;
		public ITexmap GetTexmap(short id, int t, int i) => Get(id, i) as ITexmap;
		public IINode GetINode(short id, int t, int i) => Get(id, i) as IINode;
		public IReferenceTarget GetReferenceTarget(short id, int t, int i) => Get(id, i) as IReferenceTarget;
		public void SetValue(short id, int t, int v, int i) => Set(id, i, v);
		public void SetValue(short id, int t, float v, int i) => Set(id, i, v);
		public void SetValue(short id, int t, string v, int i) => Set(id, i, v);
		public void SetValue(short id, int t, IColor v, int i) => Set(id, i, v);
		public void SetValue(short id, int t, IMtl v, int i) => Set(id, i, v);
		public void SetValue(short id, int t, ITexmap v, int i) => Set(id, i, v);
		public void SetValue(short id, int t, IINode v, int i) => Set(id, i, v);
		public void SetValue(short id, int t, IReferenceTarget v, int i) => Set(id, i, v);
		public int Count(short id) => Values.TryGetValue(id, out var list) ? list.Count : 0;

		public void SetCount(short id, int n)
		{
			var list = List(id);
			list.RemoveRange(Math.Min(n, list.Count), Math.Max(list.Count - n, 0));
			list.AddRange(new object[Math.Max(n - list.Count, 0)]);
		}

		public IParamDef GetParamDef(short id) => Ranges.TryGetValue(id, out var r) ? r : Wide;
	}

	internal sealed class Range : IParamDef
	{
		public IPB2Value RangeLow { get; set; }
		public IPB2Value RangeHigh { get; set; }
	}

	internal sealed class PB2Value : IPB2Value
	{
		public int I { get; set; }
		public float F { get; set; }
	}

	internal sealed class Rgb : IColor
	{
		public float R { get; set; }
		public float G { get; set; }
		public float B { get; set; }
	}

	internal sealed class ClassId : IClass_ID, IInterface_ID
	{
		public uint PartA { get; set; }
		public uint PartB { get; set; }
	}

	internal sealed class FPValue : IFPValue
	{
		public bool B { get; set; }
	}

	internal sealed class NodeTab : List<IINode>, IINodeTab
	{
	}

	internal sealed class Suspension : ISuspendAll
	{
		bool hold;

		internal Suspension(bool hold)
		{
			this.hold = hold;
			GlobalInterface.Host.Suspended += hold ? 1 : 0;
		}

		public void Resume()
		{
			GlobalInterface.Host.Suspended -= hold ? 1 : 0;
			hold = false;
		}
	}

	internal sealed class Dependents : IDependentIterator
	{
		readonly Queue<IReferenceMaker> queue;

		internal Dependents(IReferenceTarget target) => queue = new Queue<IReferenceMaker>(GlobalInterface.Host.Objects.Where(o => o.References().Contains(target)));

		public IReferenceMaker Next() => queue.Count > 0 ? queue.Dequeue() : null;
	}

	internal sealed class DispInfo : IDispInfo
	{
		public int DispType { get; set; }
		public int MetricDisp { get; set; }
		public int UsDisp { get; set; }
		public int UsFrac { get; set; }
		public string CustomName { get; set; }
		public float CustomValue { get; set; }
		public int CustomUnit { get; set; }
	}

	/// <summary>The host: the global interface, the core interface and its managers, over the scene it holds.</summary>
	internal sealed class Host : IGlobal, IInterface13, IMaterialViewportShading, IMtlEditInterface, IGammaMgr, IHold, IIColorManager
	{
		/// <summary>The class id of the Dummy holder, a reference maker with reference slot 0.</summary>
		const uint HolderA = 100342798u, HolderB = 987945664u;
		internal Node Root = new Node();
		internal List<Target> Objects = new List<Target>();
		internal Dictionary<string, Target> Ids = new Dictionary<string, Target>();
		internal List<Effect> Effects = new List<Effect>();
		internal readonly List<(Delegate5 proc, object param, SystemNotificationCode code)> Callbacks = new List<(Delegate5, object, SystemNotificationCode)>();
		internal readonly Stack<List<Action>> UndoSteps = new Stack<List<Action>>();
		internal List<Action> Step;
		internal int Suspended;
		bool accelerators = true;

		public IInterface COREInterface => this;
		public IInterface13 COREInterface13 => this;
		public ColorFactory Color { get; } = new ColorFactory();
		public Class_IDFactory Class_ID { get; } = new Class_IDFactory();
		public Interface_IDFactory Interface_ID { get; } = new Interface_IDFactory();
		public FPValueFactory FPValue { get; } = new FPValueFactory();
		public INodeTabFactory INodeTab { get; } = new INodeTabFactory();
		public SuspendAllFactory SuspendAll { get; } = new SuspendAllFactory();
		public DependentIteratorFactory DependentIterator { get; } = new DependentIteratorFactory();
		public DispInfoFactory DispInfo { get; } = new DispInfoFactory();
		public IMaterialViewportShading IMaterialViewportShading => this;
		public IMtlEditInterface MtlEditInterface => this;
		public IGammaMgr GammaMgr => this;
		public IHold TheHold => this;
		public IIColorManager ColorManager => this;
		/// <summary>
		/// Fixed to the dark theme here, while 3ds Max reports the theme in use.
		/// </summary>
		public AppFrameColorTheme AppFrameColorTheme => AppFrameColorTheme.DarkTheme;
		/// <summary>
		/// Always zero here, unlike 3ds Max, which gives the handle of its main window.
		/// </summary>
		public IntPtr MAXHWnd => IntPtr.Zero;
		public bool AcceleratorsEnabled => accelerators;
		public IINode RootNode => Root;
		public int NumEffects => Effects.Count;
		public int ActiveMtlSlot => StandIn.ActiveMtlSlot;
		public bool IsEnabled => StandIn.GammaEnabled;

		/// <summary>Keeps how to restore a value about to change, while a hold is open.</summary>
		internal static void Record(Action undo)
		{
			var host = GlobalInterface.Host;
			if (host.Step != null && host.Suspended == 0)
			{
				host.Step.Add(undo);
			}
		}

		internal void Load(string path)
		{
			var scene = XElement.Load(path);
			var made = new Dictionary<XElement, Target>();
			Root = new Node { Name = "Scene Root", ClassID = new ClassId { PartA = 1 } };
			Ids = new Dictionary<string, Target>();
			Effects = new List<Effect>();
			UndoSteps.Clear();
			Step = null;
			StandIn.Version = (int?)scene.Attribute("version") ?? 2024;
			StandIn.GammaEnabled = (bool?)scene.Attribute("gamma") ?? false;
			foreach (var e in scene.Descendants())
			{
				Target t = e.Name.LocalName switch
				{
					"node" => new Node(), "mtl" => new Mtl(), "texmap" => new Texmap(), "effect" => new Effect(), "ca" => new CustAttrib(), "target" => new Target(), _ => null
				};
				if (t != null)
				{
					made[e] = t;
					Ids[(string)e.Attribute("id") ?? (string)e.Attribute("name") ?? ""] = t;
				}
			}
			Objects = made.Values.ToList();
			Target Find(string id) => id != null && Ids.TryGetValue(id, out var t) ? t : null;
			foreach (var (e, t) in made.Select(p => (p.Key, p.Value)))
			{
				var parent = made.TryGetValue(e.Parent, out var p) ? p : Root;
				var classId = ((string)e.Attribute("class"))?.Split(' ').Select(s => Convert.ToUInt32(s, s.StartsWith("0x") ? 16 : 10)).ToArray();
				t.ClassID = new ClassId { PartA = classId?[0] ?? (t is Node ? 1u : 0u), PartB = classId?[1] ?? 0u };
				t.Name = (string)e.Attribute("name") ?? "";
				if (t is Node node)
				{
					node.Material = (IMtl)Find((string)e.Attribute("mtl"));
					node.Selected = (bool?)e.Attribute("selected") ?? false;
					((Node)parent).Children.Add(node);
				}
				if (t is Mtl mtl)
				{
					mtl.SubMtls.AddRange(e.Elements("sub").Select(s => (IMtl)Find((string)s.Attribute("v"))));
					Enum.TryParse((string)e.Attribute("shading"), out mtl.Shading);
				}
				if (t is Effect effect)
				{
					Effects.Add(effect);
				}
				if (t is CustAttrib ca)
				{
					parent.CustAttribs.Add(ca);
				}
				foreach (var r in e.Elements("reference"))
				{
					t.Refs[(int)r.Attribute("index")] = Find((string)r.Attribute("v"));
				}
				foreach (var b in e.Elements("block"))
				{
					var block = t.Blocks[(int)b.Attribute("id")] = new Block();
					foreach (var v in b.Elements())
					{
						var id = (short)(int)v.Attribute("id");
						var list = block.Values.TryGetValue(id, out var l) ? l : block.Values[id] = new List<object>();
						string text = (string)v.Attribute("v");
						if (text != null)
						{
							list.Add(v.Name.LocalName switch
							{
								"int" => int.Parse(text), "float" => Number(text), "str" => text, "ref" => Find(text),
								_ => (object)new Rgb { R = Number(text.Split(' ')[0]), G = Number(text.Split(' ')[1]), B = Number(text.Split(' ')[2]) }
							});
						}
						if (v.Attribute("low") != null)
						{
							block.Ranges[id] = new Range
							{
								RangeLow = new PB2Value { I = (int)Number((string)v.Attribute("low")), F = Number((string)v.Attribute("low")) },
								RangeHigh = new PB2Value { I = (int)Number((string)v.Attribute("high")), F = Number((string)v.Attribute("high")) }
							};
						}
					}
				}
			}
		}

		static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

		public uint Get3DSMAXVersion() => (uint)StandIn.Version << 16;

		/// <summary>
		/// Always null here, whatever the id, while 3ds Max returns the core interface registered
		/// under that id.
		/// </summary>
		public IFPInterface GetCOREInterface(IInterface_ID id) => null;

		public void GetUnitDisplayInfo(IDispInfo info)
		{
			var units = StandIn.Units;
			(info.DispType, info.MetricDisp, info.UsDisp, info.UsFrac) = (units.DispType, units.MetricDisp, units.UsDisp, units.UsFrac);
			(info.CustomName, info.CustomValue, info.CustomUnit) = (units.CustomName, units.CustomValue, units.CustomUnit);
		}

		/// <summary>Generic units show the plain number; custom units (DispType 3) divide by CustomValue and add CustomName.</summary>
		bool Custom => StandIn.Units.DispType == 3;

		public string FormatUniverseValue(float value)
			=> (value / (Custom ? StandIn.Units.CustomValue : 1)).ToString("0.0###", CultureInfo.InvariantCulture) + (Custom ? StandIn.Units.CustomName : "");

		public float DecodeUniverseValue(string text, IntPtr validOut)
		{
			text = text.Trim();
			if (Custom && text.EndsWith(StandIn.Units.CustomName))
			{
				text = text.Substring(0, text.Length - StandIn.Units.CustomName.Length);
			}
			var valid = float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value);
			Marshal.WriteInt32(validOut, valid ? 1 : 0);
			return value * (Custom ? StandIn.Units.CustomValue : 1);
		}

		public void RegisterNotification(Delegate5 proc, object param, SystemNotificationCode code) => Callbacks.Add((proc, param, code));

		public void UnRegisterNotification(Delegate5 proc, object param) => Callbacks.RemoveAll(c => c.proc == proc && c.param == param);

		public void BroadcastNotification(SystemNotificationCode code)
		{
			foreach (var c in Callbacks.Where(c => c.code == code).ToList())
			{
				// Each callback gets a zero param and null info here, not the registered param and
				// the notification info that 3ds Max passes.
				c.proc(IntPtr.Zero, null);
			}
		}

		public void DisableSceneRedraw() => StandIn.SceneRedrawDisabled++;

		public void EnableSceneRedraw() => StandIn.SceneRedrawDisabled--;

		public void EnableAccelerators() => accelerators = true;

		public void DisableAccelerators() => accelerators = false;

		public void GetSelNodeTab(IINodeTab nodes)
		{
			((NodeTab)nodes).Clear();
			((NodeTab)nodes).AddRange(Root.Tree().Where(n => n.Selected));
		}

		public IEffect GetEffect(int i) => Effects[i];

		public void OpenEnvEffectsDialog() => StandIn.EffectsDialogOpened++;

		public void OpenMtlDlg() => StandIn.MtlDialogOpened++;

		public void PutMtlToMtlEditor(IMtlBase mtl, int slot) => StandIn.MtlEditorSlots[slot] = mtl;

		/// <summary>The user picks StandIn.BrowseAnswer, or cancels when it is null.</summary>
		public IMtlBase DoMaterialBrowseDlg(IntPtr parent, MaterialBrowseFlags flags, ref int newMtl, ref int cancel)
		{
			// No dialog opens here, and flags and newMtl are ignored, while 3ds Max shows its
			// material browser.
			cancel = StandIn.BrowseAnswer == null ? 1 : 0;
			return StandIn.BrowseAnswer;
		}

		/// <summary>
		/// Only the Dummy holder can be made here and every other class gives null, while 3ds Max
		/// creates any registered class.
		/// </summary>
		public object CreateInstance(SClass_ID superClass, IClass_ID classId)
			=> superClass == SClass_ID.Dummy && classId.PartA == HolderA && classId.PartB == HolderB ? new Maker() : null;

		public IMaterialViewportShading.ShadingModel GetCurrentShadingModel(IMtl mtl) => ((Mtl)mtl).Shading;

		public void SetCurrentShadingModel(IMtl mtl, IMaterialViewportShading.ShadingModel model)
		{
			var m = (Mtl)mtl;
			var old = m.Shading;
			Record(() => m.Shading = old);
			m.Shading = model;
		}

		/// <summary>Display gamma 2.2.</summary>
		public IColor DisplayGammaCorrect(IColor c)
			=> new Rgb { R = (float)Math.Pow(c.R, 1 / 2.2), G = (float)Math.Pow(c.G, 1 / 2.2), B = (float)Math.Pow(c.B, 1 / 2.2) };

		public void Begin() => Step = Step ?? new List<Action>();

		/// <summary>
		/// The string id is ignored here, so every accepted step goes on the undo stack without a
		/// name.
		/// </summary>
		public void Accept(int nameId) => Accept("");

		public void Accept(string name)
		{
			if (Step?.Count > 0)
			{
				UndoSteps.Push(Step);
			}
			Step = null;
		}

		public void Cancel()
		{
			Step?.AsEnumerable().Reverse().ToList().ForEach(undo => undo());
			Step = null;
		}
	}
}
