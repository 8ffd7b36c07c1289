/*
 * Location entity; the constructor starts Houses as an empty set so that houses can be added
 * without a null check.
 */
namespace FinalProjectAshyiana.Models
{
    using System.Collections.Generic;
    
    public partial class Location
    {
        public Location()
        {
            this.Houses = new HashSet<House>();
        }
    
        public int Id { get; set; }
        public string LocationName { get; set; }
    
        public virtual ICollection<House> Houses { get; set; }
    }
}
