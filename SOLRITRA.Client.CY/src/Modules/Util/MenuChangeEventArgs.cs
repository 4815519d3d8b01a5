/*
 * Holds a MenuChangeType and an untyped payload, both fixed at construction in readonly fields;
 * the class does not derive from EventArgs.
 */
using System;

namespace SOLRITRA.Client.CY.Modules.Util
{
    public class MenuChangeEventArgs
    {
        public readonly MenuChangeType MenuChangeType;
        public readonly Object Data;

        public MenuChangeEventArgs(MenuChangeType menuChangeType, Object data)
        {
            this.MenuChangeType = menuChangeType;
            this.Data = data;
        }
    }
}
