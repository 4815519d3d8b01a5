/*
 * Searches the WPF visual tree below a given element. GetChildObjects walks every level and
 * collects the elements of a type, while GetChildObject looks only at direct children for one with
 * a given Name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace SOLRITRA.Client.CY.Helper
{
    public class ViewPage
    {
        /// <summary>
        /// 获得指定控件下的所有子控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();
            int numObjChildren = VisualTreeHelper.GetChildrenCount(obj);
            for (int i = 0; i < numObjChildren; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child is T)
                {
                    childList.Add((T)child);
                }
                // Recursion runs for every child, matched or not, so matches nested inside matches
                // are included, each parent listed before its descendants.
                childList.AddRange(GetChildObjects<T>(child));
            }
            return childList;
        }

        public static T GetChildObject<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;

            int numObjChildren = VisualTreeHelper.GetChildrenCount(obj);
            // Only direct children are checked, so a named element deeper in the tree is not found
            // and null is returned.
            for (int i = 0; i < numObjChildren; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T && ((child as T).Name == name))
                {
                    return child as T;
                }
            }
            return null;
        }


    }
}
