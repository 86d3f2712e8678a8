/*
 * Reads and writes values in the parameter blocks of one Max reference target, addressed by a
 * block index and a parameter ID. Each method looks up the block with GetParamBlock on every call,
 * then reads or writes at time 0. Single-value methods use tab entry 0, and the list methods cover
 * every tab entry. A null reference target, a block index or parameter ID of -1, or a block that
 * cannot be found makes a setter do nothing and a getter return its default. The integer and float
 * setters clamp to the parameter's declared range and skip the write when the stored value already
 * matches.
 */
using System;
using System.Collections.Generic;

using Autodesk.Max;

namespace Pencil4_Spreadsheet_Max.Data
{
    public class ParamBlock
    {
        private SafeIRefTarget safeRefTarget;
        /// <summary>
        /// Taken from safeRefTarget once, in the constructor. Every method below uses this cached
        /// reference, so a later change to the wrapper's RefTarget is not seen by this instance.
        /// </summary>
        private IReferenceTarget refTarget = null;


        public ParamBlock(SafeIRefTarget _safeRefTarget)
        {
            safeRefTarget = _safeRefTarget;
            refTarget = safeRefTarget.RefTarget;
        }



        /// <summary>
        /// Stores the boolean as the integer 1 or 0 in tab entry 0 at time 0. Returns without
        /// writing when the reference target is null, either ID is -1, or the block index gives no
        /// block.
        /// </summary>
        public void SetValue(int _paramBlockID, short _paramID, bool _value)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }
                if (pb == null) { return; }

