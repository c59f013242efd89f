// Replaces the framework's SQLite persistence (not in the repo) with Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.Abstractions.DataPersistence;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Braroro.Elvovia.Libs.DataPersistence.SQLite
{
    public interface ISQLiteContext
    {
        IRepositoryRegistration<TEntity> RegisterRepository<TEntity>() where TEntity : class, new();
    }

    /// <summary>Names the columns of an entity's table.</summary>
    public interface IRepositoryRegistration<TEntity> where TEntity : class, new()
    {
        /// <summary>The key: one property (<c>e => e.Id</c>) or several (<c>e => new { e.A, e.B }</c>).</summary>
        IRepositoryRegistration<TEntity> AddKeys(Expression<Func<TEntity, object>> keys);

        IRepositoryRegistration<TEntity> AddProperties(params Expression<Func<TEntity, object>>[] properties);
    }

    public static class SQLitePersistenceExtensions
    {
        /// <summary>
        /// Registers an <see cref="IRepository{T}"/> per entity, a table each in the SQLite file of the
        /// "SQLite:File" setting.
        /// </summary>
        public static void UseDataPersistenceSQLite(this DependencyFactoryBase factory, Action<ISQLiteContext> configure)
            => configure(new Context(factory));

        private sealed class Context : ISQLiteContext
        {
            private readonly DependencyFactoryBase factory;

            public Context(DependencyFactoryBase factory)
            {
                this.factory = factory;
            }

            public IRepositoryRegistration<TEntity> RegisterRepository<TEntity>() where TEntity : class, new()
            {
                var table = new SQLiteTable<TEntity>();
                factory.Services.AddSingleton<IRepository<TEntity>>(p => table.Open(p.GetRequiredService<IConfiguration>()));
                return table;
            }
        }
    }

    /// <summary>
    /// A table named after the entity, with exactly its registered keys and properties. A single integer key
    /// left at 0 is numbered by SQLite.
    /// </summary>
    public sealed class SQLiteTable<TEntity> : IRepositoryRegistration<TEntity>, IRepository<TEntity> where TEntity : class, new()
    {
        private readonly List<PropertyInfo> keys = new List<PropertyInfo>();
        private readonly List<PropertyInfo> columns = new List<PropertyInfo>();
        private readonly object sync = new object();
        private string connectionString;

        private string Table => typeof(TEntity).Name;

        public IRepositoryRegistration<TEntity> AddKeys(Expression<Func<TEntity, object>> keys)
        {
            var body = keys.Body is UnaryExpression unary ? unary.Operand : keys.Body;
            IEnumerable<Expression> members = body is NewExpression created ? created.Arguments : new[] { body };
            this.keys.AddRange(members.Select(Property));
            return AddColumns(this.keys);
        }

        public IRepositoryRegistration<TEntity> AddProperties(params Expression<Func<TEntity, object>>[] properties)
            => AddColumns(properties.Select(p => Property(p.Body is UnaryExpression unary ? unary.Operand : p.Body)));

        private IRepositoryRegistration<TEntity> AddColumns(IEnumerable<PropertyInfo> properties)
        {
            columns.AddRange(properties.Where(p => !columns.Contains(p)).ToList());
            return this;
        }

        private static PropertyInfo Property(Expression member) => (PropertyInfo)((MemberExpression)member).Member;

        private bool AutoNumbered => keys.Count == 1 && keys[0].PropertyType == typeof(int);

        internal SQLiteTable<TEntity> Open(IConfiguration configuration)
        {
            var file = Path.GetFullPath(configuration["SQLite:File"] ?? "adapter.db");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            connectionString = new SqliteConnectionStringBuilder { DataSource = file }.ToString();
            var definitions = columns.Select(c => $"\"{c.Name}\" {SqlType(c.PropertyType)}");
            Execute($"CREATE TABLE IF NOT EXISTS \"{Table}\" ({string.Join(", ", definitions)}, PRIMARY KEY ({string.Join(", ", keys.Select(k => $"\"{k.Name}\""))}))");
            // A table of an earlier run gets the properties registered since then.
            var existing = new List<string>();
            using (var connection = Connect())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT name FROM pragma_table_info($table)";
                command.Parameters.AddWithValue("$table", Table);
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    existing.Add(reader.GetString(0));
                }
            }

            foreach (var column in columns.Where(c => !existing.Contains(c.Name)))
            {
                Execute($"ALTER TABLE \"{Table}\" ADD COLUMN \"{column.Name}\" {SqlType(column.PropertyType)}");
            }

            return this;
        }

        public void AddRange(IEnumerable<TEntity> entities)
        {
            var sql = $"INSERT OR REPLACE INTO \"{Table}\" ({string.Join(", ", columns.Select(c => $"\"{c.Name}\""))}) VALUES ({string.Join(", ", columns.Select((c, i) => $"$p{i}"))})";
            lock (sync)
            {
                using var connection = Connect();
                using var transaction = connection.BeginTransaction();
                foreach (var entity in entities)
                {
                    using var command = connection.CreateCommand();
                    command.CommandText = sql;
                    for (var i = 0; i < columns.Count; i++)
                    {
                        var value = columns[i].GetValue(entity);
                        command.Parameters.AddWithValue($"$p{i}", AutoNumbered && keys[0] == columns[i] && (int)value == 0 ? DBNull.Value : ToSql(value));
                    }

                    command.ExecuteNonQuery();
                }

                transaction.Commit();
            }
        }

        public TEntity[] Extract()
        {
            lock (sync)
            {
                using var connection = Connect();
                using var transaction = connection.BeginTransaction();
                var entities = Read(connection, string.Empty, Array.Empty<object>());
                using var delete = connection.CreateCommand();
                delete.CommandText = $"DELETE FROM \"{Table}\"";
                delete.ExecuteNonQuery();
                transaction.Commit();
                return entities.ToArray();
            }
        }

        public void Update(TEntity entity)
        {
            var values = columns.Except(keys).ToList();
            if (values.Count == 0)
            {
                return;
            }

            lock (sync)
            {
                using var connection = Connect();
                using var command = connection.CreateCommand();
                command.CommandText = $"UPDATE \"{Table}\" SET {string.Join(", ", values.Select((c, i) => $"\"{c.Name}\" = $v{i}"))} WHERE {KeyFilter()}";
                for (var i = 0; i < values.Count; i++)
                {
                    command.Parameters.AddWithValue($"$v{i}", ToSql(values[i].GetValue(entity)));
                }

                AddKeyParameters(command, keys.Select(k => k.GetValue(entity)).ToArray());
                command.ExecuteNonQuery();
            }
        }

        public TEntity GetOrAdd(object[] keyValues, Func<TEntity> factory)
        {
            lock (sync)
            {
                using (var connection = Connect())
                {
                    var found = Read(connection, " WHERE " + KeyFilter(), keyValues).FirstOrDefault();
                    if (found != null)
                    {
                        return found;
                    }
                }

                var entity = factory();
                AddRange(new[] { entity });
                return entity;
            }
        }

        private List<TEntity> Read(SqliteConnection connection, string filter, object[] keyValues)
        {
            using var command = connection.CreateCommand();
            command.CommandText = $"SELECT {string.Join(", ", columns.Select(c => $"\"{c.Name}\""))} FROM \"{Table}\"{filter}";
            if (keyValues.Length > 0)
            {
                AddKeyParameters(command, keyValues);
            }

            var entities = new List<TEntity>();
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                var entity = new TEntity();
                for (var i = 0; i < columns.Count; i++)
                {
                    columns[i].SetValue(entity, FromSql(reader.GetValue(i), columns[i].PropertyType));
                }

                entities.Add(entity);
            }

            return entities;
        }

        private string KeyFilter() => string.Join(" AND ", keys.Select((k, i) => $"\"{k.Name}\" = $k{i}"));

        private void AddKeyParameters(SqliteCommand command, object[] keyValues)
        {
            for (var i = 0; i < keys.Count; i++)
            {
                command.Parameters.AddWithValue($"$k{i}", ToSql(keyValues[i]));
            }
        }

        private SqliteConnection Connect()
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        private void Execute(string sql)
        {
            using var connection = Connect();
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        private static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(string) || type == typeof(DateTime) ? "TEXT"
                : type == typeof(byte[]) ? "BLOB"
                : type == typeof(float) || type == typeof(double) || type == typeof(decimal) ? "REAL"
                : "INTEGER";
        }

        private static object ToSql(object value) => value switch
        {
            null => DBNull.Value,
            DateTime time => time.ToString("o", CultureInfo.InvariantCulture),
            Enum e => Convert.ToInt64(e, CultureInfo.InvariantCulture),
            _ => value,
        };

        private static object FromSql(object value, Type type)
        {
            if (value is DBNull)
            {
                return null;
            }

            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(DateTime) ? DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
                : type.IsEnum ? Enum.ToObject(type, value)
                : type == typeof(byte[]) ? value
                : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
