/*
 * Searches the WPF visual tree through VisualTreeHelper, either downward for descendants of a
 * given element type or upward for an ancestor. The list method walks the whole subtree
 * depth-first and collects matches in pre-order. The named lookup searches that list, the parent
 * lookup climbs one parent at a time, and the single-level named lookup checks only direct
 * children. The methods keep no state between calls.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace SOLRITRA.Client.CY.Helper
{
    /// <summary>
    /// 用于查找界面空间的辅助类
    /// </summary>
    public class ControlsHelper
    {
        /// <summary>
        /// 根据控件的类型（Linq Generic）递归获取其所有子空间
        /// </summary>
        /// <typeparam name="T">控件类型</typeparam>
        /// <param name="obj">当前查询后控件的父控件</param>
        /// <returns>返回所有子控件的列表</returns>
        public List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            List<T> childList = new List<T>();

            // A node with no children skips the loop and returns an empty list, which is what ends
            // the recursion.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);

                // A match is added before its own descendants, so results come in pre-order. The
                // recursion below also descends into matches, so nested elements of type T are
                // collected too.
                if (child is T)
                {
                    childList.Add((T)child);
                }
                childList.AddRange(GetChildObjects<T>(child));
            }

            return childList;
        }
        /// <summary>
        /// 根据控件的Name属性和类型递归查询后代对象，并获取所查找的指定控件
        /// </summary>
        /// <typeparam name="T">查找的控件类型</typeparam>
        /// <param name="name">查找的控件名</param>
        /// <param name="obj">当前查询后控件的父控件</param>
        /// <returns>返回所查找的控件</returns>
        public T GetChildObjects<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            // The whole subtree is collected before any name is compared, so the cost is a full
            // traversal even when the match is near the top.
            List<T> childs = GetChildObjects<T>(obj);
            foreach (T element in childs)
            {
                // The first match in pre-order wins, and later elements with the same name are
                // ignored.
                if (element.Name == name)
                {
                    return element;
                }
            }
            return null;

        }
        /// <summary>
        /// 根据所给位置查找其父级控件
        /// </summary>
        /// <typeparam name="T">所要获取的父级控件的类型</typeparam>
        /// <param name="child">所给定的控件</param>
        /// <returns>所给的类型的父级控件</returns>
        public T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // The search starts at the parent, so the given element itself is never tested against
            // T.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            // Reaching the root of the visual tree without a match ends the climb with null.
            if (parentObject == null) return null;

            T parent = parentObject as T;

            if (parent != null)
                return parent;
            return FindVisualParent<T>(parentObject);
        }
        /// <summary>
        /// 根据控件的类型（Linq 单次）获取指定的子空间
        /// </summary>
        /// <typeparam name="T">控件类型</typeparam>
        /// <param name="name">子控件Name属性</param>
        /// <param name="obj">当前查询后控件的父控件</param>
        /// <returns>返回找到的子控件，找不到为 null</returns>
        public T GetChildObject<T>(string name, DependencyObject obj) where T : FrameworkElement
        {
            DependencyObject child = null;
            // Only immediate children are examined here, with no recursion into deeper levels.
            for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is T && ((T)child).Name == name)
                {
                    return ((T)child);
                }
            }

            return default(T);
        }
    }
}
