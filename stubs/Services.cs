// Stand-in of the host program: its other assemblies (MaxCustomControls, ManagedServices, CSharpUtilities,
// CommonAPI), with only the members the plug-in calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Max;

namespace MaxCustomControls
{
	/// <summary>The host's base form for plug-in windows.</summary>
	public class MaxForm : Form
	{
		public virtual DialogResult ShowModal() => ShowDialog();

		public virtual void ShowModeless() => Show();
	}
}

namespace ManagedServices
{
	public delegate void ConfirmColorEventHandler(object sender, CSharpUtilities.ValueChangedEventArgs<Color> e);

	/// <summary>The host's colour picker.</summary>
	public class MaxColorPicker : Form
	{
		Color color;

		public MaxColorPicker(IntPtr parent, bool modal, string title)
		{
			Text = title;
		}

		public event ConfirmColorEventHandler ColorChanged;
		public event ConfirmColorEventHandler ColorConfirmed;
		public event EventHandler Cancelled;

		/// <summary>Setting it, as the user's picking does, raises ColorChanged.</summary>
		public Color CurrentColor
		{
			get => color;
			set
			{
				color = value;
				ColorChanged?.Invoke(this, new CSharpUtilities.ValueChangedEventArgs<Color>(value));
			}
		}

		/// <summary>The user presses OK (stand-in only).</summary>
		public void Confirm() => ColorConfirmed?.Invoke(this, new CSharpUtilities.ValueChangedEventArgs<Color>(color));

		/// <summary>The user presses Cancel (stand-in only).</summary>
		public void Cancel() => Cancelled?.Invoke(this, EventArgs.Empty);

		/// <summary>The window's close button is the user's Cancel: while Cancelled is handled, the close waits for it.</summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing && Cancelled != null)
			{
				e.Cancel = true;
				BeginInvoke(new Action(Cancel));
			}
		}
	}

	public static class GuiInterfaces
	{
		public static class Interface
		{
			public static class TimeValue
			{
				public const int Always = int.MinValue;
			}
		}
	}

	public static class MaxManagedServiceImpl
	{
		public static void RedrawViewports(int time, bool vpOnly) => StandIn.ViewportRedraws++;
	}
}

namespace CSharpUtilities
{
	public class ValueChangedEventArgs<T> : EventArgs
	{
		public ValueChangedEventArgs(T newValue) => NewValue = newValue;

		public T NewValue { get; }
	}
}

namespace CommonAPI
{
	/// <summary>Reads and writes V-Ray materials' bool parameters by index: block in the high 16 bits, parameter id in the low.</summary>
	public static class GlobalMethods
	{
		/// <summary>The class id of V-Ray materials in the stand-in's scenes.</summary>
		public const uint VRayMtlA = 0x37BF3F2F, VRayMtlB = 0x7034695C;

		public static bool IsVRayMtl(IMtl mtl) => mtl != null && mtl.ClassID.PartA == VRayMtlA && mtl.ClassID.PartB == VRayMtlB;

		public static int GetBoolValue(IMtl mtl, int index) => mtl.GetParamBlock(index >> 16)?.GetInt((short)index, 0, 0) ?? 0;

		public static void SetBoolValue(IMtl mtl, int index, bool value) => mtl.GetParamBlock(index >> 16)?.SetValue((short)index, 0, value ? 1 : 0, 0);
	}
}
