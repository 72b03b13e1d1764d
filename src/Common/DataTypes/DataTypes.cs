/*
 * Simple data holders and one enum helper. The Logic* structs pair a Boolean Flag with a typed
 * Value. KeyValue pairs an integer with a string, and TypedData holds a read-only string pair
 * ordered by Key. LayoutProperties holds size fields, sorts by TabOrder and rates its area against
 * a given size. EnumConverter reads DescriptionAttribute text from enum members. None of these
 * types calls another.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Xml.Serialization;

namespace Zenravo.Common.DataTypes
{
    /// <summary>
    /// As a struct, default(LogicString) has Flag false and a null Value, and the constructor only
    /// copies its arguments; the other Logic structs follow the same pattern with their own value
    /// types.
    /// </summary>
    public struct LogicString
    {
        public Boolean Flag;
        public String Value;

        public LogicString(Boolean Flag, String Value)
        {
            this.Flag = Flag;
            this.Value = Value;
        }
    }
    public struct LogicInteger
    {
        public Boolean Flag;
        public Int32 Value;

        public LogicInteger(Boolean Flag, Int32 Value)
        {
            this.Flag = Flag;
            this.Value = Value;
        }
    }
    public struct LogicDouble
    {
        public Boolean Flag;
        public Double Value;

        public LogicDouble(Boolean Flag, Double Value)
        {
            this.Flag = Flag;
            this.Value = Value;
        }
    }
    public struct LogicBoolean
    {
        public Boolean Flag;
        public Boolean Value;

        public LogicBoolean(Boolean Flag, Boolean Value)
        {
            this.Flag = Flag;
            this.Value = Value;
        }
    }
    public struct LogicColor
    {
        public Boolean Flag;
        public Color Value;

        public LogicColor(Boolean Flag, Color Value)
        {
            this.Flag = Flag;
            this.Value = Value;
        }
    }
    public struct LogicPoint3d
    {
        public Boolean Flag;
        public Point3d Value;

        public LogicPoint3d(Boolean Flag, Point3d Value)
        {
            this.Flag = Flag;
            this.Value = Value;
        }
    }
    public struct KeyValue
    {
        public Int32 Key;
        public String Value;

        public KeyValue(Int32 Key, String Value)
        {
            this.Key = Key;
            this.Value = Value;
        }
    }
    public class TypedData : IComparable<TypedData>
    {
        public readonly string Key;
        public readonly string Value;

        public TypedData()
        {
            Key = string.Empty;
            Value = string.Empty;
        }

        /// <summary>
        /// Orders by Key alone with ordinal, case-sensitive comparison and ignores Value. A null
        /// other sorts before this instance.
        /// </summary>
        public int CompareTo(TypedData other)
        {
            if (other == null) { return 1; }
            return string.Compare(Key, other.Key, StringComparison.Ordinal);
        }
        /// <summary>
        /// This overload takes a string, so it does not override object.Equals, and collections
        /// that call Equals(object) never use it.
        /// </summary>
        public bool Equals(string Key)
        {
            if (this.Key == Key) { return true; }
            return false;
        }
        public TypedData(string Key, string Value)
        {
            this.Key = Key;
            this.Value = Value;
        }
    }

    public class LayoutProperties : IComparable
    {
        public String LayoutName;
        public Int32 TabOrder;
        public Double Height;
        public Double Width;
        public String FormatName;
        public Boolean IsFormatValid;
        public Int32 EstimateA4;

        public LayoutProperties()
        {
            LayoutName = string.Empty;
            TabOrder = 0;
            Height = 0.0;
            Width = 0.0;
            FormatName = string.Empty;
            IsFormatValid = false;
            EstimateA4 = 0;
        }

        /// <summary>
        /// A null or non-LayoutProperties argument compares as equal (0) instead of throwing.
        /// </summary>
        public Int32 CompareTo(Object ComparedLayout)
        {
            if (ComparedLayout == null) { return 0; }
            if (!(ComparedLayout is LayoutProperties)) { return 0; }
            return this.TabOrder.CompareTo(((LayoutProperties)ComparedLayout).TabOrder);
        }
        /// <summary>
        /// Returns how many times this area (Width × Height) holds the given area when the ratio is
        /// within Tolerance of a whole number, else -1. For example, 40×30 = 1200 against 20×30 =
        /// 600 gives a ratio of 2.0 and returns 2. A ratio of 2.3 with Tolerance 0.1 is off by 0.3
        /// and returns -1. A non-positive area on either side also returns -1.
        /// </summary>
        public Int32 Rate(double Width, double Height, double Tolerance)
        {
            int Result = -1;

            double SourceSquare = Width * Height;
            double FormatSquare = this.Width * this.Height;
            if (SourceSquare > 0.0)
            { 
                double KRate = FormatSquare / SourceSquare;
                if (KRate > 0.0)
                { 
                    // Convert.ToInt32 rounds half to even (2.5 gives 2) and throws
                    // OverflowException for ratios beyond the Int32 range.
                    Result = Math.Abs(Convert.ToInt32(KRate));
                    if (Math.Abs(KRate - Result) > Tolerance) { Result = -1; }
                }
            }
            return Result;
        }
    }

    public static class EnumConverter
    {
        /// <summary>
        /// Looks up the enum field named by Value.ToString(). A combined flags value or an
        /// undefined number has no such field and yields an empty string, as does a field without
        /// DescriptionAttribute. Only the first attribute is read.
        /// </summary>
        public static string GetDescription(System.Enum Value)
        {
            FieldInfo fi = Value.GetType().GetField(Value.ToString());
            if (fi == null) { return String.Empty; }
            object[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0) { return String.Empty; }
            return ((DescriptionAttribute)attributes[0]).Description;
        }
    }
}
