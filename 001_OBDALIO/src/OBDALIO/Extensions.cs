/*
 * Converts between byte buffers and value types, value-type arrays and UTF-8 strings by pinning
 * the managed object with a GCHandle and copying raw memory with Marshal.Copy, freeing the handle
 * in a finally block. ConvertToType sends single values and strings to ConvertToStruct and builds
 * arrays itself; ConvertToBytes(object) does the reverse. The typed helpers ConvertToArray and
 * ConvertToBytes<T> rest on CopyFrom and CopyTo. Small collection helpers copy subranges, map or
 * run actions over sequences, and clear a collection after visiting each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace OBDALIO
{
    public static class Extensions
    {
        #region object extension

        /// <summary>
        /// The element count is the byte count divided by the element's unmanaged size, so 10 bytes
        /// read as int give 2 elements and 8 copied bytes. Without byteCount the whole buffer
        /// length is used, and Marshal.Copy throws if offset plus the copied bytes passes the
        /// buffer end.
        /// </summary>
        public static T[] ConvertToArray<T>(this byte[] buffer, int offset = 0, int? byteCount = null) where T : struct
        {
            var array = new T[(byteCount ?? buffer.Length) / Marshal.SizeOf<T>()];
            // Copies only the bytes that fill whole elements, starting at offset; a trailing
            // partial element is dropped.
            array.CopyFrom(buffer, offset, array.Length * Marshal.SizeOf<T>());
            return array;
        }

        /// <summary>
        /// The buffer is exactly Length times the unmanaged element size, and CopyTo without
        /// byteCount fills all of it; for example, 3 shorts give 6 bytes.
        /// </summary>
        public static byte[] ConvertToBytes<T>(this T[] array) where T : struct
        {
            var buffer = new byte[array.Length * Marshal.SizeOf<T>()];
            array.CopyTo(buffer);
            return buffer;
        }

        /// <summary>
        /// Any other type throws NotSupportedException. For a value-type array, a 10-byte buffer
        /// read as int[] yields a 2-element array.
        /// </summary>
        public static object ConvertToType(this byte[] buffer, Type type)
        {
            if (type.IsValueType || type == typeof(string))
            {
                return buffer.ConvertToStruct(type);
            }
            else if (type.IsArray && type.GetElementType().IsValueType)
            {
                Type t = type.GetElementType();
                int typeSize = Marshal.SizeOf(t);
                // Trailing bytes that do not fill a whole element are dropped from the count and
                // from the copy below.
                int count = buffer.Length / typeSize;
                // Passing count to Activator calls the array's length constructor, which gives a
                // zero-filled array of count elements.
                object result = Activator.CreateInstance(type, count);

                // Pinning keeps the array in place while raw memory is copied to its address. The
                // finally block frees the handle even if the copy throws.
                var handle = GCHandle.Alloc(result, GCHandleType.Pinned);
                try
                {
                    Marshal.Copy(buffer, 0, handle.AddrOfPinnedObject(), count * typeSize);
                }
                finally
                {
                    handle.Free();
                }

                return result;
            }
            else
            {
                throw new NotSupportedException("Convert to struct supports only value types and arrays of value type.");
            }
        }

        /// <summary>
        /// Strings are decoded as UTF-8. A null type fails the value-type check and throws
        /// NotSupportedException, not a null reference error.
        /// </summary>
        public static object ConvertToStruct(this byte[] buffer, Type type)
        {
            if (type == typeof(string))
            {
                return Encoding.UTF8.GetString(buffer);
            }
            else if (type?.IsValueType != true)
            {
                throw new NotSupportedException("Convert to struct supports only value types.");
            }
            else
            {
                // Activator returns a boxed default instance, and the pinned copy writes straight
                // into that box, so the returned object carries the bytes. A buffer shorter than
                // the struct leaves the remaining fields at their defaults.
                var result = Activator.CreateInstance(type);

                var handle = GCHandle.Alloc(result, GCHandleType.Pinned);
                try
                {
                    // Copies the buffer up to the struct's unmanaged size; extra bytes are
                    // ignored.
                    Marshal.Copy(buffer, 0, handle.AddrOfPinnedObject(), Math.Min(buffer.Length, Marshal.SizeOf(type)));
                }
                finally
                {
                    handle.Free();
                }

                return result;
            }
        }

        /// <summary>
        /// Null input and empty arrays give an empty buffer. Strings are UTF-8 encoded, arrays and
        /// single value types are copied from pinned memory, and any other type throws
        /// NotSupportedException.
        /// </summary>
        public static byte[] ConvertToBytes(this object obj)
        {
            var buffer = new byte[0];

            if (obj == null)
            {
                return buffer;
            }

            if (obj is string)
            {
                return Encoding.UTF8.GetBytes((string)obj);
            }

            if (obj is Array)
            {
                var array = (Array)obj;
                if (array.Length < 1)
                {
                    return buffer;
                }

                // Only the runtime type of the first element is checked. A null first element also
                // throws here.
                if (array.GetValue(0)?.GetType().IsValueType != true)
                {
                    throw new NotSupportedException("Convert to bytes supports only value types.");
                }
                // The size is the length times the unmanaged size of the first element, so an
                // int[3] gives 12 bytes.
                buffer = new byte[(array).Length * Marshal.SizeOf(array.GetValue(0))];

                var handle = GCHandle.Alloc(array, GCHandleType.Pinned);
                try
                {
                    Marshal.Copy(handle.AddrOfPinnedObject(), buffer, 0, buffer.Length);
                }
                finally
                {
                    handle.Free();
                }
            }
            else if (obj.GetType().IsValueType)
            {
                buffer = new byte[Marshal.SizeOf(obj)];

                // obj is already boxed, so pinning it pins that box and the copy reads the value's
                // bytes in place.
                var handle = GCHandle.Alloc(obj, GCHandleType.Pinned);
                try
                {
                    Marshal.Copy(handle.AddrOfPinnedObject(), buffer, 0, buffer.Length);
                }
                finally
                {
                    handle.Free();
                }
            }
            else
            {
                throw new NotSupportedException("Convert to bytes supports only value types.");
            }

            return buffer;
        }
        #endregion

        /// <summary>
        /// Copies from the pinned array into buffer at offset. Without byteCount it copies
        /// buffer.Length bytes, so the array must hold at least that many bytes and offset must be
        /// zero.
        /// </summary>
        public static void CopyTo<T>(this T[] array, byte[] buffer, int offset = 0, int? byteCount = null) where T : struct
        {
            var handle = GCHandle.Alloc(array, GCHandleType.Pinned);

            try
            {
                Marshal.Copy(handle.AddrOfPinnedObject(), buffer, offset, byteCount ?? buffer.Length);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Reads byteCount bytes (buffer.Length by default) from buffer at offset into the pinned
        /// array, which must be large enough to hold them.
        /// </summary>
        public static void CopyFrom<T>(this T[] array, byte[] buffer, int offset = 0, int? byteCount = null) where T : struct
        {
            var handle = GCHandle.Alloc(array, GCHandleType.Pinned);

            try
            {
                Marshal.Copy(buffer, offset, handle.AddrOfPinnedObject(), byteCount ?? buffer.Length);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Returns a new array holding length items from startIndex. Array.Copy throws if that
        /// range runs past the end of the source.
        /// </summary>
        public static T[] GetRange<T>(this T[] array, int startIndex, int length)
        {
            var data = new T[length];
            Array.Copy(array, startIndex, data, 0, length);
            return data;
        }

        /// <summary>
        /// Overload resolution picks this version for byte arrays. Buffer.BlockCopy counts in
        /// bytes, which here match the elements one to one.
        /// </summary>
        public static byte[] GetRange(this byte[] array, int startIndex, int length)
        {
            var data = new byte[length];
            Buffer.BlockCopy(array, startIndex, data, 0, length);
            return data;
        }

        /// <summary>
        /// Maps every item and builds the result array at once rather than returning a lazy
        /// sequence.
        /// </summary>
        public static TResult[] ForEach<T, TResult>(this IEnumerable<T> items, Func<T, TResult> action) =>
            items.Select(action).ToArray();

        /// <summary>
        /// Does nothing when the sequence is empty, executionCondition is false or action is null.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action, bool executionCondition = true)
        {
            if (!items.Any() || !executionCondition || action == null)
            {
                return;
            }

            foreach (var item in items)
            {
                action(item);
            }
        }

        /// <summary>
        /// Runs beforeClear on every item and then empties the collection. A null beforeClear goes
        /// straight to clearing, because ForEach ignores a null action.
        /// </summary>
        public static void Clear<T>(this ICollection<T> items, Action<T> beforeClear)
        {
            items.ForEach(beforeClear);
            items?.Clear();
        }
    }
}
