using System;
using System.Collections.Generic;
using System.Drawing;

namespace AdbAppControl.Infrastructure.DataSerialization
{
    /// <summary>
    /// App icons by the name of their entry in the bridge's icons.zip (the package name plus
    /// ".png"); names compare without regard to case.
    /// </summary>
    public class IconsData : Dictionary<string, Image>
    {
        public IconsData() : base(StringComparer.OrdinalIgnoreCase)
        {
        }
    }
}
