/*
 * Converts between List<T> and ObservableCollection<T> through two static methods. Each returns
 * null for null input, and otherwise a new collection with the same elements in the same order.
 * Adding or removing items in one collection later does not change the other.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SOLRITRA.Utils
{
    public class CollectionHelper
    {
        /// <summary>
        /// list转成可观察集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ObservableCollection<T> ListToObservableCollection<T>(List<T> list)
        {
            // A null list gives null, not an empty collection, so callers must check the result.
            if (list == null) return null;
            else return new ObservableCollection<T>(list);
        }

        /// <summary>
        /// 可观察集合转成list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oc"></param>
        /// <returns></returns>
        public static List<T> ObservableCollectionToList<T>(ObservableCollection<T> oc)
        {
            if (oc == null) return null;
            else return new List<T>(oc.ToList());
        }
    }
}
