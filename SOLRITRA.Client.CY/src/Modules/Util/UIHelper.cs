using System.Windows;
using System.Windows.Media;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Modules.Util
{
    /// <summary>
    /// FindVisualParent starts at the child's parent, so the child itself is never returned, and it
    /// returns null when no ancestor matches. The child must be a Visual or Visual3D, because
    /// VisualTreeHelper.GetParent rejects other objects.
    /// </summary>
    public class UIHelper
    {
        /// <summary>
        /// 查找最近的指定类型的父控件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="child">当前控件</param>
        /// <returns></returns>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            // we’ve reached the end of the tree
            if (parentObject == null) return null;

            // check if the parent matches the type we’re looking for
            T parent = parentObject as T;
            // The nearest match wins. Otherwise the search climbs one level per call.
            if (parent != null)
            {
                return parent;
            }
            else
            {
                // use recursion to proceed with next level
                return FindVisualParent<T>(parentObject);
            }
        }
    }
}
