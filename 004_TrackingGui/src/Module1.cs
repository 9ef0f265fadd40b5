using System.Runtime.InteropServices;
using TrackingGui;

/// <summary>
/// The module functions the decompiled code calls: C++ new/delete (the C library's malloc and
/// free), the destructors of the graph arrays and the sequence's inline time accessors.
/// </summary>
internal unsafe partial class Module1
{
	[DllImport("libc", EntryPoint = "malloc")]
	internal static extern void* @new(uint size);

	[DllImport("libc", EntryPoint = "free")]
	internal static extern void delete(void* ptr);

	// ~ag, ~ah, ~af: release the entries; the header itself is freed by delete
	internal static void dv(ag* e) { e->Clear(); }
	internal static void dx(ah* e) { e->Clear(); }
	internal static void dz(af* e) { e->Clear(); }

	// first, last and selected time of the sequence, and its number of recorded times
	internal static uint ib(TrackingSequence* e) { return e->GetFirstTime(); }
	internal static uint ia(TrackingSequence* e) { return e->GetLastTime(); }
	internal static uint hn(TrackingSequence* e) { return e->GetSelectedTime(); }
	internal static uint hz(TrackingSequence* e) { return (uint)e->GetTimeCount(); }
}
