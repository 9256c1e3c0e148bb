/*
 * Declares a class with no fields or methods besides a parameterless constructor that does
 * nothing.
 */
using System.Data.SqlClient;
namespace TVAMS.PresentationServices.BusinessContext
{
    public class SlotBC
    {
        public SlotBC()
        {
        }
    }
}
