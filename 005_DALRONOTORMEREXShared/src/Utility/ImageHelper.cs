/*
 * Checks whether a byte array begins with the two bytes held in _bmpMagicBytes.
 */
using System.Linq;

namespace DALRONO.TORMEREX.Shared.Utility
{
    public static class ImageHelper
    {
        #region Fields

        private static readonly byte[] _bmpMagicBytes = new byte[] { 66, 77 };

        #endregion

        #region Methods

        public static bool IsBmpImage(byte[] data)
        {
            // A null or one-byte array returns false before Take runs, and only the leading two
            // bytes are compared.
            return data != null && data.Length >= _bmpMagicBytes.Length && data.Take(_bmpMagicBytes.Length).SequenceEqual(_bmpMagicBytes);
        }

        #endregion
    }
}
