/*
 * Plain request holding three strings: a previous version id, a version id and a store id.
 */
using System;

namespace SOLRITRA.Client.DtoModel.Request
{
    public class AppUpdaterCompleteRequestDto
    {
        public String PreVersionId { get; set; }
        public String VersionId { get; set; }
        public String StoreId { get; set; }
    }
}
