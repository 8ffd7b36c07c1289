/*
 * Stores and checks user accounts in WebDataEntities3, opening a context for each call. SignUp
 * saves a salted hash from Crypto.HashPassword instead of the password itself. Verify checks a
 * login against those hashes, and VerfiyExisting tells whether a name is already taken.
 */
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Data.Entity;
namespace FinalProjectAshyiana.Models
{
    public interface IUser
    {

        void SignUp(User u);
        bool Verify(User u);
        bool VerfiyExisting(string name);
    }
    public class UserRepository : IUser
    {
        public void SignUp(User u)
        {
            using (WebDataEntities3 obj = new WebDataEntities3())
            {
                User u1 = new User();
                u1.Name = u.Name;
                // HashPassword throws on null, so a missing password is hashed as the empty
                // string.
                u1.Password = Crypto.HashPassword(u.Password ?? "");
                u1.Email_Address = u.Email_Address;
                obj.Users.Add(u1);
                obj.SaveChanges();
            }

        }

        public bool Verify(User u)
        {
            bool status = false;
            using (WebDataEntities3 ob = new WebDataEntities3())
            {
                // ToList pulls the rows with this name into memory, because VerifyHashedPassword
                // cannot run inside the SQL query; a null entered password is checked as the empty
                // string.
                var n = ob.Users.Where(x => x.Name == u.Name).ToList().Where(x => Crypto.VerifyHashedPassword(x.Password, u.Password ?? ""));

                foreach (var h in n)
                {
                    if (h.Name != null && h.Password != null)
                    {
                        status = true;
                    }
                    else if (h.Name == null && h.Password == null)
                    {
                        status = false;
                    }
                }

            }
            return status;

        }


        public bool VerfiyExisting(string name)
        {
            using (WebDataEntities3 ob = new WebDataEntities3())
            {
                bool status = false;
                // The status comes from the last matching row; when no row matches, it stays
                // false.
                var n = ob.Users.Where(x => x.Name == name);
                foreach (var h in n)
                {
                    if (h.Name != null)
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                    }
                }
                return status;
            }
        }

    }
}
