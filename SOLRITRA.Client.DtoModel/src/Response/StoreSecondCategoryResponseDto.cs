/*
 * Returns SecondCategoryDto view-model items in Categorys, in the same shape as the first-category
 * response.
 */
using SOLRITRA.Client.DtoModel.ViewModel;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreSecondCategoryResponseDto : BaseResponseDto
    {
        public List<SecondCategoryDto> Categorys { get; set; }
    }
}
