/*
 * Shows the wait cursor for a using block's lifetime: construction saves Mouse.OverrideCursor and
 * sets the wait cursor, and Dispose restores the saved cursor, so nested uses unwind in order.
 */
using System;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation
{
    public class WaitCursor:IDisposable
    {
        private Cursor _previousCursor;

        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }

        #endregion
    }
}
