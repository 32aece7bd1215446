/*
 * Converts between structs and byte arrays through a temporary unmanaged buffer sized by the
 * marshalled layout. GetBytes writes a value out, while FromBytes and TryFromBytes read one back.
 * Both readers return a default-constructed value when the array is null or shorter than the
 * layout, and TryFromBytes also returns false in that case.
 */
using System;
using System.Runtime.InteropServices;

namespace Dorsatia.Libs.Net.Helpers
{
    public class DataManipulationHelper
    {
        public static int SizeOf<T>()
        {
            return Marshal.SizeOf(typeof(T));
        }

        public static byte[] GetBytes<T>(T str)
        {
            // Marshalled size, not managed size: with Pack = 1, TUsbReport gives 65.
            int size = SizeOf<T>();
            byte[] arr = new byte[size];

            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(str, ptr, true);
            Marshal.Copy(ptr, arr, 0, size);

            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        public static T FromBytes<T>(byte[] arr) where T : new()
        {
            T str = new T();
            int size = SizeOf<T>();

            // Extra trailing bytes are ignored: a 70-byte array read into a 65-byte struct uses
            // only its first 65 bytes.
            if (size > (arr?.Length ?? 0))
                return new T();

            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(arr, 0, ptr, size);

            str = (T)Marshal.PtrToStructure(ptr, str.GetType());
            Marshal.FreeHGlobal(ptr);
            return str;
        }

        public static bool TryFromBytes<T>(byte[] arr, out T result) where T : new()
        {
            T str = new T();
            int size = SizeOf<T>();

            // A null or short array yields a default value and false, so the caller can tell it
            // from a genuinely zeroed struct.
            if (size > (arr?.Length ?? 0))
            {
                result = new T();
                return false;
            }

            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(arr, 0, ptr, size);

            str = (T)Marshal.PtrToStructure(ptr, str.GetType());
            Marshal.FreeHGlobal(ptr);

            result = str;
            return true;
        }
    }
}
