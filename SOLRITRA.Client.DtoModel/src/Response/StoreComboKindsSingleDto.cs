/*
 * One combo kind record: its code and name, its owning store, an optional sort position, its
 * creation time, and whether it is allowed for inside, takeout and online sales.
 */
using System;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreComboKindsSingleDto
    {
        public string KindsCode { get; set; }
        public string StoreId { get; set; }
        public int? SortNumber { get; set; }
        public DateTime CreateOn { get; set; }
        public string KindsName { get; set; }
        public DefaultBoolean AllowInsideSales { get; set; }
        public DefaultBoolean AllowTakeOut { get; set; }
        public DefaultBoolean AllowOnlineSales { get; set; }
    }
}
