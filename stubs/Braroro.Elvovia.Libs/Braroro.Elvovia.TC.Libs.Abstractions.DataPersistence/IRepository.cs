// Replaces the framework's repository abstraction (not in the repo).
using System;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Libs.Abstractions.DataPersistence
{
    /// <summary>Entities kept across restarts.</summary>
    public interface IRepository<T> where T : class
    {
        void AddRange(IEnumerable<T> entities);

        /// <summary>Removes and returns every stored entity.</summary>
        T[] Extract();

        /// <summary>Stores the entity's properties under its keys.</summary>
        void Update(T entity);

        /// <summary>The entity with these key values, or the factory's one, stored.</summary>
        T GetOrAdd(object[] keys, Func<T> factory);
    }
}
