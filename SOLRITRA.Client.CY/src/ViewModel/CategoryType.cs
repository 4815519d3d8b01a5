/*
 * Enum with three choices: all, dish categories or combo categories.
 */
namespace SOLRITRA.Client.CY.ViewModel
{
    public enum CategoryType
    {
        All,
        DishCategory,
        ComboCategory
    }
}
