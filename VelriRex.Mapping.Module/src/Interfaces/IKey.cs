/*
 * Supplies the single generic key that DataStore indexes models by.
 */
namespace VelriRex.Mapping.Module.Interfaces
{
    public interface IKey<TType>
    {
        TType GetKey();
    }
}
