/*
 * Returns a store's discount schemes. StoreDiscountListResponseDto wraps a list of
 * DiscountSchemeSingleDto, the same type that StoreDiscountInfoResponseDto exposes as
 * DiscountInfo.
 */
using System;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreDiscountListResponseDto : BaseResponseDto
    {
        public List<DiscountSchemeSingleDto> Data { get; set; }
    }

    public class DiscountSchemeSingleDto
    {
        public string DiscountId { get; set; }
        public string StoreId { get; set; }
        public string Name { get; set; }
        public decimal Rate { get; set; }
        public string Remark { get; set; }
        public DateTime CreateOn { get; set; }
    }
}
