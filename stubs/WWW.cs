// Stand-in for Unity's WWW download: fetches file:// and http(s):// urls synchronously when constructed.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public byte[] bytes { get; private set; } = new byte[0];
        public string error { get; private set; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                    bytes = File.ReadAllBytes(uri.LocalPath);
                else
                    bytes = http.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        // Takes the size from the PNG header (IHDR width and height, big-endian, bytes 16..23);
        // like Unity, data that is no image gives the 8x8 question-mark texture.
        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (bytes.Length >= 24)
            {
                tex.width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16, 4));
                tex.height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20, 4));
            }
            else
            {
                tex.width = 8;
                tex.height = 8;
            }
        }
    }
}
