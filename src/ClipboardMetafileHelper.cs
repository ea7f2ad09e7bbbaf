// Stand-in: puts an enhanced metafile on the Windows clipboard through user32/gdi32. It works only
// on Windows; where there is no such clipboard (Mono on Linux, macOS) it does nothing and returns
// false.
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SpinWorks
{
	static class ClipboardMetafileHelper
	{
		const uint CF_ENHMETAFILE = 14;

		[DllImport("user32.dll")] static extern bool OpenClipboard(IntPtr hWndNewOwner);
		[DllImport("user32.dll")] static extern bool EmptyClipboard();
		[DllImport("user32.dll")] static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
		[DllImport("user32.dll")] static extern bool CloseClipboard();
		[DllImport("gdi32.dll")] static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);
		[DllImport("gdi32.dll")] static extern bool DeleteEnhMetaFile(IntPtr hemf);

		/// <summary>
		/// Places a copy of mf on the clipboard as CF_ENHMETAFILE, which other programs can paste.
		/// mf cannot be drawn afterwards (its handle is taken); the caller disposes it.
		/// </summary>
		public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				util.log_error("metafile clipboard: not available on this platform");
				return false;
			}
			bool result = false;
			IntPtr h = mf.GetHenhmetafile();
			if (h != IntPtr.Zero)
			{
				IntPtr h2 = CopyEnhMetaFile(h, IntPtr.Zero);
				if (h2 != IntPtr.Zero && OpenClipboard(hWnd))
				{
					if (EmptyClipboard())
						result = SetClipboardData(CF_ENHMETAFILE, h2) == h2;
					CloseClipboard();
				}
				DeleteEnhMetaFile(h);
			}
			return result;
		}
	}
}
