using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Max;
using Pencil4_Spreadsheet_IF.Data;
using Pencil4_Spreadsheet_Max.Data;
using Xunit;

/// <summary>
/// The material and line trees and their settings over the stand-in's sample scene, loaded afresh
/// for each test.
/// </summary>
public class DataLayerTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reload gives each test the scene as stored
	/// in the file, with no changes left over from other tests.
	/// </summary>
	public DataLayerTests() => StandIn.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.scene.xml"));

	/// <summary>
	/// Looks up the object StandIn.Find gives for the scene id and returns its parameter block,
	/// block 0 unless another index is given.
	/// </summary>
	static IIParamBlock2 Block(string id, int block = 0) => StandIn.Find(id).GetParamBlock(block);

	/// <summary>
	/// Reads each entry of reference-list parameter param in block 0, in order. It is empty when
	/// the parameter has no entries, since Count gives 0 for an unknown id.
	/// </summary>
	static IEnumerable<IReferenceTarget> Refs(string id, short param) => Enumerable.Range(0, Block(id).Count(param)).Select(i => Block(id).GetReferenceTarget(param, 0, i));

	static MtlManager Materials()
	{
		var manager = new MtlManager();
		manager.LoadMtlsFromScene();
		return manager;
	}

	static LineManager Lines()
	{
		var manager = new LineManager();
		manager.LoadLineFormScene();
		return manager;
	}

	/// <summary>
	/// Returns the first node that the enumeration of root yields with a matching name, or null.
	/// The tests rely on this reaching set members such as Box001, not only direct children.
	/// </summary>
	static INode Find(INode root, string name)
	{
		foreach (INode node in root)
		{
			if (node.Name == name)
			{
				return node;
			}
		}
		return null;
	}

	[Fact]
	public void LoadMtlsFromSceneListsEachTargetMaterialOnce()
	{
		var manager = Materials();
		Assert.Equal(new[] { "Pencil Material A", "Pencil Material B", "Pencil Material C" }, manager.MtlRoot.Children.Select(n => n.Name));
		// Numbers follow list order from 1. The managers are expected to report 10 as the zone
		// limit.
		Assert.Equal(new[] { 1, 2, 3 }, manager.MtlRoot.Children.Select(n => n.No));
		Assert.Equal(10, manager.ZoneMax);
	}

	[Fact]
	public void LoadLineFormSceneBuildsTheTreeAndCheckLineTreeSeesAChange()
	{
		var manager = Lines();
		var line = manager.LineRoot.Children.Single();
		Assert.Equal("Line Effect 1", line.Name);
		Assert.Equal(new[] { "Outline Set", "Detail Set" }, line.Children.Select(n => n.Name));
		// The first set lists its objects before its material: Box001 and Sphere001, then Pencil
		// Material A.
		Assert.Equal(new[] { "Box001", "Sphere001", "Pencil Material A" }, line.Children[0].Children.Select(n => n.Name));
		Assert.True(manager.CheckLineTree());
		// Shrinks setA's parameter 1 list from Box001 and Sphere001 to one entry: SetCount removes
		// from index min(1, 2) = 1 a count of max(2 - 1, 0) = 1, dropping Sphere001, so the tree
		// no longer matches the scene.
		Block("setA").SetCount(1, 1);
		Assert.False(manager.CheckLineTree());
	}

	[Fact]
	public void MaterialSettingsReadAndWriteTheBlocks()
	{
		var mtl = (IMtlNode)Materials().MtlRoot.Children[0];
		var basic = mtl.MtlBasic;
		Assert.Equal(BlendMode.Subtract, basic.Highlight.Blend.BMode);
		Assert.Equal("Highlight Gradient", basic.Highlight.Map.Text);
		basic.Highlight.Glossiness = 30;
		Assert.Equal(0.4, basic.ZoneList.ZoneList[0].End, 6);
		basic.ZoneList.ZoneList[1].Start = 0.5;
		Assert.Equal(30, basic.Bump.Map.Amount);
		basic.Reflection.Map.On = true;
		basic.StrokeAnm.Intervals = 6;
		basic.Other.StrokeScale = 3;
		Assert.Equal(ShadingType.Shader, basic.NitrousViewport.Shading);
		basic.NitrousViewport.Shading = ShadingType.Standard;
		Assert.Equal(new[] { true, false, true }, mtl.Advanced.LightColor.ZoneIDList);
		mtl.Advanced.LightColor.ZoneIDList = new List<bool> { false };
		mtl.Advanced.ShadowBlend.Blend.Amount = 0.5;
		Assert.True(mtl.LineFunc.MtlEdgeDetection.DisableIntersection);
		mtl.LineFunc.ReplaceLineColor.Outline.Amount = 0.5;
		Assert.Equal("hero material", mtl.UserDef.Comment);
		mtl.UserDef.Label = Color.FromArgb(255, 0, 0);

		// Ids 5, 17 and 21 of pencilA must hold 30, 1 and 6 after Glossiness = 30,
		// Reflection.Map.On = true and Intervals = 6. The true flag is stored as the int 1.
		Assert.Equal(new[] { 30, 1, 6 }, new short[] { 5, 17, 21 }.Select(id => Block("pencilA").GetInt(id, 0, 0)));
		// The float writes above must land as stored: stroke scale 3 in pencilA, and 0.5 in the
		// zone, advanced and line-function blocks.
		Assert.Equal(new[] { 3f, 0.5f, 0.5f, 0.5f }, new[] { Block("pencilA").GetFloat(23, 0, 0), Block("zoneA2").GetFloat(0, 0, 0), Block("advA").GetFloat(9, 0, 0), Block("lineFuncA").GetFloat(16, 0, 0) });
		Assert.Equal(IMaterialViewportShading.ShadingModel.Standard, GlobalInterface.Instance.IMaterialViewportShading.GetCurrentShadingModel((IMtl)StandIn.Find("pencilA")));
		// Setting ZoneIDList to one entry must cut advA's parameter 18 from three entries to one.
		Assert.Equal(1, Block("advA").Count(18));
		// The red label must reach the first custom attribute's colour as R = 1, that is 255 /
		// 255.
		Assert.Equal(1f, StandIn.Find("pencilA").CustAttribContainer.GetCustAttrib(0).GetParamBlock(0).GetColor(0, 0, 0).R);
	}

	[Fact]
	public void TexOnOfAPbrVRayMaterialTouchesNoParameter()
	{
		var viewport = new NitrousViewportParams(new SafeIMtl((IMtl)StandIn.Find("vray")));
		Assert.Equal(ShadingType.PBR, viewport.Shading);
		Assert.False(viewport.TexOn);
		viewport.TexOn = true;
		// Turning TexOn on for this PBR material must leave parameter 0 of the vray block at 7.
		Assert.Equal(7, Block("vray").GetInt(0, 0, 0));
	}

	[Fact]
	public void LineAndLinesetSettingsReadAndWriteTheBlocks()
	{
		var line = (ILineNode)Lines().LineRoot.Children[0];
		Assert.Equal(LineSizeType.Relative, line.Line.BasicSetting.LineSize);
		line.Line.BasicSetting.AnimationOn = false;
		var set = ((ILinesetNode)line.Children[0]).Lineset;
		Assert.Equal(3, set.LinesetID.ID);
		set.LinesetID.On = false;
		Assert.Equal(1.5, set.VisibleLineBrushSetting.Size);
		Assert.Equal(15, set.VisibleLineBrushSetting.Angle);
		set.VisibleLineBrushSetting.Stretch = 0.5;
		Assert.Equal(80, set.VisibleLineEdgeDetection.Max);
		Assert.True(set.VisibleLineEdgeDetection.OutlineOpenEdge);
		set.HiddenLineEdgeDetection.Min = 2;
		set.VisibleLineEdgeDetection.OnSecondary = true;
		Assert.Equal("Plane001", set.VisibleAttenuationSetting.SizeReduction.Object);
		set.VisibleAttenuationSetting.AlphaReduction.On = true;
		set.HiddenAttenuationSetting.SizeReduction.End = 30;
		Assert.Equal(Color.FromArgb(0, 255, 0), set.UserDef.Label);

		// Reads back the toggles written above. AnimationOn and LinesetID.On become 0, and
		// OnSecondary and AlphaReduction.On become 1, in their separate blocks.
		Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { Block("lines").GetInt(1, 0, 0), Block("setA", 1).GetInt(0, 0, 0), Block("setA").GetInt(5, 0, 0), Block("setA", 4).GetInt(5, 0, 0) });
		Assert.Equal(new[] { 0.5f, 2f, 30f }, new[] { Block("brushDetailAV").GetFloat(4, 0, 0), Block("setA", 3).GetFloat(7, 0, 0), Block("rangeAHS").GetFloat(1, 0, 0) });
		// The object list of setA must still hold Box001 and Sphere001, in that order.
		Assert.Equal(new[] { StandIn.Find("Box001"), StandIn.Find("Sphere001") }, Refs("setA", 1));
	}

	[Fact]
	public void CsvRowsWriteDecimalsWithAPointUnderADecimalCommaCulture()
	{
		var culture = CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma, so the expected "1.5" shows that ToCSVString formats
		// numbers with a point whatever the current culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			var line = (ILineNode)Lines().LineRoot.Children[0];
			Assert.Equal("Relative,True,3,False,True,2,1.5,20,42", ((BasicSettingsParam)line.Line.BasicSetting).ToCSVString());
		}
		finally
		{
			// Restored in finally so that a failing assert cannot leave the comma culture set for
			// later tests.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ValuesOutsideTheRangeAreClamped()
	{
		var highlight = ((IMtlNode)Materials().MtlRoot.Children[0]).MtlBasic.Highlight;
		highlight.SpecularLevel = 150;
		highlight.Glossiness = -5;
		highlight.Blend.Amount = 2;
		// Values over the range are clamped, so 150 is stored as 100, -5 as 0, and a blend amount
		// of 2 as 1.
		Assert.Equal(new[] { 100, 0 }, new[] { Block("pencilA").GetInt(4, 0, 0), Block("pencilA").GetInt(5, 0, 0) });
		Assert.Equal(1f, Block("pencilA").GetFloat(27, 0, 0));
	}

	[Fact]
	public void SelectAndFilterFollowTheSceneSelection()
	{
		var manager = Materials();
		var mtls = manager.MtlRoot.Children;
		Assert.True(manager.HasSelectedMaxObject());
		// With only Sphere001 selected, the filter is expected to leave only the second material
		// visible.
		StandIn.Select("Sphere001");
		manager.Filter(true);
		Assert.Equal(new[] { false, true, false }, mtls.Select(n => n.IsVisible));
		manager.Filter(false);
		Assert.Equal(new[] { true, true, true }, mtls.Select(n => n.IsVisible));
		var other = Materials().MtlRoot.Children;
		// Takes its node list and target from a second manager. The states must still be set on
		// this manager's own three materials.
		manager.Select(other, other[1]);
		Assert.Equal(new[] { 2, 1, 2 }, mtls.Select(n => n.SelectedState));
		// Called with no names, it clears the scene selection, so the manager must see nothing
		// selected.
		StandIn.Select();
		Assert.False(manager.HasSelectedMaxObject());
	}

	[Fact]
	public void MovesReorderTheReferenceLists()
	{
		var manager = Lines();
		var sets = manager.LineRoot.Children[0].Children;
		manager.MoveLinesetNode(new List<ILinesetNode> { (ILinesetNode)sets[1] }, sets[0], false);
		// true places Box001 after Sphere001, as the second assert on setA's list shows.
		manager.MoveObjectAndMtlNode(new List<INode> { Find(manager.LineRoot, "Box001") }, Find(manager.LineRoot, "Sphere001"), true);
		manager.MoveMtlNode(new List<IMtlNode> { (IMtlNode)Find(manager.LineRoot, "Pencil Material B") }, Find(manager.LineRoot, "Pencil Material A"), true);
		// The asserts read the blocks only after Update, which must write all three moves back to
		// the reference lists.
		manager.Update();
		Assert.Equal(new[] { StandIn.Find("setB"), StandIn.Find("setA") }, Refs("lines", 64));
		Assert.Equal(new[] { StandIn.Find("Sphere001"), StandIn.Find("Box001") }, Refs("setA", 1));
		Assert.Equal(new[] { StandIn.Find("pencilA"), StandIn.Find("pencilB") }, Refs("setA", 3));
		// Material B was taken out of setB and put in setA after Material A, so setB's material
		// list ends empty.
		Assert.Empty(Refs("setB", 3));
	}

	[Fact]
	public void MovedObjectsStayBeforeMaterials()
	{
		var manager = Lines();
		INode Node(string name) => Find(manager.LineRoot, name);
		manager.MoveObjectAndMtlNode(new List<INode> { Node("Teapot001") }, Node("Pencil Material A"), false);
		// Set 0 now holds Box001, Sphere001, Teapot001, Pencil Material A. This moves Box001 into
		// set 1, leaving Sphere001, Teapot001, Pencil Material A.
		manager.MoveObjectAndMtlNode(new List<INode> { Node("Box001") }, Node("Pencil Material B"), false);
		// Dropped right after Sphere001, Material B would sit before Teapot001. The expected order
		// puts it after Teapot001, because objects stay ahead of materials.
		manager.MoveObjectAndMtlNode(new List<INode> { Node("Pencil Material B") }, Node("Sphere001"), true);
		var sets = manager.LineRoot.Children[0].Children;
		Assert.Equal(new[] { "Sphere001", "Teapot001", "Pencil Material B", "Pencil Material A" }, sets[0].Children.Select(n => n.Name));
		Assert.Equal(new[] { "Box001" }, sets[1].Children.Select(n => n.Name));
	}

	[Fact]
	public void OpenAndSelectOpensAndSelectsTheGivenNodes()
	{
		var manager = Lines();
		var line = manager.LineRoot.Children[0];
		INode set = line.Children[0], box = set.Children[0], mtl = set.Children[2];
		// The first list closes nodes and the second opens them. Opening the set must also open
		// its line, while the other set stays closed. box is both selected and passed last, and
		// its state is expected to be 1, unlike mtl's 2.
		manager.OpenAndSelect(new List<INode>(), new List<INode> { set }, new List<INode> { box, mtl }, box);
		Assert.Equal(new[] { true, true, false }, new[] { line.IsOpen, set.IsOpen, line.Children[1].IsOpen });
		Assert.Equal(new[] { 1, 2 }, new[] { box.SelectedState, mtl.SelectedState });
		// Passing the line in the first list closes it again. A null last argument is accepted.
		manager.OpenAndSelect(new List<INode> { line }, new List<INode>(), null);
		Assert.False(line.IsOpen);
	}

	[Fact]
	public void GetLabelListGivesTheLabelColours()
	{
		// Label colours are listed in tree order: three for the materials and one for the line
		// tree's single set.
		Assert.Equal(new[] { Color.FromArgb(0, 127, 255), Color.FromArgb(255, 0, 0), Color.FromArgb(255, 255, 0) }, Materials().GetLabelList());
		Assert.Equal(new[] { Color.FromArgb(0, 255, 0) }, Lines().GetLabelList());
	}
}
