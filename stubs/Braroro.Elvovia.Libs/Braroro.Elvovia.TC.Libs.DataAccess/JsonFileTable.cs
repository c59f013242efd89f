// Stand-in for the platform's databases: a table is a JSON file in the folder of the "Database:Folder" setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Serializer = Braroro.Elvovia.Libs.Serialization.JsonSerializer;

namespace Braroro.Elvovia.TC.Libs.DataAccess
{
    /// <summary>
    /// The rows of one table, read from <c>&lt;folder&gt;/&lt;name&gt;.json</c> at start and written back on each change.
    /// Rows that other systems write can be seeded in the same file. Thread-safe; callers get copies.
    /// </summary>
    public class JsonFileTable<TRow>
    {
        private readonly string path;
        private readonly List<TRow> rows;

        public JsonFileTable(IConfiguration configuration, string name)
        {
            path = Path.Combine(configuration["Database:Folder"] ?? "database", name + ".json");
            rows = File.Exists(path)
                ? JsonConvert.DeserializeObject<List<TRow>>(File.ReadAllText(path), Serializer.Settings) ?? new List<TRow>()
                : new List<TRow>();
        }

        /// <summary>Copies of the rows that match.</summary>
        public List<TRow> Select(Func<TRow, bool> predicate)
        {
            lock (rows)
            {
                return rows.Where(predicate).Select(Copy).ToList();
            }
        }

        /// <summary>Changes the rows under the table's lock and saves them.</summary>
        public TResult Change<TResult>(Func<List<TRow>, TResult> change)
        {
            lock (rows)
            {
                var result = change(rows);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                // Written beside the table and moved over it, so a reader never sees a half-written file.
                File.WriteAllText(path + ".tmp", JsonConvert.SerializeObject(rows, Formatting.Indented, Serializer.Settings));
                File.Move(path + ".tmp", path, true);
                return result;
            }
        }

        public static TRow Copy(TRow row)
            => JsonConvert.DeserializeObject<TRow>(JsonConvert.SerializeObject(row, Serializer.Settings), Serializer.Settings);
    }
}
