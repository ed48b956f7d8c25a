/*
 * Declares class C, whose only method, Callback, has an empty body.
 */
namespace SmithChart
{
    class C
    {
        public void Callback()
        { 
        }
    }
}
