/*
 * An Entity Framework Core context, configured through injected options, that exposes one table
 * each for countries, states and members.
 */
using AJAXCore.Models;
using Microsoft.EntityFrameworkCore;

namespace AJAXCore.Data
{
    public class MyDBContext: DbContext
    {
        public MyDBContext(DbContextOptions<MyDBContext> options): base(options) { }
        public DbSet<Country> Country { get; set; }
        public DbSet<State> State { get; set; }
        public DbSet<Member> Member { get; set; }
    }
}
