/*
 * Declares System_Info as an empty class with no fields or methods.
 */
namespace PritaRia
{
    public class System_Info
    {
    }
}
