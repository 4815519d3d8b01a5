namespace SOLRITRA.Client.WcfModel.Request
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using SOLRITRA.Utils;
    using SOLRITRA.Utils.Enums;

    /// <summary>
    /// query bill summary by staff request
    /// </summary>
    public class StoreBillSummaryByStaffRequest : BaseRequest
    {
        /// <summary>
        /// Nullable so that leaving it unset sends null instead of the enum's first value, which
        /// the service can take as no filter.
        /// </summary>
        [JsonProperty("business_model")]
        public BusinessModel? BusinessModel { get; set; }

        /// <summary>
        /// PageIndex and PageSize are plain ints and default to 0 when unset; this class applies no
        /// base or range rule.
        /// </summary>
        [JsonProperty("page_index")]
        public int PageIndex { get; set; }

        [JsonProperty("page_size")]
        public int PageSize { get; set; }

        [JsonProperty("search_keyword")]
        public string SearchKeyword { get; set; }

        /// <summary>
        /// Nullable like BusinessModel; null sends no specific status rather than the enum's
        /// default.
        /// </summary>
        [JsonProperty("check_status")]
        public CheckoutStatus? CheckStatus { get; set; }

        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Nullable enum; unset sends null rather than the first enum member.
        /// </summary>
        [JsonProperty("staff_query_type")]
        public StaffQueryType? StaffQueryType { get; set; }
        
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/orderhistory.svc/billsummarybystaff";
        }
    }

    /// <summary>
    /// query store bill summary request request
    /// </summary>
    public class StoreBillSummaryRequest : BaseRequest
    {
        [JsonProperty("business_model")]
        public BusinessModel? BusinessModel { get; set; }

        [JsonProperty("search_keyword")]
        public string SearchKeyword { get; set; }

        [JsonProperty("check_status")]
        public CheckoutStatus? CheckStatus { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/orderhistory.svc/billsummary";
        }
    }

    /// <summary>
    /// query store bisiness summary request request
    /// </summary>
    public class StoreBusinessSummaryRequest : BaseRequest
    {
        [JsonProperty("business_model")]
        public BusinessModel? BusinessModel { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/storemanager.svc/businesssummary";
        }
    }

    /// <summary>
    /// query store combo item request
    /// </summary>
    public class StoreComboItemRequest : BaseRequest
    {
        /// <summary>
        /// DefaultBoolean? is a three-state filter: null leaves the flag unspecified, while a value
        /// asks for a match on it.
        /// </summary>
        [JsonProperty("allow_online_sales")]
        public DefaultBoolean? AllowOnlineSales { get; set; }

        [JsonProperty("allow_takeout")]
        public DefaultBoolean? AllowTakeOut { get; set; }

        [JsonProperty("allow_eat_in")]
        public DefaultBoolean? AllowEatIn { get; set; }

        /// <summary>
        /// Gets or sets store auth combo kind code
        /// </summary>
        [JsonProperty("kinds_code")]
        public string KindsCode { get; set; }

        /// <summary>
        /// Gets or sets combo code
        /// </summary>
        [JsonProperty("combo_code")]
        public string ComboCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/combo.svc/getcomboitems";
        }
    }

    /// <summary>
    /// query store combo kinds request
    /// </summary>
    public class StoreComboKindsRequest : BaseRequest
    {
        /// <summary>
        /// The same three-state filter pattern as the combo item query; null leaves the channel
        /// unspecified.
        /// </summary>
        [JsonProperty("allow_inside_sales")]
        public DefaultBoolean? AllowInsideSales { get; set; }

        [JsonProperty("allow_takeout")]
        public DefaultBoolean? AllowTakeOut { get; set; }

        [JsonProperty("allow_online_sales")]
        public DefaultBoolean? AllowOnlineSales { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/combo.svc/getcombokinds";
        }
    }

    /// <summary>
    /// query store basic info request
    /// </summary>
    public class StoreBasicInfoRequest : BaseRequest
    {
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/storemanager.svc/getstorebasicinfo";
        }
    }

    /// <summary>
    /// Combo and detail codes select one part of a combo structure; both go as strings and are not
    /// checked here.
    /// </summary>
    public class StoreComboStructRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets combo ID
        /// </summary>
        [JsonProperty("combo_code")]
        public string ComboCode { get; set; }

        /// <summary>
        /// Gets or sets combo detail ID
        /// </summary>
        [JsonProperty("detail_code")]
        public string DetailCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/combo.svc/getcombostruct";
        }
    }

    /// <summary>
    /// Store counter settle request
    /// </summary>
    public class StoreCounterSettleRequest : BaseRequest
    {
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/table.svc/countersettle";
        }
    }

    /// <summary>
    /// Store dinner change number request
    /// </summary>
    public class StoreDinnerChangeNumberRequest : BaseRequest
    {
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        [JsonProperty("detail_code")]
        public string DetailCode { get; set; }

        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Decimal, so fractional quantities are allowed on the wire, for example 1.5 for a dish
        /// sold by weight.
        /// </summary>
        [JsonProperty("new_number")]
        public decimal NewNumber { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/dinnerchangenumber";
        }
    }

    /// <summary>
    /// Store dinner check out request
    /// </summary>
    public class StoreDinnerCheckoutRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets bill number
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// Gets or sets store staff code
        /// </summary>
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Gets or sets current code
        /// </summary>
        [JsonProperty("current_code")]
        public string CurrentCode { get; set; }

        /// <summary>
        /// Gets or sets pay methods
        /// </summary>
        [JsonProperty("pay_methods")]
        public List<Domain.KeyValueOptionExt<string, string, decimal>> PayMethods { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is free
        /// </summary>
        [JsonProperty("free")]
        public bool Free { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether print small ticket
        /// </summary>
        [JsonProperty("print_small_ticket")]
        public bool PrintSmallTicket { get; set; }

        /// <summary>
        /// Gets or sets receipt fee
        /// </summary>
        [JsonProperty("receipt_fee")]
        public decimal ReceiptFee { get; set; }

        /// <summary>
        /// Gets or sets manual derate
        /// </summary>
        [JsonProperty("manual_derate")]
        public decimal ManualDerate { get; set; }

        /// <summary>
        /// Gets or sets auto derate
        /// </summary>
        [JsonProperty("auto_derate")]
        public decimal AutoDerate { get; set; }

        /// <summary>
        /// Gets or sets coupon request
        /// </summary>
        [JsonProperty("coupon")]
        public CouponRequest Coupon { get; set; }

        /// <summary>
        /// Gets or sets store manual discount setting
        /// </summary>
        [JsonProperty("discount")]
        public DiscountRequest Discount { get; set; }

        /// <summary>
        /// Gets or sets shop of member card
        /// </summary>
        [JsonProperty("card_id")]
        public string CardId { get; set; }

        /// <summary>
        /// Gets or sets the member's pay password, checked by the member picker
        /// </summary>
        [JsonProperty("pay_password")]
        public string PayPassword { get; set; }

        /// <summary>
        /// Gets or sets gz archives id
        /// </summary>
        [JsonProperty("gz_archives_id")]
        public string GZArchivesId { get; set; }

        /// <summary>
        /// Gets or sets table code
        /// </summary>
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// Gets or sets ammount type
        /// </summary>
        [JsonProperty("amount_type")]
        public CheckoutReceive AmountType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is Integral
        /// </summary>
        [JsonProperty("is_point_deductible")]
        public bool IsPointDeductible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether print pay
        /// </summary>
        [JsonProperty("is_print_pay_qrcode")]
        public bool IsPrintPayQrCode { get; set; }

        /// <summary>
        /// Gets or sets auth code
        /// </summary>
        [JsonProperty("auth_code")]
        public string AuthCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/dinnercheckout";
        }
    }

    /// <summary>
    /// Store dinner pre check out request
    /// </summary>
    public class StoreDinnerPreCheckoutRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets bill number
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// Gets or sets store staff code
        /// </summary>
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Gets or sets current code
        /// </summary>
        [JsonProperty("current_code")]
        public string CurrentCode { get; set; }

        /// <summary>
        /// Gets or sets pay methods
        /// </summary>
        [JsonProperty("pay_methods")]
        public List<Domain.KeyValueOptionExt<string, string, decimal>> PayMethods { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is free
        /// </summary>
        [JsonProperty("free")]
        public bool Free { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether print small ticket
        /// </summary>
        [JsonProperty("print_small_ticket")]
        public bool PrintSmallTicket { get; set; }

        /// <summary>
        /// Gets or sets receipt fee
        /// </summary>
        [JsonProperty("receipt_fee")]
        public decimal ReceiptFee { get; set; }

        /// <summary>
        /// Gets or sets manual derate
        /// </summary>
        [JsonProperty("manual_derate")]
        public decimal ManualDerate { get; set; }

        /// <summary>
        /// Gets or sets auto derate
        /// </summary>
        [JsonProperty("auto_derate")]
        public decimal AutoDerate { get; set; }

        /// <summary>
        /// Gets or sets coupon request
        /// </summary>
        [JsonProperty("coupon")]
        public CouponRequest Coupon { get; set; }

        /// <summary>
        /// Gets or sets store manual discount setting
        /// </summary>
        [JsonProperty("discount")]
        public DiscountRequest Discount { get; set; }

        /// <summary>
        /// Gets or sets shop of member card
        /// </summary>
        [JsonProperty("card_id")]
        public string CardId { get; set; }

        /// <summary>
        /// Gets or sets gz archives id
        /// </summary>
        [JsonProperty("gz_archives_id")]
        public string GZArchivesId { get; set; }

        /// <summary>
        /// Gets or sets table code
        /// </summary>
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// Gets or sets ammount type
        /// </summary>
        [JsonProperty("amount_type")]
        public CheckoutReceive AmountType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is Integral
        /// </summary>
        [JsonProperty("is_point_deductible")]
        public bool IsPointDeductible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether print pay
        /// </summary>
        [JsonProperty("is_print_pay_qrcode")]
        public bool IsPrintPayQrCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/dinnerprecheckout";
        }
    }


    /// <summary>
    /// Nested inside the checkout and pre-checkout requests under "coupon"; when the parent's
    /// Coupon is null the key is sent as null unless the serializer settings drop nulls.
    /// </summary>
    public class CouponRequest
    {
        /// <summary>
        /// Gets or sets type
        /// </summary>
        [JsonProperty("type")]
        public CouponType Type { get; set; }

        /// <summary>
        /// Gets or sets face value
        /// </summary>
        [JsonProperty("face_value")]
        public decimal FaceValue { get; set; }
    }

    /// <summary>
    /// Nested under "discount" in the checkout and pre-checkout requests; the wire names here must
    /// match what the service expects field for field, including the scheme name key exactly as
    /// written.
    /// </summary>
    public class DiscountRequest
    {
        /// <summary>
        /// Gets or sets type
        /// </summary>
        [JsonProperty("type")]
        public DiscountType Type { get; set; }

        /// <summary>
        /// Gets or sets discount id
        /// </summary>
        [JsonProperty("discount_id")]
        public string DiscountId { get; set; }

        /// <summary>
        /// Gets or sets scheme name
        /// </summary>
        [JsonProperty("scheme_namea")]
        public string SchemeName { get; set; }

        /// <summary>
        /// Gets or sets rate
        /// </summary>
        [JsonProperty("rate")]
        public decimal Rate { get; set; }
    }

    /// <summary>
    /// Store dinner retire request
    /// </summary>
    public class StoreDinnerRetireRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets bill number
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// Gets or sets table code
        /// </summary>
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// Gets or sets staff code
        /// </summary>
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Gets or sets dish list
        /// </summary>
        [JsonProperty("dish_list")]
        public List<Domain.KeyValueOption<string, decimal>> DishList { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/dinnerretire";
        }
    }

    /// <summary>
    /// Store dinner stafforder submit request
    /// </summary>
    public class StoreDinnerStaffOrderSubmitRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets use for print tag
        /// </summary>
        [JsonProperty("business_model")]
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// Gets or sets whether to print small bills
        /// </summary>
        [JsonProperty("print_small_ticket")]
        public bool PrintSmallTicket { get; set; }

        /// <summary>
        /// Gets or sets store staff code
        /// </summary>
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Gets or sets store staff name
        /// </summary>
        [JsonProperty("staff_name")]
        public string StaffName { get; set; }

        /// <summary>
        /// Gets or sets man number
        /// </summary>
        [JsonProperty("man_number")]
        public int ManNumber { get; set; }

        /// <summary>
        /// Gets or sets counter code
        /// </summary>
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// Gets or sets total fee
        /// </summary>
        [JsonProperty("total_fee")]
        public decimal TotalFee { get; set; }

        /// <summary>
        /// Gets or sets remark
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// Gets or sets CardID
        /// </summary>
        [JsonProperty("card_id")]
        public string CardId { get; set; }

        /// <summary>
        /// Gets or sets detials
        /// </summary>
        [JsonProperty("details")]
        public List<UnifyOrderDetailSingle100> Details { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/dinnerstaffordersubmit";
        }
    }
    
    /// <summary>
    /// Store discount info request
    /// </summary>
    public class StoreDiscountInfoRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets bill number
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// Gets or sets discount id
        /// </summary>
        [JsonProperty("discount_id")]
        public string DiscountId { get; set; }

        /// <summary>
        /// Gets or sets card id
        /// </summary>
        [JsonProperty("card_id")]
        public string CardId { get; set; }

        /// <summary>
        /// Gets or sets rate
        /// </summary>
        [JsonProperty("rate")]
        public decimal Rate { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/storemanager.svc/getdiscountinfo";
        }
    }

    /// <summary>
    /// Store discount list request
    /// </summary>
    public class StoreDiscountListRequest : BaseRequest
    {
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/storemanager.svc/getdiscountlist";
        }
    }

    /// <summary>
    /// Store dish list request
    /// </summary>
    public class StoreDishListRequest : BaseRequest
    {
        /// <summary>
        /// Paging fields take effect only together with EnablePaging; with it false, PageIndex and
        /// PageSize are still sent but carry their int defaults.
        /// </summary>
        [JsonProperty("enable_paging")]
        public bool EnablePaging { get; set; }

        [JsonProperty("page_index")]
        public int PageIndex { get; set; }

        [JsonProperty("page_size")]
        public int PageSize { get; set; }
        /// <summary>
        /// Gets or sets second level code
        /// </summary>
        [JsonProperty("second_code_array")]
        public List<string> SecondCodeArray { get; set; }

        /// <summary>
        /// Gets or sets key word
        /// </summary>
        [JsonProperty("key_word")]
        public string KeyWord { get; set; }

        /// <summary>
        /// Gets or sets state
        /// </summary>
        [JsonProperty("frontent")]
        public DefaultBoolean? Frontent { get; set; }

        /// <summary>
        /// Gets or sets sell out type
        /// </summary>
        [JsonProperty("sellout")]
        public DefaultBoolean? SellOut { get; set; }

        /// <summary>
        /// Gets or sets allow inside sales
        /// </summary>
        [JsonProperty("allow_inside_sales")]
        public DefaultBoolean? AllowInsideSales { get; set; }

        /// <summary>
        /// Gets or sets has spec
        /// </summary>
        [JsonProperty("has_spec")]
        public bool HasSpec { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/getdishlist";
        }

    }

    /// <summary>
    /// Store dish request
    /// </summary>
    public class StoreDishRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets has spec
        /// </summary>
        [JsonProperty("has_spec")]
        public bool HasSpec { get; set; }

        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/querydish";
        }
    }

    /// <summary>
    /// Store dish special frophsort request
    /// </summary>
    public class StoreDishSpecialFlavorListRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/getdishspecialflavorlist";
        }
    }

    /// <summary>
    /// Store dish special frophsort request
    /// </summary>
    public class StoreDishSpecialMakeListRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// Gets or sets item type
        /// </summary>
        [JsonProperty("item_type")]
        public ItemType? ItemType { get; set; }

        /// <summary>
        /// Gets or sets status
        /// </summary>
        [JsonProperty("status")]
        public DefaultBoolean? Status { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/getdishspecialmakelist";
        }
    }

    /// <summary>
    /// Store dish spec list request
    /// </summary>
    public class StoreDishSpecListRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// Gets or sets spec frontent
        /// </summary>
        [JsonProperty("spec_frontent")]
        public DefaultBoolean? SpecFrontent { get; set; }

        /// <summary>
        /// Gets or sets spec sellout
        /// </summary>
        [JsonProperty("spec_sellout")]
        public DefaultBoolean? SpecSellOut { get; set; }

        /// <summary>
        /// Gets or sets allow inside sales
        /// </summary>
        [JsonProperty("spec_allow_inside_sales")]
        public DefaultBoolean? SpecAllowInsideSales { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/getdishspeclist";
        }
    }

    /// <summary>
    /// Store dish spec request
    /// </summary>
    public class StoreDishSpecRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// Gets or sets spec code
        /// </summary>
        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/querydishspec";
        }
    }
    
    /// <summary>
    /// Carries no fields; only the base request content and the path identify the call.
    /// </summary>
    public class StoreFastDefaultTableRequest : BaseRequest
    {
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/table.svc/getfastdefaulttable";
        }
    }

    /// <summary>
    /// Store fast retire request
    /// </summary>
    public class StoreFastRetireRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets bill number
        /// </summary>
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// Gets or sets store staff code
        /// </summary>
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Gets or sets dish list
        /// </summary>
        [JsonProperty("dish_list")]
        public List<Domain.KeyValueOption<string, decimal>> DishList { get; set; }

        /// <summary>
        /// Gets or sets refund list
        /// </summary>
        [JsonProperty("refund_list")]
        public List<Domain.KeyValueOption<string, decimal>> RefundList { get; set; }

        /// <summary>
        /// Returns the fast-retire path appended to the base route like the other BaseRequest
        /// overrides.
        /// </summary>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/fastretire";
        }
    }

    /// <summary>
    /// store fist category request
    /// </summary>
    public class StoreFirstCategoryRequest : BaseRequest
    {
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/getfirstcategory";
        }
    }

    /// <summary>
    /// gethousekinds reques
    /// </summary>
    public class StoreHouseKindsRequest : BaseRequest
    {
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/table.svc/gethousekinds";
        }
    }

    /// <summary>
    /// Store house tables request
    /// </summary>
    public class StoreHouseTablesRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets kinds code
        /// </summary>
        [JsonProperty("kinds_code")]
        public string KindsCode { get; set; }

        /// <summary>
        /// Gets or sets table status
        /// </summary>
        [JsonProperty("table_status")]
        public HouseTableStatus? TableStatus { get; set; }

        /// <summary>
        /// Gets or sets mult table status
        /// </summary>
        [JsonProperty("mult_table_status")]
        public List<HouseTableStatus> MultTableStatus { get; set; }

        /// <summary>
        ///Gets or sets keyword
        /// </summary>
        [JsonProperty("keyword")]
        public string Keyword { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/table.svc/gethousetables";
        }
    }

    /// <summary>
    /// Store modify bill info request
    /// </summary>
    public class StoreModifyBillInfoRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets store auth staff code
        /// </summary>
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Gets or sets counter code
        /// </summary>
        [JsonProperty("table_code")]
        public string TableCode { get; set; }

        /// <summary>
        /// Gets or sets man number
        /// </summary>
        [JsonProperty("man_number")]
        public int ManNumber { get; set; }

        /// <summary>
        /// Gets or sets date start
        /// </summary>
        [JsonProperty("date_start")]
        public string DateStart { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/table.svc/modifybillinfo";
        }
    }

    public class StorePayMethodListRequest : BaseRequest
    {
        /// <summary>
        /// Nullable so that leaving it unset sends null and does not filter on disabled.
        /// </summary>
        [JsonProperty("disabled")]
        public DefaultBoolean? Disabled { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/storemanager.svc/getpaymethodlist";
        }
    }

    /// <summary>
    /// No fields; the path alone selects the call.
    /// </summary>
    public class StorePluginRequest : BaseRequest
    {
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/printing.svc/plugin";
        }
    }

    /// <summary>
    /// pos re print request
    /// </summary>
    public class StorePosRePrintRequest : BaseRequest
    {
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// Non-nullable enum, so the enum's default is sent when not set.
        /// </summary>
        [JsonProperty("re_print_type")]
        public Domain.RePrintType RePrintType { get; set; }

        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Departments and DevDepartments are separate lists under separate keys; null sends null
        /// rather than an empty array.
        /// </summary>
        [JsonProperty("departments")]
        public List<string> Departments { get; set; }

        [JsonProperty("dev_departments")]
        public List<string> DevDepartments { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/posreprint";
        }
    }

    /// <summary>
    /// print business summary request
    /// </summary>
    public class StorePrintBusinessSummaryRequest : BaseRequest
    {
        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Distinct from StaffCode: this carries a second staff code under its own key, and the two
        /// may differ.
        /// </summary>
        [JsonProperty("print_by_staff_code")]
        public string PrintByStaffCode { get; set; }

        /// <summary>
        /// Non-nullable, unlike the summary queries, so a value is always sent.
        /// </summary>
        [JsonProperty("business_model")]
        public BusinessModel BusinessModel { get; set; }
        
        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/printing.svc/printbusinesssummary";
        }
    }

    /// <summary>
    /// query print department request
    /// </summary>
    public class StoreQueryPrintDepartmentRequest : BaseRequest
    {
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/ordermanager.svc/getprintdepartments";
        }
    }

    /// <summary>
    /// query user infomation by phone
    /// </summary>
    public class StoreQueryUserRequest
    {
        /// <summary>
        /// Gets or sets phone
        /// </summary>
        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public string GetApiName()
        {
            return "/store/common.svc/queryuser";
        }

        /// <summary>
        /// Get request message
        /// </summary>
        /// <returns>request url</returns>
        public string GetRequestUrl()
        {
            // Session.SaaSApiUrl is read at call time and concatenated with the path as-is, so the
            // root must not end with a slash or the URL gets a double slash.
            return Session.SaaSApiUrl + this.GetApiName();
        }
    }

    /// <summary>
    /// StoreRenewalFeesUrlRequest
    /// </summary>
    public class StoreRenewalFeesUrlRequest 
    {
        /// <summary>
        /// Not derived from BaseRequest, so any store identification has to come from this
        /// property; leaving it null sends no store context beyond what the caller adds.
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public string GetApiName()
        {
            return "/store/common.svc/renewalfeesurl";
        }

        /// <summary>
        /// Get request message
        /// </summary>
        /// <returns>request url</returns>
        public string GetRequestUrl()
        {
            // Same SaaS root as the other standalone requests; the path begins with a slash, so
            // the configured root must not end with one.
            return Session.SaaSApiUrl + this.GetApiName();
        }
    }

    /// <summary>
    /// StoreStaffEditPsdRequest
    /// </summary>
    public class StoreStaffEditPsdRequest 
    {
        /// <summary>
        /// Unlike most requests here, this type does not derive from BaseRequest, so the store id
        /// has to be set explicitly and the URL is built from Session.SaaSApiUrl rather than
        /// through BaseRequest.
        /// </summary>
        [JsonProperty("store_id")]
        public string StoreId { get; set; }

        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// Passwords are plain string properties and go into the JSON body exactly as set.
        /// </summary>
        [JsonProperty("old_password")]
        public string OldPassword { get; set; }

        /// <summary>
        /// Confirmation is sent alongside the new password; this class does not check that the two
        /// match, so any comparison is left to the caller or the service.
        /// </summary>
        [JsonProperty("confirm_password")]
        public string ConfirmPassword { get; set; }

        [JsonProperty("new_password")]
        public string NewPassword { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public string GetApiName()
        {
            return "/store/common.svc/staffeditpsd";
        }

        /// <summary>
        /// Get request message
        /// </summary>
        /// <returns>request url</returns>
        public string GetRequestUrl()
        {
            // The URL is the SaaS API root plus the fixed path, so changing Session.SaaSApiUrl at
            // runtime redirects this call; it is read each time the URL is requested, not captured
            // at construction.
            return Session.SaaSApiUrl + this.GetApiName();
        }
    }

    /// <summary>
    /// Store reprint checkout ticket request
    /// </summary>
    public class StoreReprintCheckoutTicketRequest : BaseRequest
    {
        [JsonProperty("bill_no")]
        public string BillNo { get; set; }

        [JsonProperty("staff_code")]
        public string StaffCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/printing.svc/reprintcheckoutticket";
        }
    }

    /// <summary>
    /// The first-level id selects which second-level categories to return.
    /// </summary>
    public class StoreSecondCategoryRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets unify first category
        /// </summary>
        [JsonProperty("first_id")]
        public string FirstId { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/dish.svc/getsecondcategory";
        }
    }

    /// <summary>
    /// Store sell out cancel request
    /// </summary>
    public class StoreSellOutCancelRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is spec
        /// </summary>
        [JsonProperty("is_spec")]
        public DefaultBoolean IsSpec { get; set; }

        /// <summary>
        /// Gets or sets spec code
        /// </summary>
        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/sellout.svc/selloutcancel";
        }
    }

    /// <summary>
    /// Store sell out setting request
    /// </summary>
    public class StoreSellOutSettingRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// Gets or sets pre sell number
        /// </summary>
        [JsonProperty("pre_sell_number")]
        public decimal? PreSellNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is spec
        /// </summary>
        [JsonProperty("is_spec")]
        public DefaultBoolean IsSpec { get; set; }

        /// <summary>
        /// Gets or sets spec code
        /// </summary>
        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/sellout.svc/selloutsetting";
        }
    }

    /// <summary>
    /// Store sell out table request
    /// </summary>
    public class StoreSellOutTableRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets pre sell out type
        /// </summary>
        [JsonProperty("sell_out_table_type")]
        public SellOutTableType? SellOutTableType { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/sellout.svc/sellouttable";
        }
    }

    /// <summary>
    /// Store sell out un setting request
    /// </summary>
    public class StoreSellOutUnSettingRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is spec
        /// </summary>
        [JsonProperty("is_spec")]
        public DefaultBoolean IsSpec { get; set; }

        /// <summary>
        /// Gets or sets spec code
        /// </summary>
        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/sellout.svc/selloutunsetting";
        }
    }

    /// <summary>
    /// Store sell out update request
    /// </summary>
    public class StoreSellOutUpdateRequest : BaseRequest
    {
        /// <summary>
        /// Gets or sets dish code
        /// </summary>
        [JsonProperty("dish_code")]
        public string DishCode { get; set; }

        /// <summary>
        /// Gets or sets pre sell number
        /// </summary>
        [JsonProperty("pre_sell_number")]
        public decimal PreSellNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is spec
        /// </summary>
        [JsonProperty("is_spec")]
        public DefaultBoolean IsSpec { get; set; }

        /// <summary>
        /// Gets or sets spec code
        /// </summary>
        [JsonProperty("spec_code")]
        public string SpecCode { get; set; }

        /// <summary>
        /// get api name
        /// </summary>
        /// <returns>api name</returns>
        public override string GetApiName()
        {
            return "/store/sellout.svc/selloutupdate";
        }
    }
}
