/*
 * Carries one untyped image-info object, settable only inside this assembly.
 */
namespace CymeVan
{
    internal class ImageInfoEventArgs
    {
        public object ImageInfo { get; internal set; }
    }
}
