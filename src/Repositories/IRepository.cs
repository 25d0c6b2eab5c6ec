/*
 * Read access to countries, states and members, plus a row count for each entity type.
 */
using AJAXCore.Models;
using System.Collections.Generic;

namespace AJAXCore.Repositories
{
    public interface IRepository
    {
        IEnumerable<Country>Countries { get; }
        IEnumerable<State>States { get; }
        IEnumerable<Member> Members { get; }
        int Count<T>() where T : class;
    }
}
