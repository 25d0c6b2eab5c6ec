/*
 * Registers the database context and the repository per request, and MVC without endpoint routing.
 * At startup it creates the database and schema if the database does not exist, then builds a
 * pipeline that serves static files, then node_modules files, then the default MVC route.
 */
using AJAXCore.Repositories;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using AJAXCore.Data;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using AJAXCore.Middleware;

namespace AJAXCore
{
    public class Startup
    {
        private IConfiguration _configuration;
        public Startup(IConfiguration configuration) => _configuration = configuration;

        public void ConfigureServices(IServiceCollection services)
        {
            // The connection string comes from the DefaultConnection entry, and the server version
            // is fixed instead of detected.
            services.AddDbContext<MyDBContext>(options => options.UseMySql(_configuration.GetConnectionString("DefaultConnection"), ServerVersion.Parse("10.11-mariadb")), ServiceLifetime.Scoped);
            services.AddScoped<IRepository, Repository>();
            services.AddMvc(options => options.EnableEndpointRouting = false);
        }

        public void Configure(IApplicationBuilder app, MyDBContext dbContext, IHostingEnvironment env)
        {
            dbContext.Database.EnsureCreated();

            app.UseStaticFiles();

            app.UseNodeModules(env.ContentRootPath);

            // Added last, so requests that match no file reach controllers through
            // {controller=Home}/{action=Index}/{id?}.
            app.UseMvcWithDefaultRoute();
        }
    }
}
