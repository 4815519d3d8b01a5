/*
 * Class-only attribute that records a screen index and a WindowStartupLocationInScreen value. The
 * ScreenType constructor casts its enum to int and chains to the index constructor, so both forms
 * end up in Index.
 */
using System;

namespace SOLRITRA.Client.CY.Modules.Util
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MultipScreenAttribute : Attribute
    {
        public MultipScreenAttribute(ScreenType type = ScreenType.Primary, WindowStartupLocationInScreen inScreen = WindowStartupLocationInScreen.CenterScreen) : this((int)type, inScreen)
        {
        }

        public MultipScreenAttribute(int index = 0, WindowStartupLocationInScreen inScreen = WindowStartupLocationInScreen.CenterScreen)
        {
            this.Index = index;
            this.InScreen = inScreen;
        }

        public WindowStartupLocationInScreen InScreen { get; private set; }

        public int Index { get; private set; }
    }
}
