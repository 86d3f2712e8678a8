/*
 * Wraps parameters of a 3ds Max material in typed properties for a spreadsheet view, and turns
 * groups of them into CSV text. Each settings class builds a ParamBlock over a wrapped material or
 * reference target. Most property getters and setters read or write one parameter on every access,
 * addressed by a block index and a short parameter id taken from ConstantProvider. The only values
 * cached locally are the Start and End values in ZoneParams. AdvancedSettings first fetches a
 * sub-material from the main material and hands it to its child groups. Composite classes reuse
 * helpers such as LineParams, BlendParams and DblMapParams with different ids, and each
 * ToCSVString joins its children's output with separator strings from EncodedStringTable.
 */
using System;
using Autodesk.Max;
using System.Collections.Generic;
using CSharpUtilities;
using System.Drawing;
using System.Text;
using MaxCustomControls;

namespace Pencil4_Spreadsheet_Max.Data
{
    /// <summary>
    /// Groups the light color options of the advanced material: an on flag, a replace flag, a list
    /// of per-zone flags and two blend groups. Every parameter uses the same block index, so they
    /// differ only by their short parameter id. This class has no ToCSVString, unlike its sibling
    /// groups.
    /// </summary>
    public class LightColorParams : ILightColorSetting
    {
        public bool On
        {
            get { return _advParamBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(42)); }
            set { _advParamBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(42), value); }
        }
        public IBlendSetting Blend { get; set; }
        public bool ReplaceOn
        {
            get { return _advParamBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(60)); }
            set { _advParamBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(60), value); }
        }
        public IBlendSetting ReplaceBlend { get; set; }
        /// <summary>
        /// The whole list is read from, or written back to, a single parameter id. Callers change
        /// the stored flags by assigning a list through the setter.
        /// </summary>
        public List<bool> ZoneIDList
        {
            get { return _advParamBlock.GetBooleanList(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(48)); }
            set { _advParamBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(48), value); }
        }
        private ParamBlock _advParamBlock;
        public LightColorParams(SafeIMtl _safeAdvMtl)
        {
            _advParamBlock = new ParamBlock(_safeAdvMtl);
            // Blend passes -1 as its last id, while ReplaceBlend passes -1 as its second argument
            // after the block index. Each blend group is therefore built with one of its id slots
            // holding -1 instead of a parameter id.
            Blend = new BlendParams(_safeAdvMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(58), (short)ConstantProvider.GetInt(62), -1);
            ReplaceBlend = new BlendParams(_safeAdvMtl, ConstantProvider.GetInt(5), -1, (short)ConstantProvider.GetInt(65), (short)ConstantProvider.GetInt(59));
        }
    }

    /// <summary>
    /// Holds a single flag for light influence, read and written live through the advanced
    /// material's param block.
    /// </summary>
    public class LightInfluenceParams : ILightInfluenceSetting
    {
        public bool On
        {
            get { return _advParamBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(69)); }
            set { _advParamBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(69), value); }
        }
        private ParamBlock _advParamBlock;
        public LightInfluenceParams(SafeIMtl _safeAdvMtl)
        {
            _advParamBlock = new ParamBlock(_safeAdvMtl);
        }

        /// <summary>
        /// The output is just bool.ToString, so it is "True" or "False", with no prefix or
        /// separator.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder _builder = new StringBuilder();
            _builder.Append(On.ToString());
            return _builder.ToString();
        }
    }
    
    /// <summary>
    /// Transparent material options: an on flag plus an amount-and-map group. Both live in the same
    /// block of the advanced material.
    /// </summary>
    public class TransparentMtlParams : ITransparentMtlSetting
    {
        public bool On
        {
            get { return _advParamBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(77)); }
            set { _advParamBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(77), value); }
        }
        public IAmountMapSetting Map { get; set; }
        private ParamBlock _advParamBlock;
        public TransparentMtlParams(SafeIMtl _safeAdvMtl)
        {
            _advParamBlock = new ParamBlock(_safeAdvMtl);
            // DblMapParams receives three parameter ids from this block. Changing one of them
            // retargets only that part of the map group.
            Map = new DblMapParams(_safeAdvMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(70), (short)ConstantProvider.GetInt(78), (short)ConstantProvider.GetInt(71));
        }

        /// <summary>
        /// Writes a leading string from entry 9815, then the flag, then the separator from entry
        /// 9739, then the map group's own CSV. For example, with On true the text is entry 9815,
        /// then "True", then entry 9739, followed by the map fields.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder _builder = new StringBuilder();
            _builder.Append(EncodedStringTable.GetString(9815));
            _builder.Append(On.ToString());
            _builder.Append(EncodedStringTable.GetString(9739));
            _builder.Append(((DblMapParams)Map).ToCSVString());
            return _builder.ToString();
        }
    }
    
    /// <summary>
    /// Zone antialiasing options: an on flag and a double amount. Both are read live from the
    /// advanced material.
    /// </summary>
    public class ZoneAntialiasingParams : IZoneAntialiasingSetting
    {
        public bool On
        {
            get { return _advParamBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(66)); }
            set { _advParamBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(66), value); }
        }
        public double Amount
        {
            get { return _advParamBlock.GetDouble(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(61)); }
            set { _advParamBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(61), value); }
        }
        
        private ParamBlock _advParamBlock;
        public ZoneAntialiasingParams(SafeIMtl _safeAdvMtl)
        {
            _advParamBlock = new ParamBlock(_safeAdvMtl);
        }

        /// <summary>
        /// The field order is fixed: a leading string from entry 9834, the flag, the separator from
        /// entry 9751, then the amount.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder _builder = new StringBuilder();
            _builder.Append(EncodedStringTable.GetString(9834));
            _builder.Append(On.ToString());
            _builder.Append(EncodedStringTable.GetString(9751));
            // The double is formatted with the invariant culture, so the decimal mark is the
            // same on every machine.
            _builder.Append(Amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return _builder.ToString();
        }
    }

    /// <summary>
    /// Gives color replacement settings for eight kinds of edge. Each kind is a LineParams over the
    /// line function material with its own triple of on, amount and color ids.
    /// </summary>
    public class ReplaceLineColorParams : IReplaceLineColorSetting
    {
        public IEdgeColorSetting Outline { get; set; }
        public IEdgeColorSetting Object { get; set; }
        public IEdgeColorSetting Intersection { get; set; }
        public IEdgeColorSetting SmoothingGroupBoundary { get; set; }
        public IEdgeColorSetting MtlIDBoundary { get; set; }
        public IEdgeColorSetting SelectedEdge { get; set; }
        public IEdgeColorSetting NormalAngle { get; set; }
        public IEdgeColorSetting Wireframe { get; set; }
        public ReplaceLineColorParams(SafeIMtl _lineFuncMtl)
        {
            // The arguments follow the LineParams constructor order: block index, on id, amount
            // id, color id. Swapping two ids within a call would link, for example, the amount
            // property to the color parameter.
            Outline = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(30), (short)ConstantProvider.GetInt(6), (short)ConstantProvider.GetInt(42));
            Object = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(31), (short)ConstantProvider.GetInt(63), (short)ConstantProvider.GetInt(62));
            Intersection = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(54), (short)ConstantProvider.GetInt(48), (short)ConstantProvider.GetInt(19));
            SmoothingGroupBoundary = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(55), (short)ConstantProvider.GetInt(61), (short)ConstantProvider.GetInt(10));
            MtlIDBoundary = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(20), (short)ConstantProvider.GetInt(58), (short)ConstantProvider.GetInt(11));
            SelectedEdge = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(68), (short)ConstantProvider.GetInt(67), (short)ConstantProvider.GetInt(69));
            NormalAngle = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(57), (short)ConstantProvider.GetInt(60), (short)ConstantProvider.GetInt(64));
            Wireframe = new LineParams(_lineFuncMtl, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(59), (short)ConstantProvider.GetInt(66), (short)ConstantProvider.GetInt(65));
        }

        /// <summary>
        /// The eight edge kinds are written in a fixed order, joined by the separator from entry
        /// 9749. Each LineParams adds its own three fields (on, amount, color), so the result holds
        /// twenty-four fields. Reordering these calls changes the column layout of the output.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(((LineParams)this.Outline).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9749));
            builder.Append(((LineParams)this.Object).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9749));
            builder.Append(((LineParams)this.Intersection).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9749));
            builder.Append(((LineParams)this.SmoothingGroupBoundary).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9749));
            builder.Append(((LineParams)this.MtlIDBoundary).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9749));
            builder.Append(((LineParams)this.SelectedEdge).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9749));
            builder.Append(((LineParams)this.NormalAngle).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9749));
            builder.Append(((LineParams)this.Wireframe).ToCSVString());
            return builder.ToString();
        }
    }
    
    /// <summary>
    /// Four flags that control how the line function material handles intersections and hidden
    /// lines. All four share one block index and differ by parameter id.
    /// </summary>
    public class MtlEdgeDetectionParams : IMtlEdgeDetectionSetting
    {
        public bool DisableIntersection
        {
            get { return _paramBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(5)); }
            set { _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(5), value); }
        }
        public bool DrawHiddenLinesAsVisibleLines
        {
            get { return _paramBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(0)); }
            set { _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(0), value); }
        }
        public bool DrawHiddenLinesOfTargetsAsVisibleLines
        {
            get { return _paramBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(7)); }
            set { _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(7), value); }
        }
        public bool MaskHiddenLinesOfTargets
        {
            get { return _paramBlock.GetBoolean(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(3)); }
            set { _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(3), value); }
        }
        private ParamBlock _paramBlock;
        public MtlEdgeDetectionParams(SafeIMtl _lineFuncMtl)
        {
            _paramBlock = new ParamBlock(_lineFuncMtl);
        }

        /// <summary>
        /// Writes the four flags in declaration order, each as "True" or "False", joined by the
        /// separator from entry 9737.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(this.DisableIntersection.ToString());
            builder.Append(EncodedStringTable.GetString(9737));
            builder.Append(this.DrawHiddenLinesAsVisibleLines.ToString());
            builder.Append(EncodedStringTable.GetString(9737));
            builder.Append(this.DrawHiddenLinesOfTargetsAsVisibleLines.ToString());
            builder.Append(EncodedStringTable.GetString(9737));
            builder.Append(this.MaskHiddenLinesOfTargets.ToString());
            return builder.ToString();
        }
    }
    
    /// <summary>
    /// Wraps one zone reference target. Its ID is read live, but its Start and End come from a
    /// local cache, and it has Blend and Map groups bound to the same target.
    /// </summary>
    public class ZoneParams : IZone
    {
        public SafeIRefTarget SafeRefTarget { get; set; }
        public int ID
        {
            get { return _paramBlock.GetInt(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(62)); }
            set { _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(62), value); }
        }
        /// <summary>
        /// Filled once by the constructor. The getters return these fields without reading the
        /// block, so a change made to the block by other means after construction is not seen until
        /// a new ZoneParams is built.
        /// </summary>
        private double _start;
        private double _end;
        /// <summary>
        /// The setter updates both the cache and the param block, keeping the two equal for changes
        /// made through this property.
        /// </summary>
        public double Start
        {
            get { return _start; }
            set
            {
                _start = value;
                _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(5), value);
            }
        }
        public double End
        {
            get { return _end; }
            set
            {
                _end = value;
                _paramBlock.SetValue(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(0), value);
            }
        }
        public IBlendSetting Blend { get; set; }
        public IAmountMapSetting Map { get; set; }
        private ParamBlock _paramBlock;
        /// <summary>
        /// SafeRefTarget has to be assigned first, because the ParamBlock and both helper groups
        /// are built from it.
        /// </summary>
        public ZoneParams(IReferenceTarget _refTarget)
        {
            SafeRefTarget = new SafeIRefTarget(_refTarget);
            _paramBlock = new ParamBlock(SafeRefTarget);
            // Seeds the Start and End cache from the block, using the same ids the setters write
            // to.
            _start = _paramBlock.GetDouble(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(5));
            _end = _paramBlock.GetDouble(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(0));
            Blend = new BlendParams(SafeRefTarget, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(55), (short)ConstantProvider.GetInt(20), (short)ConstantProvider.GetInt(3));
            Map = new DblMapParams(SafeRefTarget, ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(31), (short)ConstantProvider.GetInt(30), (short)ConstantProvider.GetInt(10));
        }

        /// <summary>
        /// The field order is ID, Start, End, blend fields, then map fields. Start and End are
        /// joined by the separator from entry 9755, while the other fields are joined by entry
        /// 9747. Start and End use the invariant culture, like the amounts elsewhere.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder _builder = new StringBuilder();
            _builder.Append(ID.ToString());
            _builder.Append(EncodedStringTable.GetString(9747));
            _builder.Append(Start.ToString(System.Globalization.CultureInfo.InvariantCulture));
            _builder.Append(EncodedStringTable.GetString(9755));
            _builder.Append(End.ToString(System.Globalization.CultureInfo.InvariantCulture));
            _builder.Append(EncodedStringTable.GetString(9747));
            _builder.Append(((BlendParams)Blend).ToCSVString());
            _builder.Append(EncodedStringTable.GetString(9747));
            // Map is written in its CSV form, as Blend is.
            _builder.Append(((DblMapParams)Map).ToCSVString());
            return _builder.ToString();
        }
    }
    
    /// <summary>
    /// A reusable on/amount/color triple. The block index and the three ids are stored, so one
    /// class serves every edge kind in ReplaceLineColorParams.
    /// </summary>
    public class LineParams : IEdgeColorSetting
    {
        private ParamBlock _paramBlock;
        private int BlockID;
        private short OnID;
        private short AmountID;
        private short ColorID;

        public IColor MaxColor
        {
            get { return _paramBlock.GetColor(BlockID, ColorID); }
            set { _paramBlock.SetValue(BlockID, ColorID, value); }
        }
        public bool On
        {
            get { return _paramBlock.GetBoolean(BlockID, OnID); }
            set { _paramBlock.SetValue(BlockID, OnID, value); }
        }
        public double Amount
        {
            get { return _paramBlock.GetDouble(BlockID, AmountID); }
            set { _paramBlock.SetValue(BlockID, AmountID, value); }
        }
        /// <summary>
        /// Converts between System.Drawing.Color and the material's IColor through MaxColor.
        /// Setting Color therefore writes to the ColorID parameter, the same as setting MaxColor.
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return MaxColor.ToColor(); }
            set { MaxColor = value.ToMaxIColor(); }
        }
        public LineParams(SafeIMtl _safeMtl, int _blockID, short _onID, short _amountID, short _colorID)
        {
            _paramBlock = new ParamBlock(_safeMtl);
            BlockID = _blockID;
            OnID = _onID;
            AmountID = _amountID;
            ColorID = _colorID;
        }
        
        /// <summary>
        /// Joins On, Amount and MaxColor with the separator from entry 9745. The color is written
        /// from IColor's own ToString, not from the System.Drawing form.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(this.On.ToString());
            builder.Append(EncodedStringTable.GetString(9745));
            builder.Append(this.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
            builder.Append(EncodedStringTable.GetString(9745));
            builder.Append(this.MaxColor.ToString());
            return builder.ToString();
        }
    }

    /// <summary>
    /// Builds seven basic-setting groups, each from the same material.
    /// </summary>
    public class MtlBasicSettings : IMtlBasicSetting
    {
        public IHighlightSetting Highlight { get; set; }
        public IZoneListSetting ZoneList { get; set; }
        public IBumpSetting Bump { get; set; }
        public IReflectionSetting Reflection { get; set; }
        public IStrokeAnimationSetting StrokeAnm { get; set; }
        public IOtherSetting Other { get; set; }
        public INitrousViewportSetting NitrousViewport { get; set; }

        public MtlBasicSettings(SafeIMtl _mtl)
        {
            Highlight = new HighlightParams(_mtl);
            ZoneList = new ZoneListParams(_mtl);
            Bump = new BumpParams(_mtl);
            Reflection = new ReflectionParams(_mtl);
            StrokeAnm = new StrokeAnmParams(_mtl);
            Other = new OtherParams(_mtl);
            NitrousViewport = new NitrousViewportParams(_mtl);
        }

        /// <summary>
        /// The CSV form comes from the NitrousViewport group alone. The other six groups do not add
        /// to this string.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder _builder = new StringBuilder();
            _builder.Append(((NitrousViewportParams)NitrousViewport).ToCSVString());
            return _builder.ToString();
        }
    }
    
    /// <summary>
    /// Advanced settings live in a sub-material. The main material's param block is used only to
    /// look that sub-material up.
    /// </summary>
    public class AdvancedSettings : IMtlAdvancedSetting
    {
        public IGradationOffsetSetting GradationOffset { get; set; }
        public IHighlightDesignSetting HighlightDesign { get; set; }
        public IShadowBlendSetting ShadowBlend { get; set; }
        public ILightColorSetting LightColor { get; set; }
        public ILightInfluenceSetting LightInfluence { get; set; }
        public ITransparentMtlSetting TransparentMtl { get; set; }
        public IZoneAntialiasingSetting ZoneAntialiasing { get; set; }
        private SafeIMtl _safeAdvMtl;
        private ParamBlock _paramBlock;
        public AdvancedSettings(SafeIMtl _safeMtl)
        {
            _paramBlock = new ParamBlock(_safeMtl);
            // The sub-material is fetched once here and wrapped. That single wrapper is then
            // passed to all seven child groups, so they all address the same advanced material.
            _safeAdvMtl = new SafeIMtl(_paramBlock.GetMtl(ConstantProvider.GetInt(5), (short)ConstantProvider.GetInt(69)));
            GradationOffset = new GradationOffsetParams(_safeAdvMtl);
            HighlightDesign = new HighlightDesignParams(_safeAdvMtl);
            ShadowBlend = new ShadowBlendParams(_safeAdvMtl);
            LightColor = new LightColorParams(_safeAdvMtl);
            LightInfluence = new LightInfluenceParams(_safeAdvMtl);
            TransparentMtl = new TransparentMtlParams(_safeAdvMtl);
            ZoneAntialiasing = new ZoneAntialiasingParams(_safeAdvMtl);
        }

        /// <summary>
        /// Six groups are written in this order: gradation offset, highlight design, shadow blend,
        /// light influence, transparent material, zone antialiasing. They are joined by the
        /// separator from entry 9759, and each group's inner fields use that group's own
        /// separators.
        /// </summary>
        public string ToCSVString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(((GradationOffsetParams)this.GradationOffset).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9759));
            builder.Append(((HighlightDesignParams)this.HighlightDesign).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9759));
            builder.Append(((ShadowBlendParams)this.ShadowBlend).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9759));
            builder.Append(((LightInfluenceParams)this.LightInfluence).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9759));
            builder.Append(((TransparentMtlParams)this.TransparentMtl).ToCSVString());
            builder.Append(EncodedStringTable.GetString(9759));
            builder.Append(((ZoneAntialiasingParams)this.ZoneAntialiasing).ToCSVString());
            return builder.ToString();
        }
    }
}
