/*
 * Admin account row whose name and password the admin login compares.
 */
namespace FinalProjectAshyiana.Models
{
    public partial class Admin
    {
        public int Id { get; set; }
        public string Name_ { get; set; }
        public string Password { get; set; }
    }
}
