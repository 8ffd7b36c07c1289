/*
 * Entity with four settable properties, read and written through the Users set of
 * WebDataEntities3.
 */
namespace FinalProjectAshyiana.Models
{
    public partial class User
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string Email_Address { get; set; }
    }
}
