/*
 * Entity for one house listing. The nullable ints let the price and the room counts be absent, and
 * the virtual Location navigation allows Entity Framework to load the related location lazily.
 */
namespace FinalProjectAshyiana.Models
{
    using System;
    
    public partial class House
    {
        public int Id { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// A house with a null price never meets the price filter, so it is left out of
        /// SearchAccordingToPrice.
        /// </summary>
        public Nullable<int> Price { get; set; }
        public string OwnerContactNo { get; set; }
        public string EmailAdress { get; set; }
        public string LocationName { get; set; }
        public string ImagePath { get; set; }
        public Nullable<int> BedRooms { get; set; }
        public Nullable<int> Washrooms { get; set; }
        public Nullable<int> Storeys { get; set; }
        public Nullable<int> Kitchen { get; set; }
        public string Dinning_Room { get; set; }
        public string Parking { get; set; }
        public string Lawn { get; set; }
        public string Drawing_Room { get; set; }
        public string Iimage1 { get; set; }
        public string Iimage2 { get; set; }
        public string Iimage3 { get; set; }
    
        public virtual Location Location { get; set; }
    }
}
