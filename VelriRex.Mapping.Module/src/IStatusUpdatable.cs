/*
 * Public contract with a single CheckUpdate method taking an untyped parameter.
 */
namespace VelriRex.Mapping.Module
{
    public interface IStatusUpdatable
    {
        void CheckUpdate(object param);
    }
}
