/*
 * Returns print departments in two forms: Departments holds two-part KeyValueOptionDto pairs and
 * DevDepartments holds three-part KeyValueOptionDtoExt entries, all typed as strings.
 */
using SOLRITRA.Client.DtoModel.Domain;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreQueryPrintDepartmentResponseDto: BaseResponseDto
    {
        public List<KeyValueOptionDto<string, string>> Departments { get; set; }
        public List<KeyValueOptionDtoExt<string, string, string>> DevDepartments { get; set; }
    }
}
