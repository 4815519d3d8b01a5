/*
 * Returns FirstCategoryDto view-model items in Categorys on top of BaseResponseDto.
 */
using SOLRITRA.Client.DtoModel.ViewModel;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreFirstCategoryResponseDto : BaseResponseDto
    {
        public List<FirstCategoryDto> Categorys { get; set; }
    }
}
