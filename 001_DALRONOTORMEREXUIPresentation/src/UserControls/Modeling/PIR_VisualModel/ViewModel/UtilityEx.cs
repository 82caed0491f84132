using System.Drawing;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Modeling.PIR_VisualModel.ViewModel
{
    /// <summary>
    /// Turns the WPF font of a control into the drawing font the 2D picture's texts use.
    /// </summary>
    public static class UtilityEx
    {
        public static Font GetFont(System.Windows.Media.FontFamily fontFamily, System.Windows.FontStyle fontStyle, System.Windows.FontWeight fontWeight, double fontSize, float scale)
        {
            FontStyle style = FontStyle.Regular;
            if (fontStyle == System.Windows.FontStyles.Italic || fontStyle == System.Windows.FontStyles.Oblique)
            {
                style |= FontStyle.Italic;
            }
            if (fontWeight >= System.Windows.FontWeights.Bold)
            {
                style |= FontStyle.Bold;
            }
            return new Font(fontFamily.Source, (float)fontSize * scale, style, GraphicsUnit.Pixel);
        }
    }
}
