/*
 * Adds static-file serving for the node_modules folder under the given root, so its files are
 * served at URLs that start with /node_modules.
 */
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.FileProviders;

namespace AJAXCore.Middleware
{
    public static class ApplicationBuilderExtensions
    {
        public static IApplicationBuilder UseNodeModules(this IApplicationBuilder applicationBuilder, string root)
        {
            string path = Path.Combine(root, "node_modules");
            // The folder must exist at this point, or the provider constructor throws.
            var fileProvider = new PhysicalFileProvider(path);
            var options = new StaticFileOptions();
            options.RequestPath = new PathString("/node_modules");
            options.FileProvider = fileProvider;
            applicationBuilder.UseStaticFiles(options);
            return applicationBuilder;
        }
    }
}
