/*
 * Declares UpdaterService, a public class that has no members.
 */
namespace SOLRITRA.Client.Service
{
    public class UpdaterService
    {
    }
}
