/*
 * Pairs a photo URL with the photo's raw bytes.
 */
using System;

namespace DraveRel.ServiceModels
{
    public class UserImageData
    {
        public string PhotoURL { get; set; }

        public Byte[] PhotoData { get; set; }
    }
}
