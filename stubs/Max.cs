// Stand-in of the host program: the Autodesk.Max API that the plug-in calls, with only the members it
// calls. The scene behind it is in Scene.cs; StandIn.cs is what tests and the example start use.
using System;
using System.Collections.Generic;

namespace Autodesk.Max
{
	public static class GlobalInterface
	{
		internal static readonly Host Host = new Host();

		public static IGlobal Instance => Host;
	}

	public interface IGlobal
	{
		IInterface COREInterface { get; }
		IInterface13 COREInterface13 { get; }
		ColorFactory Color { get; }
		Class_IDFactory Class_ID { get; }
		Interface_IDFactory Interface_ID { get; }
		FPValueFactory FPValue { get; }
		INodeTabFactory INodeTab { get; }
		SuspendAllFactory SuspendAll { get; }
		DependentIteratorFactory DependentIterator { get; }
		DispInfoFactory DispInfo { get; }
		IMaterialViewportShading IMaterialViewportShading { get; }
		IMtlEditInterface MtlEditInterface { get; }
		IGammaMgr GammaMgr { get; }
		IHold TheHold { get; }
		IIColorManager ColorManager { get; }
		/// <summary>The host's version word: its release in the high 16 bits.</summary>
		uint Get3DSMAXVersion();
		/// <summary>Null: the stand-in publishes no core interface.</summary>
		IFPInterface GetCOREInterface(IInterface_ID id);
		void GetUnitDisplayInfo(IDispInfo info);
		string FormatUniverseValue(float value);
		/// <summary>Writes 1 (parsed) or 0 as an int at validOut.</summary>
		float DecodeUniverseValue(string text, IntPtr validOut);
		void RegisterNotification(GlobalDelegates.Delegate5 proc, object param, SystemNotificationCode code);
		/// <summary>Unregisters proc for every code.</summary>
		void UnRegisterNotification(GlobalDelegates.Delegate5 proc, object param);
		/// <summary>Calls every callback registered for code, as the host does when its scene changes.</summary>
		void BroadcastNotification(SystemNotificationCode code);
	}

	public interface IInterface
	{
		IntPtr MAXHWnd { get; }
		void DisableSceneRedraw();
		void EnableSceneRedraw();
		bool AcceleratorsEnabled { get; }
		void EnableAccelerators();
		void DisableAccelerators();
	}

	public interface IInterface13 : IInterface
	{
		IINode RootNode { get; }
		void GetSelNodeTab(IINodeTab nodes);
		int NumEffects { get; }
		IEffect GetEffect(int i);
		void OpenEnvEffectsDialog();
		void OpenMtlDlg();
		void PutMtlToMtlEditor(IMtlBase mtl, int slot);
		IMtlBase DoMaterialBrowseDlg(IntPtr parent, MaterialBrowseFlags flags, ref int newMtl, ref int cancel);
		object CreateInstance(SClass_ID superClass, IClass_ID classId);
	}

	public interface IReferenceMaker
	{
		SClass_ID SuperClassID { get; }
		IReferenceTarget GetReference(int i);
		void ReplaceReference(int i, IReferenceTarget target, bool deleteOld);
	}

	public interface IReferenceTarget : IReferenceMaker
	{
		IClass_ID ClassID { get; }
		IntPtr NativePointer { get; }
		IIParamBlock2 GetParamBlock(int i);
		ICustAttribContainer CustAttribContainer { get; }
		/// <summary>Tells the objects that reference this one that it changed; the stand-in's have nothing to update.</summary>
		void NotifyDependents();
	}

	public interface IMtlBase : IReferenceTarget
	{
		string Name { get; set; }
	}

	public interface IMtl : IMtlBase
	{
		int NumSubMtls { get; }
		IMtl GetSubMtl(int i);
	}

	public interface ITexmap : IMtlBase
	{
		string GetUIString(bool full);
	}

	public interface IINode : IReferenceTarget
	{
		string Name { get; set; }
		IMtl Mtl { get; }
		int NumberOfChildren { get; }
		IINode GetChildNode(int i);
	}

	public interface IEffect : IReferenceTarget
	{
		string Name { get; set; }
	}

	public interface ICustAttrib : IReferenceTarget
	{
	}

	public interface ICustAttribContainer
	{
		int NumCustAttribs { get; }
		ICustAttrib GetCustAttrib(int i);
	}

