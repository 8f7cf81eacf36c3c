// ClassName:  #exception_ptr

namespace std {
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Fixed 8-byte sequential layout with no declared fields, so its contents are reachable only
/// through the Module helpers below, via pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential,Size=8)]
[NativeCppClass]
internal struct exception_ptr
{
    [SpecialName]
    unsafe public static void op_InitAssign(exception_ptr* dest, exception_ptr* src)
    {
        // Copy-initialization of dest from src is handed entirely to Module.__ExceptionPtrCopy.
        Module.__ExceptionPtrCopy(dest, src);
    }

    [SpecialName]
    unsafe public static void op_Destruct(exception_ptr* endptr)
    {
        // Teardown is delegated to Module.__ExceptionPtrDestroy.
        Module.__ExceptionPtrDestroy(endptr);
    }
}

}
