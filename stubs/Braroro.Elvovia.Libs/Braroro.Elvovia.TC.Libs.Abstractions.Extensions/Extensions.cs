// Replaces the framework's extension methods (not in the repo).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime SubtractSeconds(this DateTime value, double seconds) => value.AddSeconds(-seconds);

        public static DateTime SubtractMilliseconds(this DateTime value, double milliseconds) => value.AddMilliseconds(-milliseconds);

        public static DateTime SubtractMinutes(this DateTime value, double minutes) => value.AddMinutes(-minutes);

        /// <summary>The start of the period of <paramref name="periodSeconds"/> (counted from midnight) that holds the value.</summary>
        public static DateTime RoundToPeriod(this DateTime value, int periodSeconds)
        {
            var period = TimeSpan.FromSeconds(periodSeconds).Ticks;
            return value.Date.AddTicks(value.TimeOfDay.Ticks / period * period);
        }

        /// <summary>Local time as <c>yyyy-MM-ddTHH:mm:ss</c>.</summary>
        public static string ToStringLocal(this DateTime value)
            => value.ToLocalTime().ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>UTC as <c>yyyy-MM-ddTHH:mm:ssZ</c>.</summary>
        public static string ToStringUtc(this DateTime value)
            => value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
    }

    public static class EnumerableExtensions
    {
        public static void ForEachItem<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        /// <summary>Consecutive groups of at most <paramref name="size"/> items.</summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size) => source.Chunk(size);

        /// <summary>Runs an action on the whole sequence (read once) and hands it on.</summary>
        public static IEnumerable<T> Do<T>(this IEnumerable<T> source, Action<IEnumerable<T>> action)
        {
            var items = source.ToList();
            action(items);
            return items;
        }

        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) => source.Where(item => item != null);

        public static bool EqualsAny<T>(this T value, params T[] candidates) => candidates.Any(c => Equals(value, c));

        public static string ToString<T>(this IEnumerable<T> source, string separator) => string.Join(separator, source);

        public static ConcurrentDictionary<TKey, TValue> ToConcurrentDictionary<TSource, TKey, TValue>(
            this IEnumerable<TSource> source, Func<TSource, TKey> key, Func<TSource, TValue> value)
            => new ConcurrentDictionary<TKey, TValue>(source.Select(s => new KeyValuePair<TKey, TValue>(key(s), value(s))));

        public static void AddRange<T>(this ConcurrentBag<T> bag, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                bag.Add(item);
            }
        }

        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
            => key != null && dictionary.TryGetValue(key, out var value) ? value : default;

        public static void AddOrUpdate<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value) => dictionary[key] = value;
    }

    public static class ObjectExtensions
    {
        /// <summary>The value, or an exception with the message when it is null.</summary>
        public static T NotNull<T>(this T value, Func<string> message)
            => value ?? throw new InvalidOperationException(message());

        /// <summary>A numeric value as the 8 bytes of a double.</summary>
        public static byte[] GetBytes(this object value) => BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture));

        /// <summary>An empty table with a column per public property of the type.</summary>
        public static DataTable ToDataTable(this Type type)
        {
            var table = new DataTable(type.Name);
            foreach (var property in type.GetProperties())
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }

            return table;
        }
    }
}
