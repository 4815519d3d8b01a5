/*
 * Sets the given window as Owner and then returns the result of the blocking ShowDialog.
 */
using System;
using System.Windows;
using SOLRITRA.Utils;

namespace SOLRITRA.Client.CY.Modules.Util
{
    public static class WindowExtension
    {
        public static Boolean? ShowDialog(this Window w, Window owner)
        {
            w.Owner = owner;
            return w.ShowDialog();
        }
    }
}
