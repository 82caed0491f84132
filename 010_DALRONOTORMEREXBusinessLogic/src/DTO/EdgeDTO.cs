/*
 * Pairs a name and integer value with image bytes that notify listeners when set, and offers a
 * static helper that produces placeholder image bytes. LoadImage reads a PNG from the application
 * folder and returns it re-encoded as JPEG, without touching any instance's Image.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class EdgeDTO : INotifyPropertyChanged
    {
        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        private int _value;
        public int Value
        {
            get => _value;
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        private byte[] _image;
        public byte[] Image
        {
            get => _image;
            set
            {
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        public EdgeDTO()
        {
        }
        #region Methods

        /// <summary>
        /// This method is used to Load the image
        /// </summary>
        /// <returns>a byte array</returns>
        public static byte[] LoadImage()
        {
            _ = string.Empty;

            // The path is the application folder plus Images\Placeholder.png. Image.FromFile
            // throws FileNotFoundException when that file is absent, so every caller depends on
            // the file being deployed.
            var placeholderImage = System.Drawing.Image.FromFile(Utilities.GetApplicationFolder() + "\\Images\\Placeholder.png");

            using (var stream = new MemoryStream())
            {
                // Saving as JPEG converts the PNG, so any transparency is lost in the returned
                // bytes. The array is taken before the stream is disposed.
                placeholderImage.Save(stream, ImageFormat.Jpeg);

                return stream.ToArray();
            }
        }
        #endregion
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
