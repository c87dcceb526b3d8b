/*
 * Describes one product image by URL, name, title and extension. ImagesResponse carries a list of
 * these.
 */
namespace TelleTo.Domain
{
    public class ImageJSON
    {
        public string PictureUrl { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Extension { get; set; }
    }
}
