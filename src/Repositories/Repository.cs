/*
 * Implements the repository over the database context. Each property access loads the whole table
 * into a new list, so every read queries the database again.
 */
using System.Collections.Generic;
using System.Linq;
using AJAXCore.Data;
using AJAXCore.Models;

namespace AJAXCore.Repositories
{
    public class Repository: IRepository
    {
        MyDBContext _context;
        public Repository(MyDBContext context) => _context = context;
        public IEnumerable<Country> Countries => _context.Country.ToList();

        public IEnumerable<State> States => _context.State.ToList();
        public IEnumerable<Member> Members => _context.Member.ToList();

        public int Count<T>() where T : class
        {
            // Dispatches on the type's simple name, so only Member, Country and State can be
            // counted; any other type throws.
            switch (typeof(T).Name)
            {
                case "Member":
                    return _context.Member.Count();
                case "Country":
                    return _context.Country.Count();
                case "State":
                    return _context.State.Count();
                default:
                    throw new System.Exception("Invalid type ");
            }
        }
    }
}
