using System.Collections.Generic;

namespace AdbAppControl.Http.Models
{
    /// <summary>
    /// A payload that is a plain list, such as the package names the wizard recommends.
    /// </summary>
    public class ItemList<T>
    {
        public List<T> List { get; set; }
    }
}
