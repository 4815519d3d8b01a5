using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// 台位详情响应数据传输对象
    /// </summary>
    public class StoreTableInfoResponseDto : BaseResponseDto
    {
        /// <summary>
        /// 台位代码
        /// </summary>
        public string TableCode { get; set; }

        /// <summary>
        /// 台位名称
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 台位人数
        /// </summary>
        public int TableNumber { get; set; }

        /// <summary>
        /// 台位状态
        /// </summary>
        public HouseTableStatus TableStatus { get; set; }

        /// <summary>
        /// 台位类别代码
        /// </summary>
        public string KindsCode { get; set; }

        /// <summary>
        /// 台位区域
        /// </summary>
        public string HouseDepCode { get; set; }

        /// <summary>
        /// 账单信息
        /// </summary>
        public BillInfoResponseDto BillInfo { get; set; }

        /// <summary>
        /// 账单明细数据集
        /// </summary>
        public List<UseTableBillDetailResponseDto> BillDetails { get; set; }

        /// <summary>
        /// 上次结账账户信息
        /// </summary>
        public AccountResponseDto LastAccountInfo { get; set; }

        /// <summary>
        /// 上次结账账户明细数据集
        /// </summary>
        public List<AccountDetailResponseDto> LastAccountDetails { get; set; }

        /// <summary>
        /// 上次结账会员信息
        /// </summary>
        public CheckoutMemberResponseDto LastCheckoutMemberInfo { get; set; }

        /// <summary>
        /// 上次挂账单位信息
        /// </summary>
        public CheckoutOnCreditResponseDto LastCheckoutOnCreditInfo { get; set; }

        /// <summary>
        /// 台位最低消费总金额(通台使用)
        /// </summary>
        public decimal? TotalFee { get; set; }

        /// <summary>
        /// 餐饮最低消费数据集
        /// </summary>
        public DinnerMinConsumeResponseDto DinnerMinConsumeResponse { get; set; }
    }

    /// <summary>
    /// 餐饮最低消费Dto
    /// </summary>
    public class DinnerMinConsumeResponseDto
    {
        /// <summary>
        /// 台位账单消费金额
        /// </summary>
        public decimal ConsumeAmount { get; set; }
        /// <summary>
        /// 台位账单最低消费金额
        /// </summary>
        public decimal MinConsumeAmount { get; set; }
        /// <summary>
        /// 台位账单原始消费金额
        /// </summary>
        public decimal RealTotalFee { get; set; }
        /// <summary>
        /// 台位账单额外增加的账单信息
        /// </summary>
        public List<UseTableBillDetailResponseDto> AdditionalBillDetails { get; set; }
        /// <summary>
        /// 额外增加信息收较设置
        /// </summary>
        public AdditionalItemResponseDto KindsAdditionalItem { get; set; }
    }
}
