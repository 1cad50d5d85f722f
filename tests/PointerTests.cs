/*
 * Checks Pointer's typed writes and reads on one 16-byte unmanaged block, against Marshal's own
 * reads, and the exception messages for a wrong array type or a negative length. xUnit creates a
 * new instance per test, so each test gets its own block, freed in Dispose.
 */
using System;
using System.Runtime.InteropServices;
using Library;
using Xunit;

namespace Tests
{
	public class PointerTests : IDisposable
	{
		/// <summary>
		/// Sixteen bytes hold the largest write below, two longs.
		/// </summary>
		IntPtr the_pointer = Marshal.AllocHGlobal(16);
		
		public void Dispose()
		{
			Marshal.FreeHGlobal(the_pointer);
		}
		
		[Fact]
		public void PutLandsWhereMarshalReadsIt()
		{
			Pointer.PutByte(the_pointer, new byte[] { 1, 2 });
			// Offsets count bytes, so the second short is at 2, the second int at 4 and the second
			// long at 8.
			Assert.Equal(2, Marshal.ReadByte(the_pointer, 1));
			Pointer.PutInt16(the_pointer, new short[] { 3, -4 });
			Assert.Equal(-4, Marshal.ReadInt16(the_pointer, 2));
			Pointer.PutInt32(the_pointer, new int[] { 5, -6 });
			Assert.Equal(-6, Marshal.ReadInt32(the_pointer, 4));
			Pointer.PutInt64(the_pointer, new long[] { 7, -8 });
			Assert.Equal(-8L, Marshal.ReadInt64(the_pointer, 8));
		}
		
		[Fact]
		public void GetReadsBackWhatWasPut()
		{
			Pointer.PutByte(the_pointer, new byte[] { 1, 2 });
			Assert.Equal(new byte[] { 1, 2 }, Pointer.GetByte(the_pointer, 2));
			Pointer.PutInt16(the_pointer, new short[] { 3, -4 });
			Assert.Equal(new short[] { 3, -4 }, Pointer.GetInt16(the_pointer, 2));
			Pointer.PutInt32(the_pointer, new int[] { 5, -6 });
			Assert.Equal(new int[] { 5, -6 }, Pointer.GetInt32(the_pointer, 2));
			Pointer.PutInt64(the_pointer, new long[] { 7, -8 });
			Assert.Equal(new long[] { 7, -8 }, Pointer.GetInt64(the_pointer, 2));
		}
		
		[Fact]
		public void PutRejectsAnArrayOfAnotherType()
		{
			// Assert.Throws passes only on exactly Exception, not a subclass.
			Exception the_exception = Assert.Throws<Exception>(() => Pointer.PutInt32(the_pointer, new long[1]));
			Assert.Equal("Library.Pointer - Invalid array", the_exception.Message);
		}
		
		[Fact]
		public void GetRejectsANegativeLength()
		{
			Exception the_exception = Assert.Throws<Exception>(() => Pointer.GetInt32(the_pointer, -1));
			Assert.Equal("Library.Pointer - Invalid length", the_exception.Message);
		}
	}
}
