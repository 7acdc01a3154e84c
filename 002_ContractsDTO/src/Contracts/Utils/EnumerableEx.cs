/*
 * Extension helpers for mapping sequences into lists, appending to collections, testing membership
 * by Id, joining strings and guarding against nulls. List conversion for plain sequences goes
 * through the lazy ConvertAll, and every string join ends in the enumerator-based StringJoin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Contracts.DTO;

namespace Contracts.Utils
{
    public static class EnumerableEx
    {
        /// <summary>
        /// The compiler picks this overload when the argument is statically an IList; it sizes the
        /// result to list.Count before filling it.
        /// </summary>
        public static IList<T> ConvertToList<Arg, T>(this IList<Arg> list, Func<Arg, T> func)
        {
            var result = new List<T>(list.Count);

            foreach (var item in list)
            {
                result.Add( func(item) );
            }
            return result;
        }

        public static IList<T> ConvertToList<Arg, T>(this IEnumerable<Arg> list, Func<Arg, T> func)
        {
            return list.ConvertAll(func).ToList();
        }

        /// <summary>
        /// Deferred: func runs only while the result is being enumerated, and it runs again on
        /// every enumeration.
        /// </summary>
        public static IEnumerable<T> ConvertAll<Arg, T>(this IEnumerable<Arg> list, Func<Arg, T> func)
        {
            foreach (var item in list)
            {
                yield return func(item);
            }
        }

        /// <summary>
        /// Returns the same collection it was given, so calls can be chained.
        /// </summary>
        public static ICollection<T> AddRange<T>(this ICollection<T> list, IEnumerable<T> addingList)
        {
            foreach (var item in addingList)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Matches on the Id values with ==, not on object references.
        /// </summary>
        public static bool Contains(this IEnumerable<IHasId> list, IHasId id)
        {
            foreach(var item in list)
            {
                if (item.Id == id.Id) return true;
            }
            return false;
        }
        
        
        public static string StringJoin(this IEnumerable<string> src, string separator) {
            using (var it = src.GetEnumerator())
            {
                // Empty input gives String.Empty. A single element is returned unchanged, with no
                // separator. Example: "a", "b", "c" with ", " gives "a, b, c".
                if (!it.MoveNext())
                    return String.Empty;

                string first = it.Current;
                if (!it.MoveNext())
                    return first;

                var sb = new StringBuilder(first);
                do
                {
                    sb.Append(separator);
                    sb.Append(it.Current);
                }
                while (it.MoveNext());

                return sb.ToString();
            }
        }

        /// <summary>
        /// StringJoin with no separator unless one is given.
        /// </summary>
        public static string Join(this IEnumerable<string> src, string separator = "")
        {
            return StringJoin(src, separator);
        }

        public static string StringJoin<T>(
            this IEnumerable<T> src, Func<T, string> convertor, string separator)
        {
            // Every element is first mapped through convertor and then joined.
            return StringJoin(src.Select(convertor), separator);
        }

        public static void CheckArgumentNull(this object arg, string argName)
        {
            // Throws ArgumentNullException carrying argName.
            if (ReferenceEquals(arg, null))
                throw new ArgumentNullException(argName);
        }

        public static R SafeGet<T, R>(this T src, Func<T, R> getter)
            where T : class
            where R : class
        {
            // A null src returns null without calling getter. The class constraint on R is what
            // allows null to be returned.
            if (src == null) return null;
            return getter(src);
        }
    }
}
