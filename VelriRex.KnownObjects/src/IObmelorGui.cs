/*
 * Interface whose one callback takes an ArrayList of tables and returns object.
 */
namespace VelriRex.KnownObjects
{
    public interface IObmelorGui
    {
        object DBChangeCallBack(System.Collections.ArrayList pTableList);
    }
}
