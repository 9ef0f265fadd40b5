// Stand-in for the engine's heap (C++ new/delete through this module's Module1, i.e. the C library's malloc/free): compiled into ImageProcessingHandyScanGui only, as other parts keep a NativeHeap of their own.
internal static unsafe class NativeHeap
{
	public static void* New(uint pSize)
	{
		return Module1.@new(pSize);
	}

	public static void Delete(void* ppMemory)
	{
		Module1.delete(ppMemory);
	}
}
