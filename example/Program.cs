/*
 * Parses the arguments as integers, stores them in unmanaged memory, and prints them back first as
 * integers, then as raw bytes, before freeing it.
 */
using System;
using System.Runtime.InteropServices;
using Library;

namespace Example
{
	public class Program
	{
		public static void Main(string[] the_arguments)
		{
			int[] the_numbers = Array.ConvertAll(the_arguments, int.Parse);
			IntPtr the_pointer = Marshal.AllocHGlobal(the_numbers.Length * sizeof(int));
			Pointer.PutInt32(the_pointer, the_numbers);
			Console.WriteLine(string.Join(" ", (int[]) Pointer.GetInt32(the_pointer, the_numbers.Length)));
			// Each int takes four bytes, so three arguments print twelve bytes.
			Console.WriteLine(string.Join(" ", (byte[]) Pointer.GetByte(the_pointer, the_numbers.Length * sizeof(int))));
			Marshal.FreeHGlobal(the_pointer);
		}
	}
}