                pb.SetValue(_paramID, 0, _value ? 1 : 0, 0);
            }
            catch (Exception e)
            {
                // The caught exception is thrown again, so failures from the Max calls reach the
                // caller. Every method in this class ends with the same catch and rethrow.
                throw e;
            }
        }


        /// <summary>
        /// Replaces the whole tab. SetCount first resizes it to the list length so that each index
        /// written in the loop exists, and an empty list leaves a tab of zero entries. Each bool is
        /// stored as 1 or 0 at its own index.
        /// </summary>
        public void SetValue(int _paramBlockID, short _paramID, List<bool> _valueList)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }
                if (pb == null) { return; }
                pb.SetCount(_paramID, _valueList.Count);

                for (int i = 0; i < _valueList.Count; i++)
                {
                    pb.SetValue(_paramID, 0, _valueList[i] ? 1 : 0, i);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Writes an integer into entry 0, clamped to the low and high limits of the parameter
        /// definition. The stored value is compared before clamping. With a range of 0 to 10 and 10
        /// stored, a call with 15 passes the check, is clamped to 10 and rewrites the same value,
        /// while a call with 10 writes nothing.
        /// </summary>
        public void SetValue(int _paramBlockID, short _paramID, int _value)
        {
            IIParamBlock2 pb = null;
            int max;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                if (_paramID == -1) { return; }
                pb = refTarget.GetParamBlock(_paramBlockID);

                if (pb != null && pb.GetInt(_paramID, 0, 0) != _value)
                {
                    // RangeLow.I and RangeHigh.I are the integer members of the definition's
                    // limits. With limits 1 and 5, an input of -3 becomes 1 and an input of 9
                    // becomes 5.
                    int min = pb.GetParamDef(_paramID).RangeLow.I;
                    max = pb.GetParamDef(_paramID).RangeHigh.I;

                    if (_value < min) { _value = min; }
                    if (_value > max) { _value = max; }

                    pb.SetValue(_paramID, 0, _value, 0);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Follows the same flow as the integer setter, but on floats. The stored float is compared
        /// with the double input, the limits come from RangeLow.F and RangeHigh.F, and the clamped
        /// value is narrowed to float on write. With limits 0 and 1, an input of 1.5 is written as
        /// 1.
        /// </summary>
        public void SetValue(int _paramBlockID, short _paramID, double _value)
        {
            IIParamBlock2 pb = null;
            double max;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                if (_paramID == -1) { return; }
                pb = refTarget.GetParamBlock(_paramBlockID);

                // The comparison widens the stored float to double. An input such as 0.1, which
                // has no exact float form, therefore differs from a stored 0.1f, so the write
                // still happens.
                if (pb != null && pb.GetFloat(_paramID, 0, 0) != _value)
                {
                    double min = pb.GetParamDef(_paramID).RangeLow.F;
                    max = pb.GetParamDef(_paramID).RangeHigh.F;

                    if (_value < min) { _value = min; }
                    if (_value > max) { _value = max; }

                    pb.SetValue(_paramID, 0, (float)_value, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// The string, material, color, texture map and node setters below share this shape. They
        /// do no range check and no comparison with the stored value, and they write into entry 0
        /// at time 0 once the block is found.
        /// </summary>
        public void SetValue(int _paramBlockID, short _paramID, string _value)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }

                if (pb != null) { pb.SetValue(_paramID, 0, _value, 0); }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public void SetValue(int _paramBlockID, short _paramID, IMtl _value)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }

                if (pb != null) { pb.SetValue(_paramID, 0, _value, 0); }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public void SetValue(int _paramBlockID, short _paramID, IColor _value)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }

                if (pb != null) { pb.SetValue(_paramID, 0, _value, 0); }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public void SetValue(int _paramBlockID, short _paramID, ITexmap _value)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }

                if (pb != null) { pb.SetValue(_paramID, 0, _value, 0); }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public void SetValue(int _paramBlockID, short _paramID, IINode _value)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }

                if (pb != null) { pb.SetValue(_paramID, 0, _value, 0); }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Like the boolean list setter, this resizes the tab to the list length and then writes
        /// each reference at its own index. The tab ends up holding the list's items in the same
        /// order.
        /// </summary>
        public void SetValue(int _paramBlockID, short _paramID, List<IReferenceTarget> _valueList)
        {
            IIParamBlock2 pb = null;

            try
            {
                if (refTarget == null || _paramBlockID == -1) { return; }

                pb = refTarget.GetParamBlock(_paramBlockID);
                if (_paramID == -1) { return; }
                if (pb == null) { return; }
                pb.SetCount(_paramID, _valueList.Count);

                for (int i = 0; i < _valueList.Count; i++)
                {
                    pb.SetValue(_paramID, 0, _valueList[i], i);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        

        /// <summary>
        /// Any nonzero stored integer reads as true. When the target or block is missing or an ID
        /// is -1, storedValue stays 0 and false is returned, which a caller cannot tell apart from
        /// a stored false.
        /// </summary>
        public bool GetBoolean(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            int storedValue = 0;
            bool data = false;

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (_paramID == -1) { return data; }
                    if (pb == null) { return data; }

                    storedValue = pb.GetInt(_paramID, 0, 0);
                }

                if (storedValue != 0)
                {
                    data = true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return data;
        }

        /// <summary>
        /// Builds one bool per tab entry in tab order, with nonzero mapping to true. Count is
        /// queried again on every pass of the loop. A missing target or block, or an ID of -1,
        /// gives an empty list.
        /// </summary>
        public List<bool> GetBooleanList(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            List<bool> result = new List<bool>();

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (_paramID == -1) { return result; }
                    if (pb == null) { return result; }

                    for (int i = 0; i < pb.Count(_paramID); i++)
                    {
                        if (pb.GetInt(_paramID, 0, i) != 0)
                        {
                            result.Add(true);
                        }
                        else
                        {
                            result.Add(false);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Reads entry 0 at time 0 with no clamping. When nothing can be read, the initial 0 is
        /// returned.
        /// </summary>
        public int GetInt(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            int result = 0;

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    result = pb.GetInt(_paramID, 0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// The stored float is widened to double. When nothing can be read, 0.0 comes back
        /// unchanged.
        /// </summary>
        public double GetDouble(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            double result = 0.0;

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    result = pb.GetFloat(_paramID, 0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// When nothing can be read, this falls back to the initial string value rather than null.
        /// </summary>
        public string GetStr(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            string result = "";

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    result = pb.GetStr(_paramID, 0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// GetMtl, GetTexmap and GetINode share this shape. Each returns null when nothing can be
        /// read, and otherwise whatever the block holds in entry 0 at time 0.
        /// </summary>
        public IMtl GetMtl(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            IMtl result = null;

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    result = pb.GetMtl(_paramID, 0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        public IColor GetColor(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            IColor result = null;

            try
            {
                // The color is created before any check, so each early return hands back this
                // created color rather than null. Once the block is found, it is replaced by the
                // block's stored color.
                result = G.Global.Color.Create();

                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    result = pb.GetColor(_paramID, 0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        public ITexmap GetTexmap(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            ITexmap result = null;

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    result = pb.GetTexmap(_paramID, 0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        public IINode GetINode(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            IINode result = null;

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    result = pb.GetINode(_paramID, 0, 0);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }

        /// <summary>
        /// Collects the reference from every tab entry in order. The result has the same type as
        /// the list setter's input, so it can be written back for the same IDs.
        /// </summary>
        public List<IReferenceTarget> GetRefTargetList(int _paramBlockID, short _paramID)
        {
            IIParamBlock2 pb = null;
            List<IReferenceTarget> result = new List<IReferenceTarget>();

            try
            {
                if (refTarget != null && _paramBlockID != -1)
                {
                    if (_paramID == -1) { return result; }
                    pb = refTarget.GetParamBlock(_paramBlockID);
                    if (pb == null) { return result; }

                    for (int i = 0; i < pb.Count(_paramID); i++)
                    {
                        result.Add(pb.GetReferenceTarget(_paramID, 0, i));
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }
    }
}
