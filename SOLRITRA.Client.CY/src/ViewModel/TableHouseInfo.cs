/*
 * Describes one table tile on the floor plan: codes, names, bill number, guest count, status, open
 * time, total fee and bill detail rows. Each tracked property stores into a lower-case private
 * property and raises PropertyChanged. OnPropertyChanged is public so outside code can raise
 * notifications too. Clone produces a shallow copy.
 */
using SOLRITRA.Client.DtoModel.Domain;
using SOLRITRA.Client.DtoModel.Response.Model;
using SOLRITRA.Utils.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace SOLRITRA.Client.CY.ViewModel
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class TableHouseInfo : INotifyPropertyChanged
    {
        private string tableCode { get; set; }
        /// <summary>
        /// 桌台编码
        /// </summary>
        public string TableCode
        {
            get { return tableCode; }
            set
            {
                tableCode = value;
                OnPropertyChanged("TableCode");
            }
        }

        private string tableName { get; set; }
        /// <summary>
        /// 桌台名称
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set
            {
                tableName = value;
                OnPropertyChanged("TableName");
            }
        }

        private string billNo { get; set; }
        /// <summary>
        /// 账单编码
        /// </summary>
        public string BillNo
        {
            get { return billNo; }
            set
            {
                billNo = value;
                OnPropertyChanged("BillNo");
            }
        }

        private string identityName { get; set; }
        /// <summary>
        /// 身份名称
        /// </summary>
        public string IdentityName
        {
            get { return identityName; }
            set
            {
                identityName = value;
                OnPropertyChanged("IdentityName");
            }
        }

        private int manNumber { get; set; }
        /// <summary>
        /// 用餐人数
        /// </summary>
        public int ManNumber
        {
            get { return manNumber; }
            set
            {
                manNumber = value;
                OnPropertyChanged("ManNumber");
            }
        }

        private string galleryful { get; set; }
        /// <summary>
        /// 满客状态
        /// </summary>
        public string Galleryful
        {
            get { return galleryful; }
            set
            {
                galleryful = value;
                OnPropertyChanged("Galleryful");
            }
        }

        private HouseTableStatus tableStatus { get; set; }
        /// <summary>
        /// 桌台状态
        /// </summary>
        public HouseTableStatus TableStatus
        {
            get { return tableStatus; }
            set
            {
                tableStatus = value;
                OnPropertyChanged("TableStatus");
            }
        }

        private string kindsName { get; set; }
        /// <summary>
        /// 菜品种类
        /// </summary>
        public string KindsName
        {
            get { return kindsName; }
            set
            {
                kindsName = value;
                OnPropertyChanged("KindsName");
            }
        }

        private string dateStart { get; set; }
        /// <summary>
        /// 开台时间
        /// </summary>
        public string DateStart
        {
            get { return dateStart; }
            set
            {
                dateStart = value;
                OnPropertyChanged("DateStart");
            }
        }

        private decimal totalFee { get; set; }
        /// <summary>
        /// 账单总额
        /// </summary>
        public decimal TotalFee
        {
            get { return totalFee; }
            set
            {
                totalFee = value;
                OnPropertyChanged("TotalFee");
            }
        }

        private string sysDesc { get; set; }
        /// <summary>
        /// 系统描述
        /// </summary>
        public string SysDesc
        {
            get { return sysDesc; }
            set
            {
                sysDesc = value;
                OnPropertyChanged("SysDesc");
            }
        }

        /// <summary>
        /// A List held by reference. Only replacing the whole list raises a notification; changes
        /// inside it do not.
        /// </summary>
        private List<UseTableBillDetailResponseDto> billDetails { get; set; }
        /// <summary>
        /// 账单详情
        /// </summary>
        public List<UseTableBillDetailResponseDto> BillDetails
        {
            get { return billDetails; }
            set
            {
                billDetails = value;
                OnPropertyChanged("BillDetails");
            }
        }

        /// <summary>
        /// A plain auto-property: assigning it raises no notification.
        /// </summary>
        public BillInfoResponseDto BillInfo { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public so callers can refresh a binding, for example after changing an item inside
        /// BillDetails, which the setters cannot detect.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// MemberwiseClone copies field values only. The copy shares the same BillDetails list and
        /// BillInfo object with the original, and it also receives the original's PropertyChanged
        /// subscribers.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
