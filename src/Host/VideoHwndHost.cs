using libmpv.Internals;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
namespace libmpv.Host
{
  /// <summary>
  /// Hosts a native child window for video output inside WPF.
  /// </summary>
  internal class VideoHwndHost : HwndHost
  {
    /// <summary>
    /// Returned for WM_NCHITTEST so mouse input goes to the WPF content beneath the video window.
    /// </summary>
    public const int HTTRANSPARENT = -1;          // Microsoft: in response to WM_NCHITTEST means that the window is transparent to mouse hit testing;
                                                  // the window at a lower z-order is hit tested.
    public const int WM_NCHITTEST = 0x0084;       // Microsoft: The WM_NCHITTEST message is sent to a window to determine what part of the window
                                                  // corresponds to a particular screen coordinate. This can happen, for example, when the cursor
                                                  // moves. If the mouse is not captured, the message is sent to the window beneath the cursor.

    private IntPtr _hwndHost = IntPtr.Zero;
    /// <summary>
    /// Stretches to fill its layout slot, so the window follows the parent's size, not a fixed
    /// size.
    /// </summary>
    public VideoHwndHost()
    {
      VerticalAlignment = VerticalAlignment.Stretch;
      HorizontalAlignment = HorizontalAlignment.Stretch;
    }

    /// <summary>
    ///     When overridden in a derived class, creates the window to be hosted.
    /// </summary>
    /// <param name="hWndParent">
    ///     HWND of the parent window.
    ///     The HWND is wrapped in a HandleRef which has AddRef'd the object for the life of the HandleRef.
    /// </param>
    /// <returns>
    ///     The handle to the child Win32 window to create.
    /// </returns>
    protected override HandleRef BuildWindowCore(HandleRef hWndParent)
    {
      // Reuses the existing handle if the core is built again, so only one native window is ever
      // created. Its first size is ActualWidth and ActualHeight at that moment, so it is zero if
      // layout has not run yet.
      if (_hwndHost == IntPtr.Zero)
      {
        // the WS_EX_TRANSPARENT extra style is very important - traps clicks outside of playable area and prevents passing to the UserControl dispatcher.
        _hwndHost = NativeMethods.CreateWindowEx(
            NativeMethods.ExtendedWindowStyles.WS_EX_TRANSPARENT,
            "static",
            string.Empty,
            NativeMethods.WindowStyles.WS_CHILD | NativeMethods.WindowStyles.WS_CLIPSIBLINGS | NativeMethods.WindowStyles.WS_VISIBLE,
            0, 0,
            (int)ActualWidth, (int)ActualHeight,
            hWndParent.Handle,
            IntPtr.Zero,
            IntPtr.Zero,
            IntPtr.Zero
        );
      }
      // The HandleRef keeps this host alive while the handle is in use.
      return new HandleRef(this, _hwndHost);
    }

    /// <summary>
    ///     Handles messages for the hosted window; hit tests are reported as transparent.
    /// </summary>
    protected override IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
      if (msg == WM_NCHITTEST)
      {
        handled = true;
        return new IntPtr(HTTRANSPARENT); // this is the important bit - HTTRANSPARENT passes the mouse messages throug to the UserControl that we are hosting
      }
      // Every other message is left unhandled and goes to default processing.
      handled = false;
      return IntPtr.Zero;
    }

    /// <summary>
    ///     When overridden in a derived class, destroys the hosted window.
    /// </summary>
    /// <param name="hWnd">
    ///     A structure that contains the window handle.
    /// </param>
    protected override void DestroyWindowCore(HandleRef hWnd)
        => NativeMethods.DestroyWindow(hWnd.Handle);
  }
}
