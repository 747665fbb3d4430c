/*
 * Declares an empty detector class with only a parameterless constructor.
 */
namespace CymeVan
{
    public class CropMarkDetector
    {
        public CropMarkDetector()
        {
        }
    }
}
