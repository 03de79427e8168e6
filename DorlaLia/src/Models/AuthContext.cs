/*
 * Entity Framework identity context for IdentityUser accounts, opened through the connection
 * string or name "AuthContext".
 */
using System.Web;
using Microsoft.AspNet.Identity.EntityFramework;
using VelriRex.API;

namespace DorlaLia.Models
{
    public class AuthContext : IdentityDbContext<IdentityUser>
    {
        public AuthContext()
            : base("AuthContext")
        {
        }

    }
}
