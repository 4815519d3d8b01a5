/*
 * Declares an empty class with no members and no converter interface.
 */
namespace SOLRITRA.Client.CY.Helper.Converters
{
    public class DinnerConverter
    {
    }
}
