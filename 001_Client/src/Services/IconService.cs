/*
 * Hands out bitmaps defined as objects in the Spring context injected through ApplicationContext,
 * caching each by id so the context is asked once per id.
 */
using System.Collections.Generic;
using System.Drawing;
using Contracts.Services;
using Spring.Context;
using Spring.Context.Support;

namespace Client.Services
{
    public class IconService : IIconService, IApplicationContextAware
    {
        private IApplicationContext applicationContext;

        public IApplicationContext ApplicationContext
        {
            get { return applicationContext; }
            set
            {
                applicationContext = value;


            }
        }

        Dictionary<string, object> bitmaps = new Dictionary<string, object>();
        public Bitmap GetBitmap(string id)
        {
            if (!bitmaps.ContainsKey(id))
                bitmaps[id] = applicationContext.GetObject(id);

            // An id whose object is not a Bitmap throws InvalidCastException here on every call.
            return (Bitmap)bitmaps[id];
        }
    }
}
