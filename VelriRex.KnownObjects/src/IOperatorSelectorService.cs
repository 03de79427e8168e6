/*
 * Contract for choosing the current operator and for checking a login and password, optionally
 * making that user current.
 */
namespace VelriRex.KnownObjects
{
    using VelriRex.KnownObjects;

    public interface IOperatorSelectorService
    {
        CurrentOperatorClass SelectOperator();
        bool ValidateUser(string pUserLogin, string pPassword, bool pMakeCurrentOperator);
    }
}
