/*
 * Login form data holding the submitted user name and password.
 */
using System;

namespace DorlaLia.Models
{
    public class LoginViewModel
    {
        public String username { get; set; }
        public String password { get; set; }
    }
}
