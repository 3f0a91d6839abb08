using System;

namespace CourierApp.DataShareModel
{
    /// <summary>
    /// One row of the master menu: its title and the page type opened when it is picked.
    /// </summary>
    public class MasterPageItem
    {
        public string Title { get; set; }
        public Type TargetType { get; set; }
    }
}
