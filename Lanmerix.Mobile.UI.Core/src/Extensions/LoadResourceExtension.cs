/*
 * Reads a text file embedded in this assembly and returns its contents as an already completed
 * task; the app argument is only null-checked.
 */
using Microsoft.Maui.Controls;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class LoadResourceExtension
    {
        public static Task<string> LoadResourceAsync(this Application app, string filename)
        {
            if (app == null)
            {
                throw new ArgumentNullException(nameof(app));
            }

            if (filename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }

            var assembly = typeof(LoadResourceExtension).GetTypeInfo().Assembly;

            // Example: "terms.html" is looked up as
            // "Lanmerix.Mobile.UI.Core.Resources.terms.html".
            var resource = "Lanmerix.Mobile.UI.Core.Resources." + filename;
            using (Stream stream = assembly.GetManifestResourceStream(resource))
            {
                // A missing resource throws FileNotFoundException synchronously, as the null
                // checks do, rather than faulting the returned task.
                if (stream == null)
                    throw new FileNotFoundException("Resource not found: " + resource);

                using (var reader = new StreamReader(stream))
                    return Task.FromResult(reader.ReadToEnd());
            }
        }
    }
}
