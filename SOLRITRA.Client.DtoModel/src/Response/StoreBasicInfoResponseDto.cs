using System.Collections.Generic;
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Utils.Enums;

namespace SOLRITRA.Client.DtoModel.Response
{
    /// <summary>
    /// BusinessDate and DaySettleTime are strings, not DateTime, so parse them before any date
    /// arithmetic. AttachParams carries further options as three-string entries, and HaveDaySettle
    /// is a plain bool while the other modes are enums.
    /// </summary>
    public class StoreBasicInfoResponseDto:BaseResponseDto
    {
        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// 门店状态
        /// </summary>
        public StoreStatus StoreStatus { get; set; }

        /// <summary>
        /// 业务模式
        /// </summary>
        public BusinessModel BusinessModel { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public StoreType StoreType { get; set; }

        /// <summary>
        /// 会员模式
        /// </summary>
        public MemberType MemberType { get; set; }

        /// <summary>
        /// 门店logo地址
        /// </summary>
        public string LogoUrl { get; set; }

        /// <summary>
        /// 是否去餐厅日结算
        /// </summary>
        public bool HaveDaySettle { get; set; }

        /// <summary>
        /// 营业日
        /// </summary>
        public string BusinessDate { get; set; }

        /// <summary>
        /// 日切时间
        /// </summary>
        public string DaySettleTime { get; set; }

        /// <summary>
        /// SaaS域名或ip，nginx地址
        /// </summary>
        public string SaaSUrl { get; set; }


        /// <summary>
        /// 其他参数
        /// </summary>
        public List<KeyValueOptionDtoExt<string, string, string>> AttachParams { get; set; }
    }
}
