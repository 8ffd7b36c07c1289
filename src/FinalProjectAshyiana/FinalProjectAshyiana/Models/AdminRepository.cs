/*
 * Checks admin credentials against the Admins table of WebDataEntities3, opening a new context for
 * each call.
 */
using System.Linq;
using System.Web;
using System.Data.Entity;
namespace FinalProjectAshyiana.Models
{
    public interface IAdmin
    {

        bool verify(Admin a);

    }
    public class AdminRepository:IAdmin
    {
        public bool verify(Admin a)
        {
            bool status = false;
            using (WebDataEntities3 ob = new WebDataEntities3())
            {
                // Both the name and the password must equal the stored values; the result is true
                // when a matching row has a non-null name and password.
                var res = ob.Admins.Where(x => x.Name_ == a.Name_ && x.Password == a.Password);

                foreach (var h in res)
                {
                    if (h.Name_ != null && h.Password != null)
                    {
                        status = true;
                    }
                    else if (h.Name_ == null && h.Password == null)
                    {
                        status = false;
                    }
                }
            }
            return status;
        }
    }
}
