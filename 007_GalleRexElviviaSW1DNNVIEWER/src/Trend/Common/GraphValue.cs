/*
 * Holds one trend sample as a tagged value: a TypeCode records which of seven typed fields is
 * current, and the typed setters or Set(object) write that field and switch the tag together. Get
 * boxes only the field the tag names, so stale values left in other fields are never returned. The
 * comparison operators and Equals compare only values that share a tag and return false otherwise.
 * Clone copies the tag along with every field, so the copy reports and compares the same way.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    using System;

    /// <summary>トレンドで表示するデータのクラス</summary>
    internal class GraphValue : ICloneable
    {
        /// <summary>データの型</summary>
        private TypeCode code = TypeCode.Object;
        /// <summary>ビット値</summary>
        private bool bit;
        /// <summary>16ビット整数値</summary>
        private short int16;
        /// <summary>32ビット整数値</summary>
        private int int32;
        /// <summary>16ビット符号なし整数値</summary>
        private UInt16 uint16;
        /// <summary>32ビット符号なし整数値</summary>
        private UInt32 uint32;
        /// <summary>単精度実数値</summary>
        private float single32;
        /// <summary>倍精度実数値</summary>
        private double double64;

        /// <summary>
        /// The tag starts as Object, so a fresh instance returns null from Get and compares false
        /// with everything until a setter or Set assigns a value.
        /// </summary>
        public TypeCode Code
        {
            get { return this.code; }
        }

        public bool Bit 
        {
            set
            {
                // The tag is written together with the value so Get, Equals and the operators read
                // this field; earlier values in the other fields stay in memory but are ignored.
                this.code = TypeCode.Boolean;
                this.bit = value;
            }
        }

        public short Int16
        {
            set
            {
                this.code = TypeCode.Int16;
                this.int16 = value;
            }
        }

        public int Int32
        {
            set
            {
                this.code = TypeCode.Int32;
                this.int32 = value;
            }
        }

        public UInt16 UInt16
        {
            set
            {
                this.code = TypeCode.UInt16;
                this.uint16 = value;
            }
        }

        public UInt32 UInt32
        {
            set
            {
                this.code = TypeCode.UInt32;
                this.uint32 = value;
            }
        }

        public float Single
        {
            set
            {
                this.code = TypeCode.Single;
                this.single32 = value;
            }
        }

        public double Double
        {
            set
            {
                this.code = TypeCode.Double;
                this.double64 = value;
            }
        }

        public void Set(object obj)
        {
            // A null argument returns at once, leaving the previous tag and value in place.
            if (obj == null) return;
            // The tag comes from the runtime type of the boxed value, so Set(7) stores an Int32
            // and Set((short)7) an Int16, and those two then never compare or test equal.
            this.code = Type.GetTypeCode(obj.GetType());
            switch (this.code)
            {
            case TypeCode.Boolean:
                this.bit = (bool)obj;
                break;
            case TypeCode.Int16:
                // Unboxing needs the exact type, which the switch on the tag guarantees.
                this.int16 = (short)obj;
                break;
            case TypeCode.Int32:
                this.int32 = (int)obj;
                break;
            case TypeCode.UInt16:
                this.uint16 = (UInt16)obj;
                break;
            case TypeCode.UInt32:
                this.uint32 = (UInt32)obj;
                break;
            case TypeCode.Single:
                this.single32 = (float)obj;
                break;
            case TypeCode.Double:
                this.double64 = (double)obj;
                break;
            // Any other type, such as a string or a long, still leaves its own TypeCode as the
            // tag, so Get then returns null and every comparison is false.
            default:
                break;
            }
        }

        public object Get()
        {
            object obj;
            switch (this.code)
            {
            case TypeCode.Boolean:
                obj = this.bit;
                break;
            case TypeCode.Int16:
                obj = this.int16;
                break;
            case TypeCode.Int32:
                obj = this.int32;
                break;
            case TypeCode.UInt16:
                obj = this.uint16;
                break;
            case TypeCode.UInt32:
                obj = this.uint32;
                break;
            case TypeCode.Single:
                obj = this.single32;
                break;
            case TypeCode.Double:
                obj = this.double64;
                break;
            // Object, the initial tag, and any tag that Set does not store end up here.
            default:
                obj = null;
                break;
            }
            return obj;
        }

        /// <summary>
        /// Returns false when either side is null or the tags differ; the null test uses reference
        /// equality because the class does not overload ==. Boolean has no case, so two bit values
        /// are never ordered.
        /// </summary>
        public static bool operator <(GraphValue a, GraphValue b)
        {
            bool bo = false;
            if (a == null || b == null) return false;
            if (a.code != b.code) return false;
            switch (a.Code)
            {
            case TypeCode.Int16:
                if (a.int16 < b.int16) bo = true;
                break;
            case TypeCode.Int32:
                if (a.int32 < b.int32) bo = true;
                break;
            case TypeCode.UInt16:
                if (a.uint16 < b.uint16) bo = true;
                break;
            case TypeCode.UInt32:
                if (a.uint32 < b.uint32) bo = true;
                break;
            // For float and double, NaN makes both < and > false, as C# defines.
            case TypeCode.Single:
                if (a.single32 < b.single32) bo = true;
                break;
            case TypeCode.Double:
                if (a.double64 < b.double64) bo = true;
                break;
            }
            return bo;
        }

        /// <summary>
        /// Mirrors operator &lt;, since C# requires the two to be declared as a pair. Example:
        /// Int32 3 against Int32 9 gives false here and true from &lt;.
        /// </summary>
        public static bool operator >(GraphValue a, GraphValue b)
        {
            bool bo = false;
            if (a == null || b == null) return false;
            if (a.code != b.code) return false;
            switch (a.Code)
            {
            case TypeCode.Int16:
                if (a.int16 > b.int16) bo = true;
                break;
            case TypeCode.Int32:
                if (a.int32 > b.int32) bo = true;
                break;
            case TypeCode.UInt16:
                if (a.uint16 > b.uint16) bo = true;
                break;
            case TypeCode.UInt32:
                if (a.uint32 > b.uint32) bo = true;
                break;
            case TypeCode.Single:
                if (a.single32 > b.single32) bo = true;
                break;
            case TypeCode.Double:
                if (a.double64 > b.double64) bo = true;
                break;
            }
            return bo;
        }

        /// <summary>
        /// Unlike the operators, this includes Boolean. It is a separate overload, not an override
        /// of Object.Equals, so code that calls Object.Equals, such as a default Dictionary key
        /// lookup, still compares references.
        /// </summary>
        public bool Equals(GraphValue a)
        {
            bool bo = false;
            if (a == null) return false;
            if (this.code != a.code) return false;
            switch (this.code)
            {
            case TypeCode.Boolean:
                if (this.bit == a.bit) bo = true;
                break;
            case TypeCode.Int16:
                if (this.int16 == a.int16) bo = true;
                break;
            case TypeCode.Int32:
                if (this.int32 == a.int32) bo = true;
                break;
            case TypeCode.UInt16:
                if (this.uint16 == a.uint16) bo = true;
                break;
            case TypeCode.UInt32:
                if (this.uint32 == a.uint32) bo = true;
                break;
            // NaN never equals itself, so two NaN samples are unequal.
            case TypeCode.Single:
                if (this.single32 == a.single32) bo = true;
                break;
            case TypeCode.Double:
                if (this.double64 == a.double64) bo = true;
                break;
            }
            return bo;
        }

        public object Clone()
        {
            // Every field is a value type, so the clone shares no state, and later setters on
            // either instance do not affect the other.
            return new GraphValue()
            {
                code = this.code,
                bit = this.bit,
                int16 = this.int16,
                int32 = this.int32,
                uint16 = this.uint16,
                uint32 = this.uint32,
                single32 = this.single32,
                double64 = this.double64
            };
        }
    }
}
