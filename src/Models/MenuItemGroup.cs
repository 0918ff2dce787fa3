/*
 * Groups menu items under a heading; MenuItems returns the group itself.
 */
using System.Collections.Generic;

namespace SELDELIN.Models
{
    public class MenuItemGroup : List<MenuItem>
    {
        public string Heading { get; set; }

        public List<MenuItem> MenuItems => this;
    }
}
