/*
 * Copies arrays of 8-, 16-, 32- and 64-bit integers to and from unmanaged memory through
 * Marshal.Copy. The Put methods take an untyped Array, check that its runtime element type matches
 * the method, and write every element starting at the pointer; any other array type throws. The
 * Get methods allocate a new array with the requested element count, fill it from the pointer, and
 * return it as Array, so callers must cast it back. No state is shared between calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Library
{
	public class Pointer
	{
		public static void PutByte(IntPtr the_pointer, Array the_array)
		{
			// A null array also fails this type test, so null throws the same invalid-array
			// exception rather than a null reference error.
			if(the_array is byte[])
			{
				Marshal.Copy((byte[]) the_array, 0, the_pointer, the_array.Length);
			}
			else
			{
				throw new Exception("Library.Pointer - Invalid array");
			}
		}
		
		public static void PutInt16(IntPtr the_pointer, Array the_array)
		{
			if(the_array is short[])
			{
				Marshal.Copy((short[]) the_array, 0, the_pointer, the_array.Length);
			}
			else
			{
				throw new Exception("Library.Pointer - Invalid array");
			}
		}
		
		public static void PutInt32(IntPtr the_pointer, Array the_array)
		{
			if(the_array is int[])
			{
				// The count is in elements, not bytes, so a four-element int array writes 16 bytes
				// starting at the pointer.
				Marshal.Copy((int[]) the_array, 0, the_pointer, the_array.Length);
			}
			else
			{
				throw new Exception("Library.Pointer - Invalid array");
			}
		}
		
		public static void PutInt64(IntPtr the_pointer, Array the_array)
		{
			if(the_array is long[])
			{
				Marshal.Copy((long[]) the_array, 0, the_pointer, the_array.Length);
			}
			else
			{
				throw new Exception("Library.Pointer - Invalid array");
			}	
		}
		
		public static Array GetByte(IntPtr the_pointer, int the_length)
		{
			Array the_array = null;
			// Zero is allowed and yields an empty array, while a negative count is rejected before
			// allocation.
			if(the_length < 0)
			{
				throw new Exception("Library.Pointer - Invalid length");
			}
			the_array = new byte[the_length];
			Marshal.Copy(the_pointer, (byte []) the_array, 0, the_length);
			return (the_array);
		}
		
		public static Array GetInt16(IntPtr the_pointer, int the_length)
		{
			Array the_array = null;
			if(the_length < 0)
			{
				throw new Exception("Library.Pointer - Invalid length");
			}
			the_array = new short[the_length];
			Marshal.Copy(the_pointer, (short []) the_array, 0, the_length);
			return (the_array);
		}
		
		public static Array GetInt32(IntPtr the_pointer, int the_length)
		{
			Array the_array = null;
			if(the_length < 0)
			{
				throw new Exception("Library.Pointer - Invalid length");
			}
			the_array = new int[the_length];
			// the_length counts elements, so a length of 4 reads 16 bytes from the pointer.
			Marshal.Copy(the_pointer, (int []) the_array, 0, the_length);
			return (the_array);
		}
		
		public static Array GetInt64(IntPtr the_pointer, int the_length)
		{
			Array the_array = null;
			if(the_length < 0)
			{
				throw new Exception("Library.Pointer - Invalid length");
			}
			the_array = new long[the_length];
			// Each element takes 8 bytes, so the memory at the pointer must span the_length times
			// 8 bytes.
			Marshal.Copy(the_pointer, (long []) the_array, 0, the_length);
			return (the_array);
		}
	}
}
