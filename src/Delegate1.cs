/*
 * Declares an internal class whose only method, Callback, does nothing.
 */
using System.Security.Permissions;


namespace SmithChart
{
    class Delegate1
    {
        public void Callback()
        {
        }

    }
}
