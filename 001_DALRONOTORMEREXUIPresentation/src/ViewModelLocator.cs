/*
 * Declares an empty view-model locator with only a parameterless constructor.
 */
namespace DALRONO.TORMEREX.UIPresentation
{
    public class ViewModelLocator
    {
        public ViewModelLocator() { }
    }
}
