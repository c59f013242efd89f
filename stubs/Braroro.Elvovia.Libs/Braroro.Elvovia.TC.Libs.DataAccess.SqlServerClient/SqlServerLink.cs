// Stand-in for the platform's SQL Server link: a bulk copy adds the rows to the table's JSON file (see JsonFileTable).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Braroro.Elvovia.TC.Libs.DataAccess;
using Microsoft.Extensions.Configuration;

namespace Braroro.Elvovia.TC.Libs.DataAccess.SqlServerClient
{
    public interface ISqlServerLink
    {
        /// <summary>The database the link writes to.</summary>
        string Database { get; set; }

        /// <summary>Adds the rows to the table named by <see cref="DataTable.TableName"/>.</summary>
        void BulkCopy(DataTable table);
    }

    /// <summary>Tables are <c>&lt;Database:Folder&gt;/&lt;database&gt;/&lt;table&gt;.json</c>.</summary>
    public class SqlServerLink : ISqlServerLink
    {
        private static readonly ConcurrentDictionary<string, JsonFileTable<Dictionary<string, object>>> Tables =
            new ConcurrentDictionary<string, JsonFileTable<Dictionary<string, object>>>();

        private readonly IConfiguration configuration;

        public SqlServerLink(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public string Database { get; set; } = "master";

        public void BulkCopy(DataTable table)
        {
            var rows = table.Rows.Cast<DataRow>()
                .Select(r => table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c] is DBNull ? null : r[c]))
                .ToList();
            var name = $"{Database}/{table.TableName}";
            var file = Tables.GetOrAdd($"{configuration["Database:Folder"]}|{name}", _ => new JsonFileTable<Dictionary<string, object>>(configuration, name));
            file.Change(all => { all.AddRange(rows); return true; });
        }
    }
}