	/// <summary>Parameters by id; t is the time (the stand-in has one), i the table index.</summary>
	public interface IIParamBlock2
	{
		int GetInt(short id, int t, int i);
		float GetFloat(short id, int t, int i);
		string GetStr(short id, int t, int i);
		IColor GetColor(short id, int t, int i);
		IMtl GetMtl(short id, int t, int i);
		ITexmap GetTexmap(short id, int t, int i);
		IINode GetINode(short id, int t, int i);
		IReferenceTarget GetReferenceTarget(short id, int t, int i);
		void SetValue(short id, int t, int v, int i);
		void SetValue(short id, int t, float v, int i);
		void SetValue(short id, int t, string v, int i);
		void SetValue(short id, int t, IColor v, int i);
		void SetValue(short id, int t, IMtl v, int i);
		void SetValue(short id, int t, ITexmap v, int i);
		void SetValue(short id, int t, IINode v, int i);
		void SetValue(short id, int t, IReferenceTarget v, int i);
		int Count(short id);
		void SetCount(short id, int n);
		IParamDef GetParamDef(short id);
	}

	public interface IParamDef
	{
		IPB2Value RangeLow { get; }
		IPB2Value RangeHigh { get; }
	}

	public interface IPB2Value
	{
		int I { get; }
		float F { get; }
	}

	public interface IColor
	{
		float R { get; set; }
		float G { get; set; }
		float B { get; set; }
	}

	public interface IClass_ID
	{
		uint PartA { get; }
		uint PartB { get; }
	}

	public interface IInterface_ID
	{
	}

	public interface IFPInterface
	{
		void Invoke(short functionId, IFPValue result, object parameters);
	}

	public interface IFPValue
	{
		bool B { get; set; }
	}

	public interface IINodeTab
	{
		int Count { get; }
		IINode this[int i] { get; }
	}

	public interface ISuspendAll
	{
		void Resume();
	}

	public interface IDependentIterator
	{
		/// <summary>The next object that references the target; null at the end.</summary>
		IReferenceMaker Next();
	}

	public interface IDispInfo
	{
		int DispType { get; set; }
		int MetricDisp { get; set; }
		int UsDisp { get; set; }
		int UsFrac { get; set; }
		string CustomName { get; set; }
		float CustomValue { get; set; }
		int CustomUnit { get; set; }
	}

	public interface IMaterialViewportShading
	{
		enum ShadingModel { Standard, Hardware, MetaSL }

		ShadingModel GetCurrentShadingModel(IMtl mtl);
		void SetCurrentShadingModel(IMtl mtl, ShadingModel model);
	}

	public interface IMtlEditInterface
	{
		int ActiveMtlSlot { get; }
	}

	public interface IGammaMgr
	{
		bool IsEnabled { get; }
		IColor DisplayGammaCorrect(IColor color);
	}

	public enum AppFrameColorTheme { DarkTheme, LightTheme }

	/// <summary>The host's UI colours; the stand-in has the dark theme.</summary>
	public interface IIColorManager
	{
		AppFrameColorTheme AppFrameColorTheme { get; }
	}

	/// <summary>The undo system: changes made between Begin and Accept form one step that can be undone.</summary>
	public interface IHold
	{
		void Begin();
		void Accept(int nameId);
		void Accept(string name);
		void Cancel();
	}

	public interface INotifyInfo
	{
	}

	public enum SClass_ID
	{
		Dummy = 0x6D00, Material, Texmap, Node, Effect, CustAttrib, ReferenceTarget
	}

	/// <summary>The codes of the notifications the host broadcasts.</summary>
	public enum SystemNotificationCode
	{
		FileChanged = 10, SceneUndo = 201, SceneRedo = 202, SceneAdded = 203, SceneClear = 188, SelectionsetChanged = 70,
		TimeRangeChanged = 18, FileLoadComplete = 204
	}

	[Flags]
	public enum MaterialBrowseFlags
	{
		MapsOnly = 2
	}

	public sealed class ColorFactory
	{
		public IColor Create() => new Rgb();
		public IColor Create(float r, float g, float b) => new Rgb { R = r, G = g, B = b };
	}

	public sealed class Class_IDFactory
	{
		public IClass_ID Create(uint a, uint b) => new ClassId { PartA = a, PartB = b };
	}

	public sealed class Interface_IDFactory
	{
		public IInterface_ID Create(uint a, uint b) => new ClassId { PartA = a, PartB = b };
	}

	public sealed class FPValueFactory
	{
		public IFPValue Create() => new FPValue();
	}

	public sealed class INodeTabFactory
	{
		public IINodeTab Create() => new NodeTab();
	}

	public sealed class SuspendAllFactory
	{
		/// <summary>With hold true, nothing is recorded for undo until Resume.</summary>
		public ISuspendAll Create(bool hold, bool macroRecorder, bool animate, bool setKeyMode, bool autoBackup, bool saveRequired, bool refMessages, bool scriptCallbacks)
			=> new Suspension(hold);
	}

	public sealed class DependentIteratorFactory
	{
		public IDependentIterator Create(IReferenceTarget target) => new Dependents(target);
	}

	public sealed class DispInfoFactory
	{
		public IDispInfo Create() => new DispInfo();
	}
}

namespace Autodesk.Max.GlobalDelegates
{
	public delegate void Delegate5(IntPtr param, INotifyInfo info);
}
