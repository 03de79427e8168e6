using System;
using System.Reflection;
using System.Runtime.Serialization;
using CardAccess.Settings;
using VelriRex.CustomerService;
using Xunit;

namespace VelriRex.CustomerService.Tests
{
    // The tool's own rules, called as its forms call them (the members are private or internal).
    public class CustomerServiceTests
    {
        private static readonly Type CommonUtils = typeof(FormMain).Assembly.GetType("VelriRex.CustomerService.CommonUtils");

        private static object Call(Type type, object target, string name, params object[] args)
        {
            return type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);
        }

        [Fact]
        public void ConnectionUsesTheStoredLoginElseWindowsAuthentication()
        {
            var settings = (CardAccessSettings)Call(CommonUtils, null, "GetSettings");
            settings.DatabaseUserName = "sa";
            settings.DatabasePassword = "pw";
            string sql = (string)Call(CommonUtils, null, "GetConnectionString", "db1", "Config");
            Assert.Contains("User ID=sa", sql);
            Assert.DoesNotContain("Integrated Security=True", sql);

            settings.DatabaseUserName = settings.DatabasePassword = "";
            sql = (string)Call(CommonUtils, null, "GetConnectionString", "db1", "Config");
            Assert.Contains("Integrated Security=True", sql);
            Assert.DoesNotContain("User ID=sa", sql);
        }

        [Fact]
        public void MigratedReportTasksLogNoPassword()
        {
            Assert.Equal("X128 Tevnt Uadmin P**** REvent", Call(typeof(FormPostFix), null, "MaskPassword", "X128 Tevnt Uadmin Psecret REvent"));
        }

        [Fact]
        public void OnlyAnLdapsPathAsksForCredentials()
        {
            // The form is not constructed: its controls need a display.
            object form = FormatterServices.GetUninitializedObject(typeof(FormLdap));
            object[] args = { "LDAPS://DC.EXAMPLE:636", false };
            Assert.Equal("LDAPS://DC.EXAMPLE:636", Call(typeof(FormLdap), form, "LDAPPathValidate", args));
            Assert.True((bool)args[1]);
            args = new object[] { "DC.EXAMPLE.LOCAL", true };
            Assert.Equal("LDAP://DC.EXAMPLE.LOCAL", Call(typeof(FormLdap), form, "LDAPPathValidate", args));
            Assert.False((bool)args[1]);
        }

        [Fact]
        public void GroupsOfADirectoryThatDoesNotAnswerComeBackAsAnErrorLine()
        {
            var form = (FormLdap)FormatterServices.GetUninitializedObject(typeof(FormLdap));
            Assert.StartsWith(Environment.UserName + "|ERROR: ", form.GetUserGroups("LDAP://localhost"));
        }
    }
}
