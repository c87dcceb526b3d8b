/*
 * Response of getProductImages. It holds a success flag, the image list, an error message, and
 * extraImagesOnDevice as a plain string.
 */
using System.Collections.Generic;

namespace TelleTo.Domain
{
    public class ImagesResponse
    {
        public bool success { get; set; }
        public List<ImageJSON> data {get; set;}
        public string extraImagesOnDevice { get; set; }
        public string errorMessage { get; set; }
    }
}
