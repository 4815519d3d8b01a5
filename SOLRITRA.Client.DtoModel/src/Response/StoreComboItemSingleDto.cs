/*
 * One combo item record from a store's menu data. It carries the combo's codes and names, several
 * prices, sale and discount flags of type DefaultBoolean, display data and counters.
 */
using System;
using SOLRITRA.Utils;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response
{
    public class StoreComboItemSingleDto
    {
        public string StoreId { get; set; }

        public string ComboCode { get; set; }

        public string ComboName { get; set; }

        public string KindsCode { get; set; }

        /// <summary>
        /// Nullable, unlike Price, OnlinePrice and TakeoutPrice, so a missing value stays null
        /// instead of becoming 0.
        /// </summary>
        public decimal? OriginalPrice { get; set; }

        public decimal Price { get; set; }

        public decimal OnlinePrice { get; set; }

        public decimal TakeoutPrice { get; set; }

        public string BarCode { get; set; }

        public decimal SecondDiscount { get; set; }

        public DefaultBoolean AllowDiscount { get; set; }

        public DefaultBoolean AllowMbrDiscount { get; set; }

        public decimal OnlineSalesNum { get; set; }

        public DefaultBoolean AllowOnlineSales { get; set; }

        public DefaultBoolean AllowTakeOut { get; set; }

        public DefaultBoolean AllowEatIn { get; set; }

        public string SpellCode { get; set; }

        public DefaultBoolean Frontent { get; set; }

        public string ImgPath { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// Nullable, so an item can have no sort position.
        /// </summary>
        public int? SortNumber { get; set; }

        public DateTime CreateOn { get; set; }
       

        public long SoldNumber { get; set; }

        public SelectedLimit SelectedLimit { get; set; }

        public int LimitNumber { get; set; }

        public string KindsName { get; set; }
    }
}
