namespace Spring.WinForms.Resources
{
    using System.Drawing;
    using Spring.Core.IO;

    /// <summary>
    /// Resource factory that load bitmap resource from resource location 
    /// </summary>
    public class BitmapResourceFactory
    {
        readonly string bitmapLocation;
        private Bitmap image;

        public BitmapResourceFactory(string bitmapLocation)
        {
            this.bitmapLocation = bitmapLocation;
        }

        /// <summary>
        /// Create <see cref="Image"/> from resource location
        /// </summary>
        public Bitmap GetImage()
        {
            // The bitmap is loaded once and cached, so every caller shares one instance and the
            // stream it came from is never closed.
            if (image == null)
            {
                var rl = new ConfigurableResourceLoader();
                var stream = rl.GetResource(bitmapLocation).InputStream;
                // Only a null stream is turned into ArgumentException; other resource-loading
                // failures surface from the loader itself.
                if (stream == null) throw new System.ArgumentException(string.Format("'{0}' location not found", bitmapLocation));
                image = ((Bitmap)Image.FromStream(stream));
            }

            return image;
        }


    }
}
