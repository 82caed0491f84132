using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DALRONO.TORMEREX.UIPresentation.DataTemplates.SelectedInsert
{
    /// <summary>
    /// Images the insert selector draws (the post-installed rebar insert selector's open button).
    /// Each one is the blank placeholder image shipped with the program.
    /// </summary>
    public class ImageSourceFactoryViewModel
    {
        public static ImageSourceFactoryViewModel OpenInsert { get; } = new ImageSourceFactoryViewModel("Images/Placeholder.png");

        public ImageSourceFactory ImageFactory { get; }

        private ImageSourceFactoryViewModel(string resourcePath)
        {
            ImageFactory = new ImageSourceFactory(resourcePath);
        }
    }

    /// <summary>
    /// Loads one pack resource of this assembly, once, as the image a drawing shows.
    /// </summary>
    public class ImageSourceFactory
    {
        private readonly string _resourcePath;
        private ImageSource _image;

        public ImageSourceFactory(string resourcePath)
        {
            _resourcePath = resourcePath;
        }

        public ImageSource ImageAsDrawingImage => _image ??= new BitmapImage(new Uri("pack://application:,,,/" + _resourcePath));
    }
}
