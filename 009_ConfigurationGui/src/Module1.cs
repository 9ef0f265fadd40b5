/*
 * Supplies small helpers for raw native memory, red-black tree nodes and Windows Forms controls.
 * Most methods take raw pointers and read or write 32-bit fields at fixed byte offsets, and they
 * store addresses as ints, so every layout here assumes 4-byte pointers. Buffers come from
 * HeapAlloc with a -1 marker word placed just before the returned address. The matching release
 * helpers read the word before a buffer to find where its heap block starts. The tree helpers use
 * a header with root, leftmost and rightmost slots at offsets 4, 8 and 12, and nodes with left,
 * right and value slots at offsets 8, 12 and 16.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;

internal partial class Module1
{
	/// <summary>
	/// Passes the same address to aao, reinterpreted as a ca*, and does nothing else.
	/// </summary>
	internal unsafe static void zw(al* e)
	{
		aao((ca*)e);
	}

	/// <summary>
	/// Copies the floats at offsets 0, 4 and 8 of rhs into e and returns e so calls can be chained.
	/// Each float is read before it is written, so e and rhs may be the same address.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static tvmet.ag* zx(tvmet.ag* e, tvmet.ag* rhs)
	{
		*(float*)e = *(float*)rhs;
		float num = *(float*)((nint)rhs + 4);
		*(float*)((nint)e + 4) = num;
		float num2 = *(float*)((nint)rhs + 8);
		*(float*)((nint)e + 8) = num2;
		return e;
	}

	/// <summary>
	/// Stores the address of e, as a 32-bit int, in the first word of i and returns i.
	/// </summary>
	internal unsafe static tvmet.bf* zy(tvmet.ag* e, tvmet.bf* i)
	{
		*(int*)i = (int)e;
		return i;
	}

	internal unsafe static tvmet.bf* aaa(tvmet.bf* e, tvmet.ag* rhs)
	{
		*(int*)e = (int)rhs;
		return e;
	}

	/// <summary>
	/// Returns e as a float pointer, because the first float sits at offset 0.
	/// </summary>
	internal unsafe static float* aab(tvmet.ag* e)
	{
		return (float*)e;
	}

	internal unsafe static void aad(ca* e)
	{
		aao(e);
	}

	/// <summary>
	/// Writes nine 32-bit fields. Offsets 0, 4, 8, 12, 16 and 28 become 0, offset 20 becomes 1024,
	/// offset 24 becomes 10 and offset 32 becomes -1. acv later reads offset 28, so a freshly
	/// filled block reports 0 there.
	/// </summary>
	internal unsafe static cb* aaf(cb* e)
	{
		*(int*)e = 0;
		*(int*)((nint)e + 8) = 0;
		*(int*)((nint)e + 12) = 0;
		*(int*)((nint)e + 16) = 0;
		*(int*)((nint)e + 20) = 1024;
		*(int*)((nint)e + 24) = 10;
		*(int*)((nint)e + 28) = 0;
		*(int*)((nint)e + 4) = 0;
		*(int*)((nint)e + 32) = -1;
		return e;
	}

	internal unsafe static void aag(cb* e)
	{
		aap(e);
	}

	/// <summary>
	/// Writes the same field values as aaf, here for a cd*.
	/// </summary>
	internal unsafe static cd* aah(cd* e)
	{
		*(int*)e = 0;
		*(int*)((nint)e + 8) = 0;
		*(int*)((nint)e + 12) = 0;
		*(int*)((nint)e + 16) = 0;
		*(int*)((nint)e + 20) = 1024;
		*(int*)((nint)e + 24) = 10;
		*(int*)((nint)e + 28) = 0;
		*(int*)((nint)e + 4) = 0;
		*(int*)((nint)e + 32) = -1;
		return e;
	}

	internal unsafe static void aai(cd* e)
	{
		aaq(e);
	}

	/// <summary>
	/// Assigns Enabled only when it differs, so passing the current value changes nothing. The bool
	/// is marshaled as a single byte.
	/// </summary>
	internal static void aaj(Button ppGuiObject, [MarshalAs(UnmanagedType.U1)] bool pEnabled)
	{
		if (ppGuiObject.Enabled != pEnabled)
		{
			ppGuiObject.Enabled = pEnabled;
		}
	}

	internal unsafe static void aam(tvmet.ce* e)
	{
	}

	/// <summary>
	/// Writes the same fill as aaf. acu reads back offset 28, which starts at 0.
	/// </summary>
	internal unsafe static ca* aan(ca* e)
	{
		*(int*)e = 0;
		*(int*)((nint)e + 8) = 0;
		*(int*)((nint)e + 12) = 0;
		*(int*)((nint)e + 16) = 0;
		*(int*)((nint)e + 20) = 1024;
		*(int*)((nint)e + 24) = 10;
		*(int*)((nint)e + 28) = 0;
		*(int*)((nint)e + 4) = 0;
		*(int*)((nint)e + 32) = -1;
		return e;
	}

	/// <summary>
	/// Releases the buffer whose address is held at offset 4. When the first word of e is 0, that
	/// address goes to agg instead. Otherwise the first word is taken as a HeapAllocator*, whose
	/// own first word is the heap handle passed to HeapFree.
	/// </summary>
	internal unsafe static void aas(ca* e)
	{
		if ((int)(*(void**)e) == 0)
		{
			agg((void*)(*(int*)((nint)e + 4)));
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		// The word before the buffer is the marker written by allocators such as afy. A -1 means
		// the heap block starts at that word; any other value means it starts four bytes earlier.
		// Example: a buffer at A+4 preceded by -1 is freed at A.
		void* ptr2 = (void*)(*(int*)((nint)e + 4) - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	/// <summary>
	/// Uses the same release path as aas, for a cb*.
	/// </summary>
	internal unsafe static void aau(cb* e)
	{
		if ((int)(*(void**)e) == 0)
		{
			agg((void*)(*(int*)((nint)e + 4)));
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)(*(int*)((nint)e + 4) - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	/// <summary>
	/// Uses the same release path as aas, for a cd*.
	/// </summary>
	internal unsafe static void aaw(cd* e)
	{
		if ((int)(*(void**)e) == 0)
		{
			agg((void*)(*(int*)((nint)e + 4)));
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)(*(int*)((nint)e + 4) - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	internal unsafe static void aaz(ck* e)
	{
	}

	/// <summary>
	/// Frees ppPointer using the marker rule: it reads the word before ppPointer and frees from
	/// there if it holds -1, otherwise from four bytes earlier. The heap handle is the first word
	/// of e.
	/// </summary>
	internal unsafe static void abb(HeapAllocator* e, ck** ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	/// <summary>
	/// Uses the same marker-based release as abb.
	/// </summary>
	internal unsafe static void abc(HeapAllocator* e, ck* ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	/// <summary>
	/// Uses the same marker-based release, for a CodedFeature** buffer.
	/// </summary>
	internal unsafe static void abd(HeapAllocator* e, CodedFeature** ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	internal unsafe static void abe(HeapAllocator* e, CodedFeature* ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	/// <summary>
	/// Uses the same marker-based release, for this element type.
	/// </summary>
	internal unsafe static void abf(HeapAllocator* e, TrackingModel.FeaturesStatus.Type** ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	internal unsafe static void abg(HeapAllocator* e, TrackingModel.FeaturesStatus.Type* ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	internal unsafe static void abh(float* lhs, float rhs)
	{
		*lhs = rhs;
	}

	internal unsafe static void abn(tvmet.ag* e, tvmet.bg* i, tvmet.bq* j)
	{
	}

	/// <summary>
	/// Returns the address of float i counted from e at offset i * 4, so i = 2 gives offset 8. i is
	/// not range-checked, so callers must keep it within the floats e holds.
	/// </summary>
	internal unsafe static float* abo(tvmet.ag* e, uint i)
	{
		return (float*)((int)(i * 4) + (nint)e);
	}

	internal unsafe static void abq(MetaPoint3d* e)
	{
	}

	internal unsafe static void abt(tvmet.ag* e)
	{
	}

	/// <summary>
	/// Assigns Enabled through the Control base only when it differs.
	/// </summary>
	internal static void abu(VxScanToolBarButton ppGuiObject, [MarshalAs(UnmanagedType.U1)] bool pEnabled)
	{
		if (((Control)ppGuiObject).Enabled != pEnabled)
		{
			((Control)ppGuiObject).Enabled = pEnabled;
		}
	}

	/// <summary>
	/// Assigns Visible only when it differs.
	/// </summary>
	internal static void abv(VxScanToolBarButton ppGuiObject, [MarshalAs(UnmanagedType.U1)] bool pVisible)
	{
		if (((Control)ppGuiObject).Visible != pVisible)
		{
			((Control)ppGuiObject).Visible = pVisible;
		}
	}

	/// <summary>
	/// prLocation must box a Point. Unboxing any other type throws InvalidCastException, and a null
	/// reference throws NullReferenceException.
	/// </summary>
	internal static void abw(VxScanToolBarButton ppGuiObject, ValueType prLocation)
	{
		if ((object)((Control)ppGuiObject).Location != (object)prLocation)
		{
			((Control)ppGuiObject).Location = (Point)prLocation;
		}
	}

	internal static void abx(AiconToolbar ppGuiObject, [MarshalAs(UnmanagedType.U1)] bool pVisible)
	{
		if (((Control)ppGuiObject).Visible != pVisible)
		{
			((Control)ppGuiObject).Visible = pVisible;
		}
	}

	/// <summary>
	/// Assigns Width only when it differs; abz and aca do the same for Height.
	/// </summary>
	internal static void aby(Panel ppGuiObject, int pWidth)
	{
		if (((Control)ppGuiObject).Width != pWidth)
		{
			((Control)ppGuiObject).Width = pWidth;
		}
	}

	internal static void abz(Panel ppGuiObject, int pHeight)
	{
		if (((Control)ppGuiObject).Height != pHeight)
		{
			((Control)ppGuiObject).Height = pHeight;
		}
	}

	internal static void aca(AiconToolbar ppGuiObject, int pHeight)
	{
		if (((Control)ppGuiObject).Height != pHeight)
		{
			((Control)ppGuiObject).Height = pHeight;
		}
	}

	/// <summary>
	/// Points the iterator at __x by storing the node address in its first word.
	/// </summary>
	internal unsafe static stlp_priv._Rb_tree_base_iterator* acb(stlp_priv._Rb_tree_base_iterator* e, stlp_priv._Rb_tree_node_base* __x)
	{
		*(int*)e = (int)__x;
		return e;
	}

	/// <summary>
	/// Returns a fixed number; GetDllVersionMinor and GetDllBuildNumber also return constants
	/// written directly in the code.
	/// </summary>
	internal static int GetDllVersionMajor()
	{
		return 1;
	}

	internal static int GetDllVersionMinor()
	{
		return 1;
	}

	internal static int GetDllBuildNumber()
	{
		return 1150;
	}

	/// <summary>
	/// Hands e to acl as a stlp_priv.gj*, which empties the tree it heads.
	/// </summary>
	internal unsafe static void acc(stlp_std.ga* e)
	{
		acl((stlp_priv.gj*)e);
	}

	/// <summary>
	/// Runs asz on e, then also passes e to delete when bit 0 of i is set. e is returned in both
	/// cases. Example: i = 1 gives cleanup and release, i = 0 gives cleanup only.
	/// </summary>
	internal unsafe static void* acd(BoundingBox3d* e, uint i)
	{
		asz(e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	internal unsafe static float* beb(tvmet.ag* e)
	{
		return (float*)e;
	}

	internal unsafe static void acf(stlp_priv.gj* e)
	{
		acl(e);
	}

	internal unsafe static stlp_std.gg* acg(stlp_std.gg* e)
	{
		return e;
	}

	internal unsafe static void ach(stlp_std.gg* e)
	{
	}

	internal unsafe static void aci(stlp_priv.gk* e)
	{
	}

	internal unsafe static void acj(stlp_priv.gl* e)
	{
	}

	/// <summary>
	/// Empties a tree whose element count is at offset 16; a count of 0 skips all work. Each node's
	/// right subtree is released through ade, then the loop moves to the left child, so recursion
	/// follows right links only. Afterwards leftmost and rightmost point back at the header and
	/// root and count are zeroed, the same empty state acr builds.
	/// </summary>
	internal unsafe static void acl(stlp_priv.gj* e)
	{
		if (*(int*)((nint)e + 16) != 0)
		{
			stlp_priv._Rb_tree_node_base* node = (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)e + 4));
			if (node != null)
			{
				stlp_priv._Rb_tree_node_base* left;
				do
				{
					// The left child is saved before amp receives the node and its 20-byte size,
					// because the node is not read after that call.
					ade(e, (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)node + 12)));
					left = (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)node + 8));
					amp((void*)node, 20u);
					node = left;
				}
				while (left != null);
			}
			*(int*)((nint)e + 8) = (int)e;
			*(int*)((nint)e + 4) = 0;
			*(int*)((nint)e + 12) = (int)e;
			*(int*)((nint)e + 16) = 0;
		}
	}

	internal unsafe static void acm(stlp_std.go* e)
	{
	}

	/// <summary>
	/// Returns the address of the root slot at offset 4, where acl and aem start.
	/// </summary>
	internal unsafe static stlp_priv._Rb_tree_node_base** acn(stlp_priv.gj* e)
	{
		return (stlp_priv._Rb_tree_node_base**)((nint)e + 4);
	}

	/// <summary>
	/// Returns the leftmost slot at offset 8, which acl resets to the header itself.
	/// </summary>
	internal unsafe static stlp_priv._Rb_tree_node_base** aco(stlp_priv.gj* e)
	{
		return (stlp_priv._Rb_tree_node_base**)((nint)e + 8);
	}

	/// <summary>
	/// Returns the rightmost slot at offset 12, which is also reset to the header.
	/// </summary>
	internal unsafe static stlp_priv._Rb_tree_node_base** acp(stlp_priv.gj* e)
	{
		return (stlp_priv._Rb_tree_node_base**)((nint)e + 12);
	}

	/// <summary>
	/// Builds an empty header: byte 0 is set to 0, root to null, and leftmost and rightmost point
	/// at the header, so an empty range begins and ends there. The count slot at offset 16 is not
	/// written.
	/// </summary>
	internal unsafe static void acr(stlp_priv.gk* e)
	{
		*(sbyte*)e = 0;
		*(int*)((nint)e + 4) = 0;
		*(int*)((nint)e + 8) = (int)e;
		*(int*)((nint)e + 12) = (int)e;
	}

	/// <summary>
	/// Returns e without reading anything from i.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static stlp_std.go* act(stlp_std.go* e, stlp_std.go* i)
	{
		return e;
	}

	/// <summary>
	/// Reads the 32-bit value at offset 28, the field that aan sets to 0.
	/// </summary>
	internal unsafe static uint acu(ca* e)
	{
		return *(uint*)((nint)e + 28);
	}

	internal unsafe static uint acv(cb* e)
	{
		return *(uint*)((nint)e + 28);
	}

	internal unsafe static uint acw(gq* e)
	{
		return *(uint*)((nint)e + 28);
	}

	/// <summary>
	/// Reads offset 20, unlike its neighbours, which read offset 28.
	/// </summary>
	internal unsafe static uint acx(en* e)
	{
		return *(uint*)((nint)e + 20);
	}

	internal unsafe static uint ada(gr* e)
	{
		return *(uint*)((nint)e + 28);
	}

	internal unsafe static uint adc(gs* e)
	{
		return *(uint*)((nint)e + 28);
	}

	/// <summary>
	/// Releases the subtree under __x, recursing into right children and looping down left ones.
	/// The header is not touched, so acl resets it. A null __x does nothing.
	/// </summary>
	internal unsafe static void ade(stlp_priv.gj* e, stlp_priv._Rb_tree_node_base* __x)
	{
		if (__x != null)
		{
			stlp_priv._Rb_tree_node_base* left;
			do
			{
				ade(e, (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)__x + 12)));
				left = (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)__x + 8));
				amp((void*)__x, 20u);
				__x = left;
			}
			while (left != null);
		}
	}

	/// <summary>
	/// Reads offset 44; its pair adh reads offset 48. The methods below, from gu through gz, read
	/// the same two offsets.
	/// </summary>
	internal unsafe static uint adg(gt* e)
	{
		return *(uint*)((nint)e + 44);
	}

	internal unsafe static uint adh(gt* e)
	{
		return *(uint*)((nint)e + 48);
	}

	internal unsafe static uint adi(gu* e)
	{
		return *(uint*)((nint)e + 44);
	}

	internal unsafe static uint adj(gu* e)
	{
		return *(uint*)((nint)e + 48);
	}

	internal unsafe static uint adk(gv* e)
	{
		return *(uint*)((nint)e + 44);
	}

	internal unsafe static uint adl(gv* e)
	{
		return *(uint*)((nint)e + 48);
	}

	internal unsafe static uint adm(gw* e)
	{
		return *(uint*)((nint)e + 44);
	}

	internal unsafe static uint adn(gw* e)
	{
		return *(uint*)((nint)e + 48);
	}

	internal unsafe static uint ado(gx* e)
	{
		return *(uint*)((nint)e + 44);
	}

	internal unsafe static uint adp(gx* e)
	{
		return *(uint*)((nint)e + 48);
	}

	internal unsafe static uint adq(gy* e)
	{
		return *(uint*)((nint)e + 44);
	}

	internal unsafe static uint adr(gy* e)
	{
		return *(uint*)((nint)e + 48);
	}

	internal unsafe static uint ads(gz* e)
	{
		return *(uint*)((nint)e + 44);
	}

	internal unsafe static uint adt(gz* e)
	{
		return *(uint*)((nint)e + 48);
	}

	internal unsafe static stlp_std.go* adu(stlp_std.go* e, stlp_std.gg* i)
	{
		return e;
	}

	/// <summary>
	/// Stores the address of e in the first word of the iterator i and returns i.
	/// </summary>
	internal unsafe static stlp_priv.fs* adv(stlp_std.ha* e, stlp_priv.fs* i)
	{
		*(int*)i = (int)e;
		return i;
	}

	/// <summary>
	/// Reads offset 16, the slot acl tests for zero before clearing.
	/// </summary>
	internal unsafe static uint adw(stlp_std.ha* e)
	{
		return *(uint*)((nint)e + 16);
	}

	/// <summary>
	/// Returns the left-child slot at offset 8; ady returns the right-child slot at 12.
	/// </summary>
	internal unsafe static stlp_priv._Rb_tree_node_base** adx(stlp_priv._Rb_tree_node_base* __x)
	{
		return (stlp_priv._Rb_tree_node_base**)((nint)__x + 8);
	}

	internal unsafe static stlp_priv._Rb_tree_node_base** ady(stlp_priv._Rb_tree_node_base* __x)
	{
		return (stlp_priv._Rb_tree_node_base**)((nint)__x + 12);
	}

	/// <summary>
	/// Returns the node's value slot at offset 16, typed as Log**.
	/// </summary>
	internal unsafe static Log** adz(stlp_priv._Rb_tree_node_base* __x)
	{
		return (Log**)((nint)__x + 16);
	}

	/// <summary>
	/// Passes __p to amp with a byte count of __n * 20, the node size acl also uses; for __n = 3
	/// that is 60. A null __p is skipped.
	/// </summary>
	internal unsafe static void aea(stlp_std.go* e, stlp_priv.hb* __p, uint __n)
	{
		if (__p != null)
		{
			amp((void*)__p, __n * 20u);
		}
	}

	/// <summary>
	/// Takes the node address held in the iterator and returns the address 16 bytes into it, the
	/// same value slot that aes returns.
	/// </summary>
	internal unsafe static stlp_std.hd* aeb(stlp_priv.hc* e)
	{
		return (stlp_std.hd*)(*(int*)e + 16);
	}

	internal unsafe static stlp_priv.fs* aed(stlp_priv.he* e, stlp_priv.fs* i)
	{
		*(int*)i = (int)e;
		return i;
	}

	internal unsafe static uint aee(stlp_priv.he* e)
	{
		return *(uint*)((nint)e + 16);
	}

	internal unsafe static stlp_std.hd* aef(stlp_priv.hc* e)
	{
		return (stlp_std.hd*)(*(int*)e + 16);
	}

	internal unsafe static stlp_priv.fs* aeg(stlp_priv.fs* e, stlp_priv._Rb_tree_node_base* __x)
	{
		*(int*)e = (int)__x;
		return e;
	}

	/// <summary>
	/// Runs aem on the same address viewed as stlp_priv.he* and stores the node found, or the
	/// header when the key is absent, in i.
	/// </summary>
	internal unsafe static stlp_priv.hc* aeh(stlp_std.ha* e, stlp_priv.hc* i, int* __x)
	{
		*(int*)i = (int)aem((stlp_priv.he*)e, __x);
		return i;
	}

	internal unsafe static stlp_priv.fs* aeh(stlp_std.ha* e, stlp_priv.fs* i, int* __x)
	{
		*(int*)i = (int)aem((stlp_priv.he*)e, __x);
		return i;
	}

	internal unsafe static void aei(Log** __pointer)
	{
	}

	/// <summary>
	/// Stores the node aem finds for *__k in i; the fs* overload below does the same.
	/// </summary>
	internal unsafe static stlp_priv.hc* aej(stlp_priv.he* e, stlp_priv.hc* i, int* __k)
	{
		*(int*)i = (int)aem(e, __k);
		return i;
	}

	internal unsafe static stlp_priv.fs* aej(stlp_priv.he* e, stlp_priv.fs* i, int* __k)
	{
		*(int*)i = (int)aem(e, __k);
		return i;
	}

	internal unsafe static void aek(Log** e, stlp_std.__true_type* i)
	{
	}

	internal unsafe static stlp_priv.hc* ael(stlp_priv.hc* e, stlp_priv._Rb_tree_node_base* __x)
	{
		*(int*)e = (int)__x;
		return e;
	}

	/// <summary>
	/// Finds the node whose int key at offset 16 equals *__k and returns the header e when there is
	/// none. The walk keeps the last node whose key is not less than the target and goes left from
	/// it, otherwise right, which yields the first key &gt;= target. Example: keys 3, 5, 8 with
	/// root 5 and target 6. 5 &lt; 6 goes right to 8, 8 is kept, its left is null, and since 6 &lt;
	/// 8 the header is returned. An empty tree returns the header at once.
	/// </summary>
	internal unsafe static stlp_priv._Rb_tree_node_base* aem(stlp_priv.he* e, int* __k)
	{
		stlp_priv._Rb_tree_node_base* result = (stlp_priv._Rb_tree_node_base*)e;
		stlp_priv._Rb_tree_node_base* node = (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)e + 4));
		if (node != null)
		{
			int key = *__k;
			do
			{
				if (!(*(int*)((nint)node + 16) < key))
				{
					result = node;
					node = (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)node + 8));
				}
				else
				{
					node = (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)node + 12));
				}
			}
			while (node != null);
			// The header comparison comes first, so the header's own offset 16 is never compared
			// as a key.
			if ((nint)result != (nint)e && key < *(int*)((nint)result + 16))
			{
				result = (stlp_priv._Rb_tree_node_base*)e;
			}
		}
		return result;
	}

	/// <summary>
	/// Compares the two ints strictly; e is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aen(stlp_std.hf* e, int* __x, int* __y)
	{
		return *__x < *__y;
	}

	internal unsafe static stlp_priv._Rb_tree_node_base* aeo(stlp_priv.he* e)
	{
		return (stlp_priv._Rb_tree_node_base*)(*(int*)((nint)e + 4));
	}

	internal unsafe static stlp_priv._Rb_tree_node_base** aep(stlp_priv._Rb_tree_node_base* __x)
	{
		return (stlp_priv._Rb_tree_node_base**)((nint)__x + 8);
	}

	internal unsafe static stlp_priv._Rb_tree_node_base** aeq(stlp_priv._Rb_tree_node_base* __x)
	{
		return (stlp_priv._Rb_tree_node_base**)((nint)__x + 12);
	}

	internal unsafe static int* aer(stlp_priv._Rb_tree_node_base* __x)
	{
		return (int*)((nint)__x + 16);
	}

	internal unsafe static stlp_std.hd* aes(stlp_priv._Rb_tree_node_base* __x)
	{
		return (stlp_std.hd*)((nint)__x + 16);
	}

	/// <summary>
	/// Returns __x unchanged as int*; the key is at offset 0 of the value.
	/// </summary>
	internal unsafe static int* aet(stlp_priv.hg* e, stlp_std.hd* __x)
	{
		return (int*)__x;
	}

	internal unsafe static tvmet.ag* zx(tvmet.ag* e)
	{
		return e;
	}

	/// <summary>
	/// Runs afp on e, then releases e with delete only when bit 0 of i is set, and returns e either
	/// way. aev, aew, ago, ahh, aif and aio follow the same pattern with their own cleanup calls.
	/// </summary>
	internal unsafe static void* aeu(hu* e, uint i)
	{
		afp(e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	/// <summary>
	/// Cleanup goes through aao, with e viewed as ca*.
	/// </summary>
	internal unsafe static void* aev(al* e, uint i)
	{
		aao((ca*)e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	internal unsafe static void* aew(fu* e, uint i)
	{
		aap((cb*)e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	internal unsafe static void aex(fu* e)
	{
		aap((cb*)e);
	}

	internal unsafe static void aey(ca* e)
	{
		afl(e, 0u);
	}

	internal unsafe static void afb(cb* e)
	{
		afm(e, 0u);
	}

	/// <summary>
	/// Writes the same nine-field fill as aaf; afh reads back offset 28.
	/// </summary>
	internal unsafe static hu* aff(hu* e)
	{
		*(int*)e = 0;
		*(int*)((nint)e + 8) = 0;
		*(int*)((nint)e + 12) = 0;
		*(int*)((nint)e + 16) = 0;
		*(int*)((nint)e + 20) = 1024;
		*(int*)((nint)e + 24) = 10;
		*(int*)((nint)e + 28) = 0;
		*(int*)((nint)e + 4) = 0;
		*(int*)((nint)e + 32) = -1;
		return e;
	}

	internal unsafe static void afg(hu* e)
	{
		afp(e);
	}

	internal unsafe static uint afh(hu* e)
	{
		return *(uint*)((nint)e + 28);
	}

	internal unsafe static void afi(hu* e)
	{
		afn(e, 0u);
	}

	/// <summary>
	/// Releases ppBlocks itself instead of the address at offset 4. Whether agg or HeapFree is used
	/// still depends on whether the first word of e is null.
	/// </summary>
	internal unsafe static void aas(ca* e, ck** ppBlocks)
	{
		if (*(void**)e == null)
		{
			agg((void*)ppBlocks);
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)((nint)ppBlocks - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	internal unsafe static void aau(cb* e, CodedFeature** ppBlocks)
	{
		if (*(void**)e == null)
		{
			agg((void*)ppBlocks);
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)((nint)ppBlocks - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	internal unsafe static void afw(hu* e)
	{
		if ((int)(*(void**)e) == 0)
		{
			agg((void*)(*(int*)((nint)e + 4)));
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)(*(int*)((nint)e + 4) - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	/// <summary>
	/// Uses the same explicit-buffer release as the ca* overload of aas.
	/// </summary>
	internal unsafe static void afw(hu* e, EntityBase*** ppBlocks)
	{
		if (*(void**)e == null)
		{
			agg((void*)ppBlocks);
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)((nint)ppBlocks - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	/// <summary>
	/// Requests pSize * 4 + 8 bytes, writes -1 into the first word and returns the address just
	/// after it, so the release helpers find the marker directly before the buffer. Example: pSize
	/// = 3 requests 20 bytes and returns the start address plus 4. The heap handle is the first
	/// word of e.
	/// </summary>
	internal unsafe static ck** afy(HeapAllocator* e, uint pSize)
	{
		void* ptr = HeapAlloc(*(int*)e, 0u, pSize * 4 + 8);
		*(int*)ptr = -1;
		ptr = (void*)((nint)ptr + 4);
		return (ck**)ptr;
	}

	/// <summary>
	/// Uses the same marker layout as afy, typed for CodedFeature entries.
	/// </summary>
	internal unsafe static CodedFeature** aga(HeapAllocator* e, uint pSize)
	{
		void* ptr = HeapAlloc(*(int*)e, 0u, pSize * 4 + 8);
		*(int*)ptr = -1;
		ptr = (void*)((nint)ptr + 4);
		return (CodedFeature**)ptr;
	}

	internal unsafe static EntityBase*** agc(HeapAllocator* e, uint pSize)
	{
		void* ptr = HeapAlloc(*(int*)e, 0u, pSize * 4 + 8);
		*(int*)ptr = -1;
		ptr = (void*)((nint)ptr + 4);
		return (EntityBase***)ptr;
	}

	internal unsafe static EntityBase** agd(HeapAllocator* e, uint pSize)
	{
		void* ptr = HeapAlloc(*(int*)e, 0u, pSize * 4 + 8);
		*(int*)ptr = -1;
		ptr = (void*)((nint)ptr + 4);
		return (EntityBase**)ptr;
	}

	/// <summary>
	/// Frees a buffer made by agc using the marker rule.
	/// </summary>
	internal unsafe static void age(HeapAllocator* e, EntityBase*** ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	internal unsafe static void agf(HeapAllocator* e, EntityBase** ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	internal unsafe static void agg(void* e, void* i)
	{
	}

	/// <summary>
	/// Returns _Where unchanged; size is not read and no memory is obtained.
	/// </summary>
	internal unsafe static void* agh(uint size, void* _Where)
	{
		return _Where;
	}

	internal unsafe static void* ago(hn* e, uint i)
	{
		aha(e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	internal unsafe static uint agp(mb* e)
	{
		return *(uint*)((nint)e + 28);
	}

	/// <summary>
	/// Writes the same nine-field fill as aaf; agt reads back offset 28.
	/// </summary>
	internal unsafe static hn* agr(hn* e)
	{
		*(int*)e = 0;
		*(int*)((nint)e + 8) = 0;
		*(int*)((nint)e + 12) = 0;
		*(int*)((nint)e + 16) = 0;
		*(int*)((nint)e + 20) = 1024;
		*(int*)((nint)e + 24) = 10;
		*(int*)((nint)e + 28) = 0;
		*(int*)((nint)e + 4) = 0;
		*(int*)((nint)e + 32) = -1;
		return e;
	}

	internal unsafe static void ags(hn* e)
	{
		aha(e);
	}

	internal unsafe static uint agt(hn* e)
	{
		return *(uint*)((nint)e + 28);
	}

	/// <summary>
	/// Returns the pointer to the smaller value. On a tie *__b &lt; *__a is false, so __a is
	/// returned. Example: 4 and 4 give __a, and 7 and 2 give __b.
	/// </summary>
	internal unsafe static uint* agw(uint* __a, uint* __b)
	{
		uint* result = ((*__b < *__a) ? __b : __a);
		return result;
	}

	/// <summary>
	/// Releases ppBlocks, choosing agg or HeapFree by whether the first word of e is null.
	/// </summary>
	internal unsafe static void agz(hn* e, FillType.Type** ppBlocks)
	{
		if (*(void**)e == null)
		{
			agg((void*)ppBlocks);
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)((nint)ppBlocks - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	/// <summary>
	/// Uses the same marker layout as afy; ahc below returns the same buffer typed as
	/// FillType.Type*.
	/// </summary>
	internal unsafe static FillType.Type** ahb(HeapAllocator* e, uint pSize)
	{
		void* ptr = HeapAlloc(*(int*)e, 0u, pSize * 4 + 8);
		*(int*)ptr = -1;
		ptr = (void*)((nint)ptr + 4);
		return (FillType.Type**)ptr;
	}

	internal unsafe static FillType.Type* ahc(HeapAllocator* e, uint pSize)
	{
		void* ptr = HeapAlloc(*(int*)e, 0u, pSize * 4 + 8);
		*(int*)ptr = -1;
		ptr = (void*)((nint)ptr + 4);
		return (FillType.Type*)ptr;
	}

	internal unsafe static void ahd(HeapAllocator* e, FillType.Type** ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	/// <summary>
	/// Releases the address stored at offset 4, following the same path as aas.
	/// </summary>
	internal unsafe static void agz(hn* e)
	{
		if ((int)(*(void**)e) == 0)
		{
			agg((void*)(*(int*)((nint)e + 4)));
			return;
		}
		HeapAllocator* ptr = (HeapAllocator*)(*(int*)e);
		void* ptr2 = (void*)(*(int*)((nint)e + 4) - 4);
		if (*(int*)ptr2 == -1)
		{
			HeapFree(*(int*)ptr, 0u, ptr2);
		}
		else
		{
			HeapFree(*(int*)ptr, 0u, (void*)((nint)ptr2 - 4));
		}
	}

	internal unsafe static void ahg(HeapAllocator* e, FillType.Type* ppPointer)
	{
		void* ptr = (void*)((nint)ppPointer - 4);
		if (*(int*)ptr == -1)
		{
			HeapFree(*(int*)e, 0u, ptr);
		}
		else
		{
			HeapFree(*(int*)e, 0u, (void*)((nint)ptr - 4));
		}
	}

	internal unsafe static void* ahh(Pose3d* e, uint i)
	{
		avt(e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	/// <summary>
	/// Writes x0, x1 and x2 to offsets 0, 4 and 8 and returns e.
	/// </summary>
	internal unsafe static tvmet.ag* zx(tvmet.ag* e, float x0, float x1, float x2)
	{
		*(float*)e = x0;
		*(float*)((nint)e + 4) = x1;
		*(float*)((nint)e + 8) = x2;
		return e;
	}

	/// <summary>
	/// Returns the address 8 bytes into e, viewed as the three-float type that zx writes.
	/// </summary>
	internal unsafe static tvmet.ag* ahi(ck* e)
	{
		return (tvmet.ag*)((nint)e + 8);
	}

	internal unsafe static tvmet.ag* ahk(tvmet.ag* lhs, tvmet.mr* rhs)
	{
		return ahm(lhs, rhs);
	}

	/// <summary>
	/// Returns the float at offset 0 of e; i is not read.
	/// </summary>
	internal unsafe static float ahq(tvmet.co* e, uint i)
	{
		return *(float*)e;
	}

	internal unsafe static void ahu(float* lhs, float rhs)
	{
		*lhs += rhs;
	}

	/// <summary>
	/// Uses IEEE float division, so a zero rhs gives infinity or NaN rather than an exception.
	/// </summary>
	internal static float ahw(float lhs, float rhs)
	{
		return lhs / rhs;
	}

	internal unsafe static void ahz(tvmet.ag* e, tvmet.mr* i, tvmet.cr* j)
	{
	}

	internal unsafe static tvmet.co* aia(tvmet.co* e, float value)
	{
		*(float*)e = value;
		return e;
	}

	/// <summary>
	/// Uses the same offset rule as abo: float i sits at i * 4 bytes from e.
	/// </summary>
	internal unsafe static float* aib(tvmet.ag* e, uint i)
	{
		return (float*)((int)(i * 4) + (nint)e);
	}

	/// <summary>
	/// Reads the byte at offset 52 as a flag, where any nonzero byte counts as true; aid writes the
	/// same byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aic(ck* e)
	{
		return *(byte*)((nint)e + 52) != 0;
	}

	internal unsafe static void aid(ck* e, [MarshalAs(UnmanagedType.U1)] bool pCritical)
	{
		*(bool*)((nint)e + 52) = pCritical;
	}

	internal unsafe static uint aie(ne* e)
	{
		return *(uint*)((nint)e + 28);
	}

	internal unsafe static void* aif(TextureProjectionPrimitive* e, uint i)
	{
		axf(e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}

	/// <summary>
	/// Reads offset 4; aih reads offset 8.
	/// </summary>
	internal unsafe static uint aig(nh* e)
	{
		return *(uint*)((nint)e + 4);
	}

	internal unsafe static uint aih(nh* e)
	{
		return *(uint*)((nint)e + 8);
	}

	/// <summary>
	/// Calls aij on e with a second argument of 0.
	/// </summary>
	internal unsafe static void aik(ob* e)
	{
		aij(e, 0u);
	}

	/// <summary>
	/// Runs ayb on e, then releases e with delete only when bit 0 of i is set.
	/// </summary>
	internal unsafe static void* aio(oc* e, uint i)
	{
		ayb(e);
		if ((i & 1u) != 0)
		{
			delete((void*)e);
		}
		return e;
	}
}
