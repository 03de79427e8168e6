/*
 * Wraps an ASP.NET Identity UserManager over an AuthContext-backed user store to create accounts
 * and look them up by name and password. The constructor builds both the context and the manager,
 * and the repository owns them until Dispose releases them, so one instance serves one unit of
 * work.
 */
using System;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using System.Threading.Tasks;

namespace DorlaLia.Models
{
    public class AuthRepository : IDisposable
    {
        private AuthContext _ctx;
        private UserManager<IdentityUser> _userManager;

        public AuthRepository()
        {
            _ctx = new AuthContext();
            _userManager = new UserManager<IdentityUser>(new UserStore<IdentityUser>(_ctx));
        }

        public async Task<IdentityResult> RegisterUser(UserModel userModel)
        {
            IdentityUser identityUser = new IdentityUser
            {
                UserName = userModel.UserName
            };

            // CreateAsync hashes and stores the password; validation failures come back inside the
            // IdentityResult rather than as exceptions.
            var result = await _userManager.CreateAsync(identityUser, userModel.Password);

            return result;
        }

        public async Task<IdentityUser> FindUser(string userName, string password)
        {
            // FindAsync yields null when the user name is unknown or the password does not match.
            IdentityUser identityUser = await _userManager.FindAsync(userName , password);
            return identityUser;
        }

        public void Dispose()
        {
            _ctx.Dispose();
            _userManager.Dispose();
        }
    }
}
